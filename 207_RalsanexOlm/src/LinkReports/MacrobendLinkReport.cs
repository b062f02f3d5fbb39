/*
 * Error-severity link report with a localized title and description and no data of its own.
 */
using System;
using System.Globalization;

using Ralsanex.Kernos;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class MacrobendLinkReport : LinkReport
    {
        public MacrobendLinkReport() : base() { }

        [CLSCompliant(false)]
        protected MacrobendLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        public override string Title { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.MacrobendLinkReportTitle); } }
        public override string Description { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.MacrobendLinkReportDescription); } }
        /// <summary>
        /// Error severity, in contrast to the Information severity used by the possible-macrobend
        /// reports, which share the same fixed-text shape.
        /// </summary>
        public override LinkReportType Type { get { return LinkReportType.Error; } }
    }
}
