/*
 * Reads a text file of key,value lines into the keyed table Records: a repeated key updates the
 * row it already has, and an empty line is reported as a warning and skipped.
 */
using System;
using System.Data;
using System.IO;
using ObtaTia.Base;

namespace Example
{
    /// <summary>
    /// Transmitter that imports a key,value text file.
    /// </summary>
    public class FileTransmitter : DataTransmitter
    {
        private string m_FileName;

        /// <summary>
        /// Object constructor.
        /// </summary>
        /// <param name="fileName">file to import</param>
        public FileTransmitter(string fileName)
        {
            this.m_FileName = fileName;
        }

        protected override void SourceRoutine()
        {
            foreach (string line in File.ReadLines(this.m_FileName))
            {
                if (line.Trim().Length == 0)
                {
                    this.NotifyWarning("empty line skipped");
                    continue;
                }

                string[] fields = line.Split(new char[] { ',' }, 2);
                DataRow row = this.GetRow("Records", fields[0]);
                row["Value"] = fields.Length > 1 ? fields[1] : string.Empty;

                // a row found by its key is already in the table and is updated in place
                if (row.RowState == DataRowState.Detached)
                {
                    row["Key"] = fields[0];
                    this.AddRecord("Records", row);
                }
            }
        }
    }
}
