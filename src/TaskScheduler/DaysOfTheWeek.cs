/*
 * One bit per day, Sunday 1 through Saturday 64, so days combine with OR; for example, Monday |
 * Friday is 34.
 */
using System;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Days of the week a trigger occurs on.
    /// </summary>
    [Flags]
    public enum DaysOfTheWeek : short
    {
        None = 0,
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
    }
}
