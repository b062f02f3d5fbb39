/*
 * Describes one sub-element of a link. It holds descriptive strings such as position, type, status
 * and splitter ratios, plus two verdicts, a modified flag, a collection of element results, an
 * optional preceding fiber section and a collection of diagnostics. Clone copies the object
 * memberwise and then, on the copy, replaces each of the three reference members with its own
 * clone. The Results and Diagnostics getters never return null, while PreviousFiberSection is
 * optional and may be null. The collection type clones each sub-element the same way.
 */
namespace Ralsanex.Olm.Cidm
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract(Name = "CidmiOlmSubElement")]
    public class iOlmSubElement : ICloneable
    {
        private iOlmElementResultCollection results;
        /// <summary>
        /// Optional: this field has no constructor default and no lazy creation, so null means no
        /// preceding fiber section was recorded.
        /// </summary>
        private iOlmFiberSection previousFiberSection;
        private iOlmDiagnosticCollection diagnostics;

        /// <summary>
        /// Only the two collections are created up front; previousFiberSection starts as null.
        /// </summary>
        public iOlmSubElement()
        {
            this.results = new iOlmElementResultCollection();
            this.diagnostics = new iOlmDiagnosticCollection();
        }

        #region " ICloneable Members "

        ///<summary>
        /// Creates a shallow copy of the current Object.
        ///</summary>
        ///<returns>Cloned Object</returns>
        ///<remarks>Use Clone when a shallow copy of an Object is sufficient for your needs.</remarks>
        public virtual object Clone()
        {
            // Every field, including the three references, is first copied as is.
            // CloneReferenceMembers then runs on the copy to give it its own objects.
            iOlmSubElement cloned = (iOlmSubElement)this.MemberwiseClone();

            cloned.CloneReferenceMembers();

            return cloned;
        }

        ///<summary>
        /// Clones all the members that are reference members.
        ///</summary>
        protected virtual void CloneReferenceMembers()
        {
            // Results and diagnostics are cloned through their collection types' own Clone methods
            // and cast back to those types.
            if (this.results != null)
            {
                this.results = (iOlmElementResultCollection)this.results.Clone();
            }
            // Cloning the previous section goes through iOlmFiberSection.Clone, which also clones
            // its results collection and every result in it. The whole chain below this member is
            // therefore copied.
            if (this.previousFiberSection != null)
            {
                this.previousFiberSection = (iOlmFiberSection)this.previousFiberSection.Clone();
            }
            if (this.diagnostics != null)
            {
                this.diagnostics = (iOlmDiagnosticCollection)this.diagnostics.Clone();
            }
        }

        #endregion

        [DataMember(IsRequired = false)]
        public string Position { get; set; }

        [DataMember(IsRequired = false)]
        public string Type { get; set; }

        [DataMember(IsRequired = false)]
        public string Status { get; set; }

        [DataMember(IsRequired = false)]
        public string SplitterRatio { get; set; }

        [DataMember(IsRequired = false)]
        public string ThruTapRatio { get; set; }

        [DataMember(IsRequired = false)]
        public string TestPoint { get; set; }

        [DataMember(IsRequired = false)]
        public string UnbalancedSplitterName { get; set; }

        [DataMember(IsRequired = false)]
        public string CustomElementName { get; set; }

        [DataMember(IsRequired = false)]
        public string Comment { get; set; }

        [DataMember(IsRequired = false)]
        public Verdict ElementVerdict { get; set; }

        [DataMember(IsRequired = false)]
        public Verdict DeviationVerdict { get; set; }

        /// <summary>
        /// A plain flag that is serialized and copied by value on Clone. Nothing in this class sets
        /// it.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool Modified { get; set; }

        [DataMember(IsRequired = false)]
        public iOlmElementResultCollection Results
        {
            get
            {
                if (this.results == null)
                {
                    this.results = new iOlmElementResultCollection();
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

        [DataMember(IsRequired = false)]
        public iOlmFiberSection PreviousFiberSection
        {
            get
            {
                // Returns null when no fiber section was assigned, so callers must check before
                // using it.
                return this.previousFiberSection;
            }
            set
            {
                this.previousFiberSection = value;
            }
        }

        [DataMember(IsRequired = false)]
        public iOlmDiagnosticCollection Diagnostics
        {
            get
            {
                if (this.diagnostics == null)
                {
                    this.diagnostics = new iOlmDiagnosticCollection();
                }
                return this.diagnostics;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.diagnostics = value;
            }
        }
    }

    [Serializable]
    [CollectionDataContract(Name = "CidmiOlmSubElementCollection")]
    public class iOlmSubElementCollection : Collection<iOlmSubElement>, ICloneable
    {
        #region " Initialization "

        ///<summary>Default iOlmSubElementCollection constructor.</summary>
        public iOlmSubElementCollection()
        {
        }

        ///<summary>iOlmSubElementCollection constructor wrapping an existing list.</summary>
        /// <param name="list">List.</param>
        public iOlmSubElementCollection(System.Collections.Generic.IList<iOlmSubElement> list) : base(list)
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
            // Uses a new collection rather than a memberwise copy so the copy gets its own inner
            // list. Each non-null sub-element is cloned, and null entries are added as null, which
            // keeps count and order. For example, three items with the middle one null give three
            // items with the middle one null.
            iOlmSubElementCollection cloned = new iOlmSubElementCollection();

            foreach (iOlmSubElement item in this.Items)
            {
                if (item != null)
                {
                    cloned.Add((iOlmSubElement)item.Clone());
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
