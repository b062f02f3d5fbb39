namespace Ralsanex.Olm.LinkReports
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Ralsanex.Kernos;

    /// <summary>
    /// 	A <see cref = "LinkReport" /> registered when loss and reflectance measurements are different.
    /// </summary>
    /// <remarks>
    /// 	<b>Severity</b>: <see cref="LinkReportType.Error" /><br />
    ///     (none applicable, this is an error report)
    /// </remarks>
    [Serializable]
    public class ApparentLossReflectanceDifferentLinkReport : LinkReport
    {
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ApparentLossReflectanceDifferentLinkReport" /> class.
        /// </summary>
        public ApparentLossReflectanceDifferentLinkReport()
            : base()
        { }
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ApparentLossReflectanceDifferentLinkReport" /> class.
        /// </summary>
        /// <param name = "info">The serialization info.</param>
        /// <param name = "context">The streaming context.</param>
        [CLSCompliant(false)]
        protected ApparentLossReflectanceDifferentLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// 	Gets the full title of the report.
        /// </summary>
        public override string Title
        {
            // Formatted without arguments; unescaped braces in the resource would make
            // string.Format throw.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ApparentLossReflectanceDifferentLinkReportTitle); }
        }
        /// <summary>
        /// 	Gets a detailed description of the report.
        /// </summary>
        public override string Description
        {
            // No values are inserted, so the text stays the same whatever was measured.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ApparentLossReflectanceDifferentLinkReportDescription); }
        }
        /// <summary>
        /// 	Gets the impact type of the report.
        /// </summary>
        public override LinkReportType Type
        {
            // Error severity, the same as the separate loss and reflectance reports.
            get { return LinkReportType.Error; }
        }
    }
}
