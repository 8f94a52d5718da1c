// Part of the stand-in for the Unity engine: Screen, Input, SystemInfo, QualitySettings and SleepTimeout (all settable).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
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
        /// <summary>
        /// Any size can be set here, and it stays 1920 by 1080 until changed. In Unity,
        /// Screen.width and Screen.height are read-only and report the real window or screen size.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        static Rect? safe;
        public static Rect safeArea { get { return safe ?? new Rect(0, 0, width, height); } set { safe = value; } }
        /// <summary>
        /// The refresh rate is always 60 here, while Unity reports the display's actual rate.
        /// </summary>
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
    }

    public sealed partial class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public float deltaTime { get; set; }
        public TouchPhase phase { get; set; }
    }

    // Tests and the start set the state; keys pressed or released this frame are cleared after the frame.
    public sealed partial class Input
    {
        public static readonly List<Touch> touchList = new List<Touch>();
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; set; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static int touchCount { get { return touchList.Count; } }
        public static Touch[] touches { get { return touchList.ToArray(); } }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

        internal static void EndFrame() { keysDown.Clear(); keysUp.Clear(); }
        internal static void ResetInput() { touchList.Clear(); keysHeld.Clear(); EndFrame(); mousePosition = Vector3.zero; }
    }

    public sealed partial class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = "0123456789abcdef0123456789abcdef";
        public static string deviceModel { get; set; } = "Generic Android";
    }

    public sealed partial class QualitySettings
    {
        public static string[] names { get; set; } = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        static int level = 3;
        public static void SetQualityLevel(int index) { SetQualityLevel(index, true); }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = Mathf.Clamp(index, 0, names.Length - 1); }
    }
}
