using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Ralsanex.Seda
{
    /// <summary>
    /// Class of SopAcquisition
    /// </summary>
    [Serializable]
    public class SopAcquisition : ICloneable, Kernos.ISerializableInfo
    {
        private PmdAcquisitionDataCollection pmdAcquisitionDatas;
        private double snrSsa;
        private double snrT;
        private bool isRejected;

        /// <summary>
        /// SopAcquisition Constructor
        /// </summary>
        public SopAcquisition()
        {
            // The collection is created here because the PmdAcquisitionDatas setter never accepts
            // null.
            this.pmdAcquisitionDatas = new PmdAcquisitionDataCollection();
        }

        /// <summary>
        /// SopAcquisition deserialization constructor, called when object is deserealized
        /// </summary>
        /// <param name="info">info of the creation</param>
        /// <param name="context">context of the creation</param>
        [CLSCompliant(false)]
        [DebuggerNonUserCode]
        protected SopAcquisition(Kernos.ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new System.ArgumentNullException("info");
            }

            // Only the acquisition data is restored. SnrSsa, SnrT and IsRejected come back as
            // their default values after deserialization.
            this.pmdAcquisitionDatas = (PmdAcquisitionDataCollection)info.GetValue("pmdAcquisitionDatas", typeof(PmdAcquisitionDataCollection));
        }

        /// <summary>
        /// GetObjectData
        /// </summary>
        /// <param name="info">info of the process</param>
        /// <param name="context">context of the process</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(Kernos.ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new System.ArgumentNullException("info");
            }

            // This key must match the one read in the deserialization constructor.
            info.AddValue("pmdAcquisitionDatas", this.pmdAcquisitionDatas);
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns>returns a clone</returns>
        public virtual object Clone()
        {
            // MemberwiseClone copies the SNR values and the rejection flag. CloneReferenceMembers
            // then gives the copy its own data collection.
            SopAcquisition clone = (SopAcquisition)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Clone reference members
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (this.pmdAcquisitionDatas != null)
            {
                this.pmdAcquisitionDatas = (PmdAcquisitionDataCollection)this.pmdAcquisitionDatas.Clone();
            }
        }

        /// <summary>
        /// Gets or Sets the pmdAcquisitionDatas
        /// </summary>
        public PmdAcquisitionDataCollection PmdAcquisitionDatas
        {
            get { return this.pmdAcquisitionDatas; }
            set
            {
                // Null is rejected, so code that reads PmdAcquisitionDatas can iterate it without
                // a null check.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                this.pmdAcquisitionDatas = value;
            }
        }

        /// <summary>
        /// Gets or Sets the SnrSsa
        /// </summary>
        public double SnrSsa
        {
            get { return this.snrSsa; }
            set { this.snrSsa = value; }
        }

        /// <summary>
        /// Gets or Sets the SnrT
        /// </summary>
        public double SnrT
        {
            get { return this.snrT; }
            set { this.snrT = value; }
        }

        /// <summary>
        /// Gets or Sets the IsRejected
        /// </summary>
        public bool IsRejected
        {
            get { return this.isRejected; }
            set { this.isRejected = value; }
        }

        /// <summary>
        /// Override of the 'toString()' function to return the 'snr' value
        /// </summary>
        /// <returns>the string representation of the 'snr' value</returns>
        public override string ToString()
        {
            return string.Format("SnrT:{0} SnrSsa:{1}", this.SnrT, this.SnrSsa);
        }
    }
}
