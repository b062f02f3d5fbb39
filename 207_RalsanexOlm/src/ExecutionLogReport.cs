using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Ralsanex.Olm
{
	/// <summary>
	/// Define an event log on data acquisition
	/// </summary>
	[Serializable]
	public class ExecutionLogEvent : ICloneable
	{
		#region Fields

		private string comment;
		private TimeSpan duration;
		private string name;
		private TimeSpan timeFromMeasurementStart;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public ExecutionLogEvent()
		{
		}

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public ExecutionLogEvent(string name, TimeSpan timeFromMeasurementStart)
			: this(name, timeFromMeasurementStart, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public ExecutionLogEvent(string name, TimeSpan timeFromMeasurementStart, string comment)
		{
			this.name = name;
			this.timeFromMeasurementStart = timeFromMeasurementStart;
			this.comment = comment;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Name
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		/// <summary>
		/// Duration
		/// </summary>
		[XmlIgnore]
		public TimeSpan Duration
		{
			get
			{
				return this.duration;
			}
			set
			{
				this.duration = value;
			}
		}

		/// <summary>
		/// TimeFromMeasurementStart
		/// </summary>
		[XmlIgnore]
		public TimeSpan TimeFromMeasurementStart
		{
			get
			{
				return this.timeFromMeasurementStart;
			}
			set
			{
				this.timeFromMeasurementStart = value;
			}
		}

		/// <summary>
		/// XmlTimeFromMeasurementStart
		/// </summary>
		[XmlElement("TimeFromMeasurementStart", DataType = "string")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string XmlTimeFromMeasurementStart
		{
			get
			{
				// Stored as seconds in XML number format, which is culture-invariant. For example,
				// 1.5 s is written as "1.5".
				return XmlConvert.ToString(TimeFromMeasurementStart.TotalSeconds);
			}
			set
			{
				// Parsing is invariant as well, and bad text throws FormatException.
				this.TimeFromMeasurementStart = TimeSpan.FromSeconds(XmlConvert.ToDouble(value));
			}
		}

		/// <summary>
		/// XmlDuration
		/// </summary>
		[XmlElement("Duration", DataType = "string")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string XmlDuration
		{
			get
			{
				return XmlConvert.ToString(Duration.TotalSeconds);
			}
			set
			{
				this.Duration = TimeSpan.FromSeconds(XmlConvert.ToDouble(value));
			}
		}

		/// <summary>
		/// Comment
		/// </summary>
		public string Comment
		{
			get
			{
				return this.comment;
			}
			set
			{
				this.comment = value;
			}
		}
		#endregion Properties

		#region ICloneable Members

		/// <summary>
		/// Clone this instance
		/// </summary>
		/// <returns>Clone</returns>
		public object Clone()
		{
			// A shallow copy is enough here, because every field is a string or a TimeSpan value.
			ExecutionLogEvent clone = (ExecutionLogEvent)this.MemberwiseClone();

			return clone;
		}

		#endregion
	}

	/// <summary>
	/// Define an event timer
	/// </summary>
	public class ExecutionLogEventTimer : ICloneable
	{
		#region Fields

		private ExecutionLogEvent logEvent;
		private Stopwatch stopwatch;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public ExecutionLogEventTimer()
		{
		}

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public ExecutionLogEventTimer(string name, TimeSpan timeFromMeasurementStart)
			: this(name, timeFromMeasurementStart, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public ExecutionLogEventTimer(string name, TimeSpan timeFromMeasurementStart, string comment)
		{
			// Timing starts as soon as the object is built; no separate start call exists.
			this.LogEvent = new ExecutionLogEvent(name, timeFromMeasurementStart, comment);
			this.stopwatch = new Stopwatch();
			this.Start();
		}

		#endregion Constructors

		#region Funcs & Procs

		private void Start()
		{
			this.stopwatch.Start();
		}

		/// <summary>
		/// Stop the event counter
		/// </summary>
		public void Stop()
		{
			this.stopwatch.Stop();
			// Duration is the total time the stopwatch has run. Calling Stop again keeps the same
			// elapsed time and rewrites it.
			this.LogEvent.Duration = this.stopwatch.Elapsed;
		}

		#endregion Funcs & Procs

		#region ICloneable Members

		/// <summary>
		/// Clone this instance
		/// </summary>
		/// <returns>Clone</returns>
		public object Clone()
		{
			// The clone shares the stopwatch with the original, but gets its own copy of the log
			// event.
			ExecutionLogEventTimer clone = (ExecutionLogEventTimer)this.MemberwiseClone();

			if (logEvent != null)
				clone.LogEvent = (ExecutionLogEvent)logEvent.Clone();

			return clone;
		}

		#endregion
		#region Properties

		/// <summary>
		/// Log event;
		/// </summary>
		public ExecutionLogEvent LogEvent
		{
			get { return this.logEvent; }
			set { this.logEvent = value; }
		}
		#endregion Properties
	}

	/// <summary>
	/// Define the execution log that describe events on the last acquisition.
	/// It's a Singleton.
	/// </summary>
	public sealed class ExecutionLogReport
	{
		#region Fields

		private static readonly object syncRoot = new Object();
		/// <summary>
		/// While this is false, most instance methods do nothing, so logging costs nothing when it
		/// is not installed.
		/// </summary>
		private static bool isInstalled = false;
		/// <summary>
		/// The field is volatile so the double-checked lock below publishes a fully built instance
		/// to other threads.
		/// </summary>
		private static volatile ExecutionLogReport currentReport;
		private Dictionary<string, ExecutionLogEventTimer> logEventItems;
		private Stopwatch stopwatch;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		private ExecutionLogReport()
		{
		}

		#endregion Constructors
		#region Properties

		/// <summary>
		/// Gets the current report.
		/// </summary>
		/// <value>The current report.</value>
		public static ExecutionLogReport CurrentReport
		{
			get
			{
				if (currentReport == null)
				{
					lock (syncRoot)
					{
						if (currentReport == null)
							currentReport = new ExecutionLogReport();
					}
				}

				return currentReport;
			}
		}

		/// <summary>
		/// Check if the Singleton was installed
		/// </summary>
		public static bool IsInstalled
		{
			get { return isInstalled; }
		}
		#endregion Properties

		#region Funcs & Procs
		/// <summary>
		/// Acquisition Start
		/// </summary>
		public void AcquisitionStart()
		{
			if (!isInstalled)
				return;

			// Each acquisition starts from an empty event set and a fresh clock, dropping the
			// earlier events.
			this.logEventItems = new Dictionary<string, ExecutionLogEventTimer>();
			this.stopwatch = new Stopwatch();
			this.stopwatch.Start();
		}

		/// <summary>
		/// Acquisition End
		/// </summary>
		public void AcquisitionEnd()
		{
			if (!isInstalled)
				return;

			// Throws if no acquisition was started since installing, because the stopwatch is
			// still null.
			this.stopwatch.Stop();
		}

		/// <summary>
		/// Install this singleton
		/// </summary>
		public static void Install()
		{
			isInstalled = true;
		}

		/// <summary>
		/// UnInstall this singleton
		/// </summary>
		public static void UnInstall()
		{
			isInstalled = false;
			// Drops the events but keeps the singleton. Instance calls then return early until
			// Install is called again.
			CurrentReport.logEventItems = null;
		}

		/// <summary>
		/// Start Log Event
		/// </summary>
		/// <param name="name">Name</param>
		public void StartLogEvent(string name)
		{
			this.StartLogEvent(name, null);
		}

		/// <summary>
		/// Start Log Event
		/// </summary>
		/// <param name="name">Name</param>
		/// <param name="comment">Comment</param>
		public void StartLogEvent(string name, string comment)
		{
			if (!isInstalled)
				return;

			// Stopping and then restarting reads a single elapsed value as the event's offset from
			// the acquisition start; the clock keeps running.
			this.stopwatch.Stop();
			TimeSpan timeFromStart = this.stopwatch.Elapsed;
			this.stopwatch.Start();

			try
			{
				// Event names must be unique within one acquisition. A duplicate is reported as an
				// ArgumentException naming the key, and a null name also throws.
				this.logEventItems.Add(name, new ExecutionLogEventTimer(name, timeFromStart, comment));
			}
			catch (ArgumentException arg)
			{
				// Is key already there?
				throw new ArgumentException(String.Format("Duplicated key {0}", name), arg);
			}
		}

		/// <summary>
		/// Stop Log Event
		/// </summary>
		/// <param name="name">Name</param>
		public void StopLogEvent(string name)
		{
			if (!isInstalled)
				return;

			// Throws KeyNotFoundException if the name was never started.
			this.logEventItems[name].Stop();
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public object Clone()
		{
			// The return value is a dictionary of cloned timers, not an ExecutionLogReport.
			Dictionary<string, ExecutionLogEventTimer> items = new Dictionary<string, ExecutionLogEventTimer>();

			foreach (KeyValuePair<string, ExecutionLogEventTimer> kv in this.logEventItems)
			{
				items.Add(kv.Key, (ExecutionLogEventTimer)kv.Value.Clone());
			}

			return items;
		}

		/// <summary>
		/// Serialize to XML to file
		/// </summary>
		/// <param name="path">Path</param>
		public void SerializeToXML(string path)
		{
			if (!isInstalled)
				return;

			XmlSerializer xs = new XmlSerializer(typeof(List<ExecutionLogEvent>));
			List<ExecutionLogEvent> items = new List<ExecutionLogEvent>();

			// Only events are written, and their order follows the dictionary's enumeration order.
			foreach (KeyValuePair<string, ExecutionLogEventTimer> kv in this.logEventItems)
			{
				if (kv.Value != null)
				{
					items.Add(kv.Value.LogEvent);
				}
			}

			// FileMode.Create overwrites any existing file at the path.
			using (FileStream fsout = new FileStream(path, FileMode.Create, FileAccess.Write))
			{
				xs.Serialize(fsout, items);
			}
		}

		/// <summary>
		/// Deserialization from XML
		/// </summary>
		/// <param name="filename">XML filename</param>
		/// <returns>Execution Log Events list</returns>
		public static List<ExecutionLogEvent> DeserializeFromXML(string filename)
		{
			// Works even when logging is not installed, because it reads a file and touches no
			// singleton state.
			XmlSerializer xs = new XmlSerializer(typeof(List<ExecutionLogEvent>));

			using (FileStream fsin = new FileStream(filename, FileMode.Open, FileAccess.Read))
			{
				return (List<ExecutionLogEvent>)xs.Deserialize(fsin);
			}
		}

		#endregion Funcs & Procs
	}
}
