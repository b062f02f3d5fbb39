namespace Ralsanex.Olm.LinkReports
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using Ralsanex.Kernos;

	/// <summary>
	/// 	A <see cref = "LinkReport" /> registered when a section of a link is reported to exhibit unexpectedly high fiber attenuation.
	/// </summary>
    /// <remarks>
    /// 	<b>Severity</b>: <see cref="LinkReportType.Information" />
    /// </remarks>
    [Serializable]
    public class HighFiberAttenuationLinkReport : LinkReport
    {
        /// <summary>
        /// 	Creates a new instance of the <see cref = "HighFiberAttenuationLinkReport" /> class.
        /// </summary>
        public HighFiberAttenuationLinkReport()
            : base()
        { }
        /// <summary>
        /// 	Creates a new instance of the <see cref = "HighFiberAttenuationLinkReport" /> class.
        /// </summary>
        /// <param name = "info">The serialization info.</param>
        /// <param name = "context">The streaming context.</param>
        [CLSCompliant(false)]
        protected HighFiberAttenuationLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// 	Gets the full title of the report.
        /// </summary>
        public override string Title
        {
            // Formatted without arguments, so the resource must not hold unescaped placeholders.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.HighFiberAttenuationLinkReportTitle); }
        }
        /// <summary>
        /// 	Gets a detailed description of the report.
        /// </summary>
        public override string Description
        {
            // The description names no section or attenuation value.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.HighFiberAttenuationLinkReportDescription); }
        }
        /// <summary>
        /// 	Gets the impact type of the report.
        /// </summary>
        public override LinkReportType Type
        {
            // Information only, even though the attenuation is higher than expected.
            get { return LinkReportType.Information; }
        }
    }
}
