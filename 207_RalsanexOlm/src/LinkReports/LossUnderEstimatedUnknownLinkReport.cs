/*
 * Information-severity link report carrying only localized text. With nothing to store, its
 * constructors just defer to the base class.
 */
using System;
using System.Globalization;

using Ralsanex.Kernos;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class LossUnderEstimatedUnknownLinkReport : LinkReport
    {
        public LossUnderEstimatedUnknownLinkReport() : base() { }

        [CLSCompliant(false)]
        protected LossUnderEstimatedUnknownLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        /// <summary>
        /// Format is given no arguments, so any literal brace in the resource must be doubled or
        /// the call throws FormatException.
        /// </summary>
        public override string Title { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.LossUnderEstimatedUnknownLinkReportTitle); } }
        public override string Description { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.LossUnderEstimatedUnknownLinkReportDescription); } }
        public override LinkReportType Type { get { return LinkReportType.Information; } }
    }
}
