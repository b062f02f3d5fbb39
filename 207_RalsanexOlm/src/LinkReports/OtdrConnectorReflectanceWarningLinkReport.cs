/*
 * Error-severity link report made of two localized strings and no fields, so every instance
 * behaves the same apart from base-class state.
 */
using System;

using Ralsanex.Kernos;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class OtdrConnectorReflectanceWarningLinkReport : LinkReport
    {
        public OtdrConnectorReflectanceWarningLinkReport() : base() { }

        [CLSCompliant(false)]
        protected OtdrConnectorReflectanceWarningLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        /// <summary>
        /// No format arguments are passed, so a brace in the resource text must be doubled to avoid
        /// a FormatException.
        /// </summary>
        public override string Title { get { return string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.OtdrConnectorReflectanceWarningLinkReportTitle); } }
        public override string Description { get { return string.Format(System.Globalization.CultureInfo.CurrentCulture, Properties.Resources.OtdrConnectorReflectanceWarningLinkReportDescription); } }
        public override LinkReportType Type { get { return LinkReportType.Error; } }
    }
}
