namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;

    using Ralsanex.TestFlow.JobManager.Definitions;

    /// <summary>
    /// The console logger.
    /// </summary>
    public sealed class ConsoleLogger : ILogger
    {
        #region Constants

        /// <summary>
        /// Input, Log type, component name, log message
        /// </summary>
        private const string LogFormat = "{0} {1} {2} {3}";

        /// <summary>
        /// Input, Log type, component name, log message, log stack
        /// </summary>
        private const string LogFormatError = "{0} {1} {2} {3} StackTrace: {4}";

        #endregion

        #region Public Methods

        /// <summary>
        /// Writes the log
        /// </summary>
        /// <param name="logType">
        /// Log type can be info, error under the queue
        /// </param>
        /// <param name="message">
        /// Error message
        /// </param>
        public void Write(LogType logType, string message)
        {
            // Messages logged without a component name are tagged "Unknown".
            Write(logType, "Unknown", message);
        }

        /// <summary>
        /// Write the log
        /// </summary>
        /// <param name="componentName">
        ///     Name of the component
        /// </param>
        /// <param name="ex">
        ///     Exception object
        /// </param>
        public void Error(string componentName, Exception ex)
        {
            // The error path has no try/catch, unlike Write, so a console failure or a null ex
            // propagates to the caller.
            Console.WriteLine(LogFormatError, DateTime.Now.ToString("dd:MM:yyyy:HH:mm:ss"), LogType.Error.ToString(), componentName, ex.Message, ex.StackTrace);
        }

        /// <summary>
        /// Debug the generated output.
        /// </summary>
        /// <param name="componentName">
        /// Name of the component
        /// </param>
        /// <param name="message">
        /// Message
        /// </param>
        public void Debug(string componentName, string message)
        {
            Write(LogType.Debug, componentName, message);
        }

        /// <summary>
        /// Writes the log
        /// </summary>
        /// <param name="logType">
        /// Type of the log
        /// </param>
        /// <param name="componentName">
        /// Name of the component
        /// </param>
        /// <param name="message">
        /// Message to the logger
        /// </param>
        public void Write(LogType logType, string componentName, string message)
        {
            try
            {
                // Console write failures are swallowed so that logging can never break the caller.
                Console.WriteLine(LogFormat, DateTime.Now.ToString("dd:MM:yyyy:HH:mm:ss"), logType.ToString(), componentName, message);
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
