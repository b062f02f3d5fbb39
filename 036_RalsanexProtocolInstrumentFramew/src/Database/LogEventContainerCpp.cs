/*
 * Holds one log event as plain mutable data: identifier, time, counter and threshold values, two
 * event types, a verdict and four strings. Each field sits behind a get/set property with no
 * checks. [Serializable] marks the class for runtime serialization, and
 * LogEventContainerCppBinaryFormatter reads and writes all eighteen properties in its own fixed
 * order.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
	using System;
	using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

	[Serializable]
	public class LogEventContainerCpp : ILogEventContainerCpp
	{
		private uint m_identifier;
		private int m_time;
		private LoggerEventType m_type;
		private string m_source;
		private string m_event;
		private bool m_state;
		private ulong m_totalPeriodCount;
		private uint m_duration;
		private double m_rate;
		private string m_cSharpEventIdentifier;
		private double m_thresholdValue;
		private ThresholdUnit m_thresholdUnit;
		private ulong m_totalCount;
		private bool m_isUpdateEvent;
		private LoggerEventType m_g3Type;
		private bool m_thresholdCrossed;
		private string m_eventObjectName;
		private Verdict m_globalVerdict;

		/// <summary>
		/// The four string fields start as empty strings rather than null, while the numeric, bool
		/// and enum fields keep their zero defaults. The setters accept null, so Source, Event,
		/// CSharpEventIdentifier and EventObjectName are non-null only until something assigns null
		/// to them.
		/// </summary>
		public LogEventContainerCpp()
		{
			m_source = string.Empty;
			m_event = string.Empty;
			m_cSharpEventIdentifier = string.Empty;
			m_eventObjectName = string.Empty;
		}

		public uint Identifier
		{
			set { m_identifier = value; }
			get { return m_identifier; }
		}

		public int Time
		{
			set { m_time = value; }
			get { return m_time; }
		}

		public LoggerEventType Type
		{
			set { m_type = value; }
			get { return m_type; }
		}

		public string Source
		{
			set { m_source = value; }
			get { return m_source; }
		}

		public string Event
		{
			set { m_event = value; }
			get { return m_event; }
		}
		public bool State
		{
			set { m_state = value; }
			get { return m_state; }
		}
		public ulong TotalPeriodCount
		{
			set { m_totalPeriodCount = value; }
			get { return m_totalPeriodCount; }
		}
		public uint Duration
		{
			set { m_duration = value; }
			get { return m_duration; }
		}
		public double Rate
		{
			set { m_rate = value; }
			get { return m_rate; }
		}
		public string CSharpEventIdentifier
		{
			set { m_cSharpEventIdentifier = value; }
			get { return m_cSharpEventIdentifier; }
		}

		public double ThresholdValue
		{
			set { m_thresholdValue = value; }
			get { return m_thresholdValue; }
		}

		public ThresholdUnit ThresholdUnit
		{
			set { m_thresholdUnit = value; }
			get { return m_thresholdUnit; }
		}

		public ulong TotalCount
		{
			set { m_totalCount = value; }
			get { return m_totalCount; }
		}

		public bool IsUpdateEvent
		{
			set { m_isUpdateEvent = value; }
			get { return m_isUpdateEvent; }
		}

		/// <summary>
		/// Same enum type as Type but stored separately; the binary formatter places it right after
		/// IsUpdateEvent.
		/// </summary>
		public LoggerEventType G3Type
		{
			set { m_g3Type = value; }
			get { return m_g3Type; }
		}

		public bool ThresholdCrossed
		{
			set { m_thresholdCrossed = value; }
			get { return m_thresholdCrossed; }
		}

		public string EventObjectName
		{
			set { m_eventObjectName = value; }
			get { return m_eventObjectName; }
		}

		public Verdict GlobalVerdict
		{
			set { m_globalVerdict = value; }
			get { return m_globalVerdict; }
		}
	}
}
