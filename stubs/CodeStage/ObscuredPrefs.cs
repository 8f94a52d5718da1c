// Stand-in for CodeStage Anti-Cheat Toolkit's ObscuredPrefs: the same calls, kept in PlayerPrefs (not obscured).
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
		public static int GetInt(string key, int defaultValue = 0) { return PlayerPrefs.GetInt(key, defaultValue); }

		public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }
		public static float GetFloat(string key, float defaultValue = 0f) { return PlayerPrefs.GetFloat(key, defaultValue); }

		public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
		public static string GetString(string key, string defaultValue = "") { return PlayerPrefs.GetString(key, defaultValue); }

		public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
		public static bool GetBool(string key, bool defaultValue = false) { return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0; }

		/// <summary>
		/// The long is kept as plain decimal text under key, so PlayerPrefs.GetString reads it, and
		/// text that long.TryParse rejects gives defaultValue.
		/// </summary>
		public static void SetLong(string key, long value) { PlayerPrefs.SetString(key, value.ToString()); }
		public static long GetLong(string key, long defaultValue = 0)
		{
			long value;
			return long.TryParse(PlayerPrefs.GetString(key, ""), out value) ? value : defaultValue;
		}
	}
}
