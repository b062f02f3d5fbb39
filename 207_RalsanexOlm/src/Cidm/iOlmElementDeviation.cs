/*
 * Holds deviation values for an element as text, each with its own Verdict: loss, reflectance, and
 * the loss of the previous fiber section. It is a serializable data contract.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [DataContract(Name="CidmiOlmElementDeviation")]
    public class iOlmElementDeviation : System.ICloneable
    {
        
        public iOlmElementDeviation()
        {
        }
        
        public virtual object Clone()
        {
            iOlmElementDeviation clone = (iOlmElementDeviation)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        
        /// <summary>
        /// Adds nothing after MemberwiseClone, so a clone carries the same six values as its
        /// source.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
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
        [DataMember(IsRequired=false)]
        public string Reflectance
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public Verdict ReflectanceVerdict
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string PreviousFiberSectionLoss
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public Verdict PreviousFiberSectionLossVerdict
        {
            get;
            set;
        }
    }
}
