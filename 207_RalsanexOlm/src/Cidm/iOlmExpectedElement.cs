/*
 * Describes an expected element by a Type string and a SplitterRatio string. Clone returns a
 * memberwise copy, which fully separates it from the source because both members are strings.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [DataContract(Name="CidmiOlmExpectedElement")]
    public class iOlmExpectedElement : System.ICloneable
    {
        
        public iOlmExpectedElement()
        {
        }
        
        public virtual object Clone()
        {
            iOlmExpectedElement clone = (iOlmExpectedElement)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        
        protected virtual void CloneReferenceMembers()
        {
        }
        /// <summary>
        /// Both members default to null because the constructor sets nothing.
        /// </summary>
        [DataMember(IsRequired=false)]
        public string Type
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string SplitterRatio
        {
            get;
            set;
        }
    }
}
