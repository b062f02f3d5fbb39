/*
 * Information-severity link report with fixed localized text and no per-instance data.
 */
using System;
using System.Globalization;

using Ralsanex.Otdr;

using Ralsanex.Kernos;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class LossUncertaintyLinkReport : LinkReport
    {
        public LossUncertaintyLinkReport() : base() { }

        [CLSCompliant(false)]
        protected LossUncertaintyLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        /// <summary>
        /// The resource strings are looked up on every read rather than cached, so a culture change
        /// takes effect the next time Title or Description is read.
        /// </summary>
        public override string Title { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.LossUncertaintyLinkReportTitle); } }
        public override string Description { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.LossUncertaintyLinkReportDescription); } }
        public override LinkReportType Type { get { return LinkReportType.Information; } }
    }
}
