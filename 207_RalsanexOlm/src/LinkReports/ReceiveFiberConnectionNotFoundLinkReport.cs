/*
 * Defines an information-level link report that adds no state to the base class. It exposes only a
 * localized title and description and relies on the base class for serialization.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class ReceiveFiberConnectionNotFoundLinkReport : LinkReport
    {
        public ReceiveFiberConnectionNotFoundLinkReport() : base()
        {
        }

        [CLSCompliant(false)]
        protected ReceiveFiberConnectionNotFoundLinkReport(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region LinkReport region

        public override string Title
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.ReceiveFiberConnectionNotFoundLinkReportTitle); }
        }

        public override string Description
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.ReceiveFiberConnectionNotFoundLinkReportDescription); }
        }

        public override LinkReportType Type
        {
            // The level is Information, unlike the error-level receive fiber reports alongside it.
            get { return LinkReportType.Information; }
        }
        #endregion
    }
}
