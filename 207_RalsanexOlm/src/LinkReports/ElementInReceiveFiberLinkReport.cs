namespace Ralsanex.Olm.LinkReports
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Ralsanex.Kernos;

    /// <summary>
    /// 	A <see cref = "LinkReport" /> registered when loss between two elements overlap with the
    /// 	receive fiber and the calculation includes setting up the receive fiber reference point.
    /// </summary>
    /// <remarks>
    /// 	<b>Title</b>: An element is encountered in the receive fiber<br />
    /// 	<b>Severity</b>: <see cref="LinkReportType.Information" /><br />
    /// </remarks>
    [Serializable]
    public class ElementInReceiveFiberLinkReport : LinkReport
    {
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ElementInReceiveFiberLinkReport" /> class.
        /// </summary>
        public ElementInReceiveFiberLinkReport()
            : base()
        { }
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ElementInReceiveFiberLinkReport" /> class.
        /// </summary>
        /// <param name = "info">The serialization info.</param>
        /// <param name = "context">The streaming context.</param>
        [CLSCompliant(false)]
        protected ElementInReceiveFiberLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
        /// <summary>
        /// 	Gets the full title of the report.
        /// </summary>

        public override string Title
        {
            // The title takes no arguments, so the resource must not hold unescaped placeholders.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ElementInReceiveFiberLinkReportTitle); }
        }
        /// <summary>
        /// 	Gets a detailed description of the report.
        /// </summary>
        public override string Description
        {
            // The description is fixed text in the current culture and names no element.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ElementInReceiveFiberLinkReportDescription); }
        }
        /// <summary>
        /// 	Gets the impact type of the report.
        /// </summary>
        public override LinkReportType Type
        {
            // Information only; the overlap does not fail the link.
            get { return LinkReportType.Information; }
        }
    }
}
