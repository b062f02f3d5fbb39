using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.CD
{
    /// <summary>
    /// The acquisitions of a chromatic dispersion measure, one per wavelength; Clone copies each item.
    /// </summary>
    [Serializable]
    public class CDAcquisitionDataCollection : Collection<CDAcquisitionData>, ICloneable, ISerializableInfo
    {
        public CDAcquisitionDataCollection()
        {
        }

        /// <summary>The items GetObjectData wrote.</summary>
        [CLSCompliant(false)]
        protected CDAcquisitionDataCollection(ISerializationInfo info, StreamingContext context)
        {
            foreach (CDAcquisitionData item in (CDAcquisitionData[])info.GetValue("items", typeof(CDAcquisitionData[])))
            {
                this.Add(item);
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            CDAcquisitionData[] items = new CDAcquisitionData[this.Count];
            this.CopyTo(items, 0);
            info.AddValue("items", items);
        }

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
