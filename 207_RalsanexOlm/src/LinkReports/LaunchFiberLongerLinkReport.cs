using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    /// <summary>
    /// This report informs the user that the PC's will detect the situation and suggest the steps the user should take to fix the problem. 
    /// </summary>
    [Serializable]
    public class LaunchFiberLongerLinkReport : LinkReport
    {
        #region Member Variables
        #endregion    

        /// <summary>
        /// Parameterless report with no state of its own.
        /// </summary>
        public LaunchFiberLongerLinkReport()
        {
        }

        #region ISerializable Members
        /// <summary>
        /// Deserialization constructor. There is nothing beyond base state.
        /// </summary>
        [CLSCompliant(false)]
        protected LaunchFiberLongerLinkReport(ISerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion

        #region LinkReport Members

        public override string Title
        {
            // Formatted without arguments, so a literal brace in the resource would throw.
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LaunchFiberLongerLinkReportTitle); }
        }

        public override string Description
        {
            // Fixed localized text.
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LaunchFiberLongerLinkReportDescription); }
        }

        public override LinkReportType Type
        {
            // Error severity.
            get { return LinkReportType.Error; }
        }


        #endregion 
    }
}
