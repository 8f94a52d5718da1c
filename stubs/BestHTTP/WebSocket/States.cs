// Stands in for BestHTTP's WebSocket state enum (src/BestHTTP/WebSocket/WebSocket.cs, which also
// repeats the delegates of OnWebSocketBinaryDelegate.cs, is left out of the build).
using Brivolio;

namespace BestHTTP.WebSocket
{
    [LuaCallCS]
    public enum States
    {
        Initial,
        Connecting,
        Open,
        Closing,
        Aborted,
        Closed
    }
}
