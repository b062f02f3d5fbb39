using System.Diagnostics;
using Ralsanex.Catalog.Properties;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Utility class for writing performance and operational events
    /// </summary>
    /// <remarks>
    /// Events are written to the default (Application) event log and the source is set to the 
    /// value of the "eventSource" parameter.
    /// </remarks>
    public static class PerformanceEventLog
    {
        /// <summary>
        /// Writes a "ready to start" event for the process
        /// </summary>
        /// <param name="eventSource">The name of the process</param>
        /// <param name="serialNumber">The process serial number</param>
        public static void WriteReadyToStart(string eventSource, string serialNumber)
        {
            // The resource string is a format pattern; it receives the application name, process
            // id and serial number as arguments 0 to 2.
            Write(eventSource, serialNumber, Resources.PerformanceEventLogMessageReadytoStart);
        }

        /// <summary>
        /// Writes a "resuming" event for the process
        /// </summary>
        /// <param name="eventSource">The name of the process</param>
        /// <param name="serialNumber">The process serial number</param>
        public static void WriteStartedResuming(string eventSource, string serialNumber)
        {
            Write(eventSource, serialNumber, Resources.PerformanceEventLogMessageStartedResuming);
        }

        /// <summary>
        /// Writes a performance event for the process
        /// </summary>
        /// <param name="eventSource">The name of the process</param>
        /// <param name="serialNumber">The process serial number</param>
        public static void WriteFinishedResuming(string eventSource, string serialNumber)
        {
            Write(eventSource, serialNumber, Resources.PerformanceEventLogMessageFinishedResuming);
        }

        // This method writes a message to the log and will also create the event source if
        // not present.
        static void Write(string eventSource, string serialNumber, string baseMessage)
        {
            string sName = eventSource;
            // Every failure is swallowed, including a missing right to create an event source, so
            // logging never stops startup.
            try
            {
                int pid = Process.GetCurrentProcess().Id;

                // Safeguard in case we don't have any serial number
                if (string.IsNullOrEmpty(serialNumber))
                {
                    serialNumber = Resources.INVARIANT_NA;
                }

                // see if the specified log source has been created. If not, then create it.
                if (!EventLog.SourceExists(eventSource))
                {
                    // A null log name registers the source under the Application log. Creating a
                    // source usually needs administrator rights.
                    EventLog.CreateEventSource(eventSource, null);
                }

                // Format the message and write it to the log
                string formattedApplicationName = string.Format(Resources.PerformanceEventLogApplicationName, sName);
                string formattedProcessId = string.Format(Resources.PerformanceEventLogProcessId, pid);
                string formattedSerialNumber = string.Format(Resources.PerformanceEventLogSerialNumber, serialNumber);


                string message = string.Format(baseMessage, formattedApplicationName, formattedProcessId, formattedSerialNumber);
                // Event id 1000 with category 0. The full message and its three parts are passed
                // as separate insertion strings.
                EventLog.WriteEvent(eventSource, new EventInstance(1000, 0, EventLogEntryType.Information), new object[] { message, formattedApplicationName, formattedProcessId, formattedSerialNumber});
            }
            catch
            {
            }
        }
    }
}
