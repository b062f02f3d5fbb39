using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A list of <see cref="BidirectionalTrace"/> objects; Clone copies each item.
    /// </summary>
    [Serializable]
    public class BidirectionalTraceCollection : Collection<BidirectionalTrace>, ICloneable
    {
        public BidirectionalTraceCollection()
        {
        }

        public BidirectionalTraceCollection(IList<BidirectionalTrace> list)
            : base(list)
        {
        }

        public virtual object Clone()
        {
            BidirectionalTraceCollection clone = new BidirectionalTraceCollection();
            foreach (BidirectionalTrace item in this.Items)
            {
                clone.Add(item == null ? null : (BidirectionalTrace)item.Clone());
            }
            return clone;
        }
    }
}
