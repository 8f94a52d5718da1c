// Stands in for BestHTTP's incoming frame type; named by IExtension and OnWebSocketIncompleteFrameDelegate only.
namespace BestHTTP.WebSocket.Frames
{
    public sealed class WebSocketFrameReader
    {
    }
}
