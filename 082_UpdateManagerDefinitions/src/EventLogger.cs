/*
 * Static helpers that write ERROR, WARNING and INFO entries to Trace as "time,type ,module
 * ,message".
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace UpdateManager.Definitions
{
    internal static class EventLogger
    {
        private static DebugFileLogger _debugFileLogger;
        /// <summary>
        /// The static constructor opens DebugLog.log under UpdateManagerConstants.IsolatedUMPath
        /// and writes one start line to it; Error, Warning and Info write to Trace, not to this
        /// file.
        /// </summary>
        static EventLogger()
        {
            _debugFileLogger = new DebugFileLogger();
            _debugFileLogger.Filename = UpdateManagerConstants.IsolatedUMPath + "\\DebugLog.log";
            _debugFileLogger.LogError("Const","Start Of he Log");
            
        }

        public static void Error(string message, string module)
        {
             WriteEntry(message, "ERROR", module);
        }

        private static string GetCurrentExecutingDirectory()
        {
            // CodeBase is a URI, so it is turned into a local path before its directory is taken.
            string codebase = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            return Path.GetDirectoryName(codebase);
        }

        public static void Error(Exception ex, string module)
        {
            WriteEntry(ex.Message, "ERROR", module);
        }

        public static void Warning(string message,string module)
        {
            WriteEntry(message, "WARNING", module);
        }

        public static void Info(string message, string module)
        {
            WriteEntry(message, "INFO", module);
        }

        private static void WriteEntry(string message, string type, string module)
        {
                Trace.WriteLine(string.Format("{0},{1} ,{2} ,{3}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), type, module, message));                
        }
    }
}
