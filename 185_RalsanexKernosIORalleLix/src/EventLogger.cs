namespace Ralsanex.Kernos.IO.RalleLix {
  using System;

  using System.Diagnostics;
  using System.Runtime.CompilerServices;
  using System.Text;
  using System.Threading;

  #region Type: EventLogger

  /// <summary>
  /// Exposes methods to log events into Windows Event Log.
  /// </summary>
  public class EventLogger {
    #region Fields

    /// <summary>
    /// Shared by every caller; each overload that takes a source name overwrites it, so later
    /// single-argument calls log under whichever name was set last.
    /// </summary>
    private static string source;

    /// <summary>
    /// Guards setting the shared source together with the write that uses it.
    /// </summary>
    private static readonly object sourceLock = new object();

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Runs on first use of the class, so unhandled exceptions are only logged once some member of
    /// EventLogger has been touched.
    /// </summary>
    static EventLogger() {
      source = String.Empty;
      AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionsHandler;
    }

    #endregion Constructors

    #region Methods

    #region Methods: Public

    /// <summary>
    /// Creates an entry log with information about the class context.
    /// </summary>
    /// <param name="entry">Text string to be logged</param>
    public static void AddEntry(string entry) {
      // Until some overload has supplied a source name, single-argument calls are dropped
      // silently.
      if (String.IsNullOrEmpty(source)) return;
      AddEntryNoContext(entry, EventLogEntryType.Information);
    }

    /// <summary>
    /// Creates an entry log with information about the class context.
    /// </summary>
    /// <param name="sourceName">Name of host application</param>
    /// <param name="entry">Text string to be logged</param>
    public static void AddEntry(string sourceName, string entry) {
      // Replaces the shared source for all later calls as well, not just this entry.
      lock (sourceLock) {
        source = sourceName;
        AddEntryNoContext(entry, EventLogEntryType.Information);
      }
    }

    /// <summary>
    /// Creates an entry log with information about the class context and log entry type.
    /// </summary>
    /// <param name="sourceName">Name of host application</param>
    /// <param name="entry">Text string to be logged</param>
    /// <param name="type">Event type, one of the values defined in the EventLogEntryType enumeration</param>
    public static void AddEntry(string sourceName, string entry, EventLogEntryType type) {
      lock (sourceLock) {
        source = sourceName;
        AddEntryNoContext(entry, type);
      }
    }

    /// <summary>
    /// Creates an detailed entry log by collecting information about the class context like execution method and entry date and time.
    /// </summary>
    /// <param name="entry">Text string to be logged</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddDetailedEntry(string entry) {
      // Nothing is logged until a source name has been set by another overload.
      if (string.IsNullOrEmpty(source)) return;
      // Frame 1 skips this method itself and reports the caller's method name.
      StackFrame frame = new StackFrame(1, true);
      string methodName = frame.GetMethod().Name;
      AddEntryWithContext(entry, methodName, EventLogEntryType.Information);
    }

    /// <summary>
    /// Creates an detailed entry log by collecting information about the class context like execution method and entry date and time.
    /// </summary>
    /// <param name="sourceName">Name of host application</param>
    /// <param name="entry">Text string to be logged</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddDetailedEntry(string sourceName, string entry) {
      StackFrame frame = new StackFrame(1, true);
      string methodName = frame.GetMethod().Name;
      lock (sourceLock) {
        source = sourceName;
        AddEntryWithContext(entry, methodName, EventLogEntryType.Information);
      }
    }

    /// <summary>
    /// Creates an detailed entry log by collecting information about the class context like execution method and entry date and time.
    /// </summary>
    /// <param name="sourceName">Name of host application</param>
    /// <param name="entry">Text string to be logged</param>
    /// <param name="type">Event type, one of the values defined in the EventLogEntryType enumeration</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddDetailedEntry(string sourceName, string entry, EventLogEntryType type) {
      StackFrame frame = new StackFrame(1, true);
      string methodName = frame.GetMethod().Name;
      lock (sourceLock) {
        source = sourceName;
        AddEntryWithContext(entry, methodName, type);
      }
    }

    /// <summary>
    /// Creates an exception entry log.
    /// </summary>
    /// <param name="e">Exception to be logged</param>
    public static void AddExceptionEntry(Exception e) {
      StringBuilder sb = new StringBuilder("An exception has been thrown.\n\n");
      sb.AppendFormat("Type: {0}\n\n", e.GetType().ToString());
      sb.AppendFormat("Message: {0}\n\n", e.Message);
      sb.AppendFormat("Stack Trace: {0}", e.StackTrace);

      // Exceptions with no Source are logged under the process name; this also replaces the shared
      // source for later single-argument calls.
      AddEntry((String.IsNullOrEmpty(e.Source)) ? Process.GetCurrentProcess().ProcessName : e.Source, sb.ToString(), EventLogEntryType.Error);
    }

    /// <summary>
    /// Gets detailed exception information including execution context.
    /// </summary>
    /// <param name="e">Exception to be logged</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddDetailedExceptionEntry(Exception e) {
      // The execution context recorded here is the method that called this logger, not the method
      // that threw.
      StackFrame frame = new StackFrame(1, true);
      string methodName = frame.GetMethod().Name;

      StringBuilder sb = new StringBuilder("An exception has been thrown.\n");
      sb.AppendFormat("Execution Context: {0}\n\n", methodName);
      sb.AppendFormat("Type: {0}\n\n", e.GetType().ToString());
      sb.AppendFormat("Message: {0}\n\n", e.Message);
      sb.AppendFormat("Stack Trace: {0}", e.StackTrace);

      AddEntry((String.IsNullOrEmpty(e.Source)) ? Process.GetCurrentProcess().ProcessName : e.Source, sb.ToString(), EventLogEntryType.Error);
    }

    #endregion Methods: Public

    #region Methods: Private

    /// <summary>
    /// Logging failures are swallowed, so a missing source or denied log access never reaches the
    /// caller.
    /// </summary>
    private static void AddEntryNoContext(string entry, EventLogEntryType type) {
      try {
        CreateLogSource(source);

        using (EventLog log = new EventLog()) {
          log.Source = source;
          log.WriteEntry(entry, type);
        }
      } catch {}
    }

    private static void AddEntryWithContext(string entry, string context, EventLogEntryType type) {
      try {
        CreateLogSource(source);

        using (EventLog log = new EventLog()) {
          log.Source = source;
          log.WriteEntry(String.Format("Execution Context: {0}\n\n{1}", context, entry), type);
        }
      } catch {}
    }

    /// <summary>
    /// Creating a source needs administrative rights; when that fails, the exception is ignored and
    /// the later write fails and is swallowed too.
    /// </summary>
    private static void CreateLogSource(string sourceName) {
      try {
        if (!EventLog.SourceExists(sourceName)) {
          // A null log name registers the source under the default Application log.
          EventLog.CreateEventSource(sourceName, null);
          
          // Gives the new source registration time to take effect before the first write.
          Thread.Sleep(1000);
        }
      } catch {}
    }

    private static void UnhandledExceptionsHandler(object sender, UnhandledExceptionEventArgs args) {
      Exception e = (Exception)args.ExceptionObject;

      StringBuilder sb = new StringBuilder("An unhandled exception has been detected.\n\n");
      sb.AppendFormat("Type: {0}\n\n", e.GetType().ToString());
      sb.AppendFormat("Message: {0}\n\n", e.Message);
      sb.AppendFormat("Stack Trace: {0}", e.StackTrace);
      
      AddEntry((String.IsNullOrEmpty(e.Source)) ? Process.GetCurrentProcess().ProcessName : e.Source, sb.ToString(), EventLogEntryType.Error);
    }

    #endregion Methods: Private

    #endregion Methods
  }

  #endregion Type: EventLogger
}
