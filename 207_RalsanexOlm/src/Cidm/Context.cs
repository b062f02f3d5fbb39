namespace Ralsanex.Olm.Cidm {
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Identifies the job, test and source that a result belongs to.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "CidmContext")]
    public class Context : ICloneable {

        /// <summary>
        /// Constructor - initializes with empty strings
        /// </summary>
        public Context() {
            // Starts with empty strings so that a new instance has no null ids. A deserialized
            // instance skips this constructor and can still hold null ids.
            this.JobId = string.Empty;
            this.TestId = string.Empty;
            this.Source = string.Empty;
        }

        /// <summary>
        /// Create a deep copy of the object.
        /// </summary>
        /// <returns>Clone object.</returns>
        public virtual object Clone() {
            // All members are strings, so MemberwiseClone alone gives a full copy.
            Context clone = (Context)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Clone the non-value (reference) members of the object.
        /// </summary>
        protected virtual void CloneReferenceMembers() {
        }

        /// <summary>
        /// This is the job id of the corresponding job.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string JobId { get; set; }

        /// <summary>
        /// This is the test id of the corresponding test.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string TestId { get; set; }

        /// <summary>
        /// This is the source of the corresponding job.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Source { get; set; }
    }
}
