namespace Ralsanex.Olm.LinkReports
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using Ralsanex.Kernos;

	/// <summary>
	/// 	A <see cref = "LinkReport" /> registered when HRD is still on line.
	/// </summary>
    /// <remarks>
    /// 	Title: Still HRD on line<br />
    /// 	Severity: <see cref="LinkReportType.Information" />
    /// </remarks>
    [Serializable]
    public class HrdStillOnLineLinkReport : LinkReport
    {
        /// <summary>
        /// 	Creates a new instance of the <see cref = "HrdStillOnLineLinkReport" /> class.
        /// </summary>
        public HrdStillOnLineLinkReport()
            : base()
        { }
        /// <summary>
        /// 	Creates a new instance of the <see cref = "HrdStillOnLineLinkReport" /> class.
        /// </summary>
        /// <param name = "info">The serialization info.</param>
        /// <param name = "context">The streaming context.</param>
        [CLSCompliant(false)]
        protected HrdStillOnLineLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
        /// <summary>
        /// 	Gets the full title of the report.
        /// </summary>
        public override string Title
        {
            // The title is formatted without arguments; braces in the resource must be escaped.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.HrdStillOnLineLinkReportTitle); }
        }
        /// <summary>
        /// 	Gets a detailed description of the report.
        /// </summary>
        public override string Description
        {
            // The description carries no position or distance data.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.HrdStillOnLineLinkReportDescription); }
        }
        /// <summary>
        /// 	Gets the impact type of the report.
        /// </summary>
        public override LinkReportType Type
        {
            // Information only; an HRD still on the line does not fail the link.
            get { return LinkReportType.Information; }
        }
    }
}
