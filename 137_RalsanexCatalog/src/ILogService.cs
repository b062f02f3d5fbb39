using System;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Service used to log anything in the program.
    /// </summary>
    public interface ILogService
    {
        /// <summary>
        /// When context is LIVE, release log is enabled;
        ///        context is SIMU, debug log is enabled
        /// </summary>
        Boolean ReleaseLogEnabled { get; }

        /// <summary>
        /// Logs a message in the debug log (does nothing in LIVE)
        /// </summary>
        /// <param name="message"></param>
        void Debug(String message);

        /// <summary>
        /// Logs an exception in the debug log (does nothing in LIVE)
        /// </summary>
        /// <param name="exception"></param>
        void Debug(Exception exception);

        /// <summary>
        /// Logs a message and an exception in the debug log (does nothing in LIVE)
        /// </summary>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        void Debug(String message, Exception exception);

        /// <summary>
        /// Logs an info in the release log
        /// </summary>
        /// <param name="message"></param>
        void Info(String message);

        /// <summary>
        /// Logs a warning in the release log
        /// </summary>
        /// <param name="message"></param>
        void Warning(String message);

        /// <summary>
        /// Logs a warning in the release log
        /// </summary>
        /// <param name="exception"></param>
        void Warning(Exception exception);

        /// <summary>
        /// Logs a warning in the release log
        /// </summary>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        void Warning(String message, Exception exception);

        /// <summary>
        /// Logs an error in the release log
        /// </summary>
        /// <param name="message"></param>
        void Error(String message);

        /// <summary>
        /// Logs an error in the release log
        /// </summary>
        /// <param name="exception"></param>
        void Error(Exception exception);

        /// <summary>
        /// Logs an error in the release log
        /// </summary>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        void Error(String message, Exception exception);
    }
}
