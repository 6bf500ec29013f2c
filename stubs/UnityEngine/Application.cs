// Stand-in for the Unity engine: Application, Screen and SystemInfo (fixed values for a headless desktop player).
using System;
using System.IO;
using UnityEngine.Headless;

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

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        Unknown = 42
    }

    public static class Application
    {
        internal static string s_PersistentDataPath;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            var h = logMessageReceived;
            if (h == null) return;
            try { h(condition, stackTrace, type); } catch (Exception) { }
        }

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

        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }

        public static string temporaryCachePath { get { return Path.Combine(persistentDataPath, "Cache"); } }

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static bool isEditor { get { return false; } }

        public static bool isPlaying { get { return true; } }

        public static bool isMobilePlatform { get { return false; } }

        public static string version { get { return "1.0"; } }

        public static string productName { get { return "Game"; } }

        public static SystemLanguage systemLanguage { get { return SystemLanguage.ChineseSimplified; } }

        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        public static int targetFrameRate { get; set; } = -1;

        public static bool runInBackground { get; set; }

        public static void Quit() { Engine.RequestQuit(); }

        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        internal static int s_Width = 1280;
        internal static int s_Height = 720;

        public static int width { get { return s_Width; } }

        public static int height { get { return s_Height; } }

        public static float dpi { get { return 96f; } }

        public static bool fullScreen { get; set; }

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_Width = width;
            s_Height = height;
            fullScreen = fullscreen;
        }
    }

    public static class SystemInfo
    {
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }

        public static string deviceModel { get { return "Headless"; } }

        public static string deviceName { get { return Environment.MachineName; } }

        public static string deviceUniqueIdentifier { get { return "headless-" + Environment.MachineName; } }

        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }

        public static int systemMemorySize { get { return 4096; } }
    }
}
