using System;

namespace UpdateManager.Definitions
{
    /// <summary>
    /// Keeps a log of operations.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Appends the event details into Log File in XML Format
        /// </summary>
        /// <param name="operation">Log Information to be written into the file</param>
        bool WriteLogEntry(string operation);

        /// <summary>
        /// Returns every stored entry.
        /// </summary>
        LogInformation[] ReadLogEntry();

        /// <summary>
        /// Returns the entries that fall between the two dates.
        /// </summary>
        LogInformation[] ReadLogEntry(DateTime startDate, DateTime endDate);
        /// <summary>
        /// Saves the Log to disk.
        /// </summary>
        void Save();


        /// <summary>
        /// Removes all entries; call Save to write the emptied log to disk.
        /// </summary>
        void ClearLogEntries();
    }
}
