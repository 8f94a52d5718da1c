/*
 * Names the two ways a Socket.IO connection can carry data: polling or WebSocket.
 */
namespace BestHTTP.SocketIO.Transports
{
    public enum TransportTypes
    {
        Polling,
        WebSocket
    }
}
