/*
 * Holds link-level summary strings and a LinkResultCollection that is kept non-null: the
 * constructor creates it, the setter rejects null, and an OnDeserialized callback restores an
 * empty collection when the payload omits it. Clone deep-copies that collection through
 * CloneReferenceMembers.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Ralsanex.Olts.Cidm
{
    [Serializable, DataContract(Name = "CidmLinkResults")]
    public class LinkResults : ICloneable
    {
        LinkResultCollection results;

        public LinkResults()
        {
            results = new LinkResultCollection();            
        }

        public virtual object Clone()
        {
            LinkResults cloned = (LinkResults)MemberwiseClone();
            cloned.CloneReferenceMembers();
            return cloned;
        }

        protected virtual void CloneReferenceMembers()
        {
            if (results != null)
            {
                results = (LinkResultCollection)results.Clone();
            }
        }
        
        /// <summary>
        /// Deserializers skip the constructor, so without this callback a payload lacking Results
        /// would leave the field null; EditorBrowsable hides the method from code completion.
        /// </summary>
        [OnDeserialized, EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal void OnDeserialized(StreamingContext context)
        {
            if (results == null)
            {
                results = new LinkResultCollection();
            }
        }
            
        [DataMember(IsRequired = false)]
        public string Length { get; set; }
        [DataMember(IsRequired = false)]
        public string LengthVerdict { get; set; }
        [DataMember(IsRequired = false)]
        public string CompletionStatus { get; set; }
        [DataMember(IsRequired = false)]
        public LinkResultCollection Results
        {
            get { return results; }
            set
            {
                if (value == null)
                {
                    // Throws so that code reading Results never needs a null check; an empty
                    // collection is how no results are represented.
                    throw new ArgumentNullException();
                }
                results = value;
            }
        }
    }
}
