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
    public class ConnectorLossFailLinkReport : LinkReport
    {
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ConnectorLossFailLinkReport" /> class.
        /// </summary>
        public ConnectorLossFailLinkReport()
            : base()
        { }
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ConnectorLossFailLinkReport" /> class.
        /// </summary>
        /// <param name = "info">The serialization info.</param>
        /// <param name = "context">The streaming context.</param>
        [CLSCompliant(false)]
        protected ConnectorLossFailLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// 	Gets the full title of the report.
        /// </summary>
        public override string Title
        {
            // The title resource is formatted with no arguments; unescaped braces would throw.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ConnectorLossFailLinkReportTitle); }
        }
        /// <summary>
        /// 	Gets a detailed description of the report.
        /// </summary>
        public override string Description
        {
            // No element or loss value is inserted into the description.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ConnectorLossFailLinkReportDescription); }
        }
        /// <summary>
        /// 	Gets the impact type of the report.
        /// </summary>
        public override LinkReportType Type
        {
            // Error severity; the class adds no fields, so base serialization covers it fully.
            get { return LinkReportType.Error; }
        }
    }
}
