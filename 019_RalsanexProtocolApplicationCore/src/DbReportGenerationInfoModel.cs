/*
 * Serializable database object that bundles the settings for generating a report: how the output
 * file is named and formatted, whether the report is viewed or prompted for, and which logo is
 * used. Each setting lives in its own container object, made once in the constructor. The public
 * properties and the explicit interface members hand out those same containers, so callers change
 * values inside them rather than replacing them.
 */
namespace Ralsanex.Protocol.Application.Core
{
    using System;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Application.Report;

    /// <summary>
    /// Represents the DbReportGenerationInfoModel
    /// </summary>
    [Serializable]
    public class DbReportGenerationInfoModel : DbObject, IDbReportGenerationInfoModel
    {
        #region Fields
        private DbData<string> m_fileName;
        private DbData<string> m_fullFileName;
        private DbDataValidList<ReportFileFormat> m_fileFormat;
        private DbData<bool> m_viewReport;
        private DbData<bool> m_reportPrompt;
        private DbData<bool> m_logoEnable;
        private DbData<string> m_reportLogoPath;
        /// <summary>
        /// Kept as a separate container from ReportLogoPath; nothing in this class keeps the chosen
        /// path in step with this list.
        /// </summary>
        private DbDataValidList<string> m_availableLogos;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Every container is created up front, so no property returns null on a freshly
        /// constructed model.
        /// </summary>
        public DbReportGenerationInfoModel()
        {
            m_fileName = new DbData<string>();
            m_fullFileName = new DbData<string>();
            m_fileFormat = new DbDataValidList<ReportFileFormat>();
            m_viewReport = new DbData<bool>();
            m_reportPrompt = new DbData<bool>();
            m_logoEnable = new DbData<bool>();
            m_reportLogoPath = new DbData<string>();
            m_availableLogos = new DbDataValidList<string>();
        }
        #endregion Constructors

        #region Properties

        public DbData<string> FileName
        {
            get { return m_fileName; }
        }

        public DbData<string> FullFileName
        {
            get { return m_fullFileName; }
        }

        public DbDataValidList<ReportFileFormat> FileFormat
        {
            get { return m_fileFormat; }
        }

        public DbData<bool> ViewReport
        {
            get { return m_viewReport; }
        }

        public DbData<bool> ReportPrompt
        {
            get { return m_reportPrompt; }
        }

        public DbData<bool> LogoEnable
        {
            get { return m_logoEnable; }
        }

        public DbData<string> ReportLogoPath
        {
            get { return m_reportLogoPath; }
        }

        public DbDataValidList<string> AvailableLogos
        {
            get { return m_availableLogos; }
        }

        /// <summary>
        /// The explicit implementations expose the same fields under the IDbData and
        /// IDbDataValidList interface types. Code that holds only IDbReportGenerationInfoModel
        /// works on the very instances returned by the public properties, so a change made through
        /// one view shows in the other.
        /// </summary>
        IDbData<string> IDbReportGenerationInfoModel.FileName
        {
            get { return m_fileName; }
        }

        IDbData<string> IDbReportGenerationInfoModel.FullFileName
        {
            get { return m_fullFileName; }
        }

        IDbDataValidList<ReportFileFormat> IDbReportGenerationInfoModel.FileFormat
        {
            get { return m_fileFormat; }
        }

        IDbData<bool> IDbReportGenerationInfoModel.ViewReport
        {
            get { return m_viewReport; }
        }

        IDbData<bool> IDbReportGenerationInfoModel.ReportPrompt
        {
            get { return m_reportPrompt; }
        }

        IDbData<bool> IDbReportGenerationInfoModel.LogoEnable
        {
            get { return m_logoEnable; }
        }

        IDbData<string> IDbReportGenerationInfoModel.ReportLogoPath
        {
            get { return m_reportLogoPath; }
        }

        IDbDataValidList<string> IDbReportGenerationInfoModel.AvailableLogos
        {
            get { return m_availableLogos; }
        }

        #endregion Properties
    }
}
