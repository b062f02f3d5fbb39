/*
 * Information-severity link report with fixed localized text and no extra fields, so it
 * round-trips through serialization using only the base class's state.
 */
using System;
using System.Globalization;

using Ralsanex.Kernos;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class NoNewHrdDetectedLinkReport : LinkReport
    {
        /// <summary>
        /// Public parameterless constructor. It is needed because declaring the serialization
        /// constructor removes the implicit default one.
        /// </summary>
        public NoNewHrdDetectedLinkReport() : base() { }

        [CLSCompliant(false)]
        protected NoNewHrdDetectedLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        public override string Title { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.NoNewHrdDetectedLinkReportTitle); } }
        public override string Description { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.NoNewHrdDetectedLinkReportDescription); } }
        public override LinkReportType Type { get { return LinkReportType.Information; } }
    }
}
