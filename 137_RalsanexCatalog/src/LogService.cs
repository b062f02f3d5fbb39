/*
 * Writes info, warning and error messages, with an optional exception, to the trace output and to
 * a text file, as the component settings switch each on. The file lives in the configured
 * LogFilePath or, when that is empty, in the local application data folder, and moves to a
 * numbered name once it grows past 10 MB. ValidateLogFileName checks the size only once every 100
 * calls, so a file can grow past the limit before the next name is chosen. Any exception while
 * writing is swallowed, so logging never fails its caller.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace Ralsanex.Catalog
{
    class LogService : ILogService
    {
        /// <summary>
        /// Each message carries exactly one value; its name is written into the file line, as in
        /// "Error : text".
        /// </summary>
        private enum TypeOfMessage
        {
            Debug = 0x01,
            Info = 0x02,
            Warning = 0x04,
            Error = 0x08
        }
       
        private string logFilePath;
        /// <summary>
        /// Base name of the log file; LogFileName adds the index and extension.
        /// </summary>
        private string innerLogFileName = "Log";
        /// <summary>
        /// Rollover index, raised each time the current file is found larger than 10 MB and never
        /// lowered.
        /// </summary>
        private long logFileIndex;
        /// <summary>
        /// Call counter cycling through 0 to 99; the size check runs only when it is 0.
        /// </summary>
        private int validateLogFileNameIndex;
        private bool enableReleaseLog;
        private bool enableLogInStudio;
        private bool enableLogInFile;
        
        internal LogService(ComponentSettings settings)
        {
            // A null or empty setting falls back to the local application data folder, created
            // here if absent; a configured path is used as given and not created.
            if (string.IsNullOrEmpty(settings.String["LogFilePath"]))
            {
                logFilePath = EnvironmentHelper.GetLocalApplicationDataFolderPath();

                if (!string.IsNullOrEmpty(logFilePath) && !Directory.Exists(logFilePath))
                    Directory.CreateDirectory(logFilePath);
            }
            else
            {
                logFilePath = settings.String["LogFilePath"];
            }

            enableReleaseLog = settings.Bool["EnableReleaseLog"];
            enableLogInFile = settings.Bool["EnableLogInFile"];
            enableLogInStudio = settings.Bool["EnableLogInStudio"];

            // The first size check runs here, so a file already over the limit is passed over
            // before the first message.
            if (enableLogInFile)
                ValidateLogFileName();
        }

        private string LogFileName
        {
            get 
            {
                // Example: index 0 gives "Log.txt", index 2 gives "Log_2.txt".
                return innerLogFileName + (logFileIndex == 0 ? "" : "_" + logFileIndex) + ".txt";
            }
            set
            {
                innerLogFileName = value;
            }
        }

        /// <summary>
        /// Trace: the counter starts at 0, so the first call checks the size and moves it to 1;
        /// calls 2 to 100 only count up to 99 and back to 0, and call 101 checks again. When the
        /// file is over 10485760 bytes the index is raised and the method calls itself to check the
        /// next name, stopping at the first file that is missing or within the limit.
        /// </summary>
        private void ValidateLogFileName()
        {
            if (validateLogFileNameIndex == 0)
            {
                string destFilePath = Path.Combine(logFilePath, LogFileName);

                if (File.Exists(destFilePath))
                {
                    FileInfo fileInfo = new FileInfo(destFilePath);

                    // Only allow log files lesser than 10 Mb
                    if (fileInfo.Length > (10 * 1024 * 1024))
                    {
                        logFileIndex++;
                        validateLogFileNameIndex = 0;
                        ValidateLogFileName();
                    }
                }
            }

            // After a rollover both the nested call and this one count, so the counter ends at 2
            // rather than 1.
            if (validateLogFileNameIndex >= 99)
                validateLogFileNameIndex = 0;
            else
                validateLogFileNameIndex++;
        }

        #region Implementation of ILogService

        /// <summary>
        /// Log a debug message
        /// </summary>
        /// <param name="message">message formated as string</param>
        public void Debug(string message)
        {
        }

        /// <summary>
        /// Log an exception for debug
        /// </summary>
        /// <param name="exception"></param>
        public void Debug(Exception exception)
        {
        }

        /// <summary>
        /// Log a debug exception message
        /// </summary>
        /// <param name="message">message formated as string</param>
        /// <param name="exception"></param>
        public void Debug(string message, Exception exception)
        {
        }

        /// <summary>
        /// Log an general information message
        /// </summary>
        /// <param name="message">message formated as string</param>
        public void Info(string message)
        {
            OutputMessage(message, TypeOfMessage.Info, null);
        }

        public void Warning(string message)
        {
            Warning(message, null);
        }

        /// <summary>
        /// Log an exception warning
        /// </summary>
        /// <param name="exception"></param>
        public void Warning(Exception exception)
        {
            Warning(null, exception);
        }

        /// <summary>
        /// Log a warning exception message
        /// </summary>
        /// <param name="message">message formated as string</param>
        /// <param name="exception"></param>
        public void Warning(string message, Exception exception)
        {
            OutputMessage(message, TypeOfMessage.Warning, exception);
        }

        /// <summary>
        /// Log an error message
        /// </summary>
        /// <param name="message">message formated as string</param>
        public void Error(string message)
        {
            Error(message, null);
        }

        /// <summary>
        /// Log an exception error
        /// </summary>
        /// <param name="exception"></param>
        public void Error(Exception exception)
        {
            Error(null, exception);
        }

        /// <summary>
        /// Log an error exception message
        /// </summary>
        /// <param name="message">message formated as string</param>
        /// <param name="exception"></param>
        public void Error(string message, Exception exception)
        {
            OutputMessage(message, TypeOfMessage.Error, exception);
        }

        /// <summary>
        /// Output the any message
        /// </summary>
        /// <param name="message">message to output</param>
        /// <param name="typeOfMessage">type of output</param>
        /// <param name="exception">Exception if any</param>
        private void OutputMessage(string message, TypeOfMessage typeOfMessage, Exception exception)
        {
            // Both outputs share one try, so a trace failure also skips the file write.
            try
            {
                // Try to minimize any possible cost
                if (enableLogInStudio)
                {
                    // An exception is framed by a header line and a "---" line in the trace; with
                    // a null or empty message only the exception is written.
                    if (exception != null)
                        Trace.WriteLine("--- Exception ---");

                    if (!string.IsNullOrEmpty(message))
                    {
                        switch (typeOfMessage)
                        {
                        // Debug and Info both go out as trace information.
                        case TypeOfMessage.Debug:
                        case TypeOfMessage.Info:
                            Trace.TraceInformation(message);
                            break;
                        case TypeOfMessage.Warning:
                            Trace.TraceWarning(message);
                            break;
                        case TypeOfMessage.Error:
                            Trace.TraceError(message);
                            break;
                        default:
                            break;
                        }
                    }
                 
                    if (exception != null)
                    {
                        Trace.WriteLine(exception);
                        Trace.WriteLine("---");
                    }
                }

                if (enableLogInFile)
                {
                    // Called before each file write, which is what advances the 100-call counter.
                    ValidateLogFileName();

                    // Each message opens, appends to and closes the file, so no handle is kept
                    // between calls.
                    using (StreamWriter sw = File.AppendText(Path.Combine(logFilePath, LogFileName)))
                    {
                        sw.WriteLine();
                        // Each entry starts with a blank line and the local time and date, and
                        // ends with a dashed separator.
                        sw.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());
                        if (!string.IsNullOrEmpty(message))
                            sw.WriteLine("{0} : {1}", typeOfMessage, message);

                        if (exception != null)
                        {
                            sw.WriteLine("Exception:");
                            sw.WriteLine(exception);
                        }
                        sw.WriteLine("----------------");
                        sw.Flush();
                        sw.Close();
                    }
                }
            }
            catch
            {
            }
        }

        public bool ReleaseLogEnabled
        {
            get
            {
                return enableReleaseLog;
            }
        }

        #endregion
    }
}
