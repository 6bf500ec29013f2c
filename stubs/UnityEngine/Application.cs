// Stand-in for the Unity engine: Application, Screen and SystemInfo (fixed values for a headless desktop player).
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public enum DeviceType
    {
        Unknown = 0,
        Handheld = 1,
        Console = 2,
        Desktop = 3
    }

    public static class Application
    {
        internal static string s_PersistentDataPath;

        public static string persistentDataPath
        {
            get
            {
                if (string.IsNullOrEmpty(s_PersistentDataPath))
                    s_PersistentDataPath = Path.Combine(Path.GetTempPath(), "unity-headless-" + Environment.ProcessId);
                Directory.CreateDirectory(s_PersistentDataPath);
                return s_PersistentDataPath;
            }
        }

        internal static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

        // The desktop player the game knows (Module_Input reads the back key only there).
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }

        public static int targetFrameRate { get; set; } = -1;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        internal static int s_Width = 1280;
        internal static int s_Height = 720;

        public static int width { get { return s_Width; } }

        public static int height { get { return s_Height; } }

        public static int sleepTimeout { get; set; } = -2;

        /// <summary>
        /// Fullscreen is ignored and the size changes at once; Unity switches when the frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_Width = width;
            s_Height = height;
        }
    }

    public static class SystemInfo
    {
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }

        public static string deviceModel { get { return "Headless"; } }

        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
    }
}
