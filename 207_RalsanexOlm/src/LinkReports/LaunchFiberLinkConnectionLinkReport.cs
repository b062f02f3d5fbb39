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
    public class LaunchFiberLinkConnectionLinkReport : LinkReport
    {
        #region Member Variables
        #endregion

        /// <summary>
        /// Parameterless report with no state of its own.
        /// </summary>
        public LaunchFiberLinkConnectionLinkReport()
        {
        }

        #region ISerializable Members
        /// <summary>
        /// Deserialization constructor. Only base state is restored.
        /// </summary>
        [CLSCompliant(false)]
        protected LaunchFiberLinkConnectionLinkReport(ISerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion

        #region LinkReport Members

        public override string Title
        {
            // Formatted without arguments; braces in the resource would be parsed as format items.
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LaunchFiberLinkConnectionLinkReportTitle); }
        }

        public override string Description
        {
            // Fixed localized text.
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LaunchFiberLinkConnectionLinkReportDescription); }
        }

        public override LinkReportType Type
        {
            // Error severity.
            get { return LinkReportType.Error; }
        }

        #endregion 
    }
}
