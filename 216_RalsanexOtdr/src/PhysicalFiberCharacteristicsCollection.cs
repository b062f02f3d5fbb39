using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A list of <see cref="PhysicalFiberCharacteristics"/> objects; Clone copies each item.
    /// </summary>
    [Serializable]
    public class PhysicalFiberCharacteristicsCollection : Collection<PhysicalFiberCharacteristics>, ICloneable
    {
        public PhysicalFiberCharacteristicsCollection()
        {
        }

        public PhysicalFiberCharacteristicsCollection(IList<PhysicalFiberCharacteristics> list)
            : base(list)
        {
        }

        public virtual object Clone()
        {
            PhysicalFiberCharacteristicsCollection clone = new PhysicalFiberCharacteristicsCollection();
            foreach (PhysicalFiberCharacteristics item in this.Items)
            {
                clone.Add(item == null ? null : (PhysicalFiberCharacteristics)item.Clone());
            }
            return clone;
        }
    }
}
