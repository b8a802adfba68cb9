/*
 * Import, update by key, flush, progress and notify jobs of DataTransmitter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Threading;
using Xunit;

namespace ObtaTia.Base.Tests
{
    /// <summary>
    /// Tests of DataTransmitter.
    /// </summary>
    [Collection("Trace")]
    public class DataTransmitterTests
    {
        /// <summary>
        /// Table order in the arguments sets each table's index, which DefaultTable refers to; Key
        /// is made the primary key so that GetRow and Rows.Find can look rows up by it and a second
        /// row with the same Key is rejected.
        /// </summary>
        private static DataSet NewDataSet(params string[] tableNames)
        {
            DataSet dataSet = new DataSet();
            foreach (string name in tableNames)
            {
                DataTable table = dataSet.Tables.Add(name);
                table.Columns.Add("Key", typeof(string));
                table.Columns.Add("Value", typeof(string));
                table.PrimaryKey = new DataColumn[] { table.Columns["Key"] };
            }
            return dataSet;
        }

        [Fact]
        public void ImportAddsRowsByTableNameAndDefaultTable()
        {
            DataSet dataSet = NewDataSet("A", "B");
            TestTransmitter transmitter = new TestTransmitter(t =>
            {
                DataRow row = t.GetNewRow("A");
                row["Key"] = "a1";
                t.AddRecord("A", row);
                row = t.GetNewRow();
                row["Key"] = "b1";
                t.AddRecord(row);
            });
            // Index 1 is table B, so GetNewRow() and AddRecord(row) without a table name go there;
            // TotalRecords counts the records added through both overloads, which gives 2.
            transmitter.DefaultTable = 1;

            transmitter.LoadDataFromRoutine(ref dataSet);

            Assert.Equal("a1", dataSet.Tables["A"].Rows[0]["Key"]);
            Assert.Equal("b1", dataSet.Tables["B"].Rows[0]["Key"]);
            Assert.Equal(2, transmitter.TotalRecords);
        }

        [Fact]
        public void GetRowUpdatesKnownKeyAndDuplicateIsNotCounted()
        {
            DataSet dataSet = NewDataSet("T");
            // A row already in the table before the import, so GetRow can be checked against it.
            dataSet.Tables["T"].Rows.Add("k1", "old");
            TestTransmitter transmitter = new TestTransmitter(t =>
            {
                // A known key is expected to give back the very row in the table, which is changed
                // in place and not added again.
                DataRow known = t.GetRow("T", "k1");
                Assert.Same(dataSet.Tables["T"].Rows[0], known);
                known["Value"] = "new";

                // An unknown key gives a detached row; the caller fills in Key and passes it to
                // AddRecord, the same steps FileTransmitter follows.
                DataRow unknown = t.GetRow("T", "k2");
                Assert.Equal(DataRowState.Detached, unknown.RowState);
                unknown["Key"] = "k2";
                t.AddRecord("T", unknown);

                DataRow duplicate = t.GetNewRow("T");
                duplicate["Key"] = "k2";
                // The primary key rejects the second k2 with ConstraintException, and that failed
                // add is not counted.
                Assert.Throws<ConstraintException>(() => t.AddRecord("T", duplicate));
            });

            transmitter.LoadDataFromRoutine(ref dataSet);

            Assert.Equal(2, dataSet.Tables["T"].Rows.Count);
            Assert.Equal("new", dataSet.Tables["T"].Rows.Find("k1")["Value"]);
            // The total is 1: only the k2 add counts, not the update of k1 and not the rejected
            // duplicate.
            Assert.Equal(1, transmitter.TotalRecords);
        }

        [Fact]
        public void FlushEveryCountAndSwappedDataSetIsHandedBack()
        {
            DataSet first = NewDataSet("T");
            DataSet second = first.Clone();
            List<int> flushes = new List<int>();
            TestTransmitter transmitter = null;
            transmitter = new TestTransmitter(t =>
            {
                // Five records with a flush count of 2 flush at totals 2 and 4, and the fifth
                // record is expected to trigger no further flush.
                for (int i = 1; i <= 5; i++)
                {
                    DataRow row = t.GetNewRow("T");
                    row["Key"] = i.ToString();
                    t.AddRecord("T", row);
                }
            });
            transmitter.DatabaseFlushTriggerTransactionsCount = 2;
            transmitter.ProcessDataSet = delegate(ref DataSet set)
            {
                flushes.Add(transmitter.TotalRecords);
                // After the first flush the transmitter keeps filling second, so rows 1-2 stay in
                // first and rows 3-5 go into second.
                set = second;
            };
            // A separate variable for the ref argument lets the test check that it was replaced
            // while first still refers to the original set.
            DataSet dataSet = first;

            transmitter.LoadDataFromRoutine(ref dataSet);

            Assert.Equal(new int[] { 2, 4 }, flushes);
            Assert.Equal(2, first.Tables["T"].Rows.Count);
            Assert.Equal(3, second.Tables["T"].Rows.Count);
            Assert.Same(second, dataSet);
        }

        [Fact]
        public void ProgressReportsRunningTotal()
        {
            DataSet dataSet = NewDataSet("T");
            List<int> totals = new List<int>();
            TestTransmitter transmitter = new TestTransmitter(t =>
            {
                Thread.Sleep(200);
                DataRow row = t.GetNewRow("T");
                row["Key"] = "k";
                t.AddRecord("T", row);
            });
            transmitter.RecordNotification = (total, tables, tableRecords, table, record) => totals.Add(total);

            transmitter.LoadDataFromRoutine(ref dataSet);

            // The single record added after the 200 ms pause is expected to give exactly one
            // notification, carrying a total of 1.
            Assert.Equal(new int[] { 1 }, totals);
        }

        [Fact]
        public void NotifyWritesAtMatchingLevel()
        {
            RecordingListener listener = new RecordingListener();
            // The listener is removed in finally so that a failing call cannot leave it
            // registered; Trace.Listeners is shared across the process, and the Trace collection
            // keeps these tests from running in parallel with TraceLogTests.
            Trace.Listeners.Add(listener);
            try
            {
                TestTransmitter transmitter = new TestTransmitter(t => { });
                transmitter.NotifyError("e");
                transmitter.NotifyWarning("w");
                transmitter.NotifyInformation("i");
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }

            // Each Notify method is expected to write one line whose category is its level name
            // and whose text ends with the level and the message.
            Assert.Equal(new string[] { "Error", "Warning", "Information" }, listener.Lines.ConvertAll(l => l.Item2));
            Assert.EndsWith(" Error e", listener.Lines[0].Item1);
            Assert.EndsWith(" Warning w", listener.Lines[1].Item1);
            Assert.EndsWith(" Information i", listener.Lines[2].Item1);
        }
    }
}
