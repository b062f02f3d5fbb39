/*
 * Error-severity link report with a localized title and description and no per-instance data. Both
 * constructors only call the base.
 */
using System;

using Ralsanex.Kernos;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class OtdrConnectorLossWarningLinkReport : LinkReport
    {
        public OtdrConnectorLossWarningLinkReport() : base() { }

        /// <summary>
        /// Serialization constructor. It forwards to the base unchanged because this type adds no
        /// stream entries.
        /// </summary>
        [CLSCompliant(false)]
        protected OtdrConnectorLossWarningLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        public override string Title { get { return string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.OtdrConnectorLossWarningLinkReportTitle); } }
        public override string Description { get { return string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.OtdrConnectorLossWarningLinkReportDescription); } }
        /// <summary>
        /// Type is fixed at Error for every instance, and there is no per-instance way to change
        /// it.
        /// </summary>
        public override LinkReportType Type { get { return LinkReportType.Error; } }
    }
}
