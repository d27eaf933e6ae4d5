// Stand-in for UnityEngine.Debug (engine API used by the game's scripts): logs to the console.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Always true here, while Unity gives false in a player built without the development
        /// option.
        /// </summary>
        public static bool isDebugBuild { get { return true; } }

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }

        private static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            string prefix = type == LogType.Log ? "" : type == LogType.Warning ? "WARNING: " : "ERROR: ";
            Console.WriteLine(prefix + text);
            Application.RaiseLog(text, message is Exception e ? e.StackTrace ?? "" : "", type);
        }
    }

    /// <summary>
    /// Unity also defines Assert = 1.
    /// </summary>
    public enum LogType
    {
        Error = 0,
        Warning = 2,
        Log = 3,
        Exception = 4
    }
}
