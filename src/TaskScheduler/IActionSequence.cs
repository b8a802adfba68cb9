/*
 * Defines what a ScheduledTask's Sequence holds: Execute runs the defined actions, and Actions
 * exposes their results as a list of untyped objects, so callers must cast each entry.
 */
using System;
using System.Collections.Generic;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Interface that defines an action squence for the
    /// <see cref="ScheduledTask"/>
    /// </summary>
    public interface IActionSequence
    {
        /// <summary>
        /// Execute the actions that are defined.
        /// </summary>
        void Execute();


        /// <summary>
        /// Gets the ActionResults of actions that occured.
        /// </summary>
        /// <value>The action results.</value>
        List<Object> Actions
        {
            get;
        }

    }
}
