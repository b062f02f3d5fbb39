namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// This defines the log type.
    /// </summary>
    public enum LogType
    {
        /// <summary>
        /// This defines the error log type
        /// </summary>
        Error,
        /// <summary>
        /// This defines the Warning log type
        /// </summary>
        Warning,
        /// <summary>
        /// This defines the info log type
        /// </summary>
        Info,
        /// <summary>
        /// This defines the debug log type
        /// </summary>
        Debug
    }
}
