namespace Ralsanex.TestFlow.JobManager.Client
{
    using System;

    using Ralsanex.TestFlow.JobManager.Definitions;

    /// <summary>
    ///     implements <see cref="ILogger" /> and do nothing on all Log functions.
    /// </summary>
    public sealed class NoLogger : ILogger
    {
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
            // do nothing
        }

        /// <summary>
        /// Error the specified component name.
        /// </summary>
        /// <param name="componentName">Name of the component.</param>
        /// <param name="ex">The ex.</param>
        public void Error(string componentName, Exception ex)
        {
            // do nothing
        }

        /// <summary>
        /// Debug the specified component name.
        /// </summary>
        /// <param name="componentName">Name of the component.</param>
        /// <param name="message">The message.</param>
        public void Debug(string componentName, string message)
        {
            // do nothing
        }

        /// <summary>
        /// Writes a message to log.
        /// </summary>
        /// <param name="logType">Type of the log.</param>
        /// <param name="componentName">Name of the component.</param>
        /// <param name="message">The message.</param>
        public void Write(LogType logType, string componentName, string message)
        {
            // do nothing
        }
    }
}
