// Stand-in for the Unity engine: Time (advanced by the headless loop at a fixed step) and Network.time.
namespace UnityEngine
{
    public static class Time
    {
        internal static float s_Time;
        internal static float s_DeltaTime;
        internal static float s_UnscaledTime;
        internal static float s_UnscaledDeltaTime;
        internal static float s_FixedTime;
        internal static float s_TimeScale = 1f;
        internal static float s_FixedDeltaTime = 0.02f;
        internal static float s_LevelLoadTime;
        internal static int s_FrameCount;
        internal static bool s_InFixed;

        public static float time { get { return s_InFixed ? s_FixedTime : s_Time; } }

        public static float deltaTime { get { return s_InFixed ? s_FixedDeltaTime : s_DeltaTime; } }

        internal static float unscaledTime { get { return s_UnscaledTime; } }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        public static int frameCount { get { return s_FrameCount; } }

        /// <summary>
        /// Returns the unscaled time the headless loop advances, not a wall clock as in Unity.
        /// </summary>
        public static float realtimeSinceStartup { get { return s_UnscaledTime; } }

        internal static void Reset()
        {
            s_Time = s_DeltaTime = s_UnscaledTime = s_UnscaledDeltaTime = s_FixedTime = s_LevelLoadTime = 0f;
            s_TimeScale = 1f;
            s_FixedDeltaTime = 0.02f;
            s_FrameCount = 0;
            s_InFixed = false;
        }
    }

    public sealed class Network
    {
        public static double time { get { return Time.s_UnscaledTime; } }
    }
}
