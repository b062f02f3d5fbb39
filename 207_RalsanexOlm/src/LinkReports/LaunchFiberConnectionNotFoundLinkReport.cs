using System;
using System.Collections.Generic;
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
    public class LaunchFiberConnectionNotFoundLinkReport : LinkReport
    {
        #region Member Variables
        /// <summary>
        /// Chooses between the OLX wording and the default wording in Description. It is false
        /// unless it is set by the constructor, Data or deserialization.
        /// </summary>
        private bool isOlx;
        #endregion

        /// <summary>
        /// Leaves isOlx false, which gives the default description.
        /// </summary>
        public LaunchFiberConnectionNotFoundLinkReport()
        {
        }

        /// <summary>
        /// Pass true to get the OLX-specific description.
        /// </summary>
        public LaunchFiberConnectionNotFoundLinkReport(bool isOlx)
        {
            this.isOlx = isOlx;
        }

        #region ISerializable Members
        /// <summary>
        /// Deserialization constructor. The base fields are restored first.
        /// </summary>
        [CLSCompliant(false)]
        protected LaunchFiberConnectionNotFoundLinkReport(ISerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Streams without "isOlx" throw here. The catch keeps the default of false.
            try { isOlx = info.GetBoolean("isOlx"); }
            catch (SerializationException) { }
        }

        /// <summary>
        /// "isOlx" must match the key read back in the deserialization constructor and in Data.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("isOlx", isOlx);
        }
        #endregion

        #region LinkReport Members

        public override string Title
        {
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LaunchFiberConnectionNotFoundLinkReportTitle); }
        }

        public override string Description
        {
            get
            {
                // Only true selects the OLX text; false uses the generic one.
                if (isOlx)
                    return String.Format(CultureInfo.CurrentCulture, Resources.LaunchFiberConnectionNotFoundLinkReportDescriptionForOlx);
                return String.Format(CultureInfo.CurrentCulture, Resources.LaunchFiberConnectionNotFoundLinkReportDescription);
            }
        }

        public override LinkReportType Type
        {
            // Information severity for both variants.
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
                // Stores the flag under "isOlx".
                LinkReportData data = new LinkReportData { { "isOlx", isOlx } };
                return data;
            }
            set
            {
                // A null dictionary leaves the flag unchanged.
                if (null == value) return;

                object o;
                // Convert.ToBoolean accepts a bool or the strings "True" or "False"; any other
                // string throws FormatException.
                if (value.TryGetValue("isOlx", out o))
                    isOlx = Convert.ToBoolean(o, CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        /// Returns all the possible instance variations of this object.
        /// Intended to be overridden by LinkReportVariation types, that
        /// need to return various variation instance objects.
        /// </summary>
        /// <returns></returns>
        public override List<LinkReport> GetAllPossibleInstanceVariations()
        {
            // Appends the OLX variant to the base list. The default variant is not added by this
            // method.
            List<LinkReport> newList = base.GetAllPossibleInstanceVariations();
            newList.Add(new LaunchFiberConnectionNotFoundLinkReport(true));
            return newList;
        }

        #endregion

    }
}
