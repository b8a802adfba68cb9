/*
 * ScheduledTask and Trigger through data contract serialisation, and the configurator's
 * SerializeProperty marks on their data members.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using ObtaTia.Base.TaskScheduler;
using ObtaTia.DocumentLibrary.DocumentConfigurations;
using Xunit;

namespace ObtaTia.Base.Tests
{
    /// <summary>
    /// Tests of ScheduledTask and Trigger.
    /// </summary>
    public class ScheduledTaskTests
    {
        /// <summary>
        /// A sequence that only has to be there before serialisation.
        /// </summary>
        private class Sequence : IActionSequence
        {
            public void Execute()
            {
            }

            public List<Object> Actions
            {
                // Returns a new, empty list on each call; the task only needs a sequence to be set
                // before it is serialised.
                get { return new List<Object>(); }
            }
        }

        /// <summary>
        /// Sets the fields of both trigger interfaces plus an end date, so the round trip below can
        /// compare each of them.
        /// </summary>
        private static Trigger NewTrigger(MonthsOfTheYear months, DaysOfTheWeek weekDays, int day, short hour)
        {
            Trigger trigger = new Trigger();
            trigger.TaskTriggerType = TriggerType.MonthlyDayOfWeek;
            trigger.Months = months;
            trigger.WeekDays = weekDays;
            trigger.Days = new int[] { day };
            trigger.StartHour = hour;
            trigger.StartMinute = 30;
            trigger.HasEndDate = true;
            trigger.EndDate = new DateTime(2027, 6, 30);
            return trigger;
        }

        [Fact]
        public void TaskSurvivesDataContractRoundTripWithoutSequence()
        {
            // Status is never set on this task; the copy read back is expected to have
            // NotScheduled.
            ScheduledTask task = new ScheduledTask("Import");
            task.Flags = TaskFlags.StartOnlyIfIdle;
            // The copy is expected to come back with a null Sequence, so the sequence is not part
            // of what the serializer writes.
            task.Sequence = new Sequence();
            // Months are flags, so January | July is 1 | 64 = 65; the two triggers use different
            // combinations, and the copy must keep their order.
            task.Triggers.Add(NewTrigger(MonthsOfTheYear.January | MonthsOfTheYear.July, DaysOfTheWeek.Monday, 1, 6));
            task.Triggers.Add(NewTrigger(MonthsOfTheYear.December, DaysOfTheWeek.Friday | DaysOfTheWeek.Sunday, 15, 22));

            DataContractSerializer serializer = new DataContractSerializer(typeof(ScheduledTask));
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, task);
            // The stream is rewound after writing; without this, ReadObject would start reading at
            // the end of the stream.
            stream.Position = 0;
            ScheduledTask copy = (ScheduledTask)serializer.ReadObject(stream);

            Assert.Equal("Import", copy.Name);
            Assert.Equal(TaskFlags.StartOnlyIfIdle, copy.Flags);
            Assert.Equal(TaskStatus.NotScheduled, copy.Status);
            Assert.Null(copy.Sequence);
            Assert.Equal(2, copy.Triggers.Count);
            for (int i = 0; i < 2; i++)
            {
                Trigger expected = task.Triggers[i];
                Trigger actual = copy.Triggers[i];
                Assert.Equal(expected.TaskTriggerType, actual.TaskTriggerType);
                Assert.Equal(expected.Months, actual.Months);
                Assert.Equal(expected.WeekDays, actual.WeekDays);
                // Assert.Equal compares the two int arrays element by element, not by reference.
                Assert.Equal(expected.Days, actual.Days);
                Assert.Equal(expected.StartHour, actual.StartHour);
                Assert.Equal(expected.StartMinute, actual.StartMinute);
                Assert.True(actual.HasEndDate);
                Assert.Equal(expected.EndDate, actual.EndDate);
            }
        }

        [Fact]
        public void DataMembersCarrySerializeProperty()
        {
            // Every public property marked DataMember on either type must also carry
            // SerializeProperty, so adding a data member without that mark fails here, and the
            // message names the type and property.
            foreach (Type type in new Type[] { typeof(ScheduledTask), typeof(Trigger) })
                foreach (PropertyInfo property in type.GetProperties())
                    if (property.IsDefined(typeof(DataMemberAttribute)))
                        Assert.True(property.IsDefined(typeof(SerializeProperty)), type.Name + "." + property.Name);
        }
    }
}
