namespace Ralsanex.Olm.LinkReports
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Ralsanex.Kernos;

    /// <summary>
    /// 	A <see cref = "LinkReport" /> registered when connector loss is reported to fail.
    /// </summary>
    /// <remarks>
    /// 	<b>Severity</b>: <see cref="LinkReportType.Error" /><br />
    /// 	(none applicable, this is an error report)
    /// </remarks>
    [Serializable]
    public class ConnectorLossReflectanceFailPossibleSplitterLinkReport : LinkReport
    {
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ConnectorLossReflectanceFailPossibleSplitterLinkReport" /> class.
        /// </summary>
        public ConnectorLossReflectanceFailPossibleSplitterLinkReport()
            : base()
        { }
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ConnectorLossReflectanceFailPossibleSplitterLinkReport" /> class.
        /// </summary>
        /// <param name = "info">The serialization info.</param>
        /// <param name = "context">The streaming context.</param>
        [CLSCompliant(false)]
        protected ConnectorLossReflectanceFailPossibleSplitterLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// 	Gets the full title of the report.
        /// </summary>
        public override string Title
        {
            // Formatted with no arguments, so the localized title must keep any braces escaped.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ConnectorLossReflectanceFailPossibleSplitterLinkReportTitle); }
        }
        /// <summary>
        /// 	Gets a detailed description of the report.
        /// </summary>
        public override string Description
        {
            // The description carries no measured values and follows the current culture on each
            // read.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ConnectorLossReflectanceFailPossibleSplitterLinkReportDescription); }
        }
        /// <summary>
        /// 	Gets the impact type of the report.
        /// </summary>
        public override LinkReportType Type
        {
            // Error severity, the same as the version without the splitter.
            get { return LinkReportType.Error; }
        }
    }
}
