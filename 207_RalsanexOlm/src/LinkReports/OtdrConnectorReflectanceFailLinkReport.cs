/*
 * Error-severity link report with a fixed localized title and description and nothing stored
 * beyond what the base keeps.
 */
using System;

using Ralsanex.Kernos;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class OtdrConnectorReflectanceFailLinkReport : LinkReport
    {
        public OtdrConnectorReflectanceFailLinkReport() : base() { }

        [CLSCompliant(false)]
        protected OtdrConnectorReflectanceFailLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        /// <summary>
        /// Each read formats the resource afresh with the current culture and no arguments, so the
        /// text tracks the culture at read time.
        /// </summary>
        public override string Title { get { return string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.OtdrConnectorReflectanceFailLinkReportTitle); } }
        public override string Description { get { return string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.OtdrConnectorReflectanceFailLinkReportDescription); } }
        public override LinkReportType Type { get { return LinkReportType.Error; } }
    }
}
