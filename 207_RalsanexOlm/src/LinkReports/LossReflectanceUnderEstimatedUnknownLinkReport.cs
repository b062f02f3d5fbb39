/*
 * Information-severity link report whose localized title and description take no arguments. With
 * no fields, serialization and the data bag are left entirely to the base class.
 */
using System;
using System.Globalization;

using Ralsanex.Kernos;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class LossReflectanceUnderEstimatedUnknownLinkReport : LinkReport
    {
        public LossReflectanceUnderEstimatedUnknownLinkReport() : base() { }

        /// <summary>
        /// Used when deserializing rather than by application code. It adds nothing because this
        /// type writes nothing extra.
        /// </summary>
        [CLSCompliant(false)]
        protected LossReflectanceUnderEstimatedUnknownLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        public override string Title { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.LossReflectanceUnderEstimatedUnknownLinkReportTitle); } }
        public override string Description { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.LossReflectanceUnderEstimatedUnknownLinkReportDescription); } }
        public override LinkReportType Type { get { return LinkReportType.Information; } }
    }
}
