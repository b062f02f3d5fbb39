/*
 * Defines an error-level link report with no fields of its own. Title and description are fixed
 * localized resources, and serialization goes entirely through the base class.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class ReceiveFiberUnexpectedElementsLinkReport : LinkReport
    {
        public ReceiveFiberUnexpectedElementsLinkReport() : base()
        {
        }

        /// <summary>
        /// Nothing beyond the base state is read, because this class stores no extra values.
        /// </summary>
        [CLSCompliant(false)]
        protected ReceiveFiberUnexpectedElementsLinkReport(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region LinkReport region

        public override string Title
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.ReceiveFiberUnexpectedElementsLinkReportTitle); }
        }

        public override string Description
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.ReceiveFiberUnexpectedElementsLinkReportDescription); }
        }

        public override LinkReportType Type
        {
            get { return LinkReportType.Error; }
        }
        #endregion
    }
}
