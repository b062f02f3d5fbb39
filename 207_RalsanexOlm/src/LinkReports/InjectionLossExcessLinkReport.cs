/*
 * Carries one value, an excess loss in dB, and turns it into an Information-level link report
 * whose description embeds that value through Formatter.FormatLoss. The value comes in through the
 * one-argument constructor, the Data setter or the serialization constructor. It goes out through
 * GetObjectData, the Data getter and ExcessLoss. All of these paths use the key "excessLoss", so
 * renaming it in one place breaks round-trips through the others.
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
    /// This report indicates that the selected launch fiber has too much connector loss, where the connector
    /// is between the OTDR(OLM Unit)/OLX and the Launch Fiber.
    /// </summary>
    [Serializable]
    public class InjectionLossExcessLinkReport : LinkReport
    {
        #region Member Variables
        /// <summary>
        /// Stays 0 when the parameterless constructor is used and nothing later assigns it.
        /// </summary>
        private double excessLoss;
        #endregion

        public InjectionLossExcessLinkReport()
        {
        }

        public InjectionLossExcessLinkReport(double excessLoss)
        {
            this.excessLoss = excessLoss;
        }

        #region ISerializable Members
        [CLSCompliant(false)]
        protected InjectionLossExcessLinkReport(ISerializationInfo info, StreamingContext context) : base(info, context)
        {
            // If the read throws a SerializationException, the report still deserializes and the
            // field stays 0, so a stream lacking the entry shows a zero loss.
            try { excessLoss = info.GetDouble("excessLoss"); }
            catch (SerializationException) { }
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // Base data is written first so the base class state travels with the report; the key
            // written here must match the one read in the protected constructor.
            base.GetObjectData(info, context);
            info.AddValue("excessLoss", excessLoss);
        }
        #endregion

        #region LinkReport Members

        public override string Title
        {
            get
            { 
                return String.Format(CultureInfo.CurrentCulture, Resources.InjectionLossExcessLinkReportTitle); 
            }
        }

        public override string Description
        {
            get
            {
                return String.Format(CultureInfo.CurrentCulture, Resources.InjectionLossExcessLinkReportDescription,
                    Formatter.FormatLoss(excessLoss, true));
            }
        }

        public override LinkReportType Type
        {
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
                LinkReportData data = new LinkReportData();
                data.Add("excessLoss", excessLoss);
                return data;
            }
            set
            {
                object o;
                if (null != value)
                {
                    // A null dictionary, or one without the key, leaves the current value
                    // unchanged. The object is converted with invariant culture, so a string such
                    // as "1.5" reads as 1.5 whatever the machine's culture.
                    if (value.TryGetValue("excessLoss", out o))
                        excessLoss = Convert.ToDouble(o, CultureInfo.InvariantCulture);
                }
            }
        }

        #endregion

        #region Properties

        [UnitAttribute(Unit.dB)]
        public double ExcessLoss
        {
            // Read-only; the value changes only through a constructor, the Data setter or
            // deserialization.
            get { return excessLoss; }
        }
        #endregion

    }
}
