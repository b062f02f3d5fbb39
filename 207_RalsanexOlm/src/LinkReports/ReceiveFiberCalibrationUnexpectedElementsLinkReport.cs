/*
 * Defines an error-level link report with no fields of its own. Title and description are fixed
 * localized resource strings, and serialization is left entirely to the base class.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class ReceiveFiberCalibrationUnexpectedElementsLinkReport : LinkReport
    {
        public ReceiveFiberCalibrationUnexpectedElementsLinkReport() : base()
        {
        }

        [CLSCompliant(false)]
        protected ReceiveFiberCalibrationUnexpectedElementsLinkReport(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region LinkReport region

        public override string Title
        {
            // Formatting with no arguments returns the resource text unchanged, as long as the
            // text contains no brace characters.
            get { return string.Format(CultureInfo.CurrentCulture, Resources.ReceiveFiberCalibrationUnexpectedElementsLinkReportTitle); }
        }

        public override string Description
        {
            get { return string.Format(CultureInfo.CurrentCulture, Resources.ReceiveFiberCalibrationUnexpectedElementsLinkReportDescription); }
        }

        public override LinkReportType Type
        {
            get { return LinkReportType.Error; }
        }
        #endregion
    }
}
