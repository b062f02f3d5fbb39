namespace Ralsanex.Olm.Cidm {
    using System;
    using System.Runtime.Serialization;


    /// <summary>
    /// Link-wide values (length, completion status, star ratings) together with per-wavelength
    /// results.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "CidmLinkResults")]
    public class LinkResults : ICloneable {
        private LinkResultCollection results;

        /// <summary>
        /// Initialize a new instance of the class.
        /// </summary>
        public LinkResults() {
            // Starts with an empty Results list, so a new instance never reports null.
            this.results = new LinkResultCollection();
        }

        /// <summary>
        /// Create a deep copy of the object.
        /// </summary>
        /// <returns>Clone object.</returns>
        public virtual object Clone() {
            LinkResults clone = (LinkResults)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Clone the non-value (reference) members of the object.
        /// </summary>
        protected virtual void CloneReferenceMembers() {
            // Cloning the collection also clones each LinkResult in it.
            if (this.results != null)
                this.results = (LinkResultCollection)this.results.Clone();
        }

        /// <summary>
        /// The total length of the link in kilometers.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Length { get; set; }

        /// <summary>
        /// The pass/fail verdict for the length.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Verdict LengthVerdict { get; set; }
        
        /// <summary>
        /// Indicates whether the OLM should be or was able to complete the OLM
        /// test with the limited number of fibers it has. This is a bit mask
        /// represented as decimal values
        /// bit 0 (decimal 1): Complete OLM, bit is set if all tests were performed
        /// bit 1 (decimal 2): Partial OLM, bit is set if some tests were performed
        /// bit 2 (decimal 4): Loss only, bit is set if the link has not enough fibers
        /// </summary>
        [DataMember(IsRequired = false)]
        public string CompletionStatus { get; set; }

        /// <summary>
        /// The star rating for the wavelenth in the results with the best link
        /// loss.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string LossStarRating { get; set; }

        /// <summary>
        /// The star rating for the wavelenth in the results with the best link
        /// orl.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string OrlStarRating { get; set; }

        /// <summary> 
        /// The link results for each tested wavelength. 
        /// </summary>
        [DataMember(IsRequired = false)]
        public LinkResultCollection Results {
            // Deserialization skips the constructor, so a missing Results element leaves the field
            // null. It is rebuilt here as an empty list.
            get {
                if (this.results == null) {
                    this.results = new LinkResultCollection();
                }
                return this.results;
            }
            // Null is rejected so that Results is never null for readers.
            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                this.results = value;
            }
        }
    }
}
