namespace Ralsanex.Olm.LinkReports
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using Ralsanex.Kernos;

	/// <summary>
	/// 	A <see cref = "LinkReport" /> registered when splice loss is reported to fail.
	/// </summary>
    /// <remarks>
    /// 	<b>Severity</b>: <see cref="LinkReportType.Error" /><br />
    ///     (none applicable, this is an error report)
    /// </remarks>
    [Serializable]
    public class SpliceSubMeasurementLossFailLinkReport : LinkReport
    {
        /// <summary>
        /// 	Creates a new instance of the <see cref = "SpliceSubMeasurementLossFailLinkReport" /> class.
        /// </summary>
        public SpliceSubMeasurementLossFailLinkReport()
            : base()
        { }
        /// <summary>
        /// 	Creates a new instance of the <see cref = "SpliceSubMeasurementLossFailLinkReport" /> class.
        /// </summary>
        /// <param name = "info">The serialization info.</param>
        /// <param name = "context">The streaming context.</param>
        [CLSCompliant(false)]
        protected SpliceSubMeasurementLossFailLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// 	Gets the full title of the report.
        /// </summary>
        public override string Title
        {
            // The title takes no arguments, so braces in the resource must be escaped.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.SpliceSubMeasurementLossFailLinkReportTitle); }
        }
        /// <summary>
        /// 	Gets a detailed description of the report.
        /// </summary>
        public override string Description
        {
            // No splice data is inserted; the text is read from resources on every access.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.SpliceSubMeasurementLossFailLinkReportDescription); }
        }
        /// <summary>
        /// 	Gets the impact type of the report.
        /// </summary>
        public override LinkReportType Type
        {
            // Error severity; the class has no fields of its own to serialize.
            get { return LinkReportType.Error; }
        }
    }
}
