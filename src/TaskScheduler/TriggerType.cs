/*
 * The kinds of schedule a Trigger describes; each names the Trigger fields that apply to it.
 */
using System;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Kind of schedule of a trigger.
    /// </summary>
    public enum TriggerType
    {
        /// <summary>
        /// Runs once, at BeginDate.
        /// </summary>
        Once,

        /// <summary>
        /// Runs every DaysInterval days.
        /// </summary>
        DaysAutomatic,

        /// <summary>
        /// Runs on the WeekDays of each week.
        /// </summary>
        Weekly,

        /// <summary>
        /// Runs on the Days of the month in the Months.
        /// </summary>
        Monthly,

        /// <summary>
        /// Runs on the WeekDays of the WhichWeeks of the month in the Months.
        /// </summary>
        MonthlyDayOfWeek,
    }
}
