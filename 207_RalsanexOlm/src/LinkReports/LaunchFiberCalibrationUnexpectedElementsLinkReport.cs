/*
 * Defines an Error-level link report with no data of its own. Its title and description come
 * straight from resource strings, and serialization only passes through to the base class.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    /// <summary>
    /// This report informs the user that the selected launch fiber has an unexpected element present where we were calibrating for the launch fiber
    /// </summary>
    [Serializable]
    public class LaunchFiberCalibrationUnexpectedElementsLinkReport : LinkReport
    {
        #region Member Variables
        #endregion

        public LaunchFiberCalibrationUnexpectedElementsLinkReport()
        {
        }

        #region ISerializable Members
        /// <summary>
        /// Lets the serializer rebuild the report; with no own fields there is nothing to read
        /// beyond what the base constructor restores.
        /// </summary>
        [CLSCompliant(false)]
        protected LaunchFiberCalibrationUnexpectedElementsLinkReport(ISerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion

        #region LinkReport Members

        public override string Title
        {
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LaunchFiberCalibrationUnexpectedElementsLinkReportTitle); }
        }

        public override string Description
        {
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LaunchFiberCalibrationUnexpectedElementsLinkReportDescription); }
        }

        public override LinkReportType Type
        {
            // Fixed at Error whatever the report's state, since it holds none.
            get { return LinkReportType.Error; }
        }


        #endregion

    }
}
