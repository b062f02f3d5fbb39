namespace Ralsanex.Olm.Cidm {
    using System;
    using System.Runtime.Serialization;


    /// <summary>
    /// Worst deviation values and positions, all kept as strings exactly as supplied.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CidmiOlmWorstDeviation")]
    public class iOlmWorstDeviation : ICloneable {

        /// <summary>
        /// Default constructor.
        /// </summary>
        public iOlmWorstDeviation() {
        }

        /// <summary>
        /// Create a deep copy of the object.
        /// </summary>
        /// <returns>Clone object.</returns>
        public virtual object Clone() {
            // Every member is a string, so MemberwiseClone already gives an independent copy.
            // CloneReferenceMembers is an empty hook for subclasses that add reference members.
            iOlmWorstDeviation clone = (iOlmWorstDeviation)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Clone the non-value (reference) members of the object.
        /// </summary>
        protected virtual void CloneReferenceMembers() {
        }


        [DataMember(IsRequired = false)]
        public string LossDeviation { get; set; }

        [DataMember(IsRequired = false)]
        public string ReflectanceDeviation { get; set; }

        [DataMember(IsRequired = false)]
        public string MaxPosition { get; set; }

        [DataMember(IsRequired = false)]
        public string MinPosition { get; set; }

        [DataMember(IsRequired = false)]
        public string Position { get; set; }
    }
}
