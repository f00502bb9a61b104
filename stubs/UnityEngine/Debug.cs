// Stands in for Unity's engine API (UnityEngine.Debug, LogType): log lines go to the console
// (Debug.WriteToConsole, default true) and to Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Log = 3, Exception = 4 }

    public static class Debug
    {
        public static bool WriteToConsole = true;

        static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            if (WriteToConsole)
            {
                if (type == LogType.Log) Console.Out.WriteLine(text);
                else if (type == LogType.Exception && !string.IsNullOrEmpty(stackTrace)) Console.Out.WriteLine(type + ": " + text + "\n" + stackTrace);
                else Console.Out.WriteLine(type + ": " + text);
            }
            // Log and LogError reach logMessageReceived with an empty stack trace in this stub,
            // while Unity passes the calling script's stack with them.
            Application.RaiseLog(text, stackTrace ?? "", type);
        }

        public static void Log(object message) { Write(LogType.Log, message, null); }
        public static void LogError(object message) { Write(LogType.Error, message, null); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace); }
    }
}
