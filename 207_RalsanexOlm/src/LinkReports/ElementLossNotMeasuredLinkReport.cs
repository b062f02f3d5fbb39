namespace Ralsanex.Olm.LinkReports
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Ralsanex.Kernos;

    /// <summary>
    /// 	A <see cref = "LinkReport" /> registered when the loss of a link element is not measured.
    /// </summary>
    /// <remarks>
    /// 	<b>Title</b>: The loss of element <i>x</i> was not measured<br />
    /// 	<b>Severity</b>: <see cref="LinkReportType.Information" />
    /// </remarks>
    [Serializable]
    public class ElementLossNotMeasuredLinkReport : LinkReport
    {
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ElementLossNotMeasuredLinkReport" /> class.
        /// </summary>
        public ElementLossNotMeasuredLinkReport()
            : base()
        { }
        /// <summary>
        /// 	Creates a new instance of the <see cref = "ElementLossNotMeasuredLinkReport" /> class.
        /// </summary>
        /// <param name = "info">The serialization info.</param>
        /// <param name = "context">The streaming context.</param>
        [CLSCompliant(false)]
        protected ElementLossNotMeasuredLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
        /// <summary>
        /// 	Gets the full title of the report.
        /// </summary>

        public override string Title
        {
            // No element name is passed, so a placeholder in this resource would make
            // string.Format throw.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ElementLossNotMeasuredLinkReportTitle); }
        }
        /// <summary>
        /// 	Gets a detailed description of the report.
        /// </summary>
        public override string Description
        {
            // The description carries no element data; it is formatted in the current culture each
            // time.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ElementLossNotMeasuredLinkReportDescription); }
        }
        /// <summary>
        /// 	Gets the impact type of the report.
        /// </summary>
        public override LinkReportType Type
        {
            // Information only; a loss that was not measured is not treated as a failure.
            get { return LinkReportType.Information; }
        }
    }
}
