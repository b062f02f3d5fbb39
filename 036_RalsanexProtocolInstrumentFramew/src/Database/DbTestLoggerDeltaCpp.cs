/*
 * Holds a list of log records in one database value. The constructor creates the container, and
 * both the concrete view and the IDbTestLoggerDeltaCpp view return that same container.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
	[Serializable]
	public class DbTestLoggerDeltaCpp : DbObject, IDbTestLoggerDeltaCpp
	{
		private DbDataListContainer<LogEventContainerCpp, ILogEventContainerCpp> m_deltaLogRecords;

		public DbTestLoggerDeltaCpp()
		{
			this.m_deltaLogRecords = new DbDataListContainer<LogEventContainerCpp, ILogEventContainerCpp>();
		}

		public DbData<List<LogEventContainerCpp>> DeltaLogRecords
		{
			get { return this.m_deltaLogRecords; }
		}

        /// <summary>
        /// The container is seen as List&lt;LogEventContainerCpp&gt; here and as
        /// IList&lt;ILogEventContainerCpp&gt; through the interface, both on one object.
        /// </summary>
        IDbData<IList<ILogEventContainerCpp>> IDbTestLoggerDeltaCpp.DeltaLogRecords
        {
            get { return this.m_deltaLogRecords; }
        }
    }
}
