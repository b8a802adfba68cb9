using System;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Status of a scheduled task.
    /// </summary>
    public enum TaskStatus
    {
        /// <summary>
        /// The task is ready to run at its next run time.
        /// </summary>
        Ready,

        /// <summary>
        /// The task is running.
        /// </summary>
        Running,

        /// <summary>
        /// The task cannot run.
        /// </summary>
        NotRunnable,

        /// <summary>
        /// The task has no schedule.
        /// </summary>
        NotScheduled,
    }
}
