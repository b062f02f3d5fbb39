using System;
using System.Diagnostics;
using System.Threading;
using System.Text;
using System.Collections.Generic;

namespace Ralsanex.Kernos.Platform
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    public class EventLogger
    {
        /// <summary>
        /// Shared by all callers, so each overload that takes a source name changes the source used
        /// by later single-argument calls.
        /// </summary>
        static string source;

        #region Constructor

        /// <summary>
        /// Hooking the AppDomain event here means unhandled exceptions are logged only once some
        /// member of this class has been touched.
        /// </summary>
        static EventLogger()
        {
            source = String.Empty;
            AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionsHandler;
        }
        #endregion

        #region General Methods

        /// <summary>
        /// Add entry to Event Log. Uses the source set by a previous call; does nothing if no source was set.
        /// </summary>
        /// <param name="entry">entry to add to log</param>
        public static void AddEntry(string entry)
        {
            // An empty source means no source has been set yet; the entry is dropped instead of
            // being written under a blank name.
            if (String.IsNullOrEmpty(source))
                return;

            AddEntryNoContext(source, entry, EventLogEntryType.Information);
        }

        /// <summary>
        /// Add entry and source to Event Log.
        /// </summary>
        /// <param name="sourceName">source name</param>
        /// <param name="entry">entry to add to log</param>
        public static void AddEntry(string sourceName, string entry)
        {
            source = sourceName;
            AddEntryNoContext(sourceName, entry, EventLogEntryType.Information);
        }

        /// <summary>
        /// Add entry and source to Event Log.
        /// </summary>
        /// <param name="sourceName">source name</param>
        /// <param name="entry">entry to add to log</param>
        public static void AddEntry(string sourceName, string entry, EventLogEntryType type)
        {
            source = sourceName;
            AddEntryNoContext(sourceName, entry, type);
        }

        /// <summary>
        /// Add entry to Event Log. Uses the source set by a previous call; does nothing if no source was set.
        /// </summary>
        /// <param name="entry">entry to add to log</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddDetailedEntry(string entry)
        {
            if (String.IsNullOrEmpty(source))
                return;

            // Frame 1 is the method that called this one; its name becomes the execution context.
            StackFrame stackFrame = new StackFrame(1, true);
            string context = stackFrame.GetMethod().Name;

            AddEntryWithContext(source, entry, context, EventLogEntryType.Information);
        }

        /// <summary>
        /// Add entry and source to Event Log, with the calling method as context.
        /// </summary>
        /// <param name="sourceName">source name</param>
        /// <param name="entry">entry to add to log</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddDetailedEntry(string sourceName, string entry)
        {
            source = sourceName;

            StackFrame stackFrame = new StackFrame(1, true);
            string context = stackFrame.GetMethod().Name;

            AddEntryWithContext(sourceName, entry, context, EventLogEntryType.Information);
        }

        /// <summary>
        /// Add entry and source to Event Log, with the calling method as context.
        /// </summary>
        /// <param name="sourceName">source name</param>
        /// <param name="entry">entry to add to log</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddDetailedEntry(string sourceName, string entry, EventLogEntryType type)
        {
            source = sourceName;

            StackFrame stackFrame = new StackFrame(1, true);
            string context = stackFrame.GetMethod().Name;

            AddEntryWithContext(sourceName, entry, context, type);
        }
        #endregion

        #region Exception Methods

        /// <summary>
        /// Parse and log exception to an error in the event log.
        /// </summary>
        /// <param name="e">Exception</param>
        public static void AddExceptionEntry(Exception e)
        {
            StringBuilder sb = new StringBuilder("An exception has been thrown.\n\n");
            sb.AppendFormat("Type: {0}\n\n", e.GetType().ToString());
            sb.AppendFormat("Message: {0}\n\n", e.Message);
            sb.AppendFormat("Stack Trace: {0}", e.StackTrace);

            // Falls back to the process name when the exception has no Source. This overload also
            // replaces the shared source for later calls.
            AddEntry(String.IsNullOrEmpty(e.Source) ? Process.GetCurrentProcess().ProcessName : e.Source, sb.ToString(), EventLogEntryType.Error);
        }

        /// <summary>
        /// Parse and log exception to an error in the event log.
        /// </summary>
        /// <param name="e">Exception</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AddDetailedExceptionEntry(Exception e)
        {
            // Taken before any other call so that frame 1 is still the method that logged the
            // exception.
            StackFrame stackFrame = new StackFrame(1, true);
            string context = stackFrame.GetMethod().Name;

            StringBuilder sb = new StringBuilder("An exception has been thrown.\n");
            sb.AppendFormat("Execution Context: {0}\n\n", context);
            sb.AppendFormat("Type: {0}\n\n", e.GetType().ToString());
            sb.AppendFormat("Message: {0}\n\n", e.Message);
            sb.AppendFormat("Stack Trace: {0}", e.StackTrace);

            AddEntry(String.IsNullOrEmpty(e.Source) ? Process.GetCurrentProcess().ProcessName : e.Source, sb.ToString(), EventLogEntryType.Error);
        }
        #endregion

        #region Helper Methods

        private static void AddEntryNoContext(string sourceName, string entry, EventLogEntryType type)
        {
            // Failures to write the log are swallowed, so logging can never throw into the caller.
            try
            {
                CreateLogSource(sourceName);

                using (EventLog eventLog = new EventLog())
                {
                    eventLog.Source = sourceName;
                    eventLog.WriteEntry(entry, type);
                }
            }
            catch { }
        }

        private static void AddEntryWithContext(string sourceName, string entry, string context, EventLogEntryType type)
        {
            try
            {
                CreateLogSource(sourceName);

                using (EventLog eventLog = new EventLog())
                {
                    eventLog.Source = sourceName;
                    eventLog.WriteEntry(String.Format("Execution Context: {0}\n\n{1}", context, entry), type);
                }
            }
            catch { }
        }

        private static void CreateLogSource(string sourceName)
        {
            try
            {
                if (!EventLog.SourceExists(sourceName))
                {
                    // A null log name puts the new source in the default Application log.
                    EventLog.CreateEventSource(sourceName, null);
                    // The new source may not be usable at once; the one-second pause gives it time
                    // before the first write.
                    Thread.Sleep(1000);
                }
            }
            catch { }
        }

        private static void UnhandledExceptionsHandler(object sender, UnhandledExceptionEventArgs args)
        {
            // ExceptionObject is cast to Exception here, so a thrown value that is not an
            // Exception would fail at this line.
            Exception e = ((Exception)args.ExceptionObject);

            StringBuilder sb = new StringBuilder("An unhandled exception has been detected.\n\n");
            sb.AppendFormat("Type: {0}\n\n", e.GetType().ToString());
            sb.AppendFormat("Message: {0}\n\n", e.Message);
            sb.AppendFormat("Stack Trace: {0}", e.StackTrace);

            AddEntry(String.IsNullOrEmpty(e.Source) ? Process.GetCurrentProcess().ProcessName : e.Source, sb.ToString(), EventLogEntryType.Error);
        }
        #endregion
    }
}
