using System;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// An event merged into a physical event (for example a reflection inside a splice's dead zone).
    /// Loss and reflectance are in dB, NaN while not measured.
    /// </summary>
    [Serializable]
    public partial class SubEvent : ICloneable
    {
        public SubEvent()
        {
            this.Loss = double.NaN;
            this.Reflectance = double.NaN;
            this.PeakLevel = double.NaN;
        }

        /// <summary>A sub-event standing where the given physical event stands, with its kind and values.</summary>
        public SubEvent(PhysicalEvent physicalEvent)
            : this()
        {
            this.Position = physicalEvent.Position;
            this.Type = physicalEvent.Type;
            this.Status = physicalEvent.Status;
            this.PositionIndex = physicalEvent.CursorAIndex;
            this.Loss = physicalEvent.Loss;
            this.Reflectance = physicalEvent.Reflectance;
            this.PeakLevel = physicalEvent.PeakLevel;
        }

        public double Position { get; set; }
        public EventType Type { get; set; }
        public EventStatus Status { get; set; }
        public int PositionIndex { get; set; }
        public int PeakPositionIndex { get; set; }
        public double PeakPosition { get; set; }
        public double Loss { get; set; }
        public double Reflectance { get; set; }
        public double PeakLevel { get; set; }

        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
