using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr.Pmd
{
    /// <summary>
    /// The frequencies acquired within one state of polarization; Clone copies each item.
    /// </summary>
    [Serializable]
    public class PmdAcquisitionDataCollection : Collection<PmdAcquisitionData>, ICloneable
    {
        public virtual object Clone()
        {
            PmdAcquisitionDataCollection clone = new PmdAcquisitionDataCollection();
            foreach (PmdAcquisitionData item in this.Items)
            {
                clone.Add(item == null ? null : (PmdAcquisitionData)item.Clone());
            }
            return clone;
        }
    }
}
