// Part of the stand-in for the Unity engine: Screen, Input, SystemInfo, QualitySettings and SleepTimeout (all settable).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        A = 97, B = 98, C = 99, D = 100, S = 115, W = 119,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Home = 278, Menu = 319,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }

    public struct Resolution { public int width, height, refreshRate; }

    public sealed partial class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static float dpi { get; set; } = 320f;
        public static bool fullScreen { get; set; } = true;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        static Rect? safe;
        public static Rect safeArea { get { return safe ?? new Rect(0, 0, width, height); } set { safe = value; } }
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public sealed partial class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    // Tests and the start set the state; keys pressed or released this frame are cleared after the frame.
    public sealed partial class Input
    {
        public static readonly List<Touch> touchList = new List<Touch>();
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; set; }
        public static Vector2 mouseScrollDelta { get; set; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool touchSupported { get; set; } = true;
        public static bool mousePresent { get; set; }
        public static bool anyKey { get { return keysHeld.Count > 0; } }
        public static bool anyKeyDown { get { return keysDown.Count > 0; } }
        public static int touchCount { get { return touchList.Count; } }
        public static Touch[] touches { get { return touchList.ToArray(); } }
        public static Touch GetTouch(int index) { return touchList[index]; }
        public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
        public static bool GetMouseButton(int button) { return keysHeld.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return keysDown.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return keysUp.Contains(KeyCode.Mouse0 + button); }
        public static float GetAxis(string axisName) { return 0f; }

        // Presses (down) or releases (up) a key for the next frame.
        public static void PressKey(KeyCode key) { keysDown.Add(key); keysHeld.Add(key); }
        public static void ReleaseKey(KeyCode key) { keysUp.Add(key); keysHeld.Remove(key); }

        internal static void EndFrame() { keysDown.Clear(); keysUp.Clear(); }
        internal static void ResetInput() { touchList.Clear(); keysHeld.Clear(); EndFrame(); mousePosition = Vector3.zero; }
    }

    public sealed partial class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = "0123456789abcdef0123456789abcdef";
        public static string deviceModel { get; set; } = "Generic Android";
        public static string deviceName { get; set; } = "Phone";
        public static DeviceType deviceType { get; set; } = DeviceType.Handheld;
        public static string operatingSystem { get; set; } = "Android OS 10 / API-29";
        public static int systemMemorySize { get; set; } = 4096;
        public static int processorCount { get { return System.Environment.ProcessorCount; } }
        public static string graphicsDeviceName { get; set; } = "None";
        public static int graphicsMemorySize { get; set; } = 1024;
    }

    public sealed partial class QualitySettings
    {
        public static string[] names { get; set; } = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        static int level = 3;
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { SetQualityLevel(index, true); }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = Mathf.Clamp(index, 0, names.Length - 1); }
        public static int vSyncCount { get; set; }
        public static int antiAliasing { get; set; }
    }
}
