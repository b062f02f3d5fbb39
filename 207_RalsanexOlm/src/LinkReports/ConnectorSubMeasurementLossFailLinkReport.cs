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
    /// 	</remarks>
    [Serializable]
    public class ConnectorSubMeasurementLossFailLinkReport : LinkReport
    {
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ConnectorSubMeasurementLossFailLinkReport" /> class.
        /// </summary>
        public ConnectorSubMeasurementLossFailLinkReport()
            : base()
        { }
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ConnectorSubMeasurementLossFailLinkReport" /> class.
        /// </summary>
        /// <param name = "info">The serialization info.</param>
        /// <param name = "context">The streaming context.</param>
        [CLSCompliant(false)]
        protected ConnectorSubMeasurementLossFailLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// 	Gets the full title of the report.
        /// </summary>
        public override string Title
        {
            // Formatted without arguments; the localized title must keep any braces escaped.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ConnectorSubMeasurementLossFailLinkReportTitle); }
        }
        /// <summary>
        /// 	Gets a detailed description of the report.
        /// </summary>
        public override string Description
        {
            // The description carries no measurement values and is formatted with the current
            // culture.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ConnectorSubMeasurementLossFailLinkReportDescription); }
        }
        /// <summary>
        /// 	Gets the impact type of the report.
        /// </summary>
        public override LinkReportType Type
        {
            // Error severity, the same as the whole-connector loss failure.
            get { return LinkReportType.Error; }
        }
    }
}
