/*
 * Captures Trace output in a StringWriter through a temporary listener, logs an exception, and
 * checks that exactly one line holds severity, source and exception text.
 */
namespace SmartAudio.Core.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using Xunit;

    public class SmartAudioLogTests
    {
        [Fact]
        public void LogWritesOneTraceLineWithSeveritySourceAndException()
        {
            StringWriter written = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(written);
            Trace.Listeners.Add(listener);
            try
            {
                SmartAudioLog.Log("SmartAudio.AlreTra.Core.Converters.ImageConverter.Convert()", Severity.Error, new InvalidOperationException("no skin"));
                Trace.Flush();
            }
            finally
            {
                // Trace.Listeners is global, so removing the listener in finally keeps it from
                // capturing other tests' output even if Log throws.
                Trace.Listeners.Remove(listener);
            }

            // The exception is never thrown, so it has no stack trace and its ToString is one
            // line.
            string line = Assert.Single(written.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
            // A substring check is used because the leading timestamp differs on every run.
            Assert.Contains(" Error SmartAudio.AlreTra.Core.Converters.ImageConverter.Convert(): System.InvalidOperationException: no skin", line);
        }
    }
}
