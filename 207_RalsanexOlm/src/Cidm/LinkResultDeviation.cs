namespace Ralsanex.Olm.Cidm {
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Loss deviation with its verdict. The string and the Verdict are copied by MemberwiseClone.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "CidmLinkResultDeviation")]
    public class LinkResultDeviation : ICloneable {

        /// <summary>
        /// Default constructor.
        /// </summary>
        public LinkResultDeviation() {
        }

        /// <summary>
        /// Create a deep copy of the object.
        /// </summary>
        /// <returns>Clone object.</returns>
        public virtual object Clone() {
            // No reference members need extra cloning. The hook exists so that subclasses can add
            // some.
            LinkResultDeviation clone = (LinkResultDeviation)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Clone the non-value (reference) members of the object.
        /// </summary>
        protected virtual void CloneReferenceMembers() {
        }

        /// <summary>
        /// The link loss in dB.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Loss { get; set; }

        /// <summary>
        /// The pass/fail verdict for the link loss.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Verdict LossVerdict { get; set; }
    }
}
