namespace Ralsanex.Olm.LinkReports
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Ralsanex.Kernos;

    /// <summary>
    /// 	A <see cref = "LinkReport" /> registered when a fault locate has failed.
    /// </summary>
    /// <remarks>
    /// 	<b>Severity</b>: <see cref="LinkReportType.Information" />
    /// </remarks>
    [Serializable]
    public class FaultLocateFailedLinkReport : LinkReport
    {
        /// <summary>
        /// 	Creates a new instance of the <see cref = "FaultLocateFailedLinkReport" /> class.
        /// </summary>
        public FaultLocateFailedLinkReport()
            : base()
        { }
        /// <summary>
        /// 	Creates a new instance of the <see cref = "FaultLocateFailedLinkReport" /> class.
        /// </summary>
        /// <param name = "info">The serialization info.</param>
        /// <param name = "context">The streaming context.</param>
        [CLSCompliant(false)]
        protected FaultLocateFailedLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// 	Gets the full title of the report.
        /// </summary>
        public override string Title
        {
            // Formatted with no arguments; the localized title must keep any braces escaped.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.FaultLocateFailedLinkReportTitle); }
        }
        /// <summary>
        /// 	Gets a detailed description of the report.
        /// </summary>
        public override string Description
        {
            // The description is fixed text in the current culture with no failure details.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.FaultLocateFailedLinkReportDescription); }
        }
        /// <summary>
        /// 	Gets the impact type of the report.
        /// </summary>
        public override LinkReportType Type
        {
            // Information only; a failed fault location does not mark the link as an error.
            get { return LinkReportType.Information; }
        }
    }
}
