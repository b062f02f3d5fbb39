namespace Ralsanex.Opm.Cidm.Olts
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <content>Contains the OltsResults class.</content>
    [Serializable]
    [DataContract(Name = "CidmOltsResults")]
    public class OltsResults : ICloneable
    {
        private OltsResultCollection results;

        /// <summary>Initializes a default instance of the <see cref="OltsResults" /> class.</summary>
        public OltsResults()
        {
            this.results = new OltsResultCollection();
        }

        /// <summary>Copies the OltsResults object.</summary>
        /// <returns>An OltsResults object.</returns>
        public virtual object Clone()
        {
            // MemberwiseClone shares the collection reference, so the copy must replace it before
            // it is returned or both objects would edit one collection.
            OltsResults src = (OltsResults)this.MemberwiseClone();
            src.CloneReferenceMembers();
            return src;
        }

        /// <summary>Copies reference members in OltsResults.</summary>
        protected virtual void CloneReferenceMembers()
        {
            if (this.results != null)
            {
                // Runs on the copy, so this swaps the shared collection for a clone and leaves the
                // source untouched.
                this.results = (OltsResultCollection)this.results.Clone();
            }
        }

        /// <summary>Deserialization OnDeserialized method.</summary>
        /// <param name="context">StreamingContext.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            // DataContractSerializer does not run the constructor, so a payload without Results
            // would leave the field null; this restores the empty collection the constructor
            // guarantees.
            if (this.results == null)
            {
                this.results = new OltsResultCollection();
            }
        }

        /// <summary>Gets or sets the completion status for this OLTS testing.</summary>
        [DataMember(IsRequired = false)]
        public string CompletionStatus { get; set; }

        /// <summary>Gets or set the results for one or more Olts tests.</summary>
        /// <value>Contains one or more results.</value>
        [DataMember(IsRequired = false)]
        public OltsResultCollection Results
        {
            get
            {
                return this.results;
            }

            set
            {
                // Results is never null through this setter; use an empty collection instead of
                // null.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                this.results = value;
            }
        }
    }
}
