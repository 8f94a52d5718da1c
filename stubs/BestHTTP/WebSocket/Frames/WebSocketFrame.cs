// Stands in for BestHTTP's outgoing frame type; named by IExtension only.
namespace BestHTTP.WebSocket.Frames
{
    public sealed class WebSocketFrame
    {
    }
}
