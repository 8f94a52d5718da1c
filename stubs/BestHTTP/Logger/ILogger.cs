// Stands in for BestHTTP's logger interface (HTTPManager.Logger); implemented by ETModel.BestHTTPLogger.
using System;

namespace BestHTTP.Logger
{
    public interface ILogger
    {
        Loglevels Level { get; set; }
        void Information(string division, string msg);
        void Warning(string division, string msg);
        void Error(string division, string msg);
        void Exception(string division, string msg, Exception ex);
    }
}
