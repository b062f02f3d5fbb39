/*
 * Holds a fiber type string and a LocationDirection as a serializable data contract, both optional
 * on deserialization; Clone makes a memberwise copy with nothing further to copy.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [DataContract(Name="CidmFiberInformation")]
    public class FiberInformation : System.ICloneable
    {
        
        public FiberInformation()
        {
            
            // FiberType starts as an empty string rather than null for objects built in code.
            // DataContractSerializer skips constructors, so a deserialized instance with no
            // FiberType member holds null.
            this.FiberType = string.Empty;
        }
        
        public virtual object Clone()
        {
            FiberInformation clone = (FiberInformation)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        
        protected virtual void CloneReferenceMembers()
        {
        }
        [DataMember(IsRequired=false)]
        public string FiberType
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public LocationDirection LocationDirection
        {
            get;
            set;
        }
    }
}
