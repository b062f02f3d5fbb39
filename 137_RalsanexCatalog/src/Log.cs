using System;
using System.Diagnostics;
namespace Ralsanex.Catalog
{
    /// <summary>a generic logging category that provides static logging operations and is easily and transparently extended by subclasses.</summary>
    /// <remarks>The log uses the logging service in the platform context and its logging categories. The methods in this class allow you to quickly send logging messages with specific severities. For example, use the Error method to send an error message to the log. Depending on the logging service configuration, the message might be ignored, sent to a file, or displayed in a logging window.</remarks>
    public class Log
    {
        /// <summary>
        /// The service is looked up lazily and cached, and the release-enabled flag is read only
        /// once per process.
        /// </summary>
        private static ILogService logSvc = null;
        private static bool? releaseLogEnabled = null;

        /// <summary>Send a debug message to the log.</summary>
        /// <param name="message">The debug message to log.</param>
        [Conditional("DEBUG")] 
        public static void Debug(string message)
        {
        }

        /// <summary>Send a debug message to the log based on an exception.</summary>
        /// <param name="exception">The exception providing the debug information.</param>
        /// <overloads>There are two overloads to the Debug method, one that accepts a message parameter, and one that accepts an exception parameter.</overloads>
        /// <seealso cref="System.Exception"/>
        [Conditional("DEBUG")] 
        public static void Debug(Exception exception)
        {
        }

        /// <summary>Send a debug message to the log based on a message and exception.</summary>
        /// <param name="message">The debug message to log.</param>
        /// <param name="exception">The exception providing the debug information. If the message parameter is null, then the message for the log entry will be the ToString value of the exception. If the exception is null, then any additional exception information in the exception will not be logged.</param>
        /// <overloads>Any debug messages with the message text or exception information will only be logged if the DEBUG symbol is defined for the compilation. This call will be ignored when debugging symbols are not defined. For example, if you use this method to log exception information in a production application, the exception will not be logged and the code will continue executing as if the code was not present.</overloads>
        /// <remarks><para>This overload logs a detailed message and exception information at the same time. Any information in the exception that is not logged in the message will be logged. A typical use for this method is at the time that an exception occurs. You can provide the exception and additional information about the state of the application that might be useful to debugging.</para>
        /// <para>The message is logged with the exception information in such a way that the exception information is grouped with the log entry.</para></remarks>
        /// <seealso cref="System.Exception" />
        [Conditional("DEBUG")] 
        public static void Debug(string message, Exception exception)
        {
        }

        /// <summary>Send an information message to the log.</summary>
        /// <param name="message">The informational message to log.</param>
        public static void Info(string message)
        {
            // When no log service is registered, messages are silently dropped.
            if (IsEnabled())
            {
                LogService.Info(message);
            }
        }

        /// <summary>Send a warning message to the log with a warning based on the message.</summary>
        /// <param name="message">The warning message to log.</param>
        /// <overloads>There are three overloads of the warning method. You can send a string with a warning message, a warning with exception information, or a warning with both exception information and messages for the log.</overloads>
        public static void Warning(string message)
        {
            Warning(message, null);
        }

        /// <summary>Send a warning message based on an exception.</summary>
        /// <param name="exception">The exception providing the information for the warning log entry.</param>
        /// <seealso cref="System.Exception"/>
        public static void Warning(Exception exception)
        {
            Warning(null, exception);
        }

        /// <summary>Send a warning message based on a message and an exception.</summary>
        /// <param name="message">The warning message to log.</param>
        /// <param name="exception">The exception that provides the warning information to log. If the exception is not null, then details of the exception are logged. If the message is null, then the ToString from the exception is used for the log message.</param>
        /// <remarks>This overload logs a detailed warning message and exception information at the same time. Any information in the exception that is not logged in the message will be logged. A typical use for this method is at the time that an exception occurs. You can provide the exception and additional information about the state of the application that might be useful to debugging.</remarks>
        public static void Warning(string message, Exception exception)
        {
            if (IsEnabled())
            {
                LogService.Warning(message, exception);
            }
        }

        /// <summary>Send an error message to the log.</summary>
        /// <param name="message">The error message to log.</param>
        public static void Error(string message)
        {
            Error(message, null);
        }

        /// <summary>Send an error message to the log based on an exception.</summary>
        /// <param name="exception">The exception containing the error information.</param>
        /// <seealso cref="System.Exception" />
        public static void Error(Exception exception)
        {
            Error(null, exception);
        }

        /// <summary>Send an error message to the log based on both a message and an exception.</summary>
        /// <param name="message">The message to log and associate with the exception for the error.</param>
        /// <param name="exception">The exception containing the error information.</param>
        /// <remarks>This overload logs a detailed error message and exception information at the same time. Any information in the exception that is not logged in the message will be logged. A typical use for this method is at the time that an exception occurs. You can provide the exception and additional information about the state of the application that might be useful to debugging.
        /// The message is logged with the exception information in such a way that the exception information is grouped with the log entry.</remarks>
        /// <seealso cref="Log.Error(Exception)"/>
        public static void Error(string message, Exception exception)
        {
            if (IsEnabled())
            {
                LogService.Error(message, exception);
            }
        }

        /// <summary>
        /// Create a logging category.
        /// </summary>
        public Log()
        {
        }


        private static bool IsEnabled()
        {
            if (LogService != null)
            {
                if (!releaseLogEnabled.HasValue)
                {
                    // The flag is cached on first use, so changing the service setting later has
                    // no effect on this process.
                    releaseLogEnabled = LogService.ReleaseLogEnabled;
                }

                return releaseLogEnabled.Value;
            }

            return false;
        }

        private static ILogService LogService
        {
            get
            {
                if (logSvc == null)
                {
                    // A null lookup result is not cached, so the lookup is retried on every call
                    // until a service becomes available.
                    logSvc = Context.Get<ILogService>();
                }

                return logSvc;
            }
        }
    }
}
