using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Models.DataContract
{
    /// <summary>
    /// Serializable size limits for one named criteria entry in an inspection result.
    /// </summary>
    [DataContract(Name = "Criteria")]
    [Serializable]
    public class Criteria
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Criteria"/> class.
        /// </summary>
        public Criteria()
        {
        }

        /// <summary>
        /// The maximum size of the criteria.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double MaximumSize { get; set; }

        /// <summary>
        /// The minimum size of the criteria.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double MinimumSize { get; set; }

        /// <summary>
        /// The criteria name which was defines in the criteria file.
        /// </summary>
        [DataMember(IsRequired = false)]
        public String Threshold { get; set; }

        /// <summary>
        /// Empty deserialization hooks; no defaults are restored, so absent members keep CLR
        /// defaults.
        /// </summary>
        [OnDeserializing]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void OnDeserializing(StreamingContext context) { }

        [OnDeserialized]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void OnDeserialized(StreamingContext context) { }
    }
}
