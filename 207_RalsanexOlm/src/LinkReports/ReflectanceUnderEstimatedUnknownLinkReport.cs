/*
 * Defines an information-level link report that stores nothing of its own. It exposes fixed
 * localized title and description strings and serializes only base state.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class ReflectanceUnderEstimatedUnknownLinkReport : LinkReport
    {
        public ReflectanceUnderEstimatedUnknownLinkReport() : base()
        {
        }

        /// <summary>
        /// The serialization constructor only passes through to the base, because there are no
        /// fields to read.
        /// </summary>
        [CLSCompliant(false)]
        protected ReflectanceUnderEstimatedUnknownLinkReport(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region LinkReport region

        public override string Title
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.ReflectanceUnderEstimatedUnknownLinkReportTitle); }
        }

        public override string Description
        {
            get
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.ReflectanceUnderEstimatedUnknownLinkReportDescription);
            }
        }

        public override LinkReportType Type
        {
            get { return LinkReportType.Information; }
        }
        #endregion
    }
}
