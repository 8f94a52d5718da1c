/*
 * Adapts UniWebView's logger interface to the game's Log class, prefixing each message with
 * "<UniWebView> ". Verbose and debug go to Log.Debug, information to Log.Info, and warnings,
 * errors and exceptions to their matching Log methods.
 */
using System;

namespace ETModel
{
    /// <summary>
    /// UniWebView日志转到ET日志
    /// </summary>
    internal class ETUniWebViewLogger : UniWebViewLogger.ILogger
    {
        public void Verbose(string verb)
        {
            Log.Debug("<UniWebView> " + verb);
        }

        public void Debug(string debug)
        {
            Log.Debug("<UniWebView> " + debug);
        }

        public void Information(string info)
        {
            Log.Info("<UniWebView> " + info);
        }

        public void Warning(string warn)
        {
            Log.Warning("<UniWebView> " + warn);
        }

        public void Error(string err)
        {
            Log.Error("<UniWebView> " + err);
        }

        public void Exception(string msg, Exception ex)
        {
            Log.Exp("<UniWebView> " + msg, ex);
        }
    }
}
