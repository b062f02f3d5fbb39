using System;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// An event of a bidirectional trace: the event as seen from A (EventAB) and from B (EventBA); its
    /// own values are the combination of both (mean position and loss, highest reflectance).
    /// </summary>
    [Serializable]
    public class BidirectionalPhysicalEvent : PhysicalEvent
    {
        public Event EventAB { get; set; }

        public Event EventBA { get; set; }

        public override object Clone()
        {
            BidirectionalPhysicalEvent clone = (BidirectionalPhysicalEvent)base.Clone();
            clone.EventAB = this.EventAB == null ? null : (Event)this.EventAB.Clone();
            clone.EventBA = this.EventBA == null ? null : (Event)this.EventBA.Clone();
            return clone;
        }
    }
}
