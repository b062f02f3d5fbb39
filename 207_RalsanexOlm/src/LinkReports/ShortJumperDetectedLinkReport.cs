/*
 * Defines an information-level link report with no state of its own. It supplies a localized title
 * and description and relies on the base class for serialization.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class ShortJumperDetectedLinkReport : LinkReport
    {
        public ShortJumperDetectedLinkReport() : base()
        {
        }

        /// <summary>
        /// This class adds no fields, so the serialization constructor only calls the base.
        /// </summary>
        [CLSCompliant(false)]
        protected ShortJumperDetectedLinkReport(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region LinkReport region

        public override string Title
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.ShortJumperDetectedLinkReportTitle); }
        }

        public override string Description
        {
            get
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.ShortJumperDetectedLinkReportDescription);
            }
        }

        public override LinkReportType Type
        {
            get { return LinkReportType.Information; }
        }
        #endregion
    }
}
