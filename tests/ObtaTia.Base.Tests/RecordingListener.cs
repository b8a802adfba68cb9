/*
 * Trace listener for the tests: keeps each line written through Trace with its category, which is
 * null for a line written without one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ObtaTia.Base.Tests
{
    /// <summary>
    /// Listener that records the trace lines written while it is registered.
    /// </summary>
    public class RecordingListener : TraceListener
    {
        private List<Tuple<string, string>> m_Lines = new List<Tuple<string, string>>();

        /// <summary>
        /// Gets the message and category of each line written.
        /// </summary>
        public List<Tuple<string, string>> Lines
        {
            get { return this.m_Lines; }
        }

        public override void Write(string message)
        {
            this.WriteLine(message, null);
        }

        public override void WriteLine(string message)
        {
            this.WriteLine(message, null);
        }

        public override void WriteLine(string message, string category)
        {
            this.m_Lines.Add(Tuple.Create(message, category));
        }
    }
}
