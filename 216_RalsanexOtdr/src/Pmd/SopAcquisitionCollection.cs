using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr.Pmd
{
    /// <summary>
    /// The states of polarization acquired by a PMD prescan or scan; Clone copies each item.
    /// </summary>
    [Serializable]
    public class SopAcquisitionCollection : Collection<SopAcquisition>, ICloneable
    {
        public virtual object Clone()
        {
            SopAcquisitionCollection clone = new SopAcquisitionCollection();
            foreach (SopAcquisition item in this.Items)
            {
                clone.Add(item == null ? null : (SopAcquisition)item.Clone());
            }
            return clone;
        }
    }
}
