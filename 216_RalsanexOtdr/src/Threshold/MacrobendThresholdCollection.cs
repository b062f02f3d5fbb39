using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr.Threshold
{
    /// <summary>
    /// A list of <see cref="MacrobendThreshold"/> objects; Clone copies each item.
    /// </summary>
    [Serializable]
    public class MacrobendThresholdCollection : Collection<MacrobendThreshold>, ICloneable
    {
        public MacrobendThresholdCollection()
        {
        }

        public MacrobendThresholdCollection(IList<MacrobendThreshold> list)
            : base(list)
        {
        }

        public virtual object Clone()
        {
            MacrobendThresholdCollection clone = new MacrobendThresholdCollection();
            foreach (MacrobendThreshold item in this.Items)
            {
                clone.Add(item == null ? null : (MacrobendThreshold)item.Clone());
            }
            return clone;
        }
    }
}
