// Stand-in for the Unity engine (UnityEngine); not part of the game.
using System;

namespace UnityEngine
{
    /// <summary>Log messages go to the console: logs and warnings to standard output, errors to standard error.</summary>
    public static class Debug
    {
        public static void Log(object message) => Write(Console.Out, "", message);
        public static void Log(object message, Object context) => Log(message);
        public static void LogWarning(object message) => Write(Console.Out, "Warning: ", message);
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message) => Write(Console.Error, "Error: ", message);
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogException(Exception exception) => Write(Console.Error, "Exception: ", exception);
        public static void LogException(Exception exception, Object context) => LogException(exception);

        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));

        private static void Write(System.IO.TextWriter writer, string prefix, object message)
        {
            writer.WriteLine(prefix + (message != null ? message.ToString() : "Null"));
        }
    }
}
