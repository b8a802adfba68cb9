using System;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Interface for the day selection of a trigger.
    /// </summary>
    public interface ITrigger
    {
        /// <summary>
        /// Gets or sets which months this trigger occurs in.
        /// </summary>
        MonthsOfTheYear Months { get; set; }

        /// <summary>
        /// Gets or sets which week of the month this trigger occurs.
        /// </summary>
        short WhichWeeks { get; set; }

        /// <summary>
        /// Gets or sets which days of the month this trigger occurs on.
        /// </summary>
        int[] Days { get; set; }

        /// <summary>
        /// Gets or sets the week days this trigger occurs on.
        /// </summary>
        DaysOfTheWeek WeekDays { get; set; }

        /// <summary>
        /// Gets or sets the every x days when DaysAutomatic trigger type.
        /// </summary>
        short DaysInterval { get; set; }
    }
}
