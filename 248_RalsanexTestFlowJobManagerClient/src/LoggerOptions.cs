namespace Ralsanex.TestFlow.JobManager.Client
{
    using Ralsanex.TestFlow.JobManager.Definitions;

    /// <summary>
    ///     Represents the logger options.
    /// </summary>
    public sealed class LoggerOptions : ILoggerOptions
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LoggerOptions"/> class.
        /// </summary>
        public LoggerOptions()
        {
            // Defaults give an empty path and all logging flags off, with only Error-level entries
            // passing the level filter.
            this.Path = string.Empty;
            this.IsPlatformLogs = false;
            this.JobManagerLogs = false;
            this.LoginLogs = false;
            this.LogLevel = LogType.Error;
        }

        /// <summary>
        ///     Gets or sets the log file path.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether the logging of Platform is enabled.
        /// </summary>
        public bool IsPlatformLogs { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the logging is enabled.
        /// </summary>
        public bool LoginLogs { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether the logging of JobManager is enabled.
        /// </summary>
        public bool JobManagerLogs { get; set; }

        /// <summary>
        ///     Gets or sets log level.
        /// </summary>
        public LogType LogLevel { get; set; }

        /// <summary>
        /// Creates a copy of the object.
        /// </summary>
        /// <returns>
        /// A copy of the object.
        /// </returns>
        public ILoggerOptions Copy()
        {
            // A flat copy; every property is a string, bool or enum, so the copy shares no mutable
            // state with the original.
            return new LoggerOptions
                       {
                           Path = this.Path,
                           IsPlatformLogs = this.IsPlatformLogs,
                           LoginLogs = this.LoginLogs,
                           JobManagerLogs = this.JobManagerLogs,
                           LogLevel = this.LogLevel
                       };
        }
    }
}
