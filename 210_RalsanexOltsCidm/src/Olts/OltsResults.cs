using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm.Olts
{
    /// <summary>
    /// <para>This type has the same name as in the CIDM Schema to benefit from an auto-generated serializer. It is the result
    /// of a deserialization of the results element of an OLTS element. Inside an OLTS element, this results element contains
    /// the brief results of the OLTS measurement.</para>
    /// <para>This type is not intended to be used by other libraries as it maps the XML structure 1:1.</para>
    /// </summary>
    [Serializable]
    [DataContract(Name = "CidmOltsResults")]
    public class OltsResults : ICloneable
    {
        /// <summary>
        /// This field is never null once the constructor, the setter or the deserialization
        /// callback has run.
        /// </summary>
        private OltsResultBriefCollection results;

        /// <summary>
        /// Initializes a new instance of the Results class.
        /// </summary>
        public OltsResults()
        {
            // The data contract serializer does not call this constructor, which is why
            // OnDeserialized repeats the initialization.
            results = new OltsResultBriefCollection();
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a new <see cref="OltsResults"/>
        /// that is a clone of the current spot.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of the current instance.
        /// </returns>
        public virtual object Clone()
        {
            OltsResults cp = (OltsResults)this.MemberwiseClone();
            cp.CloneReferenceMembers();
            return cp;
        }

        /// <summary>
        /// Clones the reference members of the current instance to an existing member-wised cloned instance.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (results != null)
            {
                // The collection clone also clones each entry, so the copy shares no result
                // objects with the original.
                results = (OltsResultBriefCollection)results.Clone();
            }
        }
        #endregion

        /// <summary>
        /// After deserialization a missing results element would leave the field null; this
        /// callback restores an empty collection so that Results is never null for readers.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            if (results == null)
            {
                results = new OltsResultBriefCollection();
            }
        }


        /// <summary>
        /// Gets or sets the completion status.
        /// </summary>
        /// <value>The completion status.</value>
        [DataMember(IsRequired = false)]
        public string CompletionStatus
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the results.
        /// </summary>
        /// <value>The results.</value>
        [DataMember(IsRequired = false)]
        public OltsResultBriefCollection Results
        {
            get => results;
            set
            {
                if (value == null)
                {
                    // Null is refused here to keep the non-null rule that the constructor and
                    // OnDeserialized establish.
                    throw new ArgumentNullException();
                }
                results = value;
            }
        }
    }

}
