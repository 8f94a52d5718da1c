/*
 * Hooks for an extension: add an offer to the handshake request, check the reply, set frame header
 * bits, and encode or decode payload bytes.
 */
using BestHTTP.WebSocket.Frames;
using BestHTTP.WebSocket.Extensions;

namespace BestHTTP.WebSocket.Extensions
{
    public interface IExtension
    {
        void AddNegotiation(HTTPRequest request);
        bool ParseNegotiation(WebSocketResponse resp);

        byte GetFrameHeader(WebSocketFrame writer, byte inFlag);
        byte[] Encode(WebSocketFrame writer);
        byte[] Decode(byte header, byte[] data);
    }
}
