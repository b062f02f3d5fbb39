namespace Ralsanex.Olm.LinkReports
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Ralsanex.Kernos;

    /// <summary>
    /// 	A <see cref = "LinkReport" /> registered when loss between two elements overlap with the
    /// 	loop fiber and the calculation includes setting up the loop fiber reference point.
    /// </summary>
    /// <remarks>
    /// 	<b>Title</b>: An element is encountered in the loop fiber<br />
    /// 	<b>Severity</b>: <see cref="LinkReportType.Information" /><br />
    /// </remarks>
    [Serializable]
    public class ElementInLoopFiberLinkReport : LinkReport
    {
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ElementInLoopFiberLinkReport" /> class.
        /// </summary>
        public ElementInLoopFiberLinkReport()
            : base()
        { }
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ElementInLoopFiberLinkReport" /> class.
        /// </summary>
        /// <param name = "info">The serialization info.</param>
        /// <param name = "context">The streaming context.</param>
        [CLSCompliant(false)]
        protected ElementInLoopFiberLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
        /// <summary>
        /// 	Gets the full title of the report.
        /// </summary>

        public override string Title
        {
            // Formatted without arguments; braces in the localized text must be escaped.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ElementInLoopFiberLinkReportTitle); }
        }
        /// <summary>
        /// 	Gets a detailed description of the report.
        /// </summary>
        public override string Description
        {
            // No element data is inserted; the text is read from resources on each access.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ElementInLoopFiberLinkReportDescription); }
        }
        /// <summary>
        /// 	Gets the impact type of the report.
        /// </summary>
        public override LinkReportType Type
        {
            // Information only, the same as the launch and receive fibre reports.
            get { return LinkReportType.Information; }
        }
    }
}
