/*
 * Information-severity link report with a localized title and description and no fields, so its
 * state is whatever the base class stores.
 */
using System;

using Ralsanex.Kernos;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class PossibleMacrobendLiveLinkReport : LinkReport
    {
        public PossibleMacrobendLiveLinkReport() : base() { }

        [CLSCompliant(false)]
        protected PossibleMacrobendLiveLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        /// <summary>
        /// Both strings are rebuilt with the current culture on each read and take no format
        /// arguments, so any literal braces in the resources must be doubled.
        /// </summary>
        public override string Title { get { return string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.PossibleMacrobendLiveLinkReportTitle); } }
        public override string Description { get { return string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.PossibleMacrobendLiveLinkReportDescription); } }
        public override LinkReportType Type { get { return LinkReportType.Information; } }
    }
}
