// Part of the stand-in for the Unity engine: PlayerPrefs, kept in PlayerPrefs.json under persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public partial class PlayerPrefsException : System.Exception { public PlayerPrefsException(string error) : base(error) { } }

    public partial class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }
        static Store store;
        static string storePath;
        static readonly object gate = new object();

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Store Data
        {
            get
            {
                string path = FilePath;
                if (store == null || storePath != path)
                {
                    storePath = path;
                    store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) ?? new Store() : new Store();
                }
                return store;
            }
        }


        /// <summary>
        /// Each setter writes the whole JSON file through Save straight away, whereas Unity keeps
        /// changes in memory until Save is called or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { lock (gate) { Remove(key); Data.ints[key] = value; Save(); } }
        public static void SetFloat(string key, float value) { lock (gate) { Remove(key); Data.floats[key] = value; Save(); } }
        public static void SetString(string key, string value) { lock (gate) { Remove(key); Data.strings[key] = value ?? ""; Save(); } }
        public static int GetInt(string key, int defaultValue = 0) { lock (gate) return Data.ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { lock (gate) return Data.floats.TryGetValue(key, out float v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { lock (gate) return Data.strings.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void Save() { lock (gate) File.WriteAllText(FilePath, JsonSerializer.Serialize(Data)); }

        internal static void Forget() { lock (gate) store = null; }
        static void Remove(string key) { Data.ints.Remove(key); Data.floats.Remove(key); Data.strings.Remove(key); }
    }
}
