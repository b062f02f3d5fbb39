using System;
using System.Xml.Serialization;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A fiber measured from both ends: the traces from A (TraceAB) and from B (TraceBA) and the event
    /// table that combines them, each event pairing the two directions' events within Tolerance (m).
    /// </summary>
    [Serializable]
    public class BidirectionalTrace : Measure
    {
        private EventCollection eventTable = new EventCollection();

        public BidirectionalTrace()
        {
            this.MeasureType = Umm.MeasureType.OTDR;
            this.IncludeSpanStart = true;
            this.IncludeSpanEnd = true;
        }

        public Trace TraceAB { get; set; }

        public Trace TraceBA { get; set; }

        public EventCollection EventTable
        {
            get { return this.eventTable; }
            set { this.eventTable = value; }
        }

        /// <summary>The bidirectional physical events of the event table, a live view of it.</summary>
        [XmlIgnore]
        public BidirectionalPhysicalEventCollection BidirectionalPhysicalEvents
        {
            get { return new BidirectionalPhysicalEventCollection(new CollectionFilter<BidirectionalPhysicalEvent>(this.eventTable)); }
        }

        public double Tolerance { get; set; }

        public BasicThreshold Thresholds { get; set; }
        public SinglePulseTrace.MissingDataFlags MissingData { get; set; }
        public bool IncludeSpanStart { get; set; }
        public bool IncludeSpanEnd { get; set; }

        /// <summary>The wavelength (m) of the A to B trace; NaN without one.</summary>
        [XmlIgnore]
        public double Wavelength
        {
            get
            {
                SinglePulseTrace traceAB = this.TraceAB as SinglePulseTrace;
                return traceAB == null ? double.NaN : traceAB.Wavelength;
            }
        }

        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
            this.TraceAB = this.TraceAB == null ? null : (Trace)this.TraceAB.Clone();
            this.TraceBA = this.TraceBA == null ? null : (Trace)this.TraceBA.Clone();
            this.eventTable = this.eventTable == null ? null : (EventCollection)this.eventTable.Clone();
            this.Thresholds = this.Thresholds == null ? null : (BasicThreshold)this.Thresholds.Clone();
        }
    
        /// <summary>The number of events of the table that were found in both directions.</summary>
        [XmlIgnore]
        public int NumberOfMacthedEvents
        {
            get
            {
                int count = 0;
                foreach (BidirectionalPhysicalEvent physicalEvent in this.BidirectionalPhysicalEvents)
                {
                    if (physicalEvent.EventAB != null && physicalEvent.EventBA != null)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// A position (m) of one direction counted in the other: the B to A trace measures from the
        /// fiber's far end, so a position p is spanEnd - p there, and the conversion is its own inverse.
        /// </summary>
        public static double ConvertBidirectionalPosition(double spanEndPosition, double position)
        {
            return spanEndPosition - position;
        }
}
}
