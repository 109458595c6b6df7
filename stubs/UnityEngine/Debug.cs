// Stand-in for UnityEngine.Debug: the engine's log goes to the console and to Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        /// <summary>
        /// A null message prints a blank line; Unity logs the text Null.
        /// </summary>
        public static void Log(object message) { Console.WriteLine(message); Application.Logged(message, LogType.Log); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); Application.Logged(message, LogType.Warning); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); Application.Logged(message, LogType.Error); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
    }
}
