namespace Ralsanex.Olm.LinkReports
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using Ralsanex.Kernos;

	/// <summary>
	/// 	A <see cref = "LinkReport" /> registered when loss measurements are different.
	/// </summary>
    /// <remarks>
    /// 	<b>Severity</b>: <see cref="LinkReportType.Error" /><br />
    /// 	(none applicable, this is an error report)
    /// </remarks>
    [Serializable]
    public class ApparentLossDifferentLinkReport : LinkReport
    {
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ApparentLossDifferentLinkReport" /> class.
        /// </summary>
        public ApparentLossDifferentLinkReport()
            : base()
        { }
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ApparentLossDifferentLinkReport" /> class.
        /// </summary>
        /// <param name = "info">The serialization info.</param>
        /// <param name = "context">The streaming context.</param>
        [CLSCompliant(false)]
        protected ApparentLossDifferentLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// 	Gets the full title of the report.
        /// </summary>
        public override string Title
        {
            // No arguments are passed, so the localized title must not contain unescaped braces.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ApparentLossDifferentLinkReportTitle); }
        }
        /// <summary>
        /// 	Gets a detailed description of the report.
        /// </summary>
        public override string Description
        {
            // The description is rebuilt with the current culture on every read and carries no
            // measured values.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ApparentLossDifferentLinkReportDescription); }
        }
        /// <summary>
        /// 	Gets the impact type of the report.
        /// </summary>
        public override LinkReportType Type
        {
            // Error severity; the class remarks list no remedy for it.
            get { return LinkReportType.Error; }
        }
    }
}
