/*
 * Holds one scheduled task's settings and last-known state as a property bag whose properties
 * mostly read and write their own private field, with no checks. Data contract serialisation and
 * the SerializeProperty attribute carry the task, with its list of Trigger schedules, between
 * storage and service calls. Through IScheduledTask, callers see Name, ExitCode, StartError, the
 * run times and Status as read-only, while the class itself gives them setters. The Triggers list
 * is created on first read and edited in place. Sequence holds the actions to run but has no
 * DataMember attribute, so it is not part of the data contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using System.Runtime.Serialization;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Scheduled task class.
    /// </summary>
    [DataContract]    
    public class ScheduledTask : IScheduledTask
    {
        private string m_strName;
        /// <summary>
        /// Null until Triggers is first read, when the getter creates it, so code should go through
        /// Triggers rather than this field.
        /// </summary>
        private List<Trigger> m_triggers;
        private string m_strComment;
        private string m_strCreator;
        private int m_ExitCode;
        private string m_strStartError;
        private TaskFlags m_flags;
        private short m_IdleWaitMinutes;
        private short m_IdleWaitDeadlineMinutes;
        /// <summary>
        /// MaxRunTime defaults to TimeSpan.Zero, and MaxRunTimeLimited defaults to false.
        /// </summary>
        private TimeSpan m_MaxRuntime;
        private bool m_MaxRunTimeLimited;
        /// <summary>
        /// Both run times stay DateTime.MinValue until something sets them.
        /// </summary>
        private DateTime m_MostRecentRuntime;
        private DateTime m_NextRuntime;
        private TaskStatus m_Status;
        private bool m_Hidden;
        private string m_Tag;
        /// <summary>
        /// Tag, XmlConfig and AccountName start null, unlike Comment, Creator and StartError, which
        /// both constructors set to empty strings.
        /// </summary>
        private string m_XmlConfig;
        private string m_AccountName;
        /// <summary>
        /// Not a data member, so a task that has gone through data contract serialisation comes
        /// back with this null and must be given its sequence again.
        /// </summary>
        private IActionSequence m_Sequence;

        /// <summary>
        /// Object constructor.
        /// </summary>
        /// <param name="name">name of the task</param>
        public ScheduledTask(string name)
        {
            // The name is stored as given, with no null or empty check. Comment, Creator and
            // StartError start empty so readers get no null, and Status starts as NotScheduled.
            this.m_strName = name;
            this.m_strComment = string.Empty;
            this.m_strCreator = string.Empty;
            this.m_strStartError = string.Empty;
            this.m_Status = TaskStatus.NotScheduled;
        }

        /// <summary>
        /// Parameterless ctor. For when deserializing
        /// </summary>
        public ScheduledTask()
        {
            // Same defaults as the named constructor, with an empty name.
            this.m_strName = string.Empty;
            this.m_strComment = string.Empty;
            this.m_strCreator = string.Empty;
            this.m_strStartError = string.Empty;
            this.m_Status = TaskStatus.NotScheduled;
        }

        /// <summary>
        /// Gets the name of the task.
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }        
        
        /// <summary>
        /// Gets the triggers.
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public List<Trigger> Triggers
        {
            get 
            {
                // Creating the list here keeps the getter from returning null, even on an object
                // that data contract deserialisation built without running a constructor.
                if (this.m_triggers == null)
                    this.m_triggers = new List<Trigger>();

                // The same list instance is returned on every read and there is no setter, so
                // callers add or remove triggers on it directly.
                return m_triggers; 
            }
        }


        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>The comment.</value>
        [SerializeProperty]
        [DataMember]
        public string Comment
        {
            get { return m_strComment; }
            set { m_strComment = value; }
        }

        /// <summary>
        /// Gets or sets the creator.
        /// </summary>
        /// <value>The creator.</value>
        [SerializeProperty]
        [DataMember]
        public string Creator
        {
            get { return m_strCreator; }
            set { m_strCreator = value; }
        }
        
        /// <summary>
        /// Gets the exit code from the last task execution.
        /// </summary>
        /// <value>The exit code.</value>
        [SerializeProperty]
        [DataMember]
        public int ExitCode
        {
            // Zero until set; nothing in this class fills it from a run.
            get { return m_ExitCode; }
            set { m_ExitCode = value; }
        }

        /// <summary>
        /// Gets or sets the last start error.
        /// </summary>
        /// <value>The start error.</value>
        [SerializeProperty]
        [DataMember]
        public string StartError
        {
            get { return m_strStartError; }
            set { m_strStartError = value; }
        }
       
        /// <summary>
        /// Gets or sets the flags.
        /// </summary>
        /// <value>The flags.</value>
        [SerializeProperty]
        [DataMember]
        public TaskFlags Flags
        {
            get { return m_flags; }
            set { m_flags = value; }
        }

        /// <summary>
        /// Gets or sets the idle wait minutes.
        /// </summary>
        /// <value>The idle wait minutes.</value>
        [SerializeProperty]
        [DataMember]
        public short IdleWaitMinutes
        {
            // Stored in a short, so the largest value is 32767 minutes, and nothing here checks
            // the range.
            get { return m_IdleWaitMinutes; }
            set { m_IdleWaitMinutes = value; }
        }

        /// <summary>
        /// Gets or sets the idle wait deadline minutes.
        /// </summary>
        /// <value>The idle wait deadline minutes.</value>
        [SerializeProperty]
        [DataMember]
        public short IdleWaitDeadlineMinutes
        {
            get { return m_IdleWaitDeadlineMinutes; }
            set { m_IdleWaitDeadlineMinutes = value; }
        }

        /// <summary>
        /// Gets or sets the maximum run time of the task.
        /// </summary>
        /// <value>The max run time.</value>
        [SerializeProperty]
        [DataMember]
        public TimeSpan MaxRunTime
        {
            get { return m_MaxRuntime; }
            set { m_MaxRuntime = value; }
        }

        /// <summary>
        /// if MaxRunTime should be used
        /// </summary>
        [SerializeProperty]
        [DataMember]
        public bool MaxRunTimeLimited
        {
            get { return m_MaxRunTimeLimited; }
            set { m_MaxRunTimeLimited = value; }
        }

        /// <summary>
        /// Gets the most recent run time recorded for this task.
        /// </summary>
        /// <value>The most recent run time.</value>
        [SerializeProperty]
        [DataMember]
        public DateTime MostRecentRunTime
        {
            get { return m_MostRecentRuntime; }
            set { m_MostRecentRuntime = value; }
        }

        /// <summary>
        /// Gets or sets the next run time.
        /// </summary>
        /// <value>The next run time.</value>
        [SerializeProperty]
        [DataMember]
        public DateTime NextRunTime
        {
            // Only stored here; this class does not compute it from the triggers.
            get { return m_NextRuntime; }
            set { m_NextRuntime = value; }
        }

        /// <summary>
        /// Gets the status of the task, may be running, not runnable, not scheduled, etc.
        /// </summary>
        /// <value>The status.</value>
        [SerializeProperty]
        [DataMember]
        public TaskStatus Status
        {
            // Freely settable on the class, although IScheduledTask exposes only a getter.
            get { return m_Status; }
            set { m_Status = value; }
        }

        /// <summary>
        /// Gets or sets the hidden.
        /// </summary>
        /// <value>The hidden.</value>
        [SerializeProperty]
        [DataMember]
        public bool Hidden
        {
            get { return m_Hidden; }
            set { m_Hidden = value; }
        }

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>The tag.</value>
        [SerializeProperty]
        [DataMember]
        public string Tag
        {
            get { return this.m_Tag; }
            set { m_Tag = value; }
        }

        /// <summary>
        /// Gets or sets XML config.
        /// </summary>
        /// <value>The XML config.</value>
        [SerializeProperty]
        [DataMember]
        public string XmlConfig
        {
            get { return this.m_XmlConfig; }
            set { this.m_XmlConfig = value; }
        }

        /// <summary>
        /// Gets or sets the account name.
        /// </summary>
        /// <value>The account name.</value>
        [SerializeProperty]
        [DataMember]
        public string AccountName
        {
            get { return this.m_AccountName; }
            set { this.m_AccountName = value; }
        }

        /// <summary>
        /// Define the actions to be done.
        /// </summary>
        public IActionSequence Sequence
        {
            get { return this.m_Sequence; }
            set { this.m_Sequence = value; }
        }
    }
}
