/*
 * Holds a Level, Name and Value triple as a serializable data contract. Clone returns a memberwise
 * copy, which fully separates the copy from the source because the members are an int and two
 * strings.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [DataContract(Name="CidmIdentifier")]
    public class Identifier : System.ICloneable
    {
        
        public Identifier()
        {
        }
        
        public virtual object Clone()
        {
            Identifier clone = (Identifier)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        
        protected virtual void CloneReferenceMembers()
        {
        }
        /// <summary>
        /// Level defaults to 0, and Name and Value default to null, because the constructor sets
        /// nothing.
        /// </summary>
        [DataMember(IsRequired=false)]
        public int Level
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string Name
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string Value
        {
            get;
            set;
        }
    }
}
