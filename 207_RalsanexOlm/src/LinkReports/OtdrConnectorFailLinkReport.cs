/*
 * Error-severity link report with one flag, multipleOutputPorts, that chooses between a
 * single-port and a multi-port description. The flag comes in through the constructor, the
 * serialization constructor or the Data setter, and goes out through GetObjectData and the Data
 * getter under one shared key. GetAllPossibleInstanceVariations adds the multi-port form to the
 * variants the base class lists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Ralsanex.Kernos;
using Convert = System.Convert;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class OtdrConnectorFailLinkReport : LinkReport
    {
        bool multipleOutputPorts;

        public OtdrConnectorFailLinkReport() : base() { }
        public OtdrConnectorFailLinkReport(bool multipleOutputPorts) : base()
        {
            this.multipleOutputPorts = multipleOutputPorts;
        }

        [CLSCompliant(false)]
        protected OtdrConnectorFailLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // A SerializationException while reading the flag is swallowed, leaving it false, so
            // streams without this entry still deserialize.
            try { this.multipleOutputPorts = info.GetBoolean("multipleOutputPorts"); }
            catch (System.Runtime.Serialization.SerializationException) { }
        }

        #region ISerializable Members

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The base state is written first and this entry is added after it. The key must match
            // the one read in the serialization constructor.
            base.GetObjectData(info, context);
            info.AddValue("multipleOutputPorts", this.multipleOutputPorts);
        }

        #endregion

        public override string Title { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.OtdrConnectorFailLinkReportTitle); } }
        public override string Description { get { return string.Format(CultureInfo.CurrentCulture, (multipleOutputPorts ? Properties.Resources.OtdrConnectorFailMultiPortsLinkReportDescription : Properties.Resources.OtdrConnectorFailLinkReportDescription)); } }
        public override LinkReportType Type { get { return LinkReportType.Error; } }

        [System.Xml.Serialization.XmlIgnore]
        public override LinkReportData Data
        {
            get
            {
                var data = new LinkReportData
                {           
                    { "multipleOutputPorts", this.multipleOutputPorts },
                };
                return data;
            }
            set
            {
                object obj;
                if (value != null)
                {
                    // A missing key leaves the flag as it was. A present value goes through
                    // Convert.ToBoolean, so 1 becomes true and 0 becomes false.
                    if (value.TryGetValue("multipleOutputPorts", out obj))
                        this.multipleOutputPorts = Convert.ToBoolean(obj, CultureInfo.InvariantCulture);
                }
            }
        }

        public bool MultipleOutputPorts { get { return this.multipleOutputPorts; } }

        public override List<LinkReport> GetAllPossibleInstanceVariations()
        {
            // Appends a true-flag instance to whatever the base returns, so the multi-port
            // description is among the listed variations.
            List<LinkReport> linkReports = base.GetAllPossibleInstanceVariations();
            linkReports.Add(new OtdrConnectorFailLinkReport(true));
            return linkReports;
        }
    }
}
