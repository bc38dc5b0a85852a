/*
 * Keeps one process-wide ILogger that every class logs through. The default writes each line to
 * System.Diagnostics.Trace, and assigning null puts that default back.
 */
using System;
using System.Diagnostics;

namespace ATCommandProcessorEngine
{
    /// <summary>
    /// Holds the logger every class logs through; by default it writes to System.Diagnostics.Trace
    /// </summary>
    public static class LoggerContext
    {
        private static ILogger instance = new TraceLogger();

        public static ILogger Instance
        {
            get { return instance; }
            // The null fallback keeps Instance from ever being null, so callers never have to
            // check it.
            set { instance = value ?? new TraceLogger(); }
        }

        private sealed class TraceLogger : ILogger
        {
            public void LogException(string message, Exception targetException)
            {
                Trace.WriteLine(message + ": " + targetException);
            }

            public void WriteLog(string logText)
            {
                Trace.WriteLine(logText);
            }

            public void WriteLogDated(string logText, params string[] arguments)
            {
                // The text is prefixed with the local time to the millisecond. The placeholders in
                // logText must match the arguments, or string.Format throws FormatException.
                Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + string.Format(logText, arguments));
            }
        }
    }
}
