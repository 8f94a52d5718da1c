// Stands in for BestHTTP's connection base class; named by HTTPConnectionRecycledDelegate only.
namespace BestHTTP
{
    internal abstract class ConnectionBase
    {
    }
}
