namespace Ralsanex.Olm.LinkReports
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Ralsanex.Kernos;

    /// <summary>
    /// 	A <see cref = "LinkReport" /> registered when loss between two elements overlap with the
    /// 	launch fiber and the calculation includes setting up the launch fiber reference point.
    /// </summary>
    /// <remarks>
    /// 	<b>Title</b>: An element is encountered in the launch fiber<br />
    /// 	<b>Severity</b>: <see cref="LinkReportType.Information" /><br />
    /// </remarks>
    [Serializable]
    public class ElementInLaunchFiberLinkReport : LinkReport
    {
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ElementInLaunchFiberLinkReport" /> class.
        /// </summary>
        public ElementInLaunchFiberLinkReport()
            : base()
        { }
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ElementInLaunchFiberLinkReport" /> class.
        /// </summary>
        /// <param name = "info">The serialization info.</param>
        /// <param name = "context">The streaming context.</param>
        [CLSCompliant(false)]
        protected ElementInLaunchFiberLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
        /// <summary>
        /// 	Gets the full title of the report.
        /// </summary>

        public override string Title
        {
            // The title resource takes no arguments; unescaped braces would make string.Format
            // throw.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ElementInLaunchFiberLinkReportTitle); }
        }
        /// <summary>
        /// 	Gets a detailed description of the report.
        /// </summary>
        public override string Description
        {
            // The description names no element; it is fixed text in the current culture.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ElementInLaunchFiberLinkReportDescription); }
        }
        /// <summary>
        /// 	Gets the impact type of the report.
        /// </summary>
        public override LinkReportType Type
        {
            // Information only: the overlap is reported but does not fail the link.
            get { return LinkReportType.Information; }
        }
    }
}
