/*
 * Error-severity link report with fixed, localized text and no fields of its own, so serialization
 * and data handling stay with the base class.
 */
using System;
using System.Globalization;

using Ralsanex.Kernos;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class LoopFiberTooShortLinkReport : LinkReport
    {
        public LoopFiberTooShortLinkReport() : base() { }

        /// <summary>
        /// Deserialization constructor. It only forwards to the base because this type adds nothing
        /// to the stream.
        /// </summary>
        [CLSCompliant(false)]
        protected LoopFiberTooShortLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context){}

        public override string Title { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.LoopFiberTooShortLinkReportTitle); } }
        public override string Description { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.LoopFiberTooShortLinkReportDescription); } }
        public override LinkReportType Type { get { return LinkReportType.Error; } }
    }
}
