// Stands in for the BestHTTP SignalR classes that src/BestHTTP/SignalR/SignalRTypes.cs names in
// its delegates and interfaces; the project uses no SignalR connection.
namespace BestHTTP.SignalR
{
    public sealed class Connection { }
}

namespace BestHTTP.SignalR.Authentication
{
    public interface IAuthenticationProvider { }
}

namespace BestHTTP.SignalR.Hubs
{
    public class Hub { }
}

namespace BestHTTP.SignalR.Messages
{
    public struct ClientMessage { }
    public sealed class MethodCallMessage { }
    public sealed class FailureMessage { }
    public sealed class ProgressMessage { }
    public sealed class ResultMessage { }
}

namespace BestHTTP.SignalR.Transports
{
    public abstract class TransportBase { }

    public enum TransportStates
    {
        Initial,
        Connecting,
        Reconnecting,
        Starting,
        Started,
        Closing,
        Closed
    }
}
