using System;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A fiber section of a bidirectional trace: the section as seen from A (EventAB) and from B
    /// (EventBA), and their mean.
    /// </summary>
    [Serializable]
    public class BidirectionalFiberSection : FiberSection
    {
        public Event EventAB { get; set; }

        public Event EventBA { get; set; }

        public override object Clone()
        {
            BidirectionalFiberSection clone = (BidirectionalFiberSection)base.Clone();
            clone.EventAB = this.EventAB == null ? null : (Event)this.EventAB.Clone();
            clone.EventBA = this.EventBA == null ? null : (Event)this.EventBA.Clone();
            return clone;
        }
    }
}
