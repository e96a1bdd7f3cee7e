/*
 * Writes one timestamped line per call through System.Diagnostics.Trace. The attached trace
 * listeners decide where it ends up.
 */
namespace SmartAudio.Core
{
    using System;
    using System.Diagnostics;

    public static class SmartAudioLog
    {
        #region Public Methods

        public static void Log(string source, Severity severity, string message)
        {
            // The format is local time with milliseconds, then severity, source and message, each
            // separated by spaces.
            Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + severity + " " + source + ": " + message);
        }

        public static void Log(string source, Severity severity, Exception ex)
        {
            // Exception.ToString adds the type name and, once thrown, the stack trace.
            Log(source, severity, ex.ToString());
        }

        #endregion
    }
}
