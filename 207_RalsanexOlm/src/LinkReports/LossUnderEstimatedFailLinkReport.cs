/*
 * Information-severity link report with a fixed localized title and description. It holds no
 * fields, so two instances differ only in whatever state the base class keeps.
 */
using System;
using System.Globalization;

using Ralsanex.Kernos;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class LossUnderEstimatedFailLinkReport : LinkReport
    {
        public LossUnderEstimatedFailLinkReport() : base() { }

        [CLSCompliant(false)]
        protected LossUnderEstimatedFailLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        public override string Title { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.LossUnderEstimatedFailLinkReportTitle); } }
        public override string Description { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.LossUnderEstimatedFailLinkReportDescription); } }
        /// <summary>
        /// Severity is a per-type constant, not something callers can set on an instance.
        /// </summary>
        public override LinkReportType Type { get { return LinkReportType.Information; } }
    }
}
