/*
 * One bit per month, January 1 through December 2048, so months combine with OR; All holds every
 * month.
 */
using System;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Months of the year a trigger occurs in.
    /// </summary>
    [Flags]
    public enum MonthsOfTheYear : short
    {
        None = 0,
        January = 1,
        February = 2,
        March = 4,
        April = 8,
        May = 16,
        June = 32,
        July = 64,
        August = 128,
        September = 256,
        October = 512,
        November = 1024,
        December = 2048,
        All = 4095,
    }
}
