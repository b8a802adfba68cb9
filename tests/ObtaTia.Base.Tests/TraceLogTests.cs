/*
 * TraceLog's line formats and ConsoleTraceListenerEx's handling of categories.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace ObtaTia.Base.Tests
{
    /// <summary>
    /// Tests of TraceLog and ConsoleTraceListenerEx.
    /// </summary>
    [Collection("Trace")]
    public class TraceLogTests
    {
        [Fact]
        public void WriteLineFormatsLevelLinesAndPlainLines()
        {
            RecordingListener listener = new RecordingListener();
            Trace.Listeners.Add(listener);
            try
            {
                // The expected line is a timestamp in FullTimeFormat, then the managed thread id
                // in two digits, the level and the formatted text; on thread 7 it ends with " 07
                // Warning n=5".
                TraceLog.WriteLine(TraceEventType.Warning, "n={0}", 5);
                TraceLog.WriteLine("plain");
                TraceLog.TraceException(new InvalidOperationException("boom"));
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }

            // FullTimeFormat must hold seconds, in one or two digits, followed by milliseconds.
            Assert.Matches(@":s{1,2}\.fff", TraceLog.FullTimeFormat);
            string tail = String.Format(" {0:00} Warning n=5", Environment.CurrentManagedThreadId);
            string level = listener.Lines[0].Item1;
            Assert.EndsWith(tail, level);
            // ParseExact throws FormatException unless the text in front of the tail matches
            // FullTimeFormat exactly, so this call is what checks the timestamp.
            DateTime.ParseExact(level.Substring(0, level.Length - tail.Length), TraceLog.FullTimeFormat, CultureInfo.CurrentCulture);
            Assert.Equal("Warning", listener.Lines[0].Item2);

            // A line without a level is expected to end with three spaces before its text and to
            // have a null category.
            Assert.EndsWith("   plain", listener.Lines[1].Item1);
            Assert.Null(listener.Lines[1].Item2);

            // An exception is written at Error level and includes its type name and message.
            Assert.Contains("System.InvalidOperationException: boom", listener.Lines[2].Item1);
            Assert.Equal("Error", listener.Lines[2].Item2);
        }

        [Fact]
        public void ConsoleListenerWritesLevelAndOtherCategories()
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // Console output goes to a StringWriter for the test and is restored in finally, so a
            // failure cannot leave it redirected.
            Console.SetOut(output);
            try
            {
                ConsoleTraceListenerEx listener = new ConsoleTraceListenerEx();
                // A level name, a category that is not a level, and no category at all must each
                // still have their text written; only the text is checked, not colours or the
                // category.
                listener.WriteLine("careful", "Warning");
                listener.WriteLine("custom", "Custom");
                listener.WriteLine("none", null);
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Contains("careful", output.ToString());
            Assert.Contains("custom", output.ToString());
            Assert.Contains("none", output.ToString());
        }
    }
}
