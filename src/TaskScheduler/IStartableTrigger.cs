using System;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Interface for the start time of day of a trigger.
    /// </summary>
    public interface IStartableTrigger
    {
        /// <summary>
        /// Gets or sets the hour of the start time.
        /// </summary>
        short StartHour { get; set; }

        /// <summary>
        /// Gets or sets the minute of the start time.
        /// </summary>
        short StartMinute { get; set; }
    }
}
