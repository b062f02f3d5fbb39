using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Pmd
{
    /// <summary>
    /// The states of polarization acquired by a PMD prescan or scan; Clone copies each item.
    /// </summary>
    [Serializable]
    public class SopAcquisitionCollection : Collection<SopAcquisition>, ICloneable, ISerializableInfo
    {
        public SopAcquisitionCollection()
        {
        }

        /// <summary>The items GetObjectData wrote.</summary>
        [CLSCompliant(false)]
        protected SopAcquisitionCollection(ISerializationInfo info, StreamingContext context)
        {
            foreach (SopAcquisition item in (SopAcquisition[])info.GetValue("items", typeof(SopAcquisition[])))
            {
                this.Add(item);
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            SopAcquisition[] items = new SopAcquisition[this.Count];
            this.CopyTo(items, 0);
            info.AddValue("items", items);
        }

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
