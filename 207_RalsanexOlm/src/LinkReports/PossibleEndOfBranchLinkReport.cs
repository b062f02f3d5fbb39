/*
 * Information-severity link report with a localized title and description and no data of its own,
 * so it serializes using only base-class state.
 */
using System;
using System.Globalization;

using Ralsanex.Kernos;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class PossibleEndOfBranchLinkReport : LinkReport
    {
        public PossibleEndOfBranchLinkReport() : base() { }

        [CLSCompliant(false)]
        protected PossibleEndOfBranchLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        /// <summary>
        /// The resource text is formatted on each read with the current culture and no arguments,
        /// so it reflects the culture active when read.
        /// </summary>
        public override string Title { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.PossibleEndOfBranchLinkReportTitle); } }
        public override string Description { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.PossibleEndOfBranchLinkReportDescription); } }
        public override LinkReportType Type { get { return LinkReportType.Information; } }
    }
}
