using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr.CD
{
    /// <summary>
    /// The acquisitions of a chromatic dispersion measure, one per wavelength; Clone copies each item.
    /// </summary>
    [Serializable]
    public class CDAcquisitionDataCollection : Collection<CDAcquisitionData>, ICloneable
    {
        public virtual object Clone()
        {
            CDAcquisitionDataCollection clone = new CDAcquisitionDataCollection();
            foreach (CDAcquisitionData item in this.Items)
            {
                clone.Add(item == null ? null : (CDAcquisitionData)item.Clone());
            }
            return clone;
        }
    }
}
