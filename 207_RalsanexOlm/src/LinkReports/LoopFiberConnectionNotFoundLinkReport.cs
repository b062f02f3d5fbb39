using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    /// <summary>
    /// The selected loop fiber cannot be detected on the OTDR
    /// ("Couldn't find launch fiber connection to OTDR"
    /// or
    /// "Couldn't find launch fiber connection to OLX") 
    /// </summary>
    [Serializable]
    public class LoopFiberConnectionNotFoundLinkReport : LinkReport
    {
        #region Member Variables
        #endregion

        /// <summary>
        /// Parameterless report with no state of its own.
        /// </summary>
        public LoopFiberConnectionNotFoundLinkReport()
        {
        }
   
        #region ISerializable Members
        /// <summary>
        /// Deserialization constructor. Only base state is restored.
        /// </summary>
        [CLSCompliant(false)]
        protected LoopFiberConnectionNotFoundLinkReport(ISerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion

        #region LinkReport Members

        public override string Title
        {
            // Formatted without arguments, so the resource must not contain bare braces.
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LoopFiberConnectionNotFoundLinkReportTitle); }
        }

        public override string Description
        {
            // Fixed localized text. Unlike the launch fiber version, it has no OLX variant.
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LoopFiberConnectionNotFoundLinkReportDescription); }
        }

        public override LinkReportType Type
        {
            // Information severity.
            get { return LinkReportType.Information; }
        }


        #endregion    

    }
}
