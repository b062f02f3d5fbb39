/*
 * Holds the result for one direction of an element, loss and reflectance as text with a Verdict
 * for each. iOlmElementResult uses it for its AB and BA members.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [DataContract(Name="CidmiOlmElementUnidirResult")]
    public class iOlmElementUnidirResult : System.ICloneable
    {
        
        public iOlmElementUnidirResult()
        {
        }
        
        public virtual object Clone()
        {
            iOlmElementUnidirResult clone = (iOlmElementUnidirResult)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        
        /// <summary>
        /// Adds nothing to the memberwise copy, so the clone has the same four values as the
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
    }
}
