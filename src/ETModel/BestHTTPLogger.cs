/*
 * Forwards BestHTTP log calls to Log with a "BestHTTP|division" prefix, and drops any call whose
 * severity is below Level.
 */
using System;
using BestHTTP.Logger;

namespace ETModel
{
	/// <summary>
	/// BestHTTP的日志输出到Log, 低于Level的丢弃
	/// </summary>
	public class BestHTTPLogger : ILogger
	{
		/// <summary>
		/// Each method logs only when Level is not above its own severity; with this default, only
		/// Error and Exception calls get through, given the library's ascending order of levels.
		/// </summary>
		public Loglevels Level { get; set; } = Loglevels.Error;

		public void Information(string division, string msg)
		{
			if (this.Level <= Loglevels.Information)
			{
				Log.Info($"BestHTTP|{division}: {msg}");
			}
		}

		public void Warning(string division, string msg)
		{
			if (this.Level <= Loglevels.Warning)
			{
				Log.Warning($"BestHTTP|{division}: {msg}");
			}
		}

		public void Error(string division, string msg)
		{
			if (this.Level <= Loglevels.Error)
			{
				Log.Error($"BestHTTP|{division}: {msg}");
			}
		}

		public void Exception(string division, string msg, Exception ex)
		{
			if (this.Level <= Loglevels.Exception)
			{
				// Exceptions go through Log.Exp, which appends the exception to the message.
				Log.Exp($"BestHTTP|{division}: {msg}", ex);
			}
		}
	}
}
