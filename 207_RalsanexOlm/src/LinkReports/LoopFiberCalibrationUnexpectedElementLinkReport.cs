/*
 * Defines an Error-level link report with no fields. Its title and description are fixed resource
 * strings, and its serialization hook only defers to the base class.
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
    /// This report indicates that unexpected elements (splices) were present in the loop fiber during calibration.
    /// </summary>
    [Serializable]
    public class LoopFiberCalibrationUnexpectedElementLinkReport : LinkReport
    {
        #region Member Variables
        #endregion

        public LoopFiberCalibrationUnexpectedElementLinkReport()
        {
        }

        #region ISerializable Members
        /// <summary>
        /// Lets the serializer rebuild the report; base state is restored by the base constructor
        /// and there is nothing else to read.
        /// </summary>
        [CLSCompliant(false)]
        protected LoopFiberCalibrationUnexpectedElementLinkReport(ISerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion

        #region LinkReport Members

        public override string Title
        {
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LoopFiberCalibrationUnexpectedElementLinkReportTitle); }
        }

        public override string Description
        {
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LoopFiberCalibrationUnexpectedElementLinkReportDescription); }
        }

        public override LinkReportType Type
        {
            // Always Error, independent of any state, since the class holds none.
            get { return LinkReportType.Error; }
        }
        #endregion
    }
}
