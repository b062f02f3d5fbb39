/*
 * Error-severity link report with a fixed localized title and description and no fields, so the
 * base class handles all its serialized state.
 */
using System;

using Ralsanex.Kernos;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class OtdrConnectorLossFailLinkReport : LinkReport
    {
        public OtdrConnectorLossFailLinkReport() : base() { }

        [CLSCompliant(false)]
        protected OtdrConnectorLossFailLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        /// <summary>
        /// CultureInfo is fully qualified here because this file does not import
        /// System.Globalization.
        /// </summary>
        public override string Title { get { return string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.OtdrConnectorLossFailLinkReportTitle); } }
        public override string Description { get { return string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.OtdrConnectorLossFailLinkReportDescription); } }
        public override LinkReportType Type { get { return LinkReportType.Error; } }
    }
}
