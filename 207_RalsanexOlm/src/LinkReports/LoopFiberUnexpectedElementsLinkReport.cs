/*
 * Error-severity link report whose title and description come from localized resources formatted
 * for the current culture. It stores nothing beyond what the base class keeps.
 */
using System;
using System.Globalization;

using Ralsanex.Kernos;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class LoopFiberUnexpectedElementsLinkReport : LinkReport
    {
        public LoopFiberUnexpectedElementsLinkReport() : base() { }

        [CLSCompliant(false)]
        protected LoopFiberUnexpectedElementsLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context){}

        /// <summary>
        /// string.Format receives no arguments here, so the resource text must not contain
        /// placeholders such as {0}, or formatting throws FormatException.
        /// </summary>
        public override string Title { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.LoopFiberUnexpectedElementsLinkReportTitle); } }
        public override string Description { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.LoopFiberUnexpectedElementsLinkReportDescription); } }
        public override LinkReportType Type { get { return LinkReportType.Error; } }
    }
}
