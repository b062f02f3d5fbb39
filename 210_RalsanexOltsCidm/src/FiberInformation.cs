/*
 * Describes a fiber with two optional strings and supports deep copies: Clone shallow-copies
 * through MemberwiseClone, then lets CloneReferenceMembers replace any reference members.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Ralsanex.Olts.Cidm
{
    [Serializable, DataContract(Name = "CidmFiberInformation")]
    public class FiberInformation : ICloneable
    {
        /// <summary>
        /// Defaults both strings to empty; deserialization does not run this constructor, so
        /// members absent from the payload stay null.
        /// </summary>
        public FiberInformation()
        {
            FiberType = string.Empty;
            LocationDirection = string.Empty;
        }

        public virtual object Clone()
        {
            FiberInformation cloned = (FiberInformation)MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        protected virtual void CloneReferenceMembers()
        {
        }
        
        [DataMember(IsRequired = false)]
        public string FiberType { get; set; }
        [DataMember(IsRequired = false)]
        public string LocationDirection { get; set; }
    }
}
