/*
 * Holds seven optional free-text fields for a job record as a data contract. Clone relies on
 * MemberwiseClone alone, since every member is an immutable string and CloneReferenceMembers has
 * nothing to replace.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Ralsanex.Olts.Cidm
{
    [Serializable, DataContract(Name = "CidmIdentification")]
    public class Identification : ICloneable
    {
        /// <summary>
        /// Starts every field as an empty string; a data contract or binary deserializer does not
        /// call this constructor, so members absent from the payload remain null.
        /// </summary>
        public Identification()
        {
            JobId = string.Empty;
            CompanyName = string.Empty;
            CustomerName = string.Empty;
            OperatorA = string.Empty;
            OperatorB = string.Empty;
            Comment = string.Empty;
            Geolocation = string.Empty;
        }

        public virtual object Clone()
        {
            Identification cloned = (Identification)MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        /// <summary>
        /// Empty hook that a subclass can override to deep-copy its own reference fields.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }
        
        [DataMember(IsRequired = false)]
        public string JobId { get; set; }
        [DataMember(IsRequired = false)]
        public string CompanyName { get; set; }
        [DataMember(IsRequired = false)]
        public string CustomerName { get; set; }
        [DataMember(IsRequired = false)]
        public string OperatorA { get; set; }
        [DataMember(IsRequired = false)]
        public string OperatorB { get; set; }
        [DataMember(IsRequired = false)]
        public string Comment { get; set; }
        [DataMember(IsRequired = false)]
        public string Geolocation { get; set; }
    }
}
