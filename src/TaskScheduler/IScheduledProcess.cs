using System.Diagnostics;
using System.Linq;
using System.Security;
using System.Security.Principal;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Base interface for classes that implement a ScheduledTask.
    /// </summary>
    public interface IScheduledProcess
    {
        /// <summary>
        /// Gets the name of the task.
        /// </summary>
        string ApplicationName { get; set; }

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        /// <value>The parameters.</value>
        string Parameters { get; set; }

        /// <summary>
        /// Gets or sets the working directory.
        /// </summary>
        /// <value>The working directory.</value>
        string WorkingDirectory { get; set; }

        /// <summary>
        /// Gets or sets the priority.
        /// </summary>
        /// <value>The priority.</value>
        ProcessPriorityClass Priority { get; set; }

        /// <summary>
        /// Gets the Acount name to be used as the owner of running process.
        /// </summary>
        /// <value>The IdentityName</value>
        /// <remarks>
        /// Do not use this account name in a <see cref="ScheduledTask">Scheduled Task</see>
        /// because the <see cref="SetAccountInformation(string, string)"/> will use the same
        /// account to impersonate the scheduled task to run a process. If this account does
        /// NOT have rights to run processes from scheduled tasks, this will fail.
        /// </remarks>
        string AccountName { get; }

        /// <summary>
        /// Sets the user account information a process runs under.
        /// </summary>
        /// <param name="accountName">Name of the account.</param>
        /// <param name="password">The password.</param>
        void SetAccountInformation(string accountName, string password);


        /// <summary>
        /// Sets the user account information a process runs under.
        /// </summary>
        /// <param name="accountName">Name of the account.</param>
        /// <param name="password">The password.</param>
        void SetAccountInformation(string accountName, SecureString password);

    }
}
