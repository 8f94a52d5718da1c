// Stands in for the BestHTTP Socket.IO classes that src/BestHTTP/SocketIO/SocketIOTypes.cs names in
// its delegates; the project opens no Socket.IO connection.
namespace BestHTTP.SocketIO
{
    public sealed class Socket { }
    public sealed class Packet { }
}
