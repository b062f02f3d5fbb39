/*
 * Publishes five SCTP counters under one multi-instance Windows performance counter category, and
 * keeps in-memory timing traces keyed by name. Install creates the category and Uninstall deletes
 * it. Both dispose the shared process instance, and Install then rebuilds it. Current creates that
 * process instance on first use, naming it after the entry assembly or the process. The static
 * trace methods all lock the process instance's trace dictionary. Times come from a stopwatch that
 * restarts on reset.
 */
#region "Imports used by this file"

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Globalization;

#endregion "Imports used by this file"

namespace Ralsanex.Oltsx
{
	public class OltsPerformanceCounterCategory : IDisposable
	{
		/// <summary>
		/// Name of the Windows category that Install creates, Uninstall deletes and every Exists
		/// check looks up; the Current getter also locks on this string.
		/// </summary>
		public static readonly string CategoryName		    = "DORLEREX OLTS";
		public static readonly string RegistryPathPerformanceCounter = @"Software\Ralsanex\OltsPerformanceCounter";

		// process instance
		private static OltsPerformanceCounterCategory processPerfCount = null;

		// instance
		private readonly string instanceName = null;

		// all counters
		private readonly OltsPerformanceCounter[] counters = null;

		// SCTP counters
		private const string SctpRetransmitCountName	    = "# SCTP Retransmit";
		/// <summary>
		/// Each counter field below stays null when the instance name is null or empty, and the
		/// matching Sctp* method then does nothing.
		/// </summary>
		private readonly OltsPerformanceCounter sctpRetransmitCount		= null;
		private const string SctpChecksumErrorCountName	    = "# SCTP Checksum error";
		private readonly OltsPerformanceCounter sctpChecksumErrorCount  = null;
		private const string SctpInvalidPacketCountName     = "# SCTP Invalid packet";
		private readonly OltsPerformanceCounter sctpInvalidPacketCount  = null;
		private const string SctpBytesReceivedName          = "# SCTP Bytes received";
		private readonly OltsPerformanceCounter sctpBytesReceived		= null;
		private const string SctpBytesSentName              = "# SCTP Bytes sent";
		private readonly OltsPerformanceCounter sctpBytesSent			= null;

		/// <summary>
		/// Appends " Base" to a counter name, so "# SCTP Retransmit" gives "# SCTP Retransmit
		/// Base".
		/// </summary>
		private static string GetCounterBaseName(string name)
		{
			return name + " Base";
		}

		/// <summary>
		/// One timed span: Start and End are offsets on the owning category's trace stopwatch, and
		/// an End of zero marks a span that is still open.
		/// </summary>
		public class TraceData
		{
			public string Name;
			/// <summary>
			/// The TimeSpan members are excluded here and written through the string properties
			/// below, converted with XmlConvert as xs:duration text.
			/// </summary>
			[XmlIgnore]
			public TimeSpan Start;
			[XmlIgnore]
			public TimeSpan End;

			[XmlIgnore]
			public TimeSpan Duration
			{
				get
				{
					// While the span is open the duration reads as zero; for example Start 1.5 s
					// and End 2.0 s give 0.5 s.
					if (End!=TimeSpan.Zero)
						return End - Start;
					return TimeSpan.Zero;
				}
				// Duration is always computed from Start and End, so an assigned value is
				// discarded.
				set
				{
				}
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			[XmlElement("Start", DataType = "duration")]
			public string XmlStart
			{
				get {return System.Xml.XmlConvert.ToString(Start);}
				set {Start = System.Xml.XmlConvert.ToTimeSpan(value);}
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			[XmlElement("End", DataType = "duration")]
			public string XmlEnd
			{
				get {return System.Xml.XmlConvert.ToString(End);}
				set {End = System.Xml.XmlConvert.ToTimeSpan(value);}
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			[XmlElement("Duration", DataType = "duration")]
			public string XmlDuration
			{
				get {return System.Xml.XmlConvert.ToString(Duration);}
				// Read back from XML, Duration is rebuilt from Start and End, so the value given
				// here is dropped.
				set {}
			}
		}

		/// <summary>
		/// Pairs a trace name with its TraceData.
		/// </summary>
		public class NameTraceData
		{
			public string Name;
			public TraceData TraceData;
		}

		/// <summary>
		/// Trace key to span, shared by every static trace method; each access locks this
		/// dictionary.
		/// </summary>
		private readonly Dictionary <string, TraceData> traces = new Dictionary <string, TraceData>();

		/// <summary>
		/// Clock for trace offsets, started in the constructor and restarted by ResetTracesPerf.
		/// </summary>
		private readonly System.Diagnostics.Stopwatch stopWatchTraces = new System.Diagnostics.Stopwatch();

		#region "Constructor / destructor code"

		/// <summary>
		/// A null or empty instance name creates no counters and leaves counters null, which turns
		/// Dispose and every Sctp* method into a no-op.
		/// </summary>
		public OltsPerformanceCounterCategory(string instanceName)
		{
			stopWatchTraces.Start();
			this.instanceName = instanceName;
			if (!String.IsNullOrEmpty(instanceName))
			{
					sctpRetransmitCount		= new OltsPerformanceCounter(SctpRetransmitCountName, null, instanceName, false);
					sctpChecksumErrorCount  = new OltsPerformanceCounter(SctpChecksumErrorCountName, null, instanceName, false);
					sctpInvalidPacketCount  = new OltsPerformanceCounter(SctpInvalidPacketCountName, null, instanceName, false);
					sctpBytesReceived		= new OltsPerformanceCounter(SctpBytesReceivedName, null, instanceName, false);
					sctpBytesSent			= new OltsPerformanceCounter(SctpBytesSentName, null, instanceName, false);

					// Holds the same objects as the named fields, so Dispose and Counters reach
					// every counter.
					counters				= new[]
											  {
												  sctpRetransmitCount,
												  sctpChecksumErrorCount,
												  sctpInvalidPacketCount,
												  sctpBytesReceived,
												  sctpBytesSent,
											  };
			}
		}

		#endregion "Constructor / destructor code"

		#region "Public properties"
		
		public OltsPerformanceCounter[] Counters
		{
			get
			{
				// Without an instance this returns a new empty array, never null.
				if (counters == null)
					return new OltsPerformanceCounter[0];
				return counters;
			}
		}

		#endregion "Public properties"


		#region "Public functions"

		public static void Install()
		{
			Install(false);
		}

		public void Dispose()
		{
			// An instance without counters skips the loop and RemoveInstance entirely.
			if (counters != null)
			{
				foreach(OltsPerformanceCounter counter in counters)
				{
					counter.Dispose();
				}
				RemoveInstance();
			}
		}

		#endregion "Public functions"

		#region "Public methods used from process instance"

		/// <summary>
		/// The process-wide instance used by every static trace method; the getter builds it on
		/// first read, and the setter swaps in another one but rejects null.
		/// </summary>
		public static OltsPerformanceCounterCategory Current
		{
			get
			{
				// double-checking locking pattern used here
				if (processPerfCount == null)
				{
					lock(CategoryName)
					{
						if (processPerfCount == null)
						{
							CreateProcessInstance();
						}
					}
				}

				return processPerfCount;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				processPerfCount = value;
			}
		}

		public void SctpRetransmit()
		{
			if (sctpRetransmitCount != null)
			{
				sctpRetransmitCount.Increment();
			}
		}

		public void SctpChecksumError()
		{
			if (sctpChecksumErrorCount != null)
			{
				sctpChecksumErrorCount.Increment();
			}
		}

		public void SctpInvalidPacket()
		{
			if (sctpInvalidPacketCount != null)
			{
				sctpInvalidPacketCount.Increment();
			}
		}

		/// <summary>
		/// Adds value to the received-bytes counter instead of adding one.
		/// </summary>
		public void SctpBytesReceived(int value)
		{
			if (sctpBytesReceived != null)
			{
				sctpBytesReceived.IncrementBy(value);
			}
		}

		public void SctpBytesSent(int value)
		{
			if (sctpBytesSent != null)
			{
				sctpBytesSent.IncrementBy(value);
			}
		}

		/// <summary>
		/// Builds the key the same way StartTracePerf does; for example id "42", name "Rx {0}" and
		/// arg 5 give "42 Rx 5". Calling with no extra arguments passes an empty array, not null,
		/// so name is still passed through string.Format. Returns null when no trace has that key.
		/// </summary>
		public static TraceData GetTraceData(string id, string name, params object[] args)
		{
			if (args!=null)
				name = string.Format(name, args);

			if (!String.IsNullOrEmpty(id))
				name = id + " " + name;

			OltsPerformanceCounterCategory perf = OltsPerformanceCounterCategory.Current;
			lock(perf.traces)
			{
				TraceData traceData;
				perf.traces.TryGetValue(name, out traceData);
				return traceData;
			}
		}

		/// <summary>
		/// Calls to this method are dropped unless the calling code defines OLTSPERF; the *Perf
		/// variant always runs.
		/// </summary>
		[Conditional("OLTSPERF")]
		public static void RemoveTraceData(string id, string name, params object[] args)
		{
			RemoveTraceDataPerf(id, name, args);
		}

		public static void RemoveTraceDataPerf(string id, string name, params object[] args)
		{
			if (args != null)
				name = string.Format(name, args);

			if (!String.IsNullOrEmpty(id))
				name = id + " " + name;

			OltsPerformanceCounterCategory perf = OltsPerformanceCounterCategory.Current;
			lock(perf.traces)
			{
				// Removes only the exact key, not any " #2" style repeats started under the same
				// name.
				perf.traces.Remove(name);
			}
		}

		[Conditional("OLTSPERF")]
		public static void ResetTraces()
		{
			ResetTracesPerf(true);
		}

		[Conditional("OLTSPERF")]
		public static void ResetTraces(bool condition)
		{
			ResetTracesPerf(condition);
		}

		public static void ResetTracesPerf()
		{
			ResetTracesPerf(true);
		}

		/// <summary>
		/// With condition false nothing happens. Otherwise every trace is dropped and offsets start
		/// again from zero.
		/// </summary>
		public static void ResetTracesPerf(bool condition)
		{
			if (condition)
			{
				OltsPerformanceCounterCategory perf = OltsPerformanceCounterCategory.Current;
				lock(perf.traces)
				{
					perf.traces.Clear();
					perf.stopWatchTraces.Reset();
					perf.stopWatchTraces.Start();
				}
			}
		}

		[Conditional("OLTSPERF")]
		public static void StartTrace(string id, string name, params object[] args)
		{
			StartTracePerf(id, name, args);
		}

		/// <summary>
		/// Starting a name that is already in use adds a numbered copy instead of overwriting it. A
		/// first "Load" is stored as "Load", a second as "Load #2" and a third as "Load #3".
		/// </summary>
		public static void StartTracePerf(string id, string name, params object[] args)
		{
			if (args != null)
				name = string.Format(name, args);

			if (!String.IsNullOrEmpty(id))
				name = id + " " + name;

			OltsPerformanceCounterCategory perf = OltsPerformanceCounterCategory.Current;
			lock (perf.traces)
			{
				TraceData traceData;
				string newName = name;
				int i = 1;
				while (perf.traces.TryGetValue(newName, out traceData))
				{
					++i;
					newName = name + " #" + i.ToString(CultureInfo.InvariantCulture);
				}

				traceData = new TraceData();
				traceData.Name = newName;

				perf.traces[newName] = traceData;
				// Start is read inside the lock, after the key search, so it includes the time
				// spent waiting for the lock.
				traceData.Start = perf.stopWatchTraces.Elapsed;
				traceData.End = TimeSpan.Zero;
			}
		}

		[Conditional("OLTSPERF")]
		public static void StopTrace(string id, string name, params object[] args)
		{
			StopTracePerf(id, name, args);
		}

		/// <summary>
		/// The stop time is read before formatting and locking, so that work is not counted in the
		/// span.
		/// </summary>
		public static void StopTracePerf(string id, string name, params object[] args)
		{
			OltsPerformanceCounterCategory perf = OltsPerformanceCounterCategory.Current;
			TimeSpan end = perf.stopWatchTraces.Elapsed;

			if (args != null)
				name = string.Format(name, args);

			if (!String.IsNullOrEmpty(id))
				name = id + " " + name;

			lock (perf.traces)
			{
				TraceData traceData;
				if (perf.traces.TryGetValue(name, out traceData))
				{
					string newName = name;
					int i = 1;
					TraceData nextTraceData;
					// Walks "name", "name #2", "name #3" in turn until it reaches a span whose End
					// is still zero. For example, if "Load" has ended and "Load #2" is open, "Load
					// #2" receives the end. The walk stops when the next numbered key is missing.
					while (traceData.End != TimeSpan.Zero)
					{
						++i;
						newName = name + " #" + i.ToString(CultureInfo.InvariantCulture);
						if (!perf.traces.TryGetValue(newName, out nextTraceData))
							break;
						traceData = nextTraceData;
					}

					// If every span in the chain has already ended, the walk stops on a closed
					// span and nothing changes.
					if (traceData.End == TimeSpan.Zero)
						traceData.End = end;
				}
			}
		}

		[Conditional("OLTSPERF")]
		public static void Dump()
		{
			DumpPerf(null);
		}

		[Conditional("OLTSPERF")]
		public static void Dump(string id)
		{
			DumpPerf(id);
		}

		public static void DumpPerf(string id)
		{
			OltsPerformanceCounterCategory perf = OltsPerformanceCounterCategory.Current;
			lock (perf.traces)
			{
				foreach (KeyValuePair<string, TraceData> kvp in perf.traces)
				{
					// A null or empty id dumps everything; otherwise only keys built with that id,
					// meaning they start with the id plus a space, are written to Trace.
					if (String.IsNullOrEmpty(id) || kvp.Key.StartsWith(id + " ", StringComparison.Ordinal))
					{
						Trace.WriteLine(string.Format("{0} S:{1} E:{2} D:{3}", kvp.Value.Name, kvp.Value.Start, kvp.Value.End, kvp.Value.Duration));
					}
				}
			}
		}

		#endregion "Public methods used from process instance"
			
		#region "Public methods used from service instance"

		/// <summary>
		/// If the category exists and forceInstall is false, nothing happens. Passing true deletes
		/// the category and creates it again.
		/// </summary>
		public static void Install(bool forceInstall)
		{
			bool needCreateCategory = true;
			if (PerformanceCounterCategory.Exists(CategoryName))
			{
				needCreateCategory = false;
				if (forceInstall)
				{
					// delete the existing category
					PerformanceCounterCategory.Delete(CategoryName);
					needCreateCategory = true;
				}
			}

			if (needCreateCategory)
			{
				// kill the process instance if it exists
				if (processPerfCount != null)
				{
					processPerfCount.Dispose();
					processPerfCount = null;
				}

				// create the performance counter
				CounterCreationDataCollection CCDC = new CounterCreationDataCollection();

				// All five counters are NumberOfItems32 and use the same name constants the
				// constructor passes for each instance.
				CounterCreationData counterData = new CounterCreationData(SctpRetransmitCountName, 
					"SCTP Retransmit count", PerformanceCounterType.NumberOfItems32);
				CCDC.Add(counterData);

				counterData = new CounterCreationData(SctpChecksumErrorCountName,
					"SCTP Checksum error count", PerformanceCounterType.NumberOfItems32);
				CCDC.Add(counterData);

				counterData = new CounterCreationData(SctpInvalidPacketCountName,
					"SCTP Invalid packet count", PerformanceCounterType.NumberOfItems32);
				CCDC.Add(counterData);

				counterData = new CounterCreationData(SctpBytesReceivedName,
					"SCTP Bytes received", PerformanceCounterType.NumberOfItems32);
				CCDC.Add(counterData);

				counterData = new CounterCreationData(SctpBytesSentName,
					"SCTP Bytes sent", PerformanceCounterType.NumberOfItems32);
				CCDC.Add(counterData);

				PerformanceCounterCategory.Create(CategoryName, "Contains counters for OLTS",
					PerformanceCounterCategoryType.MultiInstance, CCDC);

				// re-create the process instance
				CreateProcessInstance();
			}
		}

		/// <summary>
		/// Does nothing when the category is absent; otherwise the process instance is disposed and
		/// cleared first, so the next read of Current creates a new one.
		/// </summary>
		public static void Uninstall()
		{
			if (PerformanceCounterCategory.Exists(CategoryName))
			{
				if (processPerfCount != null)
				{
					processPerfCount.Dispose();
					processPerfCount = null;
				}

				PerformanceCounterCategory.Delete(CategoryName);
			}
		}

		public static bool IsInstalled
		{
			get {return PerformanceCounterCategory.Exists(CategoryName);}
		}

		#endregion "Public methods used from service instance"

		#region "Private methods"

		#region "Process instance"

		/// <summary>
		/// Any failure, including a missing category, leaves Current as an instance without
		/// counters, so counter calls stay harmless. Tracing still works in that case.
		/// </summary>
		private static void CreateProcessInstance()
		{
			// create the process instance
			try
			{
				if (PerformanceCounterCategory.Exists(CategoryName))
				{
					// The process name is used only when the entry assembly or its name cannot be
					// read.
					string name = Process.GetCurrentProcess().ProcessName;
					try
					{
						System.Reflection.Assembly ASM = System.Reflection.Assembly.GetEntryAssembly();
						if (ASM != null)
						{
							System.Reflection.AssemblyName AsmName = ASM.GetName();
							if (AsmName != null)
							{
								name = AsmName.Name;
							}
						}
					}
					catch (Exception)
					{
						// ignore the exception. It could fail on tab on IIS.
					}

					string startName = name;

					// Tries suffixes " 1" through " 20" for a taken name; for example, if "Svc"
					// and "Svc 1" exist, "Svc 2" is used. After 20 misses the last name is kept
					// even though it exists.
					int iAdder = 0;
					bool exists = PerformanceCounterCategory.InstanceExists(name, CategoryName);
					while (exists && iAdder < 20)
					{
						++iAdder;
						name = startName + " " + iAdder.ToString(CultureInfo.InvariantCulture);
						exists = PerformanceCounterCategory.InstanceExists(name, CategoryName);
					}
					
					processPerfCount = new OltsPerformanceCounterCategory(name);
				}
				else
				{
					processPerfCount = new OltsPerformanceCounterCategory(null);
				}
			}
			catch (Exception)
			{
				processPerfCount = new OltsPerformanceCounterCategory(null);
			}
		}

		private void RemoveInstance()
		{
		}

		#endregion "Process instance"

		#endregion "Private methods"
	}
}
