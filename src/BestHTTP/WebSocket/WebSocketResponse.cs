using System.IO;

using BestHTTP.Extensions;

namespace BestHTTP.WebSocket
{
    /// <summary>
    /// Internal use only. It is able to parse and process the server response for the websocket handshake request.
    /// </summary>
    public sealed class WebSocketResponse : HTTPResponse
    {
        /// <summary>
        /// Success requires exactly status 101. Because of 'new', code holding this object as an
        /// HTTPResponse still gets the base IsSuccess.
        /// </summary>
        public new bool IsSuccess { get { return StatusCode == 101; } }

        public WebSocketResponse(HTTPRequest request, Stream stream, bool isStreamed, bool isFromCache)
            : base(request, stream, isStreamed, isFromCache)
        {
        }

        public bool IsUpgraded()
        {
            // All three headers must be present. The Sec-WebSocket-Accept value itself is not
            // checked here.
            return     HasHeader("Upgrade")    && HasHeaderWithValue("Upgrade", "websocket")
                    && HasHeader("Connection") && HasHeaderWithValue("Connection", "upgrade") 
                    && HasHeader("Sec-WebSocket-Accept");
        }
    }
}
