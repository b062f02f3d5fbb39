/*
 * Sends diagnostic text to a DefaultTraceListener that it registers in the global Trace.Listeners
 * collection on construction. The listener type switches output on or off: setting it removes the
 * listener and re-adds it only for OutputVisualStudio. WriteLine formats a timestamped line and
 * writes straight to the listener unless output is off. Dispose unregisters and disposes the
 * listener once.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Catalog.Olm
{
	public class TraceListenerService : ITraceListenerService, IDisposable
	{
		private bool disposed;
		private System.Diagnostics.DefaultTraceListener myDefaultListener;
		private TraceListenerType traceListenerType = TraceListenerType.OutputVisualStudio;

		public TraceListenerService()
		{
			traceListenerType = TraceListenerType.OutputVisualStudio;
			myDefaultListener = new System.Diagnostics.DefaultTraceListener();
			System.Diagnostics.Trace.Listeners.Add(myDefaultListener);
		}

		public TraceListenerType CurrentTraceListenerType
		{
			set
			{
				// Removing first keeps the listener from being registered twice when the same type
				// is set again.
				if (System.Diagnostics.Trace.Listeners.Contains(myDefaultListener))
					System.Diagnostics.Trace.Listeners.Remove(myDefaultListener);

				traceListenerType = value;
				switch (traceListenerType)
				{
					case TraceListenerType.OutputVisualStudio:
						System.Diagnostics.Trace.Listeners.Add(myDefaultListener);
						break;
					// Off leaves the listener out of Trace.Listeners, so other Trace calls stop
					// reaching it as well.
					case TraceListenerType.Off:
						break;
				}
			}
			get { return traceListenerType; }
		}

		public void WriteLine(string myMessage)
		{
			WriteLine(String.Empty, String.Empty, myMessage);
		}

		public void WriteLine(string myClass, string myMethod, string myMessage)
		{
			string message = FormatMessage(myClass, myMethod, myMessage);
			// Writes to the listener directly rather than through Trace, so only this switch
			// decides whether the line appears.
			switch (traceListenerType)
			{
				case TraceListenerType.OutputVisualStudio:
					myDefaultListener.WriteLine(message);
					break;
				case TraceListenerType.Off:
					break;
			}
		}

		public void Dispose()
		{
			if (!disposed)
				Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposed)
				return;

			// The flag is set before cleanup so any later call returns at once.
			disposed = true;

			// Unregisters from the shared collection before disposing, so Trace is not left
			// holding a disposed listener.
			if (myDefaultListener != null)
			{
				if (System.Diagnostics.Trace.Listeners.Contains(myDefaultListener))
					System.Diagnostics.Trace.Listeners.Remove(myDefaultListener);

				myDefaultListener.Dispose();
				myDefaultListener = null;
			}

			if (disposing)
				GC.SuppressFinalize(this);
		}

		[SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.String.Format(System.String,System.Object)")]
		[SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object[])")]
		[SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.String.Format(System.String,System.Object)")]
		[SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.String.Format(System.String,System.Object,System.Object,System.Object)")]
		[SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.String.Format(System.String,System.Object)")]
		[SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.String.Format(System.String,System.Object)")]
		private static string FormatMessage(string myClass, string myMethod, string myMessage)
		{
			// Example: class "A", method "M", message "x" gives "<date> <time>- Class(A) -
			// Method(M) - Message(x)"; with all three empty it gives "<date> <time>- No message".
			string result = string.Format("{0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString());

			if (!string.IsNullOrEmpty(myClass))
				result += string.Format("- Class({0})", myClass);
			if (!string.IsNullOrEmpty(myMethod))
				result += string.Format(" - Method({0})", myMethod);
			result += (!string.IsNullOrEmpty(myMessage)) ? string.Format(" - Message({0})", myMessage) : string.Format("- No message");

			return result;
		}
	}
}
