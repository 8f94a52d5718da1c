// Part of the stand-in for the Unity engine: Application (paths, platform, version, log event, Quit).
using System;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public sealed partial class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public delegate void LowMemoryCallback();
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        public static event Action quitting;

        static string data, persistent;

        // The project's `src` folder plays the part of Assets/: found above the working directory or the
        // binaries, else the source tree this stand-in was built from. The start or a test may set it.
        public static string dataPath
        {
            get { return data ?? (data = FindSrc()); }
            set { data = value; }
        }
        /// <summary>
        /// Unlike Unity's fixed per-app folder, this is a folder under the system temp path,
        /// created on each read and settable.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                if (persistent == null) persistent = Path.Combine(Path.GetTempPath(), "hall-player");
                Directory.CreateDirectory(persistent);
                return persistent;
            }
            set { persistent = value; }
        }
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string version { get; set; } = "1.0.0";
        public static string identifier { get; set; } = "com.example.hall";
        public static string productName { get; set; } = "Hall";
        /// <summary>
        /// Always this fixed value here, where Unity reports the running engine's version.
        /// </summary>
        public static string unityVersion { get { return "2018.4.36f1"; } }
        public static bool isPlaying { get; set; } = true;
        public static int targetFrameRate { get; set; } = -1;

        public static void Quit() { Quit(0); }
        /// <summary>
        /// exitCode is ignored in this stub.
        /// </summary>
        public static void Quit(int exitCode)
        {
            quitting?.Invoke();
            EngineLoop.Quit();
        }
        /// <summary>
        /// Only logs the URL, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
            // like the engine, only messages logged on the main thread reach logMessageReceived
            if (EngineLoop.IsMainThread) logMessageReceived?.Invoke(condition, stackTrace, type);
        }
        internal static void ResetSettings()
        {
            platform = RuntimePlatform.Android;
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            targetFrameRate = -1;
            isPlaying = true;
        }

        static string FindSrc()
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "src", "Assembly-CSharp.csproj"))) return Path.Combine(d.FullName, "src").Replace('\\', '/');
            foreach (var meta in typeof(Application).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>())
                if (meta.Key == "SourceRoot") return Path.GetFullPath(Path.Combine(meta.Value, "src")).Replace('\\', '/');
            return Path.Combine(Directory.GetCurrentDirectory(), "src");
        }
    }
}
