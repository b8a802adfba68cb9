/*
 * DataTransmitter subclass for the tests: its SourceRoutine runs the routine each test gives it.
 */
using System;
using ObtaTia.Base;

namespace ObtaTia.Base.Tests
{
    /// <summary>
    /// Transmitter whose source is a test's own routine.
    /// </summary>
    public class TestTransmitter : DataTransmitter
    {
        private Action<TestTransmitter> m_Routine;

        /// <summary>
        /// Object constructor.
        /// </summary>
        /// <param name="routine">run as the SourceRoutine</param>
        public TestTransmitter(Action<TestTransmitter> routine)
        {
            this.m_Routine = routine;
        }

        protected override void SourceRoutine()
        {
            this.m_Routine(this);
        }
    }
}
