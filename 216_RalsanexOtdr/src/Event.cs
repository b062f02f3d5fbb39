using System;
using System.Xml.Serialization;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// An entry of an OTDR event table: a physical event, a fiber section, or one of their
    /// bidirectional forms. Positions and lengths are in meters.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(PhysicalEvent)), XmlInclude(typeof(FiberSection)), XmlInclude(typeof(BidirectionalPhysicalEvent)), XmlInclude(typeof(BidirectionalFiberSection))]
    public class Event : ICloneable
    {
        private string comment = string.Empty;

        public double Position { get; set; }

        public double Length { get; set; }

        public string Comment
        {
            get { return this.comment; }
            set { this.comment = value ?? string.Empty; }
        }

        /// <summary>Whether the user changed the event after the analysis.</summary>
        public bool Changed { get; set; }

        public EventStatus Status { get; set; }

        public EventType Type { get; set; }

        /// <summary>The loss of the event or section, in dB.</summary>
        public double Loss { get; set; }

        /// <summary>Free data a caller attaches to the event (the simulator's element tags); not saved.</summary>
        [XmlIgnore]
        [field: NonSerialized]
        public object Tag { get; set; }

        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
