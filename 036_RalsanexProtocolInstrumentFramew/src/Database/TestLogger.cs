/*
 * Database object holding log event containers keyed by UInt32. The class exposes the one
 * container it creates as a mutable dictionary of concrete events, while ITestLogger callers get a
 * read-only view typed by the interface.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
	[Serializable]
	public class TestLogger : DbObject, ITestLogger
	{
		private DictionaryContainer<UInt32, LogEventContainer, ILogEventContainer> m_logEvents;

		#region Constructors
		public TestLogger()
		{
			m_logEvents = new DictionaryContainer<UInt32, LogEventContainer, ILogEventContainer>();
		}
		#endregion // Constructors

		#region ITestLogger implementation
		public Dictionary<UInt32, LogEventContainer> LogEvents
		{
			get { return m_logEvents; }
		}

		IDictionary<UInt32, ILogEventContainer> ITestLogger.LogEvents
		{
			get { return m_logEvents.AsReadOnly(); }
		}
		#endregion // ITestLogger implementation
	}
}
