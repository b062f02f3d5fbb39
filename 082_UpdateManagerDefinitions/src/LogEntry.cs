using System;
using System.ServiceProcess;

namespace UpdateManager.Definitions
{
    public sealed class LogEntry : ILogger
    {
        #region Private fields

        private readonly XmlManager log;

        /// <summary>
        /// Instance for singleton class member(Lazy loading type).
        /// </summary>
        static readonly object sync = new object();
        private static volatile LogEntry m_logInstance;
        #endregion

        #region Constructors

        private LogEntry()
        {
            log = new XmlManager();
        }
        #endregion
        #region ILogger Members

        public static LogEntry LogInstance
        {
            get
            {
                if (m_logInstance == null)
                {
                    //lock aggregation to wait all other threads
                    lock (sync)
                    {
                        if (m_logInstance == null) { m_logInstance = new LogEntry(); }
                    }// end lock

                }

                return m_logInstance;
            }
        }

        /// <summary>
        /// Writes a new log entry that contains a timestamp and an operation.
        /// </summary>
        /// <param name="operation">Description of the operation that should be logged.</param>
        /// <returns> true - in case of success else false.</returns>
        public bool WriteLogEntry(string operation)
        {
            return log.writeLogEntry(operation);
        }

        /// <summary>
        /// Reads all log entries.
        /// </summary>
        /// <returns>Returns an array of log entries</returns>
        public LogInformation[] ReadLogEntry()
        {
            return log.readLogXML();
        }

        /// <summary>
        /// Reads log entries from startDate to endDate.
        /// </summary>
        /// <returns>Returns an array of log entries</returns>
        public LogInformation[] ReadLogEntry(DateTime startDate, DateTime endDate)
        {
            //Fetch the log information from xml file.
            LogInformation[] logInformations = log.readLogXML();

            //Till we filter out the information on basis of date, do not know what will be the actual size of the returning array
            //That is why, allocating to maximum so that there are no conversion / compatibility issues
            LogInformation[] tempLogInformation = new LogInformation[log.readLogXML().Length];

            int count = 0;
            foreach (LogInformation logInformation in logInformations)
            {
                if (logInformation.DateTime >= startDate &&  logInformation.DateTime <= endDate)
                {
                    tempLogInformation[count] = new LogInformation(logInformation.DateTime, logInformation.Operation);
                    count++;
                }
            }

            //Allocates the exact size to final log information and returns it.
            logInformations = new LogInformation[count];
            Array.Copy(tempLogInformation, logInformations, Math.Min(tempLogInformation.Length, logInformations.Length));
            return logInformations; ;

        }

        /// <summary>
        /// Saves the modifications to log.
        /// </summary>
        public void Save()
        {
            log.Save();
        }
        /// <summary>
        /// clears log entries
        /// </summary>
        public void ClearLogEntries()
        {
            log.ClearList();
        }
        #endregion
    }

    /// <summary>
    /// Information for each log.
    /// </summary>
    public class LogInformation
    {
        #region private variables

        private DateTime m_datetime;
        private String m_operation;

        #endregion

        /// <summary>
        /// Initializes a new instance of the LogInformation class
        /// </summary>
        /// <param name="datetime">DateTime for the log</param>
        /// <param name="operation">Log message</param>
        public LogInformation(DateTime datetime, String operation)
        {
            m_datetime = datetime;
            m_operation = operation;
        }

        /// <summary>
        /// Initializes a new instance of the LogInformation class
        /// </summary>        
        public LogInformation()
        {
        }

        /// <summary>
        /// Get/Set the DateTime of the Log
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                return this.m_datetime;
            }
            set
            {
                this.m_datetime = value;
            }
        }

        /// <summary>
        /// Get/Set Log Message
        /// </summary>
        public String Operation
        {
            get
            {
                return this.m_operation;
            }
            set
            {
                this.m_operation = value;
            }
        }
    }
}
