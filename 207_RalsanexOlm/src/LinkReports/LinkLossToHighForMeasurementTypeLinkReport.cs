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
    public class LinkLossToHighForMeasurementTypeLinkReport : LinkReport
    {
        #region Member Variables
        /// <summary>
        /// Marked optional so data saved before the field existed can still load. The
        /// deserialization constructor below also tolerates its absence on its own.
        /// </summary>
        [OptionalField]
        private bool isOlxPonConnect;
        #endregion

        /// <summary>
        /// Leaves the flag false, which gives the measurement-type description.
        /// </summary>
        public LinkLossToHighForMeasurementTypeLinkReport()
        {
        }

        /// <summary>
        /// Pass true to get the OLX PON Connect description.
        /// </summary>
        public LinkLossToHighForMeasurementTypeLinkReport(bool isOlxPonConnect)
        {
            this.isOlxPonConnect = isOlxPonConnect;
        }

        #region ISerializable Members
        /// <summary>
        /// Deserialization constructor. The base fields are restored first.
        /// </summary>
        [CLSCompliant(false)]
        protected LinkLossToHighForMeasurementTypeLinkReport(ISerializationInfo info, StreamingContext context) : base(info, context)
        {
            // If the key is missing, SerializationException is swallowed and the flag stays false.
            try { isOlxPonConnect = info.GetBoolean("isOlxPonConnect"); }
            catch (SerializationException) { }
        }

        /// <summary>
        /// The key must match the deserialization constructor and Data.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("isOlxPonConnect", isOlxPonConnect);
        }
        #endregion

        #region LinkReport Members

        public override string Title
        {
            // The title is the same for both variants. It is formatted without arguments, so the
            // resource must not contain bare braces.
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LinkLossToHighForMeasurementTypeLinkReportTitle); }
        }

        public override string Description
        {
            get
            {
                // True uses the OLX PON Connect resource; false uses the measurement-type
                // resource.
                if (isOlxPonConnect)
                    return String.Format(CultureInfo.CurrentCulture, Resources.LinkLossToHighForOlxPonConnectLinkReportDescription);
                return String.Format(CultureInfo.CurrentCulture, Resources.LinkLossToHighForMeasurementTypeLinkReportDescription);
            }
        }

        public override LinkReportType Type
        {
            // Error severity for both variants.
            get { return LinkReportType.Error; }
        }

        /// <summary>
        /// Read-only. The flag can change only through a constructor, Data or deserialization.
        /// </summary>
        public bool IsOlxPonConnect
        {
            get { return isOlxPonConnect; }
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
                // Stores the flag under "isOlxPonConnect".
                LinkReportData data = new LinkReportData { { "isOlxPonConnect", isOlxPonConnect } };
                return data;
            }
            set
            {
                // A null dictionary leaves the flag unchanged.
                if (null == value) return;

                object o;

                // Convert.ToBoolean accepts a bool or "True"/"False"; any other string throws
                // FormatException.
                if (value.TryGetValue("isOlxPonConnect", out o))
                    isOlxPonConnect = Convert.ToBoolean(o, CultureInfo.InvariantCulture);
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
            // Appends the OLX PON Connect variant to the base list so both descriptions can be
            // produced.
            List<LinkReport> newList = base.GetAllPossibleInstanceVariations();
            newList.Add(new LinkLossToHighForMeasurementTypeLinkReport(true));
            return newList;
        }

        #endregion

    }
}
