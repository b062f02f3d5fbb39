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
    public class ConnectorLossReflectanceFailLinkReport : LinkReport
    {
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ConnectorLossReflectanceFailLinkReport" /> class.
        /// </summary>
        public ConnectorLossReflectanceFailLinkReport()
            : base()
        { }
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ConnectorLossReflectanceFailLinkReport" /> class.
        /// </summary>
        /// <param name = "info">The serialization info.</param>
        /// <param name = "context">The streaming context.</param>
        [CLSCompliant(false)]
        protected ConnectorLossReflectanceFailLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// 	Gets the full title of the report.
        /// </summary>
        public override string Title
        {
            // The title resource is formatted without arguments; braces must be escaped.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ConnectorLossReflectanceFailLinkReportTitle); }
        }
        /// <summary>
        /// 	Gets a detailed description of the report.
        /// </summary>
        public override string Description
        {
            // No loss or reflectance values are inserted; the text comes only from resources.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ConnectorLossReflectanceFailLinkReportDescription); }
        }
        /// <summary>
        /// 	Gets the impact type of the report.
        /// </summary>
        public override LinkReportType Type
        {
            // Error severity; the class adds no state, so base serialization covers it.
            get { return LinkReportType.Error; }
        }
    }
}
