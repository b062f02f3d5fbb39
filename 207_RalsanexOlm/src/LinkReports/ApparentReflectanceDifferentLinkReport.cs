namespace Ralsanex.Olm.LinkReports
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Ralsanex.Kernos;

    /// <summary>
    /// 	A <see cref = "LinkReport" /> registered when reflectance measurements are different.
    /// </summary>
    /// <remarks>
    /// 	<b>Severity</b>: <see cref="LinkReportType.Error" /><br />
    ///     (none applicable, this is an error report)
    /// </remarks>
    [Serializable]
    public class ApparentReflectanceDifferentLinkReport : LinkReport
    {
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ApparentReflectanceDifferentLinkReport" /> class.
        /// </summary>
                public ApparentReflectanceDifferentLinkReport()
            : base()
        { }
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ApparentReflectanceDifferentLinkReport" /> class.
        /// </summary>
        /// <param name = "info">The serialization info.</param>
        /// <param name = "context">The streaming context.</param>
        [CLSCompliant(false)]
        protected ApparentReflectanceDifferentLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// 	Gets the full title of the report.
        /// </summary>
        public override string Title
        {
            // The title takes no arguments; any braces in the localized text must be escaped.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ApparentReflectanceDifferentLinkReportTitle); }
        }
        /// <summary>
        /// 	Gets a detailed description of the report.
        /// </summary>
        public override string Description
        {
            // The description is formatted with the current culture each time and carries no extra
            // data.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ApparentReflectanceDifferentLinkReportDescription); }
        }
        /// <summary>
        /// 	Gets the impact type of the report.
        /// </summary>
        public override LinkReportType Type
        {
            // Error severity; this class has no fields, so nothing beyond the base is serialized.
            get { return LinkReportType.Error; }
        }
    }
}
