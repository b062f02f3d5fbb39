using System;

namespace Ralsanex.Otdr.Pmd
{
    /// <summary>
    /// The acquisitions made in one state of polarization (SOP) of a PMD measure.
    /// </summary>
    [Serializable]
    public class SopAcquisition : ICloneable
    {
        private PmdAcquisitionDataCollection pmdAcquisitionDatas = new PmdAcquisitionDataCollection();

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
