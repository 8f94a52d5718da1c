using System;
using BestHTTP.WebSocket.Frames;

using LuaInterface;
using Brivolio;

namespace BestHTTP.WebSocket
{
    /// <summary>
    /// The current state of the WebSocket.
    /// </summary>
    [LuaCallCSAttribute]
    public enum States
    {
        /// <summary>
        /// The object is created but the Open function is not yet called.
        /// </summary>
        Initial,

        /// <summary>
        /// The Open function called and the object try to connect to the server.
        /// </summary>
        Connecting,

        /// <summary>
        /// The object is successfully connected to the server.
        /// </summary>
        Open,

        /// <summary>
        /// The Close function called, the closing handshake started, but not yet finished.
        /// </summary>
        Closing,

        /// <summary>
        /// The forceful, immediate, but gracefully shutting down of the WebSocket due to an error.
        /// </summary>
        Aborted,

        /// <summary>
        /// They object created, and the connection lost. The server will not accept any connections.
        /// </summary>
        Closed
    }

    /// <summary>
    /// Each WebSocket callback receives the socket that raised it, so one handler can serve several
    /// sockets.
    /// </summary>
    public delegate void OnWebSocketOpenDelegate(WebSocket webSocket);
    public delegate void OnWebSocketMessageDelegate(WebSocket webSocket, string message);
    public delegate void OnWebSocketBinaryDelegate(WebSocket webSocket, byte[] data);
    /// <summary>
    /// code is an unsigned 16-bit close status, ranging from 0 to 65535.
    /// </summary>
    public delegate void OnWebSocketClosedDelegate(WebSocket webSocket, UInt16 code, string message);
    public delegate void OnWebSocketErrorDelegate(WebSocket webSocket, string reason);
    /// <summary>
    /// Receives the frame reader rather than decoded data, so the handler reads the frame itself.
    /// </summary>
    public delegate void OnWebSocketIncompleteFrameDelegate(WebSocket webSocket, WebSocketFrameReader frame);

}
