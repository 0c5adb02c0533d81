// Stand-in of the engine: Debug writes its lines to the console as they come.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>Every logged line also goes here (the tests read the log through it).</summary>
        public static event Action<string> Logged;

        private static void Write(string line)
        {
            Console.WriteLine(line);
            Logged?.Invoke(line);
        }

        public static void Log(object message) => Write(message?.ToString() ?? "Null");
        public static void Log(object message, Object context) => Log(message);
        public static void LogWarning(object message) => Write("Warning: " + message);
        public static void LogError(object message) => Write("Error: " + message);
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogException(Exception exception) => Write("Exception: " + exception);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
    }
}
