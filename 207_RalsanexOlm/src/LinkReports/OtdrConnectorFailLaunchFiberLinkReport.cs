/*
 * Information-severity link report with one flag, multipleOutputPorts, that picks which of two
 * localized descriptions is shown. The constructor, the serialization constructor, GetObjectData
 * and the Data bag all use the same key string, so all four must change together.
 */
using System;
using System.Globalization;

using Ralsanex.Kernos;
using Convert = System.Convert;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class OtdrConnectorFailLaunchFiberLinkReport : LinkReport
    {
        bool multipleOutputPorts;

        public OtdrConnectorFailLaunchFiberLinkReport() : base() { }
        public OtdrConnectorFailLaunchFiberLinkReport(bool multipleOutputPorts) : base()
        {
            this.multipleOutputPorts = multipleOutputPorts;
        }

        [CLSCompliant(false)]
        protected OtdrConnectorFailLaunchFiberLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // If reading the entry throws SerializationException, as when the stream has no such
            // value, the flag keeps its default of false and the single-port description is used.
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

        public override string Title { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.OtdrConnectorFailLaunchFiberLinkReportTitle); } }
        /// <summary>
        /// true selects the multi-port resource and false the single-port one; neither is given
        /// format arguments.
        /// </summary>
        public override string Description { get { return string.Format(CultureInfo.CurrentCulture, (multipleOutputPorts ? Properties.Resources.OtdrConnectorFailMultiPortsLaunchFiberLinkReportDescription : Properties.Resources.OtdrConnectorFailLaunchFiberLinkReportDescription)); } }
        public override LinkReportType Type { get { return LinkReportType.Information; } }

        [System.Xml.Serialization.XmlIgnore]
        public override LinkReportData Data
        {
            // A new bag is built on every read, so editing the returned object does not change
            // this report.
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
                // A null bag or one without the key leaves the flag unchanged. A value such as the
                // string "True" or a nonzero number converts to true.
                if (value != null)
                {
                    if (value.TryGetValue("multipleOutputPorts", out obj))
                        this.multipleOutputPorts = Convert.ToBoolean(obj, CultureInfo.InvariantCulture);
                }
            }
        }

        public bool MultipleOutputPorts { get { return this.multipleOutputPorts; } }
    }
}
