/*
 * Information-severity link report with a fixed localized title and description and no extra
 * state, so it serializes exactly as the base class does.
 */
using System;
using System.Globalization;

using Ralsanex.Kernos;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class LossNotMeasuredAtWavelengthLinkReport : LinkReport
    {
        public LossNotMeasuredAtWavelengthLinkReport() : base() { }

        [CLSCompliant(false)]
        protected LossNotMeasuredAtWavelengthLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        public override string Title { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.LossNotMeasuredAtWavelengthLinkReportTitle); } }
        public override string Description { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.LossNotMeasuredAtWavelengthLinkReportDescription); } }
        /// <summary>
        /// Severity is fixed per type rather than set per instance, so every report of this kind is
        /// Information.
        /// </summary>
        public override LinkReportType Type { get { return LinkReportType.Information; } }
    }
}
