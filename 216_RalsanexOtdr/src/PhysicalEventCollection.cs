using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A list of <see cref="PhysicalEvent"/> objects; Clone copies each item.
    /// </summary>
    [Serializable]
    public class PhysicalEventCollection : Collection<PhysicalEvent>, ICloneable
    {
        public PhysicalEventCollection()
        {
        }

        public PhysicalEventCollection(IList<PhysicalEvent> list)
            : base(list)
        {
        }

        public virtual object Clone()
        {
            PhysicalEventCollection clone = new PhysicalEventCollection();
            foreach (PhysicalEvent item in this.Items)
            {
                clone.Add(item == null ? null : (PhysicalEvent)item.Clone());
            }
            return clone;
        }
    }
}
