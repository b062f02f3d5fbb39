/*
 * Database object carrying log event containers in one list created by the constructor. That list
 * container is returned both by the class property, typed over a concrete list, and by the
 * ITestLoggerDelta property, typed over an interface list.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
	[Serializable]
	public class TestLoggerDelta : DbObject, ITestLoggerDelta
	{
		private DbDataListContainer<LogEventContainer, ILogEventContainer> m_deltaLogRecords;

		#region Constructors
		public TestLoggerDelta()
		{
			m_deltaLogRecords = new DbDataListContainer<LogEventContainer, ILogEventContainer>();
		}
		#endregion // Constructors

		#region ITestLoggerDelta implementation
		public DbData<List<LogEventContainer>> DeltaLogRecords
		{
			get { return m_deltaLogRecords; }
		}

		IDbData<IList<ILogEventContainer>> ITestLoggerDelta.DeltaLogRecords
		{
			get { return m_deltaLogRecords; }
		}
		#endregion // ITestLoggerDelta implementation
	}
}
