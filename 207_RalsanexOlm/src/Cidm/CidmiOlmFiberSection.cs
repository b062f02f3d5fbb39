/*
 * Holds the results for one fiber section as serializable data contracts. A section carries a
 * length, two verdicts and a collection of results, and each result has a wavelength, a loss, an
 * attenuation and an attenuation verdict. Cloning copies the whole chain: a section copies its
 * fields memberwise, then replaces the shared results collection with that collection's clone,
 * which in turn clones each result. The results property never hands out null: the constructor
 * creates the collection, the getter recreates it if a serializer left it null, and the setter
 * rejects null.
 */
namespace Ralsanex.Olm.Cidm
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Ralsanex.Otdr;

    /// <summary>
    /// The contract name is fixed here rather than taken from the class name. Renaming the class
    /// therefore keeps the serialized name, but changing Name changes what is written and expected
    /// in serialized data.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CidmiOlmFiberSection")]
    public class iOlmFiberSection : ICloneable
    {
        /// <summary>
        /// Backing field for Results. Clone and the getter both allow for null, because
        /// deserialization can build the object without running the constructor.
        /// </summary>
        private iOlmFiberSectionResultCollection results;

        #region " Initialization "

        ///<summary>Default iOlmFiberSection constructor.</summary>
        public iOlmFiberSection()
        {
            this.results = new iOlmFiberSectionResultCollection();
        }

        #endregion

        #region " ICloneable Members "

        ///<summary>
        /// Creates a shallow copy of the current Object.
        ///</summary>
        ///<returns>Cloned Object</returns>
        ///<remarks>Use Clone when a shallow copy of an Object is sufficient for your needs.</remarks>
        public virtual object Clone()
        {
            // MemberwiseClone copies every field, so at this point the clone's results field still
            // points at the original's collection.
            iOlmFiberSection cloned = (iOlmFiberSection)this.MemberwiseClone();

            // This runs on the clone, not on this instance. Inside CloneReferenceMembers, 'this'
            // is the copy, so only the copy's field is replaced and the original keeps its
            // collection.
            cloned.CloneReferenceMembers();

            return cloned;
        }

        ///<summary>
        /// Clones all the members that are reference members.
        ///</summary>
        protected virtual void CloneReferenceMembers()
        {
            // The null check covers an instance whose field was never set, such as one built by a
            // deserializer. The clone then keeps null, and its getter creates an empty collection
            // on first read.
            if (this.results != null)
            {
                this.results = (iOlmFiberSectionResultCollection)this.results.Clone();
            }
        }

        #endregion

        [DataMember(IsRequired = false)]
        public string Length { get; set; }

        [DataMember(IsRequired = false)]
        public Verdict FiberSectionVerdict { get; set; }

        [DataMember(IsRequired = false)]
        public Verdict DeviationVerdict { get; set; }

        [DataMember(IsRequired = false)]
        public iOlmFiberSectionResultCollection Results
        {
            get
            {
                // Lazily restores an empty collection so callers can add results without checking
                // for null.
                if (this.results == null)
                {
                    this.results = new iOlmFiberSectionResultCollection();
                }
                return this.results;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.results = value;
            }
        }
    }

    [Serializable]
    [DataContract(Name = "CidmiOlmFiberSectionResult")]
    public class iOlmFiberSectionResult : ICloneable
    {
        #region " Initialization "

        public iOlmFiberSectionResult()
        {
        }

        #endregion

        #region " ICloneable Members "

        /// <summary>
        /// Follows the same pattern as the section's Clone: memberwise copy first, then the hook on
        /// the copy. Derived classes extend the copy by overriding CloneReferenceMembers.
        /// </summary>
        public virtual object Clone()
        {
            iOlmFiberSectionResult cloned = (iOlmFiberSectionResult)this.MemberwiseClone();

            cloned.CloneReferenceMembers();

            return cloned;
        }

        /// <summary>
        /// Left empty because the string properties refer to immutable strings, which a memberwise
        /// copy can safely share.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }

        #endregion

        [DataMember(IsRequired = false)]
        public string Wavelength { get; set; }

        [DataMember(IsRequired = false)]
        public string Loss { get; set; }

        [DataMember(IsRequired = false)]
        public string Attenuation { get; set; }

        [DataMember(IsRequired = false)]
        public Verdict AttenuationVerdict { get; set; }
    }

    [Serializable]
    [CollectionDataContract(Name = "CidmiOlmFiberSectionResultCollection")]
    public class iOlmFiberSectionResultCollection : Collection<iOlmFiberSectionResult>, ICloneable
    {
        #region " Initialization "

        ///<summary>Default iOlmFiberSectionResultCollection constructor.</summary>
        public iOlmFiberSectionResultCollection()
        {
        }

        ///<summary>iOlmFiberSectionResultCollection constructor wrapping an existing list.</summary>
        /// <param name="list">List.</param>
        public iOlmFiberSectionResultCollection(System.Collections.Generic.IList<iOlmFiberSectionResult> list) : base(list)
        {
        }

        #endregion

        #region " ICloneable Members "

        ///<summary>
        /// Creates a shallow copy of the current Object.
        ///</summary>
        ///<returns>Cloned Object</returns>
        ///<remarks>Use Clone when a shallow copy of an Object is sufficient for your needs.</remarks>
        public virtual object Clone()
        {
            // Builds a fresh collection with its own inner list instead of making a memberwise
            // copy, which would share that list with the original.
            iOlmFiberSectionResultCollection cloned = new iOlmFiberSectionResultCollection();

            foreach (iOlmFiberSectionResult item in this.Items)
            {
                // Null entries are kept in place so the copy matches the original's count and
                // order. For example, [a, null, b] becomes [a', null, b'], where a' and b' are
                // clones made by iOlmFiberSectionResult.Clone.
                if (item != null)
                {
                    cloned.Add((iOlmFiberSectionResult)item.Clone());
                }
                else
                {
                    cloned.Add(item);
                }
            }
            return cloned;
        }

        #endregion
    }
}
