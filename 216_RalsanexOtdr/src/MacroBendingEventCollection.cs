using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A list of <see cref="MacroBendingEvent"/> objects; Clone copies each item.
    /// </summary>
    [Serializable]
    public class MacroBendingEventCollection : Collection<MacroBendingEvent>, ICloneable
    {
        public MacroBendingEventCollection()
        {
        }

        public MacroBendingEventCollection(IList<MacroBendingEvent> list)
            : base(list)
        {
        }

        public virtual object Clone()
        {
            MacroBendingEventCollection clone = new MacroBendingEventCollection();
            foreach (MacroBendingEvent item in this.Items)
            {
                clone.Add(item == null ? null : (MacroBendingEvent)item.Clone());
            }
            return clone;
        }
    }
}
