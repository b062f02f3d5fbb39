using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr.Threshold.Standard
{
    /// <summary>
    /// A list of <see cref="ThresholdValue"/> objects; Clone copies each item.
    /// </summary>
    [Serializable]
    public partial class ThresholdValueCollection : Collection<ThresholdValue>, ICloneable
    {
        public ThresholdValueCollection()
        {
        }

        public ThresholdValueCollection(IList<ThresholdValue> list)
            : base(list)
        {
        }

        public virtual object Clone()
        {
            ThresholdValueCollection clone = new ThresholdValueCollection();
            foreach (ThresholdValue item in this.Items)
            {
                clone.Add(item == null ? null : (ThresholdValue)item.Clone());
            }
            return clone;
        }
    }
}
