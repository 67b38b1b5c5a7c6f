// Stand-in for the Unity engine (UnityEngine); not part of the game.
using System;

namespace UnityEngine
{
    /// <summary>Log messages go to the console: logs and warnings to standard output, errors to standard error.</summary>
    public static class Debug
    {
        public static void LogWarning(object message) => Write(Console.Out, "Warning: ", message);
        public static void LogError(object message) => Write(Console.Error, "Error: ", message);

        private static void Write(System.IO.TextWriter writer, string prefix, object message)
        {
            writer.WriteLine(prefix + (message != null ? message.ToString() : "Null"));
        }
    }
}
