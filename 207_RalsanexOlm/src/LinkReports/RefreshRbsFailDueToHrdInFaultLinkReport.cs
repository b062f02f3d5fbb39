/*
 * Defines an information-level link report with no fields of its own. Title and description come
 * from localized resources, and the base class handles serialization.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class RefreshRbsFailDueToHrdInFaultLinkReport : LinkReport
    {
        public RefreshRbsFailDueToHrdInFaultLinkReport() : base()
        {
        }

        /// <summary>
        /// No extra fields are read, so loading restores just what the base class saved.
        /// </summary>
        [CLSCompliant(false)]
        protected RefreshRbsFailDueToHrdInFaultLinkReport(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region LinkReport region

        public override string Title
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.RefreshRbsFailDueToHrdInFaultLinkReportTitle); }
        }

        public override string Description
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.RefreshRbsFailDueToHrdInFaultLinkReportDescription); }
        }

        public override LinkReportType Type
        {
            get { return LinkReportType.Information; }
        }
        #endregion
    }
}
