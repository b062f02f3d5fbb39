namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;
    using System.IO;

    using Ralsanex.TestFlow.JobManager.Definitions;

    /// <summary>
    ///     Implements <see cref="ILogger" />.
    /// </summary>
    public sealed class Logger : ILogger
    {
        /// <summary>
        ///     The log format.
        /// </summary>
        private const string LogFormat = "{0} {1} {2} {3}";

        /// <summary>
        ///     The log format.
        /// </summary>
        private const string LogFormatError = "{0} {1} {2} {3} StackTrace: {4}";

        /// <summary>
        ///     The server log file name format
        /// </summary>
        private const string ServerLogFileNameFormat = "Job[{0}][{1}].log";

        /// <summary>
        ///     The platform log file name format
        /// </summary>
        private const string PlatformLogFileNameFormat = "{0}.log";

        /// <summary>
        ///     The logger options.
        /// </summary>
        private readonly ILoggerOptions m_loggerOptions;

        /// <summary>
        ///     The write lock.
        /// </summary>
        private readonly object m_writeLock = new object();

        /// <summary>
        ///     The log file path.
        /// </summary>
        private readonly string m_logFilePath;

        /// <summary>
        /// The m_job unique identifier
        /// </summary>
        private Guid m_jobId;

        /// <summary>
        /// Initializes a new instance of the <see cref="Logger"/> class.
        /// </summary>
        /// <param name="loggerOptions">The logger options.</param>
        /// <param name="jobId">The job unique identifier.</param>
        public Logger(ILoggerOptions loggerOptions, Guid jobId)
        {
            this.m_loggerOptions = loggerOptions;
            this.m_jobId = jobId;
            // Platform logs go to one file per job, e.g. "{jobId}.log"; otherwise a new Guid is
            // appended, so each logger instance writes its own file, e.g.
            // "Job[{jobId}][{newGuid}].log".
            var filename = loggerOptions.IsPlatformLogs ? string.Format(PlatformLogFileNameFormat, jobId) : string.Format(ServerLogFileNameFormat, jobId, Guid.NewGuid());
            // Path.Combine throws on a null Path; LoggerOptions defaults it to empty, which gives
            // a file name relative to the working directory.
            this.m_logFilePath = Path.Combine(this.m_loggerOptions.Path, filename);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Logger"/> class.
        /// </summary>
        /// <param name="loggerOptions">The logger options.</param>
        /// <param name="jobId">The job unique identifier.</param>
        /// <param name="sessionId">The session unique identifier.</param>
        public Logger(ILoggerOptions loggerOptions, Guid jobId, string sessionId)
        {
            this.m_loggerOptions = loggerOptions;
            this.m_jobId = jobId;
            // Loggers with the same job and session share a file name and append to the same file;
            // each instance holds its own lock, so writes from separate instances are not
            // serialized against each other.
            var filename = string.Format(ServerLogFileNameFormat, jobId, sessionId);
            this.m_logFilePath = Path.Combine(this.m_loggerOptions.Path, filename);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Logger"/> class.
        /// </summary>
        /// <param name="loggerOptions">The logger options.</param>
        /// <param name="logFileName">Name of the log file.</param>
        public Logger(ILoggerOptions loggerOptions, string logFileName)
        {
            this.m_loggerOptions = loggerOptions;
            // m_jobId stays Guid.Empty for loggers created by file name.
            var filename = string.Format(PlatformLogFileNameFormat, logFileName);
            this.m_logFilePath = Path.Combine(this.m_loggerOptions.Path, filename);
        }

        /// <summary>
        ///     Writes a message to log.
        /// </summary>
        /// <param name="logType">
        ///     The log Type.
        /// </param>
        /// <param name="message">
        ///     The message.
        /// </param>
        public void Write(LogType logType, string message)
        {
            this.Write(logType, "Unknown", message);
        }

        /// <summary>
        /// Error the specified component name.
        /// </summary>
        /// <param name="componentName">Name of the component.</param>
        /// <param name="ex">The ex.</param>
        public void Error(string componentName, Exception ex)
        {
            try
            {
                lock (this.m_writeLock)
                {
                    // A file is opened in append mode for every entry and closed straight after,
                    // so no handle stays open between writes.
                    if (!string.IsNullOrEmpty(this.m_logFilePath))
                    {
                        using (var writer = new StreamWriter(this.m_logFilePath, true))
                        {
                            // Errors are not filtered by LogLevel, unlike Write; the message goes
                            // on a new line and the stack trace follows it. The timestamp format
                            // uses colons, e.g. "05:03:2024:14:07:09".
                            writer.WriteLine(LogFormatError, DateTime.Now.ToString("dd:MM:yyyy:HH:mm:ss"), LogType.Error.ToString(), componentName, $"{Environment.NewLine}{ex.Message}", ex.StackTrace);
                            writer.Flush();
                            writer.Close();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // handled by logger; Need to supress the exceptions
            }
        }

        /// <summary>
        /// Debug the specified component name.
        /// </summary>
        /// <param name="componentName">Name of the component.</param>
        /// <param name="message">The message.</param>
        public void Debug(string componentName, string message)
        {
            this.Write(LogType.Debug, componentName, message);
        }

        /// <summary>
        /// Writes a message to log.
        /// </summary>
        /// <param name="logType">Type of the log.</param>
        /// <param name="componentName">Name of the component.</param>
        /// <param name="message">The message.</param>
        public void Write(LogType logType, string componentName, string message)
        {
            try
            {
                // Compares enum values: entries whose LogType value is greater than the configured
                // LogLevel are dropped. With the default Error level, only types whose value is no
                // greater than Error get through.
                if (this.m_loggerOptions.LogLevel < logType)
                {
                    return;
                }

                lock (this.m_writeLock)
                {
                    if (!string.IsNullOrEmpty(this.m_logFilePath))
                    {
                        using (var writer = new StreamWriter(this.m_logFilePath, true))
                        {
                            writer.WriteLine(
                                LogFormat,
                                DateTime.Now.ToString("dd:MM:yyyy:HH:mm:ss"),
                                logType.ToString(),
                                componentName,
                                message);
                            writer.Flush();
                            writer.Close();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // handled by logger; Need to supress the exceptions
            }
        }

        /// <summary>
        /// Information message
        /// </summary>
        /// <param name="componentName">CompoentName</param>
        /// <param name="message">Message to write</param>
        public void Info(string componentName, string message)
        {
            this.Write(LogType.Info, componentName, message);
        }

        /// <summary>
        /// Warning message
        /// </summary>
        /// <param name="componentName">Compoent Name</param>
        /// <param name="message">message</param>
        public void Warning(string componentName, string message)
        {
            this.Write(LogType.Warning, componentName, message);
        }
    }
}
