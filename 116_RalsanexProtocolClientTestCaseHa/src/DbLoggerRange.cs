using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    /// <summary>
    /// Represents the database logger range.
    /// </summary>
    [Serializable]
    public class DbLoggerRange : DbObject, IDbLoggerRange
    {
        /// <summary>
        /// Holds the log entries of the requested range, already sorted and time-shifted by the
        /// logger controller.
        /// </summary>
        private DbDataListContainer<LogEventContainer, ILogEventContainer> m_range;
        private DbDataValidList<TimeMode> m_timeMode;
        private DbDataValidList<SortingMode> m_sortingMode;
        /// <summary>
        /// Ctor for the DbLoggerRange class.
        /// </summary>
        public DbLoggerRange(){
        		// All three fields are created here, so the formatter can deserialize into a new
        		// instance without a null check.
        		m_range = new DbDataListContainer<LogEventContainer, ILogEventContainer>();
			m_timeMode = new DbDataValidList<TimeMode >();
			m_sortingMode = new DbDataValidList<SortingMode >();
        }
        
        /// <see cref="IDbLoggerRange.Range"/>
        /// <remarks>This field is writable for the client.</remarks>
        public DbData<List<LogEventContainer>> Range
        {
            get { return m_range; }
        }
        
        /// <see cref="IDbLoggerRange.TimeMode"/>
        /// <remarks>This field is writable for the client.</remarks>
        public DbDataValidList<TimeMode> TimeMode
        {
            get { return m_timeMode; }
        }
        
        /// <see cref="IDbLoggerRange.SortingMode"/>
        /// <remarks>This field is writable for the client.</remarks>
        public DbDataValidList<SortingMode> SortingMode
        {
            get { return m_sortingMode; }
        }
        
        /// <see cref="IDbLoggerRange.Range"/>
        IDbData<IList<ILogEventContainer>> IDbLoggerRange.Range
        {
            get { return m_range; }
        }
        
        /// <see cref="IDbLoggerRange.TimeMode"/>
        IDbDataValidList<TimeMode> IDbLoggerRange.TimeMode
        {
            get { return m_timeMode; }
        }
        
        /// <see cref="IDbLoggerRange.SortingMode"/>
        IDbDataValidList<SortingMode> IDbLoggerRange.SortingMode
        {
            get { return m_sortingMode; }
        }
    }
}
