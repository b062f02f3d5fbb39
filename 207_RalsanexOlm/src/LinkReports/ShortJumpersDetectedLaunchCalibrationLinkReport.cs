/*
 * Defines an information-level link report carrying no data beyond the base class. Its title and
 * description are fixed localized resource strings.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class ShortJumpersDetectedLaunchCalibrationLinkReport : LinkReport
    {
        public ShortJumpersDetectedLaunchCalibrationLinkReport() : base()
        {
        }

        [CLSCompliant(false)]
        protected ShortJumpersDetectedLaunchCalibrationLinkReport(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region LinkReport region

        public override string Title
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.ShortJumpersDetectedLaunchCalibrationLinkReportTitle); }
        }

        public override string Description
        {
            get
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.ShortJumpersDetectedLaunchCalibrationLinkReportDescription);
            }
        }

        public override LinkReportType Type
        {
            // The level is Information, the same as the other short-jumper reports in this folder.
            get { return LinkReportType.Information; }
        }
        #endregion
    }
}
