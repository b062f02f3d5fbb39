using System;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace Ralsanex.Kernos.IO.RalleLix
{
	#region class EventLogger

	/// <summary>
	/// Basic class used to write entries to the event log
	/// </summary>
	internal class EventLogger
	{
		#region members

		/// <summary>
		/// Name of the log source.
		/// </summary>
		private static string source;

		/// <summary>
		/// Guards the shared source between its assignment and the write that uses it.
		/// </summary>
		private static readonly object sourceLock = new object();

		#endregion

		#region static construction

		/// <summary>
		/// Constructor.
		/// </summary>
		static EventLogger()
		{
			// The source stays empty until a caller passes a name, so the single-argument
			// overloads write nothing before then.
			source = string.Empty;
			// Subscribing here means the handler is in place as soon as any member of this class
			// is first used, and stays for the life of the AppDomain.
			AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionsHandler;
		}

		#endregion

		#region public construction

		/// <summary>
		/// Method used to write an entry using the process file name as the source.
		/// </summary>
		/// <param name="entry">Log entry text.</param>
		public static void AddEntry(string entry)
		{
			// If the source name was not set then the AddEntry method is useless
			if (string.IsNullOrEmpty(source))
			{
				// Returning early avoids creating or writing to an event source with an empty
				// name.
				return;
			}

			// Write entry to the log
			AddEntryNoContext(entry, EventLogEntryType.Information);
		}

		/// <summary>
		/// Method used to write an entry to the log using a custom source name.
		/// </summary>
		/// <param name="sourceName">Source name.</param>
		/// <param name="entry">Log entry text.</param>
		public static void AddEntry(string sourceName, string entry)
		{
			// Every overload taking a source name overwrites the shared static source, so later
			// single-argument calls log under the most recent name passed here.
			lock (sourceLock)
			{
				source = sourceName;
				AddEntryNoContext(entry, EventLogEntryType.Information);
			}
		}

		/// <summary>
		/// Method used to write an entry to the log using a custom source name.
		/// </summary>
		/// <param name="sourceName">Source name.</param>
		/// <param name="entry">Log entry text.</param>
		/// <param name="type">Entry type.</param>
		public static void AddEntry(string sourceName, string entry, EventLogEntryType type)
		{
			lock (sourceLock)
			{
				source = sourceName;
				AddEntryNoContext(entry, type);
			}
		}

		/// <summary>
		/// Method used to write an entry using the process file name as the source.
		/// Execution context (method name) is also logged.
		/// </summary>
		/// <param name="entry">Log entry text.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void AddDetailedEntry(string entry)
		{
			// If the source name was not set then the AddEntry method is useless
			if (string.IsNullOrEmpty(source))
			{
				return;
			}

			// Retrieve information about the method calling the AddDetailedEntry
			string methodName = new StackFrame(1, true).GetMethod().Name;

			// Write entry to the log
			AddEntryWithContext(entry, methodName, EventLogEntryType.Information);
		}

		/// <summary>
		/// Method used to write an entry to the log using a custom source name.
		/// Execution context (method name) is also logged.
		/// </summary>
		/// <param name="sourceName">Source name.</param>
		/// <param name="entry">Log entry text.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void AddDetailedEntry(string sourceName, string entry)
		{
			// This replaces the shared source before the stack is read; the frame index still
			// points at the caller.
			lock (sourceLock)
			{
				source = sourceName;

				// Retrieve information about the method calling the AddDetailedEntry
				string methodName = new StackFrame(1, true).GetMethod().Name;

				// Write entry to the log
				AddEntryWithContext(entry, methodName, EventLogEntryType.Information);
			}
		}

		/// <summary>
		/// Method used to write an entry to the log using a custom source name.
		/// Execution context (method name) is also logged.
		/// </summary>
		/// <param name="sourceName">Source name.</param>
		/// <param name="entry">Log entry text.</param>
		/// <param name="type">Entry type.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void AddDetailedEntry(string sourceName, string entry, EventLogEntryType type)
		{
			lock (sourceLock)
			{
				source = sourceName;

				// Retrieve information about the method calling the AddEntry
				string methodName = new StackFrame(1, true).GetMethod().Name;

				// Write entry to the log
				AddEntryWithContext(entry, methodName, type);
			}
		}

		/// <summary>
		/// Method used to write an entry that as a caused by a thrown exception.
		/// </summary>
		/// <param name="e">Exception objetc reference.</param>
		public static void AddExceptionEntry(Exception e)
		{
			StringBuilder entryText = new StringBuilder("An exception has been thrown.\n\n");
			entryText.AppendFormat("Type: {0}\n\n", e.GetType().ToString());
			entryText.AppendFormat("Message: {0}\n\n", e.Message);
			entryText.AppendFormat("Stack Trace: {0}", e.StackTrace);

			// An exception with no Source falls back to the process name, so the entry always gets
			// a non-empty source.
			AddEntry(string.IsNullOrEmpty(e.Source) ? Process.GetCurrentProcess().ProcessName : e.Source, entryText.ToString(), EventLogEntryType.Error);
		}

		/// <summary>
		/// Method used to write an entry that as a caused by a thrown exception.
		/// </summary>
		/// <param name="e">Exception objetc reference.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void AddDetailedExceptionEntry(Exception e)
		{
			// Retrieve information about the method calling the AddEntry
			string methodName = new StackFrame(1, true).GetMethod().Name;

			// Unlike AddExceptionEntry, the caller name is added to the text here, while the entry
			// itself goes through the plain path without a second context header.
			StringBuilder entryText = new StringBuilder("An exception has been thrown.\n");
			entryText.AppendFormat("Execution Context: {0}\n\n", methodName);
			entryText.AppendFormat("Type: {0}\n\n", e.GetType().ToString());
			entryText.AppendFormat("Message: {0}\n\n", e.Message);
			entryText.AppendFormat("Stack Trace: {0}", e.StackTrace);

			AddEntry(string.IsNullOrEmpty(e.Source) ? Process.GetCurrentProcess().ProcessName : e.Source, entryText.ToString(), EventLogEntryType.Error);
		}
		#endregion

		#region private methods

		/// <summary>
		/// Writes a log entry without any execution context information.
		/// </summary>
		/// <param name="entry">Log entry text.</param>
		/// <param name="type">Entry type.</param>
		private static void AddEntryNoContext(string entry, EventLogEntryType type)
		{
			try
			{
				// Source creation failures are swallowed inside CreateLogSource, so the write
				// below is still attempted and may throw into the catch here.
				CreateLogSource(source);

				using (EventLog eventLog = new EventLog())
				{
					eventLog.Source = source;
					eventLog.WriteEntry(entry, type);
				}
			}
			catch
			{
				// Do Not Throw since we may be in the context of a try catch statement already
			}
		}

		/// <summary>
		/// Writes a log entry along with the specified execution context.
		/// </summary>
		/// <param name="entry">Log entry text.</param>
		/// <param name="context">Execution context of the entry (typically a method name).</param>
		/// <param name="type">Entry type.</param>
		private static void AddEntryWithContext(string entry, string context, EventLogEntryType type)
		{
			try
			{
				CreateLogSource(source);

				using (EventLog eventLog = new EventLog())
				{
					eventLog.Source = source;
					// The context line comes first, then a blank line, then the caller's text.
					eventLog.WriteEntry(string.Format("Execution Context: {0}\n\n{1}",context, entry), type);
				}
			}
			catch
			{
				// Do Not Throw since we may be in the context of a try catch statement already
			}
		}

		/// <summary>
		/// Creates the source in the Log if it doesn't yet exist.
		/// </summary>
		/// <param name="sourceName">Name of the log source to create.</param>
		private static void CreateLogSource(string sourceName)
		{
			try
			{
				if (!EventLog.SourceExists(sourceName))
				{
					// Passing null as the log name registers the source under the Application log.
					// Creating a source needs administrative rights; without them the catch below
					// swallows the failure.
					EventLog.CreateEventSource(sourceName, null);
					// A newly registered source is not visible right away, so the one-second pause
					// gives the registration time to take effect before the first write.
					Thread.Sleep(1000);
				}
			}
			catch
			{
				// Do Not Throw since we may be in the context of a try catch statement already
			}
		}

		/// <summary>
		/// Callback to handle Unhandled Exceptions gracefully.
		/// </summary>
		/// <param name="sender">Object sending the callback.</param>
		/// <param name="args">Exception arguments.</param>
		private static void UnhandledExceptionsHandler(object sender, UnhandledExceptionEventArgs args)
		{
			Exception e = (Exception)args.ExceptionObject;

			StringBuilder entryText = new StringBuilder("An unhandled exception has been detected.\n\n");
			entryText.AppendFormat("Type: {0}\n\n", e.GetType().ToString());
			entryText.AppendFormat("Message: {0}\n\n", e.Message);
			entryText.AppendFormat("Stack Trace: {0}", e.StackTrace);

			// An exception with no Source falls back to the process name, as in the other exception
			// paths.
			AddEntry(string.IsNullOrEmpty(e.Source) ? Process.GetCurrentProcess().ProcessName : e.Source, entryText.ToString(), EventLogEntryType.Error);
		}

		#endregion
	}

	#endregion
}
