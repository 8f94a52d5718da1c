// Part of the stand-in for the Unity engine: Time, advanced by the frame loop.
using System.Diagnostics;

namespace UnityEngine
{
    public sealed partial class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }

        internal static void Advance(float frameTime)
        {
            frameCount++;
            unscaledDeltaTime = frameTime;
            // deltaTime is frameTime times timeScale with no upper cap, whereas Unity clamps it to
            // Time.maximumDeltaTime.
            deltaTime = frameTime * timeScale;
            unscaledTime += unscaledDeltaTime;
            time += deltaTime;
        }
        internal static void ResetTime() { time = unscaledTime = deltaTime = unscaledDeltaTime = 0f; frameCount = 0; timeScale = 1f; }
    }
}
