/*
 * Callback signatures for WebSocket events. Each passes the socket involved, plus message text,
 * binary data, a close code and reason, an exception, an incomplete frame or an error description.
 */
using System;

using BestHTTP;

namespace BestHTTP.WebSocket
{
    public delegate void OnWebSocketOpenDelegate(WebSocket webSocket);
    public delegate void OnWebSocketMessageDelegate(WebSocket webSocket, string message);
    public delegate void OnWebSocketBinaryDelegate(WebSocket webSocket, byte[] data);
    public delegate void OnWebSocketClosedDelegate(WebSocket webSocket, UInt16 code, string message);
    public delegate void OnWebSocketErrorDelegate(WebSocket webSocket, Exception ex);
    public delegate void OnWebSocketIncompleteFrameDelegate(WebSocket webSocket, Frames.WebSocketFrameReader frame);
    public delegate void OnWebSocketErrorDescriptionDelegate(WebSocket webSocket, string reason);
}
