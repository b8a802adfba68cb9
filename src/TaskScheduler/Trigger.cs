/*
 * Describes one recurring schedule as settable values. These cover the months, weeks, days of the
 * month and weekdays it applies to, an every-N-days interval, a start hour and minute, a trigger
 * type, a begin date, an optional end date, a duration, a repeat interval and a flag to end the
 * task when the duration ends. Every property reads and writes its own private field without
 * validation or derived values. Any rule that joins them, such as reading EndDate only when
 * HasEndDate is true, therefore belongs to the code that reads the trigger. Instances travel
 * inside ScheduledTask.Triggers through data contract serialisation.
 */
using System;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using System.Runtime.Serialization;

namespace ObtaTia.Base.TaskScheduler
{
    /// <summary>
    /// Describes a schedule for a recurring task.
    /// </summary>
    [DataContract]
    public class Trigger : ITrigger, IStartableTrigger, IBaseTrigger
    {
        /// <summary>
        /// Object constructor. Begins now and occurs in all months.
        /// </summary>
        public Trigger()
        {
            // BeginDate takes the local clock time at construction, so a new trigger left
            // unchanged begins at once. The value has Kind Local, which matters when comparing it
            // with UTC times.
            this.m_BeginDate = DateTime.Now;
            // Every other field keeps its type default: WeekDays is None, Days is null, StartHour
            // and StartMinute are 0, HasEndDate is false and EndDate is DateTime.MinValue.
            this.m_Months = MonthsOfTheYear.All;
        }

        /// <summary>
        /// Gets or sets which months this trigger occurs in.
        /// </summary>
        /// <value>The months.</value>
        [SerializeProperty]
        [DataMember]
        public MonthsOfTheYear Months
        {
            get { return this.m_Months;}
            set { this.m_Months = value;}
        }

        /// <summary>
        /// Gets or sets which week of the month this trigger occurs.
        /// </summary>
        /// <value>The which weeks.</value>
        [SerializeProperty]
        [DataMember]
        public short WhichWeeks
        {
            // Stored as a plain short; nothing here gives meaning to its values or checks them.
            get { return this.m_WhichWeeks; }
            set { this.m_WhichWeeks = value; }
        }

        /// <summary>
        /// Gets or sets which days of the month this trigger on.
        /// </summary>
        /// <value>The days.</value>
        [SerializeProperty]
        [DataMember]
        public int[] Days
        {
            // The setter stores the array reference itself, so changes made to the caller's array
            // after assignment show through the trigger; the value is null until set.
            get { return this.m_Days; }
            set { this.m_Days = value; }
        }

        /// <summary>
        /// Gets or sets the week days this trigger occurs on.
        /// </summary>
        /// <value>The week days.</value>
        [SerializeProperty]
        [DataMember]
        public DaysOfTheWeek WeekDays
        {
            // DaysOfTheWeek is a flags enum, so several days fit in one value; for example, Monday
            // | Friday is 34.
            get { return this.m_WeekDays;}
            set { this.m_WeekDays = value;}
        }

        /// <summary>
        /// Gets or sets the every x days when DaysAutomatic trigger type.
        /// </summary>
        /// <value>The days interval.</value>
        [SerializeProperty]
        [DataMember]
        public short DaysInterval
        {
            get { return this.m_DaysInterval; }
            set { this.m_DaysInterval = value; }
        }

        /// <summary>
        /// Gets or sets the start time of day this task should run.
        /// Only the hour is used.
        /// </summary>
        /// <value>The start hour.</value>
        [SerializeProperty]
        [DataMember]
        public short StartHour
        {
            // Hour and minute are separate shorts with no range check, so 14 and 30 together stand
            // for 14:30.
            get { return this.m_StartHour; }
            set { this.m_StartHour = value; }
        }

        /// <summary>
        /// Gets or sets the start time of day this task should run.
        /// Only the Minute is used.
        /// </summary>
        /// <value>The start minute.</value>
        [SerializeProperty]
        [DataMember]
        public short StartMinute
        {
            get { return this.m_StartMinute; }
            set { this.m_StartMinute = value; }
        }

        /// <summary>
        /// Gets or sets the type of the task trigger.
        /// </summary>
        /// <value>The type of the task trigger.</value>
        [SerializeProperty]
        [DataMember]
        public TriggerType TaskTriggerType
        {
            // All day-selection fields are stored whatever trigger type is chosen; which of them
            // apply depends on the code that reads the trigger.
            get { return this.m_TaskTriggerType; }
            set { this.m_TaskTriggerType = value; }
        }

        /// <summary>
        /// Gets or sets the begin date this trigger becomes enabled.
        /// </summary>
        /// <value>The begin date.</value>
        [SerializeProperty]
        [DataMember]
        public DateTime BeginDate
        {
            get { return this.m_BeginDate; }
            set { this.m_BeginDate = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has end date.
        /// </summary>
        /// <value><c>true</c> if this instance has end date; otherwise, <c>false</c>.</value>
        [SerializeProperty]
        [DataMember]
        public bool HasEndDate
        {
            // Stored independently of EndDate, so setting one does not change the other.
            get { return this.m_HasEndDate; }
            set { this.m_HasEndDate = value; }
        }

        /// <summary>
        /// Gets or sets the end date this trigger becomes disabled.
        /// </summary>
        /// <value>The end date.</value>
        [SerializeProperty]
        [DataMember]
        public DateTime EndDate
        {
            get { return this.m_EndDate; }
            set { this.m_EndDate = value; }
        }

        /// <summary>
        /// Gets or sets the minutes the task runs after starting (after BeginDate becomes active).
        /// </summary>
        /// <value>The duration minutes.</value>
        [SerializeProperty]
        [DataMember]
        public int DurationMinutes
        {
            // Duration and interval are both whole minutes in an int, and neither is checked
            // against the other here.
            get { return this.m_DurationMinutes; }
            set { this.m_DurationMinutes = value; }
        }

        /// <summary>
        /// Gets or sets the interval, the number of minutes between two repeats.
        /// So this property is repeat trigger only.
        /// </summary>
        /// <value>The interval minutes.</value>
        [SerializeProperty]
        [DataMember]
        public int IntervalMinutes
        {
            get { return this.m_IntervalMinutes; }
            set { this.m_IntervalMinutes = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [kill at duration end].
        /// When <c>true</c> trigger will kill the task at DurationEnd (a part of duration).
        /// </summary>
        /// <value><c>true</c> if [kill at duration end]; otherwise, <c>false</c>.</value>
        [SerializeProperty]
        [DataMember]
        public bool KillAtDurationEnd
        {
            // Only stored; the trigger itself ends nothing.
            get { return this.m_KillAtDurationEnd; }
            set { this.m_KillAtDurationEnd = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Trigger"/> is disabled.
        /// </summary>
        /// <value><c>true</c> if disabled; otherwise, <c>false</c>.</value>
        [SerializeProperty]
        [DataMember]
        public bool Disabled
        {
            get { return this.m_Disabled; }
            set { this.m_Disabled = value; }
        }

        #region privates

        /// <summary>
        /// Each property above is a direct pass-through to one of these fields.
        /// </summary>
        private MonthsOfTheYear m_Months;
        private short m_WhichWeeks;
        private int[] m_Days;
        private DaysOfTheWeek m_WeekDays;
        private short m_DaysInterval;
        private short m_StartHour;
        private short m_StartMinute;
        private TriggerType m_TaskTriggerType;
        private DateTime m_BeginDate;
        private bool m_HasEndDate;
        private DateTime m_EndDate;
        private int m_DurationMinutes;
        private int m_IntervalMinutes;
        private bool m_KillAtDurationEnd;
        private bool m_Disabled;

        #endregion
    }
}
