/*
 * Holds the link-wide limits: a per-wavelength threshold collection, minimum and maximum link
 * length, an optional deviation limit, and two lengths kept as text. Clone makes a field-by-field
 * copy and then replaces each non-null reference field of that copy with its own clone, so the two
 * objects no longer share those instances. The per-wavelength collection is created in the
 * constructor and re-created on read if null, so the property never returns null.
 */
namespace Ralsanex.Olm.Cidm {
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract(Name = "CidmLinkThresholds")]
    public class LinkThresholds: ICloneable {
        private LinkThresholdsPerWavelengthCollection thresholdsPerWavelength;
        private Threshold minimumLinkLength;
        private Threshold maximumLinkLength;
        private LinkThresholdsDeviation deviation;

        /// <summary>
        /// Default constructor
        /// </summary>
        public LinkThresholds() {
            this.thresholdsPerWavelength = new LinkThresholdsPerWavelengthCollection();
        }

        /// <summary>
        /// Create a deep copy of the object.
        /// </summary>
        /// <returns>Clone object.</returns>
        public virtual object Clone() {
            // MemberwiseClone must run first, because it gives the copy the original's references.
            // CloneReferenceMembers then swaps them on the copy only, and the string properties
            // stay shared because strings are immutable.
            LinkThresholds clone = (LinkThresholds)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Clone the non-value (reference) members of the object.
        /// </summary>
        protected virtual void CloneReferenceMembers() {
            // Each field is tested for null because the length limits and the deviation are
            // optional; an unset one stays unset in the copy.
            if (this.thresholdsPerWavelength != null)
                this.thresholdsPerWavelength = (LinkThresholdsPerWavelengthCollection)this.thresholdsPerWavelength.Clone();
            if (this.minimumLinkLength != null)
                this.minimumLinkLength = (Threshold)this.minimumLinkLength.Clone();
            if (this.maximumLinkLength != null)
                this.maximumLinkLength = (Threshold)this.maximumLinkLength.Clone();
            if (this.deviation != null)
                this.deviation = (LinkThresholdsDeviation)this.deviation.Clone();
        }

        [DataMember(IsRequired = false)]
        public LinkThresholdsPerWavelengthCollection ThresholdsPerWavelength {
            get {
                // The field can be null after data-contract deserialization, which does not run
                // the constructor, so an empty collection is created here and kept for later
                // reads.
                if (this.thresholdsPerWavelength == null) {
                    this.thresholdsPerWavelength = new LinkThresholdsPerWavelengthCollection();
                }
                return this.thresholdsPerWavelength;
            }
            set {
                // Rejecting null upholds the getter's rule that this property never returns null.
                if (value == null) {
                    throw new ArgumentNullException();
                }
                this.thresholdsPerWavelength = value;
            }
        }


        [DataMember(IsRequired = false)]
        public Threshold MinimumLinkLength {
            get {
                return this.minimumLinkLength;
            }
            set {
                this.minimumLinkLength = value;
            }
        }


        [DataMember(IsRequired = false)]
        public Threshold MaximumLinkLength {
            get {
                return this.maximumLinkLength;
            }
            set {
                this.maximumLinkLength = value;
            }
        }


        /// <summary>
        /// With EmitDefaultValue false, a null deviation is left out of the serialized output.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue=false)]
        public LinkThresholdsDeviation Deviation {
            get {
                return this.deviation;
            }
            set {
                this.deviation = value;
            }
        }

        [DataMember(IsRequired = false)]
        public string FrontEndLength { get; set; }
        [DataMember(IsRequired = false)]
        public string FiberSectionLength { get; set; }

    }
}
