/*
 * Information-severity link report with one flag, multipleOutputPorts, that chooses the
 * single-port or multi-port description. The flag is written by GetObjectData and the Data getter
 * and read back by the serialization constructor and the Data setter, all under a single key.
 * GetAllPossibleInstanceVariations adds the multi-port instance to the base list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Ralsanex.Kernos;
using Convert = System.Convert;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class OtdrConnectorWarningLinkReport : LinkReport
    {
        /// <summary>
        /// Defaults to false, which is also its value after deserializing a stream that lacks the
        /// entry.
        /// </summary>
        bool multipleOutputPorts;

        public OtdrConnectorWarningLinkReport() : base() { }
        public OtdrConnectorWarningLinkReport(bool multipleOutputPorts) : base()
        {
            this.multipleOutputPorts = multipleOutputPorts;
        }

        [CLSCompliant(false)]
        protected OtdrConnectorWarningLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Only SerializationException is caught here; any other exception still propagates to
            // the caller.
            try { this.multipleOutputPorts = info.GetBoolean("multipleOutputPorts"); }
            catch (System.Runtime.Serialization.SerializationException) { }
        }

        #region ISerializable Members

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("multipleOutputPorts", this.multipleOutputPorts);
        }

        #endregion

        public override string Title { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.OtdrConnectorWarningLinkReportTitle); } }
        public override string Description { get { return string.Format(CultureInfo.CurrentCulture, (multipleOutputPorts ? Properties.Resources.OtdrConnectorWarningMultiPortsLinkReportDescription : Properties.Resources.OtdrConnectorWarningLinkReportDescription)); } }
        public override LinkReportType Type { get { return LinkReportType.Information; } }

        [System.Xml.Serialization.XmlIgnore]
        public override LinkReportData Data
        {
            get
            {
                // A fresh one-entry bag is built on every read.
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
                    // Convert.ToBoolean with the invariant culture accepts a bool, a number such
                    // as 0 or 1, or the strings "True" and "False" in any letter case.
                    if (value.TryGetValue("multipleOutputPorts", out obj))
                        this.multipleOutputPorts = Convert.ToBoolean(obj, CultureInfo.InvariantCulture);
                }
            }
        }

        public bool MultipleOutputPorts { get { return this.multipleOutputPorts; } }

        public override List<LinkReport> GetAllPossibleInstanceVariations()
        {
            // Appends a true-flag instance after whatever the base returns.
            List<LinkReport> linkReports = base.GetAllPossibleInstanceVariations();
            linkReports.Add(new OtdrConnectorWarningLinkReport(true));
            return linkReports;
        }
    }
}
