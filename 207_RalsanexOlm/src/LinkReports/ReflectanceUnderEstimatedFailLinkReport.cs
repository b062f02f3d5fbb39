/*
 * Defines an information-level link report with no state beyond the base class. Its title and
 * description are fixed localized resource strings.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class ReflectanceUnderEstimatedFailLinkReport : LinkReport
    {
        public ReflectanceUnderEstimatedFailLinkReport() : base()
        {
        }

        [CLSCompliant(false)]
        protected ReflectanceUnderEstimatedFailLinkReport(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region LinkReport region

        public override string Title
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.ReflectanceUnderEstimatedFailLinkReportTitle); }
        }

        public override string Description
        {
            get
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.ReflectanceUnderEstimatedFailLinkReportDescription);
            }
        }

        public override LinkReportType Type
        {
            // The level is Information, while the similarly named ReflectanceFailLinkReport
            // reports Error.
            get { return LinkReportType.Information; }
        }
        #endregion
    }
}
