/*
 * Imports the key,value file named as the argument with FileTransmitter, tracing in color to the
 * console, then prints a scheduled task as XML.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml;
using ObtaTia.Base;
using ObtaTia.Base.TaskScheduler;

namespace Example
{
    /// <summary>
    /// Entry point of the example.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Expects the path of the key,value file as the first argument; with an empty args array,
        /// args[0] throws IndexOutOfRangeException before any import starts.
        /// </summary>
        public static void Main(string[] args)
        {
            // The listener is added before the import runs, so the empty-line warnings and the
            // flush trace written during LoadDataFromRoutine reach the console.
            Trace.Listeners.Add(new ConsoleTraceListenerEx());

            DataSet dataSet = new DataSet();
            // FileTransmitter writes to a table named Records with Key and Value columns, so these
            // names must match it.
            DataTable table = dataSet.Tables.Add("Records");
            table.Columns.Add("Key", typeof(string));
            table.Columns.Add("Value", typeof(string));
            // The primary key on Key lets GetRow find an existing row by its key, so a repeated
            // key in the file updates that row instead of adding a second one that would break the
            // key.
            table.PrimaryKey = new DataColumn[] { table.Columns["Key"] };

            FileTransmitter transmitter = new FileTransmitter(args[0]);
            // With a count of 2, ProcessDataSet runs after every second added record; the
            // transmitter tests expect five added records to flush at totals 2 and 4 only.
            transmitter.DatabaseFlushTriggerTransactionsCount = 2;
            // The set comes by ref and could be replaced here; this handler only traces, so every
            // imported row keeps going into dataSet.
            transmitter.ProcessDataSet = delegate(ref DataSet set)
            {
                TraceLog.TraceInformation("flush: {0} rows in the set", set.Tables["Records"].Rows.Count);
            };
            // Receives the running total of records added so far as the first argument; the other
            // arguments are not used here.
            transmitter.RecordNotification = delegate(int totalRecords, int tables, int tableRecords, string currentTable, string currentRecord)
            {
                Console.WriteLine("records so far: {0}", totalRecords);
            };

            // dataSet is passed by ref because ProcessDataSet may swap it, and the set in use at
            // the end is handed back through it.
            transmitter.LoadDataFromRoutine(ref dataSet);

            // Only rows passed to AddRecord are counted, so lines "a,1", "b,2", "a,3" give a total
            // of 2 and leave a = 3.
            Console.WriteLine("total records: {0}", transmitter.TotalRecords);
            foreach (DataRow row in dataSet.Tables["Records"].Rows)
                Console.WriteLine("{0} = {1}", row["Key"], row["Value"]);

            ScheduledTask task = new ScheduledTask("Import");
            Trigger trigger = new Trigger();
            // DaysAutomatic uses DaysInterval, so with 2 and the start time below the trigger
            // reads as every second day at 06:30.
            trigger.TaskTriggerType = TriggerType.DaysAutomatic;
            trigger.DaysInterval = 2;
            trigger.StartHour = 6;
            trigger.StartMinute = 30;
            task.Triggers.Add(trigger);

            // Disposing the writer flushes the XML to Console.Out; CloseOutput is false by
            // default, so the console stays open for the WriteLine after it.
            using (XmlWriter writer = XmlWriter.Create(Console.Out, new XmlWriterSettings { Indent = true }))
                new DataContractSerializer(typeof(ScheduledTask)).WriteObject(writer, task);
            Console.WriteLine();
        }
    }
}
