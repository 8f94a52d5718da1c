/*
 * Declares the SignalR client vocabulary: connection lifecycle states, server message kinds,
 * protocol versions, request kinds and transports. It also declares the callbacks a Connection and
 * its Hubs raise, and the contracts for hubs, JSON encoders and messages.
 * IJsonEncoder.DecodeMessage turns text into a string-keyed dictionary. IServerMessage pairs a
 * MessageTypes kind with Parse, which fills the message from decoded data. IHubMessage exposes a
 * ulong InvocationId, the same type IHub.HasSentMessageId takes.
 */
using System.Collections.Generic;
using BestHTTP.SignalR.Messages;

namespace BestHTTP.SignalR
{
    /// <summary>
    /// Lifecycle of a Connection; Authenticating and Negotiating come between Initial and
    /// Connecting, and Reconnecting sits between Connected and Closed.
    /// </summary>
    public enum ConnectionStates
    {
        Initial = 0,
        Authenticating = 1,
        Negotiating = 2,
        Connecting = 3,
        Connected = 4,
        Reconnecting = 5,
        Closed = 6,
    }

    /// <summary>
    /// Kinds of server message; KeepAlive is 0, so a default-valued MessageTypes reads as
    /// KeepAlive.
    /// </summary>
    public enum MessageTypes
    {
        KeepAlive = 0,
        Data = 1,
        Multiple = 2,
        Result = 3,
        Failure = 4,
        MethodCall = 5,
        Progress = 6,
    }

    public delegate void OnClosedDelegate(Connection connection);
    public delegate void OnConnectedDelegate(Connection connection);
    /// <summary>
    /// Shares its name with the Server-Sent Events OnErrorDelegate; the two differ by namespace and
    /// by taking a Connection.
    /// </summary>
    public delegate void OnErrorDelegate(Connection connection, string error);
    public delegate void OnNonHubMessageDelegate(Connection connection, object data);
    /// <summary>
    /// Receives the RequestTypes, so one handler can tell which kind of request it is preparing.
    /// </summary>
    public delegate void OnPrepareRequestDelegate(Connection connection, HTTPRequest req, RequestTypes type);
    public delegate void OnStateChanged(Connection connection, ConnectionStates oldState, ConnectionStates newState);

    /// <summary>
    /// Byte-backed protocol versions; 2.0 is 0, 2.1 is 1 and 2.2 is 2.
    /// </summary>
    public enum ProtocolVersions : byte
    {
        Protocol_2_0 = 0,
        Protocol_2_1 = 1,
        Protocol_2_2 = 2,
    }

    /// <summary>
    /// Kind of HTTP request issued over a connection's life, from Negotiate through Ping.
    /// </summary>
    public enum RequestTypes
    {
        Negotiate = 0,
        Connect = 1,
        Start = 2,
        Poll = 3,
        Send = 4,
        Reconnect = 5,
        Abort = 6,
        Ping = 7,
    }

    public enum TransportTypes
    {
        WebSocket = 0,
        ServerSentEvents = 1,
        LongPoll = 2,
    }
}

namespace BestHTTP.SignalR.Authentication
{
    public delegate void OnAuthenticationFailedDelegate(IAuthenticationProvider provider, string reason);
    public delegate void OnAuthenticationSuccededDelegate(IAuthenticationProvider provider);
}

namespace BestHTTP.SignalR.Hubs
{
    /// <summary>
    /// Contract for a hub: it is bound to a Connection and sends ClientMessage calls through Call,
    /// whose bool reports the outcome. It receives method calls and other server messages, and can
    /// report whether it sent a given message id.
    /// </summary>
    public interface IHub
    {
        Connection Connection { get; set; }
        bool Call(ClientMessage msg);
        bool HasSentMessageId(ulong id);
        void Close();
        void OnMethod(MethodCallMessage msg);
        void OnMessage(IServerMessage msg);
    }

    public delegate void OnMethodCallCallbackDelegate(Hub hub, MethodCallMessage methodCall);
    public delegate void OnMethodCallDelegate(Hub hub, string method, params object[] args);
    public delegate void OnMethodFailedDelegate(Hub hub, ClientMessage originalMessage, FailureMessage error);
    /// <summary>
    /// Carries the original ClientMessage, so a progress report can be tied to its call.
    /// </summary>
    public delegate void OnMethodProgressDelegate(Hub hub, ClientMessage originialMessage, ProgressMessage progress);
    public delegate void OnMethodResultDelegate(Hub hub, ClientMessage originalMessage, ResultMessage result);
}

namespace BestHTTP.SignalR.JsonEncoders
{
    /// <summary>
    /// Text encoding for the connection: Encode turns any object into a string, and DecodeMessage
    /// returns a dictionary keyed by string.
    /// </summary>
    public interface IJsonEncoder
    {
        string Encode(object obj);
        IDictionary<string, object> DecodeMessage(string json);
    }
}

namespace BestHTTP.SignalR.Messages
{
    public interface IHubMessage
    {
        ulong InvocationId { get; }
    }

    /// <summary>
    /// A server message reports its kind through Type; Parse takes the already-decoded object, not
    /// raw text.
    /// </summary>
    public interface IServerMessage
    {
        MessageTypes Type { get; }
        void Parse(object data);
    }
}

namespace BestHTTP.SignalR.Transports
{
    public delegate void OnTransportStateChangedDelegate(TransportBase transport, TransportStates oldState, TransportStates newState);
}
