/*
 * Holds one demarcation-section result as a serializable data contract: a wavelength, a loss value
 * as text, and a Verdict for that loss.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [DataContract(Name="CidmOlmDemarcationSectionResult")]
    public class iOlmDemarcationSectionResult : System.ICloneable
    {
        
        public iOlmDemarcationSectionResult()
        {
        }
        
        public virtual object Clone()
        {
            iOlmDemarcationSectionResult clone = (iOlmDemarcationSectionResult)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        
        /// <summary>
        /// Adds nothing to the memberwise copy, so the clone holds the same Wavelength, Loss and
        /// LossVerdict values as the source.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }
        [DataMember(IsRequired=false)]
        public string Wavelength
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string Loss
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public Verdict LossVerdict
        {
            get;
            set;
        }
    }
}
