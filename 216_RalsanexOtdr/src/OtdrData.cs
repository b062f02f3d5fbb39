using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.PowerValue;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// The content of an OTDR file: its measures (single pulse and bidirectional traces, power meter
    /// measures) and the power meter results and thresholds taken with them. The trace lists are live
    /// views of Measures.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(Trace)), XmlInclude(typeof(SinglePulseTrace)), XmlInclude(typeof(BidirectionalTrace))]
    [XmlInclude(typeof(OtdrFiberInformation)), XmlInclude(typeof(ModuleInformation)), XmlInclude(typeof(Module7000Information)),
     XmlInclude(typeof(Module7000DInformation)), XmlInclude(typeof(Module5600Information))]
    public class OtdrData : OpticalData
    {
        private OpmResultCollection opmResults = new OpmResultCollection();
        private OpmThresholdCollection opmThresholds = new OpmThresholdCollection();
        private string saveSoftwareVersion = string.Empty;

        /// <summary>The traces of any kind but bidirectional.</summary>
        [XmlIgnore]
        public TraceCollection OtdrTraces
        {
            get { return new TraceCollection(new CollectionFilter<Trace>(this.Measures)); }
        }

        [XmlIgnore]
        public SinglePulseTraceCollection SinglePulseTraces
        {
            get { return new SinglePulseTraceCollection(new CollectionFilter<SinglePulseTrace>(this.Measures)); }
        }

        [XmlIgnore]
        public BidirectionalTraceCollection BidirectionalTraces
        {
            get { return new BidirectionalTraceCollection(new CollectionFilter<BidirectionalTrace>(this.Measures)); }
        }

        public OpmResultCollection OpmResults
        {
            get { return this.opmResults; }
            set { this.opmResults = value; }
        }

        public OpmThresholdCollection OpmThresholds
        {
            get { return this.opmThresholds; }
            set { this.opmThresholds = value; }
        }

        /// <summary>Version of the software that saved the file.</summary>
        public string SaveSoftwareVersion
        {
            get { return this.saveSoftwareVersion; }
            set { this.saveSoftwareVersion = value ?? string.Empty; }
        }

        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
            this.opmResults = this.opmResults == null ? null : (OpmResultCollection)this.opmResults.Clone();
            this.opmThresholds = this.opmThresholds == null ? null : (OpmThresholdCollection)this.opmThresholds.Clone();
        }
    }
}
