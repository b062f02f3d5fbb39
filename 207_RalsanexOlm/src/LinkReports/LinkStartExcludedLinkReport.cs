/*
 * Builds an Information-level link report that carries one minimum length, defaulting to 10.0, and
 * shows it in the description as the single format argument through Formatter.FormatDistance. That
 * length is the only state of its own. It is set by the one-argument constructor, the Data setter
 * or deserialization, and all three paths share the key "minimumLength".
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using Ralsanex.Kernos;
using Convert = System.Convert;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    /// <summary>
    /// This report informs the user that the PC's will detect the situation and suggest the steps the user should take to fix the problem. 
    /// </summary>
    [Serializable]
    public class LinkStartExcludedLinkReport : LinkReport
    {
        #region Member Variables
        /// <summary>
        /// Acts as the fallback when the deserialization constructor cannot read a value, because
        /// field initializers run before constructor bodies.
        /// </summary>
        private double minimumLength = 10.0;
        #endregion  

        public LinkStartExcludedLinkReport()
        {
        }

        public LinkStartExcludedLinkReport(double minimumLength)
        {
            this.minimumLength = minimumLength;
        }

        #region ISerializable Members
        [CLSCompliant(false)]
        protected LinkStartExcludedLinkReport(ISerializationInfo info, StreamingContext context) : base(info, context)
        {
            // A thrown SerializationException is swallowed, so a stream without the entry yields a
            // report showing 10.0.
            try { minimumLength = info.GetDouble("minimumLength"); }
            catch (SerializationException) { }
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // The base state is written before this class's own entry; the key must match the
            // protected constructor and the Data accessors.
            base.GetObjectData(info, context);
            info.AddValue("minimumLength", minimumLength);
        }
        #endregion

        #region LinkReport Members

        public override string Title
        {
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LinkStartExcludedLinkReportTitle); }
        }

        public override string Description
        {
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LinkStartExcludedLinkReportDescription,
                                       Formatter.FormatDistance(minimumLength, true)); }
        }

        public override LinkReportType Type
        {
            // Reported as Information, not Error, regardless of the stored length.
            get { return LinkReportType.Information; }
        }

        /// <summary>
        /// Parameterized constructor data for this report.
        /// </summary>
        /// <remarks>
        /// This data can be used to create an instance of this report type using the Kernos.ObjectCreate.CreateObjectInstance method.
        /// </remarks>
        [XmlIgnore]
        public override LinkReportData Data
        {
            get
            {
                LinkReportData data = new LinkReportData { { "minimumLength", minimumLength } };
                return data;
            }
            set
            {
                object o;
                // A null input and a missing key both leave the minimum unchanged. Conversion uses
                // invariant culture, so a string such as "12.5" parses the same on every machine.
                if (null != value)
                {
                    if (value.TryGetValue("minimumLength", out o))
                        minimumLength = Convert.ToDouble(o, CultureInfo.InvariantCulture);
                }
            }
        }

        #endregion  

    }
}
