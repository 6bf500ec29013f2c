// Stand-in for the Unity engine: Debug logging (written to standard error) and the ILogger switch.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    internal sealed class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
    }

    public static class Debug
    {
        static readonly Logger s_Logger = new Logger();

        public static ILogger logger { get { return s_Logger; } }

        public static ILogger unityLogger { get { return s_Logger; } }

        internal static void Write(LogType type, string text)
        {
            if (type == LogType.Log || type == LogType.Warning)
                if (!s_Logger.logEnabled) return;
            string prefix = type == LogType.Log ? "" : "[" + type + "] ";
            Console.Error.WriteLine(prefix + text);
            Application.RaiseLog(text, type == LogType.Exception ? Environment.StackTrace : "", type);
        }

        public static void Log(object message) { Write(LogType.Log, Convert.ToString(message)); }

        public static void Log(object message, Object context) { Log(message); }

        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }

        public static void LogWarning(object message) { Write(LogType.Warning, Convert.ToString(message)); }

        public static void LogWarning(object message, Object context) { LogWarning(message); }

        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }

        public static void LogError(object message) { Write(LogType.Error, Convert.ToString(message)); }

        public static void LogError(object message, Object context) { LogError(message); }

        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }

        public static void LogException(Exception exception) { Write(LogType.Exception, Convert.ToString(exception)); }

        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }

        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, Convert.ToString(message)); }

        public static void DrawLine(Vector3 start, Vector3 end) { }

        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }

        public static void DrawRay(Vector3 start, Vector3 dir) { }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }

        public static void Break() { }
    }
}
