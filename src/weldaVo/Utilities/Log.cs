using System;
using System.Diagnostics;

namespace weldaVo.Utilities
{
    /// <summary>
    /// How an exception passed to Log.PublishException came about.
    /// </summary>
    public enum ExceptionType
    {
        Unexpected,
        NetworkError,
        HANDLED
    }

    /// <summary>
    /// Writes one line per call through System.Diagnostics.Trace, prefixed with the time and the
    /// level. Under Mono, MONO_TRACE_LISTENER=Console.Error shows them.
    /// </summary>
    public static class Log
    {
        public static void TraceEnter(string message = null)
        {
            Write("ENTER", Caller() + " " + message);
        }

        public static void TraceExit(string message = null)
        {
            Write("EXIT", Caller() + " " + message);
        }

        public static void Info(string message)
        {
            Write("INFO", message);
        }

        public static void Warn(string message)
        {
            Write("WARN", message);
        }

        public static void Error(string message)
        {
            Write("ERROR", message);
        }

        public static void Debug(string message, int level = 0)
        {
            Write("DEBUG" + level, message);
        }

        public static void PublishException(ExceptionType type, Exception ex, string where, int level = 0)
        {
            Write("EXCEPTION", $"{type} in {where} (level {level}): {ex}");
        }

        /// <summary>
        /// The method that called TraceEnter or TraceExit.
        /// </summary>
        private static string Caller()
        {
            var method = new StackFrame(2).GetMethod();
            return method == null ? "" : method.DeclaringType?.Name + "." + method.Name;
        }

        private static void Write(string level, string message)
        {
            Trace.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {level} {message}");
        }
    }
}
