/*
 * Declares the Socket.IO error codes, event callback shapes, JSON encoder contract and transport
 * states. Both callback types receive the Socket, the Packet and a params argument array.
 */
using System.Collections.Generic;

namespace BestHTTP.SocketIO
{
    public enum SocketIOErrors
    {
        UnknownTransport = 0,
        UnknownSid = 1,
        BadHandshakeMethod = 2,
        BadRequest = 3,
        Internal = 4,
        User = 5,
        Custom = 6,
    }
}

namespace BestHTTP.SocketIO.Events
{
    public delegate void SocketIOAckCallback(Socket socket, Packet packet, params object[] args);
    public delegate void SocketIOCallback(Socket socket, Packet packet, params object[] args);
}

namespace BestHTTP.SocketIO.JsonEncoders
{
    /// <summary>
    /// Unlike the SignalR encoder of the same name, this one works on lists of objects, not on
    /// dictionaries.
    /// </summary>
    public interface IJsonEncoder
    {
        List<object> Decode(string json);
        string Encode(List<object> obj);
    }
}

namespace BestHTTP.SocketIO.Transports
{
    /// <summary>
    /// The numbers do not follow the lifecycle order: Paused (4) comes after Closed (3).
    /// </summary>
    public enum TransportStates
    {
        Connecting = 0,
        Opening = 1,
        Open = 2,
        Closed = 3,
        Paused = 4,
    }
}
