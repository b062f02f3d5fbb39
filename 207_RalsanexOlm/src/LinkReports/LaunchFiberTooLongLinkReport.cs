/*
 * Builds an Error-level link report that carries a minimum and a maximum launch fiber length,
 * defaulting to 12.5 and 5000.0. Both values reach the description through
 * Formatter.FormatDistance, in that order, as the first and second format arguments. They can be
 * set by the two-argument constructor, the Data setter or deserialization. GetObjectData, the
 * deserialization constructor and Data all use the keys "minimumLength" and "maximumLength".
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
    public class LaunchFiberTooLongLinkReport : LinkReport
    {
        #region Member Variables

        /// <summary>
        /// Field initializers run before any constructor body, so these defaults also apply in the
        /// deserialization constructor when a value cannot be read.
        /// </summary>
        private double minimumLength = 12.5;
        private double maximumLength = 5000.0;

        #endregion

        public LaunchFiberTooLongLinkReport()
        {
        }

        /// <summary>
        /// The values are stored as given, with no check that the minimum is below the maximum.
        /// </summary>
        public LaunchFiberTooLongLinkReport(double minimumLength, double maximumLength)
        {
            this.minimumLength = minimumLength;
            this.maximumLength = maximumLength;
        }

        #region ISerializable Members
        [CLSCompliant(false)]
        protected LaunchFiberTooLongLinkReport(ISerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Both reads share one try block. If minimumLength is read but reading maximumLength
            // throws, the report keeps the stream's minimum and the default maximum of 5000.0. If
            // the first read throws, both defaults remain.
            try
            {
                minimumLength = info.GetDouble("minimumLength");
                maximumLength = info.GetDouble("maximumLength");
            }
            catch (SerializationException) {}
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Keys written here must match the ones read in the protected constructor, or the
            // values fall back to their defaults on reload.
            info.AddValue("minimumLength",minimumLength);
            info.AddValue("maximumLength",maximumLength);
        }
        #endregion

        #region LinkReport Members

        public override string Title
        {
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LaunchFiberTooLongLinkReportTitle); }
        }

        public override string Description
        {
            get
            {
                return String.Format(CultureInfo.CurrentCulture, Resources.LaunchFiberTooLongLinkReportDescription,
                                     Formatter.FormatDistance(minimumLength,true), Formatter.FormatDistance(maximumLength,true));
            }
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
                LinkReportData data = new LinkReportData { { "minimumLength", minimumLength }, { "maximumLength", maximumLength } };
                return data;
            }
            set
            {
                // A null dictionary is ignored entirely.
                if (null == value) return;

                object o;
                // Each key is optional and read on its own, so a dictionary holding only
                // maximumLength = 3000 gives a fresh instance the range 12.5 to 3000.
                if (value.TryGetValue("minimumLength", out o))
                    minimumLength = Convert.ToDouble(o, CultureInfo.InvariantCulture);
                if (value.TryGetValue("maximumLength",out o))
                    maximumLength = Convert.ToDouble(o, CultureInfo.InvariantCulture);
            }
        }
        #endregion  
    }
}
