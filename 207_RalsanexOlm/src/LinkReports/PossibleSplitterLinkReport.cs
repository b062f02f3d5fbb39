/*
 * Defines a solution-level link report with no state of its own. Its title and description are
 * localized resource strings, and serialization carries only what the base class stores.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class PossibleSplitterLinkReport : LinkReport
    {
        public PossibleSplitterLinkReport() : base()
        {
        }

        /// <summary>
        /// Only the base state is restored, because the class adds no fields.
        /// </summary>
        [CLSCompliant(false)]
        protected PossibleSplitterLinkReport(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region LinkReport members 
        public override string Title
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.PossibleSplitterLinkReportTitle); }
        }

        public override string Description
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.PossibleSplitterLinkReportDescription); }
        }

        public override LinkReportType Type
        {
            get { return LinkReportType.Solution; }
        }
        #endregion
    }
}
