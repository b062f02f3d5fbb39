namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>
    /// RS stands for ReportSection, this object is the Interface for a Workspace, where in a workspace DevExpress components
    /// are gathered and placed to be able to theoretically form a report.
    /// </summary>
    public interface IReportPartWorkspace : IReportWorkspace, IReportSection
    {
        #region Sections
        /// <summary>
        /// Specifies the header of the report part.
        /// </summary>
        IReportSection HeaderSection { get; }

        /// <summary>
        /// Specifies the content part of the report.
        /// </summary>
        IReportSection ContentSection { get; }

        /// <summary>
        /// Specifies the footer of the report part(if any)
        /// </summary>
        IReportSection FooterSection { get; }
        #endregion
    }
}
