using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    /// <summary>
    /// Provides notice to user that there is excessive connector loss at the launch fiber port
    /// </summary>
    [Serializable]
    public class LaunchFiberConnectionLinkReport : LinkReport
    {

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LaunchFiberConnectionLinkReport"/> class.
        /// </summary>
        public LaunchFiberConnectionLinkReport()
        {
        }

        #endregion

        #region ISerializable Members
        /// <summary>
        /// Deserialization constructor. The class has no fields, so only base state is restored.
        /// </summary>
        [CLSCompliant(false)]
        protected LaunchFiberConnectionLinkReport(ISerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion

        #region LinkReport Members

        public override string Title
        {
            // Formatted without arguments, so the resource must not contain bare braces.
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LaunchFiberConnectionLinkReportTitle); }
        }

        public override string Description
        {
            // Fixed localized text.
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LaunchFiberConnectionLinkReportDescription); }
        }

        public override LinkReportType Type
        {
            // Error severity.
            get { return LinkReportType.Error; }
        }

        #endregion   

    }
}
