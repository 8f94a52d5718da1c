// Stands in for the JSONObject of the "SocketIO for Unity" asset; the project names it only as the
// payload type of AChannel.ReadmsgCallback, which no channel raises.
namespace SocketIO
{
    public class JSONObject
    {
    }
}
