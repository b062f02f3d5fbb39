/*
 * Holds two persisted valid-list settings, a time mode and a sorting mode, on top of the base
 * database object. Both lists are created once in the constructor. Each is exposed twice, as its
 * concrete type and through the IDbLoggerSettings interface, and both routes return the same
 * instance.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    [Serializable]
    public class DbLoggerSettings : DbObject, IDbLoggerSettings
    {
        private DbDataValidList<TimeMode> m_timeMode;
        private DbDataValidList<SortingMode> m_sortingMode;

        /// <summary>
        /// Creating both lists here means the formatters can deserialize straight into them without
        /// null checks.
        /// </summary>
        public DbLoggerSettings()
        {
            m_timeMode = new DbDataValidList<TimeMode>();
            m_sortingMode = new DbDataValidList<SortingMode>();
        }

        #region IDbLoggerSettings Members
        public DbDataValidList<TimeMode> TimeMode
        {
            get { return m_timeMode; }
        }
        /// <summary>
        /// The explicit interface property returns the same field as the public one, so a change
        /// made through either is visible through both.
        /// </summary>
        IDbDataValidList<TimeMode> IDbLoggerSettings.TimeMode
        {
            get { return m_timeMode; }
        }

        public DbDataValidList<SortingMode> SortingMode
        {
            get { return m_sortingMode; }
        }
        IDbDataValidList<SortingMode> IDbLoggerSettings.SortingMode
        {
            get { return m_sortingMode; }
        }
        #endregion
    }
}
