namespace Ralsanex.Olm.LinkReports
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Ralsanex.Kernos;

    /// <summary>
    /// 	A <see cref = "LinkReport" /> registered when a LSA or UPC connector in the end of the
    /// 	link has not been tested.
    /// </summary>
    /// <remarks>
    /// 	<b>Title</b>: LSA or UPC end of link element has not been tested<br />
    /// 	<b>Severity</b>: <see cref="LinkReportType.Solution" />
    /// </remarks>
    [Serializable]
    public class EndOfLinkElementNotTestedLinkReport : LinkReport
    {
        /// <summary>
        /// 	Creates a new instance of the <see cref = "EndOfLinkElementNotTestedLinkReport" /> class.
        /// </summary>
        public EndOfLinkElementNotTestedLinkReport()
            : base()
        { }
        /// <summary>
        /// 	Creates a new instance of the <see cref = "EndOfLinkElementNotTestedLinkReport" /> class.
        /// </summary>
        /// <param name = "info">The serialization info.</param>
        /// <param name = "context">The streaming context.</param>
        [CLSCompliant(false)]
        protected EndOfLinkElementNotTestedLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
        /// <summary>
        /// 	Gets the full title of the report.
        /// </summary>

        public override string Title
        {
            // The title is formatted without arguments; braces in the resource must be escaped.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.EndOfLinkElementNotTestedLinkReportTitle); }
        }
        /// <summary>
        /// 	Gets a detailed description of the report.
        /// </summary>
        public override string Description
        {
            // No connector data is inserted into the description.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.EndOfLinkElementNotTestedLinkReportDescription); }
        }
        /// <summary>
        /// 	Gets the impact type of the report.
        /// </summary>
        public override LinkReportType Type
        {
            // The only report here with Solution severity: it suggests a next step rather than
            // reporting a fault.
            get { return LinkReportType.Solution; }
        }
    }
}
