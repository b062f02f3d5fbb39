/*
 * Holds three strings, Wavelength, Ior and Rbs, in a serializable data contract. Clone returns a
 * memberwise copy, which needs nothing more because every member is a string.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [DataContract(Name="CidmiOlmFiberProperties")]
    public class iOlmFiberProperties : System.ICloneable
    {
        
        public iOlmFiberProperties()
        {
        }
        
        public virtual object Clone()
        {
            iOlmFiberProperties clone = (iOlmFiberProperties)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        
        /// <summary>
        /// Empty because copying three string references already leaves the clone independent of
        /// its source.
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
        public string Ior
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string Rbs
        {
            get;
            set;
        }
    }
}
