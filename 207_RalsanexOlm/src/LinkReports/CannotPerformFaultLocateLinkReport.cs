namespace Ralsanex.Olm.LinkReports
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Ralsanex.Kernos;

    /// <summary>
    /// 	A <see cref = "LinkReport" /> registered when a fault locate report cannot be performed.
    /// </summary>
    /// <remarks>
    /// 	<b>Title</b>: A fault location cannot be performed<br />
    /// 	<b>Severity</b>: <see cref="LinkReportType.Information" />
    /// </remarks>
    [Serializable]
    public class CannotPerformFaultLocateLinkReport : LinkReport
    {
        /// <summary>
        /// 	Creates a new instance of the <see cref = "CannotPerformFaultLocateLinkReport" /> class.
        /// </summary>
        public CannotPerformFaultLocateLinkReport()
            : base()
        { }
        /// <summary>
        /// 	Creates a new instance of the <see cref = "CannotPerformFaultLocateLinkReport" /> class.
        /// </summary>
        /// <param name = "info">The serialization info.</param>
        /// <param name = "context">The streaming context.</param>
        [CLSCompliant(false)]
        protected CannotPerformFaultLocateLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// 	Gets the full title of the report.
        /// </summary>
        public override string Title
        {
            // Formatted without arguments, so the resource must not contain unescaped
            // placeholders.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.CannotPerformFaultLocateLinkReportTitle); }
        }
        /// <summary>
        /// 	Gets a detailed description of the report.
        /// </summary>
        public override string Description
        {
            // The description carries no element data; it is read fresh from resources in the
            // current culture.
            get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.CannotPerformFaultLocateLinkReportDescription); }
        }
        /// <summary>
        /// 	Gets the impact type of the report.
        /// </summary>
        public override LinkReportType Type
        {
            // Information only, although it reports that the fault location could not be done.
            get { return LinkReportType.Information; }
        }
    }
}
