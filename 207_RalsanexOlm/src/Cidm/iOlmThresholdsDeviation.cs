using System;
using System.Runtime.Serialization;
using Ralsanex.Otdr;

namespace Ralsanex.Olm.Cidm
{
    /// <summary>
    /// Deviation thresholds for link loss and element loss. Either one may be null, and the setters
    /// accept null.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CidmiOlmThresholdsDeviation")]
    public class iOlmThresholdsDeviation : ICloneable
    {
        private Threshold linkLoss;
        private Threshold elementLoss;

        ///<summary>Default iOlmThresholdsDeviation constructor.</summary>
        public iOlmThresholdsDeviation()
        {
        }

        #region " ICloneable Members "

        ///<summary>
        /// Creates a shallow copy of the current Object.
        ///</summary>
        ///<returns>Cloned Object</returns>
        ///<remarks>Use Clone when a shallow copy of an Object is sufficient for your needs.</remarks>
        public virtual object Clone()
        {
            iOlmThresholdsDeviation cloned = (iOlmThresholdsDeviation)this.MemberwiseClone();

            cloned.CloneReferenceMembers();

            return cloned;
        }

        ///<summary>
        /// Clones all the members that are reference members.
        ///</summary>
        protected virtual void CloneReferenceMembers()
        {
            // Each threshold is cloned only when set, so a null on the source stays null on the
            // copy.
            if (this.linkLoss != null)
            {
                this.linkLoss = (Threshold)this.linkLoss.Clone();
            }
            if (this.elementLoss != null)
            {
                this.elementLoss = (Threshold)this.elementLoss.Clone();
            }
        }

        #endregion

        [DataMember(IsRequired = false)]
        public Threshold LinkLoss
        {
            get
            {
                return this.linkLoss;
            }
            set
            {
                this.linkLoss = value;
            }
        }

        [DataMember(IsRequired = false)]
        public Threshold ElementLoss
        {
            get
            {
                return this.elementLoss;
            }
            set
            {
                this.elementLoss = value;
            }
        }
    }
}
