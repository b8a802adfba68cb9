/*
 * Abstract importer that pushes rows into a caller's DataSet. LoadDataFromRoutine lends the
 * dataset to the object, runs the inheritor's SourceRoutine, then hands the dataset back. While
 * SourceRoutine runs it gets rows from GetNewRow or GetRow and commits them with AddRecord. Each
 * added record raises a throttled progress callback, and every
 * DatabaseFlushTriggerTransactionsCount records the ProcessDataSet delegate gets the dataset by
 * reference and may replace it. Messages go to TraceLog.
 */
using System;
using System.Data;

namespace ObtaTia.Base
{
	/// <summary>
	/// This base class is designed to send data to a DataSet managed by it. All Source Objects should
	/// inherit from this class to allow data to be imported from any source. The base class implements
	/// several data related operations that may be used by inheritors.
	/// </summary>
	public abstract class DataTransmitter
	{
		// processing of records
		public delegate void ProcessDataSetRoutine( ref DataSet dataSet);
		/// <summary>
		/// Optional flush handler; when it is null no flush happens and records just accumulate in
		/// the dataset.
		/// </summary>
		ProcessDataSetRoutine processDataSet;

		public delegate void RecordNotificationRoutine( int totalRecords, int tables, int tableRecords, string currentTable,string currentRecord);
		RecordNotificationRoutine recordNotification;

		int databaseFlushTriggerTransactionsCount;
		int defaultTable;

		/// <summary>
		/// One second in TimeSpan ticks; NotifyRecordAdded divides it by 10 to get 0.1 s.
		/// </summary>
		const long datetimeProcessDurationResolution= TimeSpan.TicksPerSecond;

		/// <summary>
		/// Starts at construction time, so no notification is raised until 0.1 s after the object
		/// is created.
		/// </summary>
		DateTime lastRecordUpdate = DateTime.Now;

        // new implementation where the records are added directly to the dataset, as opposed to the prior routines
        // which applied them to temporary tables that were then copied into the master db table.
        protected DataSet _DataSet;
        /// <summary>
        /// Counts across loads: it is never reset, so a second LoadDataFromRoutine call keeps
        /// counting up from the first.
        /// </summary>
        protected int _TotalRecords;

        // the total records SINCE the last commit
        int RecordsSinceFlush;

		/// <summary>
		/// This is the only routine that requires overriding in inheriting objects. What this routine does
		/// is generates an artibrary list of records as needed by the importer. Usually this routine will
		/// loop a several or several hundred times adding records to the dataset, but may simply call 
		/// AddRecord just once.
		/// </summary>
		protected abstract void SourceRoutine();

		public DataTransmitter()
		{
			databaseFlushTriggerTransactionsCount = 5000;
		}

		public ProcessDataSetRoutine ProcessDataSet
		{
			get { return this.processDataSet; }
			set { this.processDataSet= value; }
		}

        public RecordNotificationRoutine RecordNotification
        {
            get { return this.recordNotification; }
            set { this.recordNotification = value; }
        }

		public int DatabaseFlushTriggerTransactionsCount
		{
			get { return this.databaseFlushTriggerTransactionsCount; }
			set { this.databaseFlushTriggerTransactionsCount= value; }
		}

		/// <summary>
        /// Provides the DataRow that should receive a new record's values given the specific table name.
        /// Simply set the values and call AddRecord()
		/// </summary>
        /// <param name="tableName"></param>
		/// <returns></returns>
		public DataRow GetNewRow(string tableName)
		{
            // _DataSet is only set during LoadDataFromRoutine, so the row helpers work only while
            // SourceRoutine runs. The row comes back detached and must be passed to AddRecord.
            return this._DataSet.Tables[tableName].NewRow();
		}

        public DataRow GetRow(string tableName, string key)
        {
            DataTable table = this._DataSet.Tables[tableName];

            // Rows.Find needs a primary key on the table or it throws. When the key is absent a
            // new detached row is returned, which the caller must still add with AddRecord; a
            // found row is already in the table.
            return table.Rows.Find(key) ?? table.NewRow();
        }

        /// <summary>
        /// An index into the dataset's Tables collection, used by the parameterless GetNewRow; it
        /// defaults to 0, the first table.
        /// </summary>
        public int DefaultTable
        {
            get { return this.defaultTable; }
            set { this.defaultTable = value; }
        }

		public DataRow GetNewRow()
		{
            return this._DataSet.Tables[DefaultTable].NewRow();
		}

		// increment record count and do whatever analysis is appropriate
		private void AddRecordCommon( )
		{
            this._TotalRecords++;
            this.RecordsSinceFlush++;

            this.NotifyRecordAdded();

            // Example: with the default 5000, the 5000th record since the last flush triggers it.
            // The counter is reset before the call, so records added during the handler start a
            // new count.
            if (this.RecordsSinceFlush >= this.DatabaseFlushTriggerTransactionsCount && this.ProcessDataSet != null)
            {
                this.RecordsSinceFlush = 0;
                // Passed by reference so the handler can swap in a different dataset, which later
                // calls then use.
                this.ProcessDataSet(ref this._DataSet);
            }
		}

        protected void NotifyRecordAdded()
        {
            // notify manager of new record added to a table
            if (this.RecordNotification != null && DateTime.Now > lastRecordUpdate.Add(new TimeSpan( datetimeProcessDurationResolution / 10)))
            {
                this.RecordNotification(this._TotalRecords, 0, this.RecordsSinceFlush, "?", "?");
                this.lastRecordUpdate = DateTime.Now;
            }
        }

		/// <summary>
		/// Add a new record to the DataSet
		/// </summary>
        /// <param name="tableName">Name of the Table the Row should be added</param>
		/// <param name="row"></param>
		public void AddRecord( string tableName, DataRow row)
		{
			// add to dataset
            this._DataSet.Tables[tableName].Rows.Add(row);

            // Counting happens after Rows.Add, so a row rejected by the table (for example a
            // duplicate key) throws and is not counted.
            this.AddRecordCommon();
		}

		/// <summary>
		/// Add a new record to the DataSet
		/// </summary>
		/// <param name="row"></param>
		public void AddRecord( DataRow row)
		{
			// add to dataset
            row.Table.Rows.Add(row);

            // The row must have been created from a table of the loaded dataset, since it is added
            // to its own Table.
            this.AddRecordCommon();
		}

		/// <summary>
		/// Write an error message to the data transfer framework
		/// </summary>
		/// <param name="message"></param>
		public void NotifyError( string message)
		{
			// All three Notify methods only forward to TraceLog at the matching level.
			TraceLog.TraceError( message);
		}

		public void NotifyWarning( string message)
		{
			TraceLog.TraceWarning( message);
		}

		public void NotifyInformation( string message)
		{
			TraceLog.TraceInformation( message);
		}

		/// <summary>
		/// Does the work of instigating the translation of records in the transmitter.
		/// </summary>
		/// <param name="dataSet">Dataset that should receive new records</param>
		public void LoadDataFromRoutine( ref DataSet dataSet)
		{
			// set the dataset variable
			this._DataSet = dataSet;

			// go grab data from source routine
			SourceRoutine();

			// set the dataset to this and throw away
			dataSet = this._DataSet;
            // The caller's variable gets the dataset back first, which matters when a flush
            // handler replaced it. Clearing the field afterward leaves the row helpers unusable
            // until the next load.
            this._DataSet = null;
		}

        public int TotalRecords
        {
            get { return this._TotalRecords; }
        }
	}
}
