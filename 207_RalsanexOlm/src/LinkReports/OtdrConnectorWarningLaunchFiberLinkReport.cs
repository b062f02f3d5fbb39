/*
 * Information-severity link report with one flag, multipleOutputPorts, that switches the
 * description between a single-port and a multi-port resource. The flag is set at construction,
 * restored from a serialized stream, or replaced through the Data setter. GetObjectData and the
 * Data getter write it back out. All of these share one key string, which must stay identical.
 * GetAllPossibleInstanceVariations adds the multi-port form to the base list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Ralsanex.Kernos;
using Convert = System.Convert;

namespace Ralsanex.Olm.LinkReports
{
    [Serializable]
    public class OtdrConnectorWarningLaunchFiberLinkReport : LinkReport
    {
        bool multipleOutputPorts;

        public OtdrConnectorWarningLaunchFiberLinkReport() : base() { }
        public OtdrConnectorWarningLaunchFiberLinkReport(bool multipleOutputPorts) : base ()
        {
            this.multipleOutputPorts = multipleOutputPorts;
        }

        [CLSCompliant(false)]
        protected OtdrConnectorWarningLaunchFiberLinkReport(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Any SerializationException while reading the entry is ignored, so a stream without
            // it yields a report with the flag false.
            try { this.multipleOutputPorts = info.GetBoolean("multipleOutputPorts"); }
            catch (System.Runtime.Serialization.SerializationException) { }
        }

        #region ISerializable Members

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Written after the base data, under the same key the serialization constructor reads.
            info.AddValue("multipleOutputPorts", this.multipleOutputPorts);
        }

        #endregion

        public override string Title { get { return string.Format(CultureInfo.CurrentCulture, Properties.Resources.OtdrConnectorWarningLaunchFiberLinkReportTitle); } }
        public override string Description
        {
            get
            {
                // Written as if/else rather than a ternary; neither branch passes format
                // arguments.
                if (multipleOutputPorts)
                    return string.Format(CultureInfo.CurrentCulture, Properties.Resources.OtdrConnectorWarningMultiPortsLaunchFiberLinkReportDescription);
                else
                    return string.Format(CultureInfo.CurrentCulture, Properties.Resources.OtdrConnectorWarningLaunchFiberLinkReportDescription); 
            }
        }
        public override LinkReportType Type { get { return LinkReportType.Information; } }

        [System.Xml.Serialization.XmlIgnore]
        public override LinkReportData Data
        {
            get
            {
                // Rebuilt on each read, so the returned bag is a snapshot and changing it has no
                // effect until it is passed back through the setter.
                var data = new LinkReportData();
                data.Add("multipleOutputPorts", this.multipleOutputPorts);
                return data;
            }
            set
            {
                object obj;
                if (value != null)
                {
                    // Only this one key is read; other keys in the bag are ignored, and a null bag
                    // changes nothing.
                    if (value.TryGetValue("multipleOutputPorts", out obj))
                        this.multipleOutputPorts = Convert.ToBoolean(obj, CultureInfo.InvariantCulture);
                }
            }
        }

        public bool MultipleOutputPorts { get { return this.multipleOutputPorts; } }

        public override List<LinkReport> GetAllPossibleInstanceVariations()
        {
            List<LinkReport> linkReports = base.GetAllPossibleInstanceVariations();
            linkReports.Add(new OtdrConnectorWarningLaunchFiberLinkReport(true));
            return linkReports;
        }
    }
}
