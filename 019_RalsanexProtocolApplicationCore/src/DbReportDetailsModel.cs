/*
 * Holds four persisted report settings in a serializable model: header text, title, a date-time
 * stored as a count of UTC seconds, and a flag for whether the logger goes into the report. Each
 * setting is a DbData cell created in the constructor, so none is null. The same cells are exposed
 * both as concrete DbData properties and, through explicit members, as IDbData.
 */
#region

using Ralsanex.Protocol.Instrument.DatabaseTypes;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    [System.Serializable]
    public class DbReportDetailsModel : DbObject, IDbReportDetailsModel
    {
        #region Protected members

        private DbData<string> m_reportHeader;
        private DbData<string> m_reportTitle;
        /// <summary>
        /// Stored as a plain long; nothing here converts it to or from a date.
        /// </summary>
        private DbData<long> m_reportDateTimeInUTCSeconds;
        private DbData<bool> m_loggerInReport;
        #endregion

        #region c'tor

        public DbReportDetailsModel()
        {
            m_reportHeader = new DbData<string>();
            m_reportTitle = new DbData<string>();
            m_reportDateTimeInUTCSeconds = new DbData<long>();
            m_loggerInReport = new DbData<bool>();
        }
        #endregion

        #region Properties

        public DbData<string> ReportHeader { get { return m_reportHeader; } }
        public DbData<string> ReportTitle { get { return m_reportTitle; } }
        public DbData<long> ReportDateTimeInUTCSeconds { get { return m_reportDateTimeInUTCSeconds; } }
        public DbData<bool> LoggerInReport { get { return m_loggerInReport; } }
        #endregion

        #region IDbReportDetailsModel

        /// <summary>
        /// The explicit members return the very cells the public properties return, so an edit made
        /// through either view reaches one stored value.
        /// </summary>
        IDbData<string> IDbReportDetailsModel.ReportHeader { get { return m_reportHeader; } }
        IDbData<string> IDbReportDetailsModel.ReportTitle { get { return m_reportTitle; } }
        IDbData<long> IDbReportDetailsModel.ReportDateTimeInUTCSeconds { get { return m_reportDateTimeInUTCSeconds; } }
        IDbData<bool> IDbReportDetailsModel.LoggerInReport { get { return m_loggerInReport; } }
        #endregion
    }
}
