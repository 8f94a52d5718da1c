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
    // The socket delegates are declared once, in OnWebSocketBinaryDelegate.cs.
}
