using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A list of <see cref="BidirectionalPhysicalEvent"/> objects; Clone copies each item.
    /// </summary>
    [Serializable]
    public class BidirectionalPhysicalEventCollection : Collection<BidirectionalPhysicalEvent>, ICloneable
    {
        public BidirectionalPhysicalEventCollection()
        {
        }

        public BidirectionalPhysicalEventCollection(IList<BidirectionalPhysicalEvent> list)
            : base(list)
        {
        }

        public virtual object Clone()
        {
            BidirectionalPhysicalEventCollection clone = new BidirectionalPhysicalEventCollection();
            foreach (BidirectionalPhysicalEvent item in this.Items)
            {
                clone.Add(item == null ? null : (BidirectionalPhysicalEvent)item.Clone());
            }
            return clone;
        }
    }
}
