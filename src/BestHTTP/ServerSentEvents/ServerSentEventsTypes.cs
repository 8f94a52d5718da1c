/*
 * Declares the Server-Sent Events callbacks and lifecycle states. Each callback receives the
 * EventSource that raised it.
 */
namespace BestHTTP.ServerSentEvents
{
    public delegate void OnErrorDelegate(EventSource eventSource, string error);
    public delegate void OnEventDelegate(EventSource eventSource, Message message);
    public delegate void OnGeneralEventDelegate(EventSource eventSource);
    public delegate void OnMessageDelegate(EventSource eventSource, Message message);
    /// <summary>
    /// Returns bool, so the handler answers each retry with a yes or no.
    /// </summary>
    public delegate bool OnRetryDelegate(EventSource eventSource);
    /// <summary>
    /// Receives the old and new state, so a listener can react to specific transitions.
    /// </summary>
    public delegate void OnStateChangedDelegate(EventSource eventSource, States oldState, States newState);

    public enum States
    {
        Initial = 0,
        Connecting = 1,
        Open = 2,
        Retrying = 3,
        Closing = 4,
        Closed = 5,
    }
}
