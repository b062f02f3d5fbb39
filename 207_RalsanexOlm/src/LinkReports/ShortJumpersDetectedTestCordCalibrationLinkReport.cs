/*
 * Defines an information-level link report with no fields of its own. It returns fixed localized
 * title and description strings and serializes only base state.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class ShortJumpersDetectedTestCordCalibrationLinkReport : LinkReport
    {
        public ShortJumpersDetectedTestCordCalibrationLinkReport() : base()
        {
        }

        /// <summary>
        /// Only the base state is restored here, because nothing else is stored.
        /// </summary>
        [CLSCompliant(false)]
        protected ShortJumpersDetectedTestCordCalibrationLinkReport(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region LinkReport region

        public override string Title
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.ShortJumpersDetectedTestCordCalibrationLinkReportTitle); }
        }

        public override string Description
        {
            get
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.ShortJumpersDetectedTestCordCalibrationLinkReportDescription);
            }
        }

        public override LinkReportType Type
        {
            get { return LinkReportType.Information; }
        }
        #endregion
    }
}
