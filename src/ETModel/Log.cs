/*
 * Static logging front end over UnityEngine.Debug with one global threshold: Debug, Info and
 * Warning return early when the level set by SetDebugLevel is above theirs, while all Error
 * overloads always log.
 */
using System;

namespace ETModel
{
	/// <summary>
	/// 日志. 低于SetDebugLevel级别的Debug/Info/Warning不输出, Error总是输出.
	/// UnityError由Application.logMessageReceived的回调调用, 不能再经过UnityEngine.Debug, 否则会再次触发回调
	/// </summary>
	public static class Log
	{
		public enum EM_DebugLevel
		{
			Debug,
			Info,
			Warning,
			Error,
		}

		/// <summary>
		/// The default Debug lets every level through; after SetDebugLevel(Warning), Debug and Info
		/// calls are dropped and Warning still logs.
		/// </summary>
		private static EM_DebugLevel debugLevel = EM_DebugLevel.Debug;

		public static void SetDebugLevel(EM_DebugLevel level)
		{
			debugLevel = level;
		}

		public static void Debug(string msg)
		{
			if (debugLevel > EM_DebugLevel.Debug)
			{
				return;
			}
			UnityEngine.Debug.Log(msg);
		}

		public static void Info(string msg)
		{
			if (debugLevel > EM_DebugLevel.Info)
			{
				return;
			}
			UnityEngine.Debug.Log(msg);
		}

		public static void Warning(string msg)
		{
			if (debugLevel > EM_DebugLevel.Warning)
			{
				return;
			}
			UnityEngine.Debug.LogWarning(msg);
		}

		public static void Error(string msg)
		{
			UnityEngine.Debug.LogError(msg);
		}

		public static void Error(Exception e)
		{
			// Goes through Error(string), so exceptions are never filtered by level.
			Error(e.ToString());
		}

		public static void Exp(string msg, Exception e)
		{
			// The exception follows the message after a space, formatted by ToString, so its type,
			// message and stack trace are included.
			Error(msg + " " + e);
		}

		public static void UnityError(string msg)
		{
			Console.Error.WriteLine(msg);
		}
	}
}
