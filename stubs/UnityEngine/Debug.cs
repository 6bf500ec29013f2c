// Stand-in for the Unity engine: Debug logging (written to standard error) and the ILogger switch.
using System;

namespace UnityEngine
{
    internal enum LogType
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

        internal static void Write(LogType type, string text)
        {
            // Switching logEnabled off silences only Log and Warning here; errors and exceptions
            // still print, but Unity's switch stops every type.
            if (type == LogType.Log || type == LogType.Warning)
                if (!s_Logger.logEnabled) return;
            string prefix = type == LogType.Log ? "" : "[" + type + "] ";
            Console.Error.WriteLine(prefix + text);
        }

        public static void Log(object message) { Write(LogType.Log, Convert.ToString(message)); }

        public static void Log(object message, Object context) { Log(message); }

        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }

        public static void LogWarning(object message) { Write(LogType.Warning, Convert.ToString(message)); }

        public static void LogError(object message) { Write(LogType.Error, Convert.ToString(message)); }

        internal static void LogException(Exception exception) { Write(LogType.Exception, Convert.ToString(exception)); }

    }
}
