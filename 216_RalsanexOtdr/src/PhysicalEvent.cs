using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A localized event of a trace (splice, connector, end of fiber...). The cursors delimit it:
    /// the sub-cursors a and b bound the backscatter fits on each side, the cursors A and B the event
    /// itself; each is kept both as a distance and as a sample index. Loss and reflectance are in dB,
    /// NaN while not measured.
    /// </summary>
    [Serializable]
    public partial class PhysicalEvent : Event
    {
        private List<SubEvent> subEvents = new List<SubEvent>();

        public PhysicalEvent()
        {
            this.Loss = double.NaN;
            this.Reflectance = double.NaN;
            this.CurveLevel = double.NaN;
            this.LocalNoise = double.NaN;
            this.PeakReflectionToRbs = double.NaN;
            this.PeakLevel = double.NaN;
        }

        public double CursorA { get; set; }
        public double CursorB { get; set; }
        public double SubCursorA { get; set; }
        public double SubCursorB { get; set; }
        public int CursorAIndex { get; set; }
        public int CursorBIndex { get; set; }
        public int SubCursorAIndex { get; set; }
        public int SubCursorBIndex { get; set; }

        /// <summary>Level of the trace at the event, in dB.</summary>
        public double CurveLevel { get; set; }
        public double LocalNoise { get; set; }
        public double Reflectance { get; set; }
        public double PeakReflectionToRbs { get; set; }

        /// <summary>Level of the reflection peak, linear; the simulator scales it with its gain.</summary>
        public double PeakLevel { get; set; }

        /// <summary>Split ratio (1xN) of a splitter event; 0 otherwise.</summary>
        public int SplitterRatio { get; set; }

        public ReflectanceType ReflectanceType { get; set; }

        /// <summary>The events the analysis found merged in this one.</summary>
        public List<SubEvent> SubEvents
        {
            get { return this.subEvents; }
            set { this.subEvents = value; }
        }

        /// <summary>
        /// The loss (dB) as a power ratio, incoming over outgoing power: 10^(Loss/10), so 3 dB gives
        /// about 2 and a gain (negative loss) less than 1; 1 for an event without loss. The
        /// simulation divides the power crossing the event by it.
        /// </summary>
        [XmlIgnore]
        public double LossLinear
        {
            get { return double.IsNaN(this.Loss) ? 1.0 : Math.Pow(10.0, this.Loss / 10.0); }
        }

        /// <summary>The reflectance (dB) as a power ratio; 0 for an event without reflectance.</summary>
        [XmlIgnore]
        public double ReflectanceLinear
        {
            get { return double.IsNaN(this.Reflectance) ? 0.0 : Math.Pow(10.0, this.Reflectance / 10.0); }
        }

        public override object Clone()
        {
            PhysicalEvent clone = (PhysicalEvent)base.Clone();
            if (this.subEvents != null)
            {
                clone.subEvents = this.subEvents.ConvertAll(subEvent => subEvent == null ? null : (SubEvent)subEvent.Clone());
            }
            return clone;
        }
    }
}
