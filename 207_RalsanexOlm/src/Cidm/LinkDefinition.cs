namespace Ralsanex.Olm.Cidm {
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Counts of external connectors and splices in a link. Both default to 0 when the element is
    /// absent.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "CidmLinkDefinition")]
    public class LinkDefinition : ICloneable {

        /// <summary>
        /// Default constructor.
        /// </summary>
        public LinkDefinition() {
        }

        /// <summary>
        /// Create a deep copy of the object.
        /// </summary>
        /// <returns>Clone object.</returns>
        public virtual object Clone() {
            // Both members are ints, so MemberwiseClone alone copies everything.
            LinkDefinition clone = (LinkDefinition)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Clone the non-value (reference) members of the object.
        /// </summary>
        protected virtual void CloneReferenceMembers() {
        }

        /// <summary>
        /// This is the number of external connectors in a link.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int NumberOfConnectors { get; set; }

        /// <summary>
        /// This is the number of external splices in a link.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int NumberOfSplices { get; set; }
    }
}
