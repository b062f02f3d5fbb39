/*
 * Represents one element on a link. It holds descriptive strings such as position, type, status
 * and splitter ratios, two verdicts, a Modified flag, and several owned child objects: results,
 * sub-elements, diagnostics, the previous fiber section and an optional Hrd. The three collections
 * are created in the constructor and recreated on demand by their getters, and their setters
 * reject null. Clone makes a memberwise copy and then has the copy clone each non-null child, so
 * editing a cloned element's children does not reach the source.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [DataContract(Name="CidmiOlmElement")]
    public class iOlmElement : System.ICloneable
    {
        
        /// <summary>
        /// Reading through the properties, results, subElements and diagnostics are always
        /// non-null, while previousFiberSection and hrd may be null.
        /// </summary>
        private iOlmElementResultCollection results;
        
        private iOlmFiberSection previousFiberSection;
        
        private iOlmSubElementCollection subElements;
        
        private iOlmDiagnosticCollection diagnostics;
        
        private iOlmHrd hrd;
        
        public iOlmElement()
        {
            // Creates the three collections so that new elements start with empty ones.
            // DataContractSerializer does not run this constructor, so the getters below repeat
            // the creation.
            this.results = new iOlmElementResultCollection();
            this.subElements = new iOlmSubElementCollection();
            this.diagnostics = new iOlmDiagnosticCollection();
        }
        
        public virtual object Clone()
        {
            iOlmElement clone = (iOlmElement)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        
        /// <summary>
        /// Runs on the memberwise copy, so each assignment replaces a reference in the copy only.
        /// Children that are null stay null here, including the three collections when an instance
        /// skipped its constructor; the getters create those collections later.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if ((this.results != null))
            {
                this.results = ((iOlmElementResultCollection)(this.results.Clone()));
            }
            if ((this.previousFiberSection != null))
            {
                this.previousFiberSection = ((iOlmFiberSection)(this.previousFiberSection.Clone()));
            }
            if ((this.subElements != null))
            {
                this.subElements = ((iOlmSubElementCollection)(this.subElements.Clone()));
            }
            if ((this.diagnostics != null))
            {
                this.diagnostics = ((iOlmDiagnosticCollection)(this.diagnostics.Clone()));
            }
            if ((this.hrd != null))
            {
                this.hrd = ((iOlmHrd)(this.hrd.Clone()));
            }
        }
        [DataMember(IsRequired=false)]
        public string Position
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string Type
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string Status
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string SplitterRatio
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string ThruTapRatio
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string TestPoint
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string UnbalancedSplitterName
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string CustomElementName
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string Comment
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public Verdict ElementVerdict
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public Verdict DeviationVerdict
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public bool Modified
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public iOlmElementResultCollection Results
        {
            get
            {
                // Lazily creates an empty collection, for example after a DataContractSerializer
                // pass found no Results member and left the field null.
                if ((this.results == null))
                {
                    this.results = new iOlmElementResultCollection();
                }
                return this.results;
            }
            set
            {
                // Rejecting null keeps the getter's non-null rule. To clear results, assign an
                // empty collection or clear the existing one.
                if ((value == null))
                {
                    throw new System.ArgumentNullException();
                }
                this.results = value;
            }
        }
        [DataMember(IsRequired=false)]
        public iOlmFiberSection PreviousFiberSection
        {
            get
            {
                return this.previousFiberSection;
            }
            // Unlike the collection setters, this one has no null check: a null
            // PreviousFiberSection is allowed and is kept null by cloning.
            set
            {
                this.previousFiberSection = value;
            }
        }
        [DataMember(IsRequired=false)]
        public iOlmSubElementCollection SubElements
        {
            get
            {
                if ((this.subElements == null))
                {
                    this.subElements = new iOlmSubElementCollection();
                }
                return this.subElements;
            }
            set
            {
                if ((value == null))
                {
                    throw new System.ArgumentNullException();
                }
                this.subElements = value;
            }
        }
        [DataMember(IsRequired=false)]
        public iOlmDiagnosticCollection Diagnostics
        {
            get
            {
                if ((this.diagnostics == null))
                {
                    this.diagnostics = new iOlmDiagnosticCollection();
                }
                return this.diagnostics;
            }
            set
            {
                if ((value == null))
                {
                    throw new System.ArgumentNullException();
                }
                this.diagnostics = value;
            }
        }
        /// <summary>
        /// With EmitDefaultValue set to false, a null PortId is left out of the serialized output,
        /// and the same holds for a null Hrd below.
        /// </summary>
        [DataMember(IsRequired=false, EmitDefaultValue=false)]
        public string PortId
        {
            get;
            set;
        }
        [DataMember(IsRequired=false, EmitDefaultValue=false)]
        public iOlmHrd Hrd
        {
            get
            {
                return this.hrd;
            }
            set
            {
                this.hrd = value;
            }
        }
    }
}
