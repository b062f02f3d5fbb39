/*
 * Builds an Error-level link report that carries one minimum length, defaulting to 10.0. The
 * description receives that minimum plus two fixed distances, 5000 and 200, each passed through
 * Formatter.FormatDistance. Only the minimum is stored, serialized and exposed through Data, under
 * the key "minimumLength".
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
    public class LaunchFiberTooShortLinkReport : LinkReport
    {
        #region Member Variables

        /// <summary>
        /// The initializer runs before every constructor body, so the deserialization constructor
        /// falls back to 10.0 when its read fails.
        /// </summary>
        private double minimumLength = 10.0;

        #endregion

        public LaunchFiberTooShortLinkReport()
        {
        }

        public LaunchFiberTooShortLinkReport(double minimumLength)
        {
            this.minimumLength = minimumLength;
        }

        #region ISerializable Members
        [CLSCompliant(false)]
        protected LaunchFiberTooShortLinkReport(ISerializationInfo info, StreamingContext context) : base(info, context)
        {
            // A failure to read is swallowed, so the report still loads with whatever minimum it
            // already holds.
            try { minimumLength = info.GetDouble("minimumLength"); }
            catch (SerializationException) { }
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("minimumLength", minimumLength);
        }
        #endregion

        #region LinkReport Members

        public override string Title
        {
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LaunchFiberTooShortLinkReportTitle); }
        }

        public override string Description
        {
            // Argument order matters to the resource string: the stored minimum is the first
            // argument, and the literals 5000 and 200 are the second and third. Changing
            // minimumLength never alters the latter two.
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LaunchFiberTooShortLinkReportDescription,
                                       Formatter.FormatDistance(minimumLength, true),
                                       Formatter.FormatDistance(5000, true), Formatter.FormatDistance(200, true)); }
        }

        public override LinkReportType Type
        {
            get { return LinkReportType.Error; }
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
                // A null dictionary is ignored and a missing key keeps the current minimum. A
                // value such as the string "15" converts to 15.0 under invariant culture.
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
