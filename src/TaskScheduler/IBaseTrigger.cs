using System;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Base interface for triggers of a scheduled task.
    /// </summary>
    public interface IBaseTrigger
    {
        /// <summary>
        /// Gets or sets the type of the task trigger.
        /// </summary>
        TriggerType TaskTriggerType { get; set; }

        /// <summary>
        /// Gets or sets the begin date this trigger becomes enabled.
        /// </summary>
        DateTime BeginDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the trigger has an end date.
        /// </summary>
        bool HasEndDate { get; set; }

        /// <summary>
        /// Gets or sets the end date this trigger becomes disabled.
        /// </summary>
        DateTime EndDate { get; set; }

        /// <summary>
        /// Gets or sets the duration in minutes.
        /// </summary>
        int DurationMinutes { get; set; }

        /// <summary>
        /// Gets or sets the number of minutes between two repeats.
        /// </summary>
        int IntervalMinutes { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the task is killed at the end of the duration.
        /// </summary>
        bool KillAtDurationEnd { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the trigger is disabled.
        /// </summary>
        bool Disabled { get; set; }
    }
}
