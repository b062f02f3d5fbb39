/*
 * Defines an error-level link report with no state of its own. Title and description are fixed
 * localized resources, and the base class does all serialization.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class SpliceLossFailLinkReport : LinkReport
    {
        public SpliceLossFailLinkReport() : base()
        {
        }

        /// <summary>
        /// Only the base state is restored, because the class adds no fields.
        /// </summary>
        [CLSCompliant(false)]
        protected SpliceLossFailLinkReport(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region LinkReport region

        public override string Title
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.SpliceLossFailLinkReportTitle); }
        }

        public override string Description
        {
            get
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.SpliceLossFailLinkReportDescription);
            }
        }

        public override LinkReportType Type
        {
            get { return LinkReportType.Error; }
        }
        #endregion
    }
}
