using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A list of <see cref="MinimumRecoveryTime"/> objects; Clone copies each item.
    /// </summary>
    [Serializable]
    public class MinimumRecoveryTimeCollection : Collection<MinimumRecoveryTime>, ICloneable
    {
        public MinimumRecoveryTimeCollection()
        {
        }

        public MinimumRecoveryTimeCollection(IList<MinimumRecoveryTime> list)
            : base(list)
        {
        }

        public virtual object Clone()
        {
            MinimumRecoveryTimeCollection clone = new MinimumRecoveryTimeCollection();
            foreach (MinimumRecoveryTime item in this.Items)
            {
                clone.Add(item == null ? null : (MinimumRecoveryTime)item.Clone());
            }
            return clone;
        }
    }
}
