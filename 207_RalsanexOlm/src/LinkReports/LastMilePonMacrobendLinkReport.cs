using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    /// <summary>
    /// LastMilePonMacrobendLinkReport handles Macrobends
    /// </summary>
    [Serializable]
    public class LastMilePonMacrobendLinkReport : LinkReport
    {

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LastMilePonMacrobendLinkReport"/> class.
        /// </summary>
        public LastMilePonMacrobendLinkReport()
        {
        }

        #endregion

        #region ISerializable Members
        /// <summary>
        /// Deserialization constructor. There are no fields of its own.
        /// </summary>
        [CLSCompliant(false)]
        protected LastMilePonMacrobendLinkReport(ISerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion

        #region LinkReport Members

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>The title.</value>
        public override string Title
        {
            // Formatted without arguments, so braces in the resource must be escaped.
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LastMilePonMacrobendLinkReportTitle); }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public override string Description
        {
            // Fixed localized description with no parameters.
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LastMilePonMacrobendLinkReportDescription); }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        public override LinkReportType Type
        {
            // Error severity.
            get { return LinkReportType.Error; }
        }

        #endregion
    }
}
