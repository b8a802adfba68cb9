/*
 * Option bits of a scheduled task, combined with OR; IdleWaitMinutes and IdleWaitDeadlineMinutes
 * serve these idle options.
 */
using System;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Options of a scheduled task.
    /// </summary>
    [Flags]
    public enum TaskFlags
    {
        None = 0,

        /// <summary>
        /// Starts the task only when the computer is idle.
        /// </summary>
        StartOnlyIfIdle = 1,

        /// <summary>
        /// Ends the task when the computer stops being idle.
        /// </summary>
        KillOnIdleEnd = 2,
    }
}
