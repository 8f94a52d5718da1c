// Stands in for the BestHTTP Server-Sent Events classes that
// src/BestHTTP/ServerSentEvents/ServerSentEventsTypes.cs names in its delegates; the project opens
// no event source.
namespace BestHTTP.ServerSentEvents
{
    public sealed class EventSource { }
    public sealed class Message { }
}
