using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Pmd
{
    /// <summary>
    /// The frequencies acquired within one state of polarization; Clone copies each item.
    /// </summary>
    [Serializable]
    public class PmdAcquisitionDataCollection : Collection<PmdAcquisitionData>, ICloneable, ISerializableInfo
    {
        public PmdAcquisitionDataCollection()
        {
        }

        /// <summary>The items GetObjectData wrote.</summary>
        [CLSCompliant(false)]
        protected PmdAcquisitionDataCollection(ISerializationInfo info, StreamingContext context)
        {
            foreach (PmdAcquisitionData item in (PmdAcquisitionData[])info.GetValue("items", typeof(PmdAcquisitionData[])))
            {
                this.Add(item);
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            PmdAcquisitionData[] items = new PmdAcquisitionData[this.Count];
            this.CopyTo(items, 0);
            info.AddValue("items", items);
        }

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
