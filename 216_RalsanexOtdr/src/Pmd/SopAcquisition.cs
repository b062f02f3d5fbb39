using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Pmd
{
    /// <summary>
    /// The acquisitions made in one state of polarization (SOP) of a PMD measure.
    /// </summary>
    [Serializable]
    public class SopAcquisition : ICloneable, ISerializableInfo
    {
        private PmdAcquisitionDataCollection pmdAcquisitionDatas = new PmdAcquisitionDataCollection();

        public SopAcquisition()
        {
        }

        /// <summary>The values GetObjectData wrote (a measure saved with its intermediate data).</summary>
        [CLSCompliant(false)]
        protected SopAcquisition(ISerializationInfo info, StreamingContext context)
        {
            this.pmdAcquisitionDatas = (PmdAcquisitionDataCollection)info.GetValue("pmdAcquisitionDatas", typeof(PmdAcquisitionDataCollection));
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue("pmdAcquisitionDatas", this.pmdAcquisitionDatas);
        }

        public PmdAcquisitionDataCollection PmdAcquisitionDatas
        {
            get { return this.pmdAcquisitionDatas; }
            set { this.pmdAcquisitionDatas = value; }
        }

        public virtual object Clone()
        {
            SopAcquisition clone = (SopAcquisition)this.MemberwiseClone();
            clone.pmdAcquisitionDatas = (PmdAcquisitionDataCollection)this.pmdAcquisitionDatas?.Clone();
            return clone;
        }
    }
}
