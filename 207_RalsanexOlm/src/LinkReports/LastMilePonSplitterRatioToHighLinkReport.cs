using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    /// <summary>
    /// LastMilePonSplitterRatioToHighLinkReport
    /// </summary>
    [Serializable]
    public class LastMilePonSplitterRatioToHighLinkReport : LinkReport
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LastMilePonSplitterRatioToHighLinkReport"/> class.
        /// </summary>
        public LastMilePonSplitterRatioToHighLinkReport()
        {
        }

        #endregion

        #region ISerializable Members
        /// <summary>
        /// Deserialization constructor. The class adds no fields, so only the base state is
        /// restored.
        /// </summary>
        [CLSCompliant(false)]
        protected LastMilePonSplitterRatioToHighLinkReport(ISerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion

        #region LinkReport Members

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>The title.</value>
        public override string Title
        {
            // Formatted without arguments; a stray brace in the resource would throw
            // FormatException.
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LastMilePonSplitterRatioToHighLinkReportTitle); }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public override string Description
        {
            // Fixed localized text with no parameters.
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LastMilePonSplitterRatioToHighLinkReportDescription); }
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
