/*
 * Information-severity link report with fixed localized text. Unlike MacrobendLinkReport, which
 * reports Error, this one is only informational.
 */
using System;

using Ralsanex.Kernos;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class PossibleMacrobendLinkReport : LinkReport
    {
        public PossibleMacrobendLinkReport() : base() { }

        /// <summary>
        /// Forwards to the base because this type writes no serialized entries of its own.
        /// </summary>
        [CLSCompliant(false)]
        protected PossibleMacrobendLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        public override string Title { get { return string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.PossibleMacrobendLinkReportTitle); } }
        public override string Description { get { return string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.PossibleMacrobendLinkReportDescription); } }
        public override LinkReportType Type { get { return LinkReportType.Information; } }
    }
}
