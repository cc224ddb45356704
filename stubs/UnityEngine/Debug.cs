// Stand-in for UnityEngine.Debug: log lines to standard error, switched off through unityLogger.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Writes the level prefix and message to standard error, not a console, and only while
    /// unityLogger.logEnabled is true.
    /// </summary>
    public static class Debug
    {
        public static readonly Logger unityLogger = new Logger();

        static void Write(string level, object message)
        {
            if (unityLogger.logEnabled) Console.Error.WriteLine(level + message);
        }

        public static void Log(object message) { Write("", message); }

        public static void LogWarning(object message) { Write("Warning: ", message); }

        public static void LogError(object message) { Write("Error: ", message); }

        public static void LogException(Exception e) { Write("Exception: ", e); }
    }
}
