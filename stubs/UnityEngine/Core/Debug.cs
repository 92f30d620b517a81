// Stand-in for UnityEngine.Debug and LogType: logs go to the console (errors and exceptions to standard error); drawing does nothing.
using System;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(message);
        public static void LogWarning(object message) => Console.Out.WriteLine(message);
        public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));
        public static void LogError(object message) => Console.Error.WriteLine(message);
        /// <summary>
        /// Context is ignored; Unity links entries to it.
        /// </summary>
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
        public static void LogException(Exception exception, Object context) => LogException(exception);
        public static void Assert(bool condition, object message) { if (!condition) LogError("Assertion failed: " + message); }
        /// <summary>
        /// No drawing; Unity shows it in Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0f) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default, float duration = 0f) { }
        /// <summary>
        /// Does nothing; Unity pauses the editor.
        /// </summary>
        public static void Break() { }
    }
}
