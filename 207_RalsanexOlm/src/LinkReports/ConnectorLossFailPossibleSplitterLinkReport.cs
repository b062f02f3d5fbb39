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
    public class ConnectorLossFailPossibleSplitterLinkReport : LinkReport
    {
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ConnectorLossFailPossibleSplitterLinkReport" /> class.
        /// </summary>
        public ConnectorLossFailPossibleSplitterLinkReport()
            : base()
        { }
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ConnectorLossFailPossibleSplitterLinkReport" /> class.
        /// </summary>
        /// <param name = "info">The serialization info.</param>
        /// <param name = "context">The streaming context.</param>
        [CLSCompliant(false)]
        protected ConnectorLossFailPossibleSplitterLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// 	Gets the full title of the report.
        /// </summary>
        public override string Title
        {
            // Formatted with no arguments; unescaped braces in the localized text would throw.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ConnectorLossFailPossibleSplitterLinkReportTitle); }
        }
        /// <summary>
        /// 	Gets a detailed description of the report.
        /// </summary>
        public override string Description
        {
            // The description is fixed text in the current culture with no element values.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ConnectorLossFailPossibleSplitterLinkReportDescription); }
        }
        /// <summary>
        /// 	Gets the impact type of the report.
        /// </summary>
        public override LinkReportType Type
        {
            // Error severity, the same as the plain connector loss failure.
            get { return LinkReportType.Error; }
        }
    }
}
