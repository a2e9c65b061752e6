// Stand-in for Unity's Debug: log lines go to standard output (one writer at a time, from any
// thread) and to Application.logMessageReceived.
using System;
using System.Diagnostics;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        private static readonly object sync = new object();

        public static void Log(object message)
        {
            Write(LogType.Log, message);
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message);
        }

        // An exception thrown in the game's code: its message, with its own stack.
        internal static void LogException(Exception e)
        {
            Write(LogType.Exception, e.GetType().Name + ": " + e.Message, GameFrames(new StackTrace(e, true)));
        }

        private static void Write(LogType type, object message)
        {
            // The caller's stack, without this class's frames.
            Write(type, message, GameFrames(new StackTrace(2, true)));
        }

        // The game's frames with file:line, down to the reflection call of a message (Update ...),
        // whose frames change after its first call: the same trace each time.
        private static string GameFrames(StackTrace trace)
        {
            return new StackTrace(trace.GetFrames().TakeWhile(frame => frame.GetMethod()?.DeclaringType is Type type
                && type.Namespace != "System.Reflection" && type != typeof(RuntimeMethodHandle))).ToString();
        }

        private static void Write(LogType type, object message, string stackTrace)
        {
            // Unity prints a null message as "Null".
            string text = message == null ? "Null" : message.ToString();
            lock (sync)
            {
                Console.Out.WriteLine(type == LogType.Log ? text : type + ": " + text + (type == LogType.Exception ? "\n" + stackTrace : ""));
                Console.Out.Flush();
            }
            if (Application.hasLogMessageReceived)
            {
                Application.CallLogMessageReceived(text, stackTrace, type);
            }
        }
    }

    // Unity's numbers.
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }
}
