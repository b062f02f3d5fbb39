/*
 * Holds one result of an element: loss, reflectance and curve level as text, verdicts for loss and
 * reflectance, an optional Deviation, and optional AB and BA members of type
 * iOlmElementUnidirResult. The three optional members are left out of serialized output when null.
 * Clone copies the object memberwise before giving the copy its own Deviation, AB and BA.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [DataContract(Name="CidmiOlmElementResult")]
    public class iOlmElementResult : System.ICloneable
    {
        
        /// <summary>
        /// Backing fields for AB and BA. Both start null, and a null one stays null through cloning
        /// and is not written on serialization.
        /// </summary>
        private iOlmElementUnidirResult ab;
        
        private iOlmElementUnidirResult ba;
        
        public iOlmElementResult()
        {
        }
        
        /// <summary>
        /// Calls CloneReferenceMembers on the copy, not on this instance, so the source keeps its
        /// own child objects.
        /// </summary>
        public virtual object Clone()
        {
            iOlmElementResult clone = (iOlmElementResult)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        
        /// <summary>
        /// AB and BA are copied so the clone owns them. Deviation is copied here as well, so the clone
        /// and the source each own their Deviation object.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // Goes through the property because Deviation is an auto-property with no named field.
            // The value read here is the one the memberwise copy shares with the source until it
            // is replaced.
            if ((this.Deviation != null))
            {
                this.Deviation = ((iOlmElementDeviation)(this.Deviation.Clone()));
            }
            if ((this.ab != null))
            {
                this.ab = ((iOlmElementUnidirResult)(this.ab.Clone()));
            }
            if ((this.ba != null))
            {
                this.ba = ((iOlmElementUnidirResult)(this.ba.Clone()));
            }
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
        public string CurveLevel
        {
            get;
            set;
        }
        /// <summary>
        /// Omitted from the output when null. Cloning copies it rather than sharing it.
        /// </summary>
        [DataMember(IsRequired=false, EmitDefaultValue=false)]
        public iOlmElementDeviation Deviation
        {
            get;
            set;
        }
        [DataMember(IsRequired=false, EmitDefaultValue=false)]
        public iOlmElementUnidirResult AB
        {
            get
            {
                return this.ab;
            }
            set
            {
                this.ab = value;
            }
        }
        [DataMember(IsRequired=false, EmitDefaultValue=false)]
        public iOlmElementUnidirResult BA
        {
            get
            {
                return this.ba;
            }
            set
            {
                this.ba = value;
            }
        }
    }
}
