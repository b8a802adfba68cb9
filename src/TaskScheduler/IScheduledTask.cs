using System;
using System.Collections.Generic;
using System.Linq;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Base interface for classes that implement a ScheduledTask.
    /// </summary>
   public interface IScheduledTask
    {
       /// <summary>
       /// Gets the name of the task.
       /// </summary>
       string Name { get; } 

       /// <summary>
       /// Gets the triggers.
       /// </summary>
       /// <value>The triggers.</value>
       List<Trigger> Triggers { get; }
       

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>The comment.</value>
        string Comment { get; set; }

        /// <summary>
        /// Gets or sets the creator.
        /// </summary>
        /// <value>The creator.</value>
        string Creator { get; set; }
        
        /// <summary>
        /// Gets the exit code from the last task execution.
        /// </summary>
        /// <value>The exit code.</value>
        int ExitCode { get; }

        /// <summary>
        /// Gets the last start error.
        /// </summary>
        /// <value>The start error.</value>
        string StartError { get; }
       

        /// <summary>
        /// Gets or sets the flags.
        /// </summary>
        /// <value>The flags.</value>
        TaskFlags Flags { get; set; }

        /// <summary>
        /// Gets or sets the idle wait minutes.
        /// </summary>
        /// <value>The idle wait minutes.</value>
        short IdleWaitMinutes { get; set; }

        /// <summary>
        /// Gets or sets the idle wait deadline minutes.
        /// </summary>
        /// <value>The idle wait deadline minutes.</value>
        short IdleWaitDeadlineMinutes { get; set; }

        /// <summary>
        /// Gets or sets the maximum run time of the task.
        /// </summary>
        /// <value>The max run time.</value>
        TimeSpan MaxRunTime { get; set; }

        /// <summary>
        /// if MaxRunTime should be used
        /// </summary>
        bool MaxRunTimeLimited { get; set; }

        /// <summary>
        /// Gets the most recent run time recorded for this task.
        /// </summary>
        /// <value>The most recent run time.</value>
        DateTime MostRecentRunTime { get; }

        /// <summary>
        /// Gets the next run time.
        /// </summary>
        /// <value>The next run time.</value>
        DateTime NextRunTime { get; }

        /// <summary>
        /// Gets the status of the task, may be running, not runnable, not scheduled, etc.
        /// </summary>
        /// <value>The status.</value>
        TaskStatus Status { get; }

        /// <summary>
        /// Gets or sets the hidden.
        /// </summary>
        /// <value>The hidden.</value>
        bool Hidden { get; set; }

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>The tag.</value>
        string Tag { get; set; }
    }
}
