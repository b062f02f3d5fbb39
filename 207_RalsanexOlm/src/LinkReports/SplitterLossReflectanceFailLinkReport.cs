/*
 * Defines an error-level link report with no fields of its own. Its title and description are
 * fixed localized resource strings, and serialization covers only base state.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class SplitterLossReflectanceFailLinkReport : LinkReport
    {
        public SplitterLossReflectanceFailLinkReport() : base()
        {
        }

        /// <summary>
        /// This class stores nothing extra, so loading just calls the base constructor.
        /// </summary>
        [CLSCompliant(false)]
        protected SplitterLossReflectanceFailLinkReport(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region LinkReport region

        public override string Title
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.SplitterLossReflectanceFailLinkReportTitle); }
        }

        public override string Description
        {
            get
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.SplitterLossReflectanceFailLinkReportDescription);
            }
        }

        public override LinkReportType Type
        {
            get { return LinkReportType.Error; }
        }
        #endregion
    }
}
