/*
 * Holds a logger statistic as two database-typed values, a total count and an initialized flag.
 * Each is created once in the constructor and exposed both as a concrete DbData property and,
 * through explicit interface implementation, as the same instance typed IDbData.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    [Serializable]
    public class DbLoggerStatistic : DbObject, IDbLoggerStatistic
    {
        #region Constructors

        public DbLoggerStatistic()
        {
            m_totalCount = new DbData<int>();
            m_isInitialized = new DbData<bool>();
        }

        #endregion

        #region IDbLoggerStatistic members

        public DbData<int> TotalCount
        {
            get { return m_totalCount; }
        }

        public DbData<bool> IsInitialized
        {
            get { return m_isInitialized; }
        }

        /// <summary>
        /// The explicit interface members return the same field as the public properties, so a
        /// change made through one view is seen through the other.
        /// </summary>
        IDbData<int> IDbLoggerStatistic.TotalCount
        {
            get { return m_totalCount; }
        }

        IDbData<bool> IDbLoggerStatistic.IsInitialized
        {
            get { return m_isInitialized; }
        }

        #endregion

        #region Data Members

        private DbData<int> m_totalCount;
        private DbData<bool> m_isInitialized;

        #endregion
    }
}
