using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A list of <see cref="Trace"/> objects; Clone copies each item.
    /// </summary>
    [Serializable]
    public class TraceCollection : Collection<Trace>, ICloneable
    {
        public TraceCollection()
        {
        }

        public TraceCollection(IList<Trace> list)
            : base(list)
        {
        }

        public virtual object Clone()
        {
            TraceCollection clone = new TraceCollection();
            foreach (Trace item in this.Items)
            {
                clone.Add(item == null ? null : (Trace)item.Clone());
            }
            return clone;
        }
    }
}
