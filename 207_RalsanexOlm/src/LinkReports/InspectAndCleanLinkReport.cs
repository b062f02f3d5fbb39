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
    public class InspectAndCleanLinkReport : LinkReport
    {
        #region Member Variables
        #endregion

        /// <summary>
        /// This report has no parameters, so only the base state is serialized.
        /// </summary>
        public InspectAndCleanLinkReport()
        {
        }

        #region ISerializable Members
        /// <summary>
        /// Deserialization constructor. Only base state exists to restore.
        /// </summary>
        [CLSCompliant(false)]
        protected InspectAndCleanLinkReport(ISerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion

        #region LinkReport Members

        public override string Title
        {
            // The resource is formatted without arguments, so braces in it must not appear
            // unescaped.
            get { return String.Format(CultureInfo.CurrentCulture, Resources.InspectAndCleanLinkReportTitle); }
        }

        public override string Description
        {
            // Takes no format arguments; the text is fixed per culture.
            get { return String.Format(CultureInfo.CurrentCulture, Resources.InspectAndCleanLinkReportDescription); }
        }

        public override LinkReportType Type
        {
            // Solution severity, unlike the Error and Information reports beside it.
            get { return LinkReportType.Solution; }
        }


        #endregion

    }
}
