/*
 * Defines an error-level link report that stores nothing beyond the base class. It exposes a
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
    public class SpliceLossFailPossibleSplitterLinkReport : LinkReport
    {
        public SpliceLossFailPossibleSplitterLinkReport() : base()
        {
        }

        /// <summary>
        /// Nothing extra is read here; the serialization constructor only passes through to the
        /// base constructor.
        /// </summary>
        [CLSCompliant(false)]
        protected SpliceLossFailPossibleSplitterLinkReport(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region LinkReport region

        public override string Title
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.SpliceLossFailPossibleSplitterLinkReportTitle); }
        }

        public override string Description
        {
            get
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.SpliceLossFailPossibleSplitterLinkReportDescription);
            }
        }

        public override LinkReportType Type
        {
            get { return LinkReportType.Error; }
        }
        #endregion
    }
}
