/*
 * Describes a custom element by name, basic type and a count used for maximum link loss, as a
 * serializable data contract. Clone returns a memberwise copy, which needs no further work because
 * every member is a string or an int.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [DataContract(Name="CidmiOlmCustomElement")]
    public class iOlmCustomElement : System.ICloneable
    {
        
        public iOlmCustomElement()
        {
        }
        
        public virtual object Clone()
        {
            iOlmCustomElement clone = (iOlmCustomElement)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        
        protected virtual void CloneReferenceMembers()
        {
        }
        [DataMember(IsRequired=false)]
        public string Name
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string BasicType
        {
            get;
            set;
        }
        /// <summary>
        /// Defaults to 0 when it is never set or is missing from deserialized input.
        /// </summary>
        [DataMember(IsRequired=false)]
        public int NumberUsedForMaximumLinkLoss
        {
            get;
            set;
        }
    }
}
