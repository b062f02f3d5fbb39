/*
 * Information-severity link report with a localized title and description and no fields of its
 * own. The protected constructor lets the base class rebuild it from serialized data.
 */
using System;
using System.Globalization;

using Ralsanex.Kernos;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class LossReflectanceUnderEstimatedFailLinkReport : LinkReport
    {
        public LossReflectanceUnderEstimatedFailLinkReport() : base() { }

        [CLSCompliant(false)]
        protected LossReflectanceUnderEstimatedFailLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        /// <summary>
        /// The text is resolved each time the property is read, so it follows the culture active
        /// when read, not when the report was made.
        /// </summary>
        public override string Title { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.LossReflectanceUnderEstimatedFailLinkReportTitle); } }
        public override string Description { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.LossReflectanceUnderEstimatedFailLinkReportDescription); } }
        public override LinkReportType Type { get { return LinkReportType.Information; } }
    }
}
