/*
 * Defines a link as three collections: expected elements, fiber properties and custom elements.
 * The constructor creates all three, the getters recreate them if a deserializer left them null,
 * and the setters reject null, so callers can always enumerate or add to them. Clone makes a
 * memberwise copy and then, on that copy, replaces each collection reference with the result of
 * that collection's own Clone.
 */
namespace Ralsanex.Olm.Cidm
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract(Name = "CidmiOlmLinkDefinition")]
    public class iOlmLinkDefinition : ICloneable
    {
        /// <summary>
        /// These three fields are the class's only state, and each is exposed through a property
        /// with the same lazy, non-null pattern.
        /// </summary>
        private iOlmExpectedElementCollection expectedElements;
        private iOlmFiberPropertiesCollection fiberProperties;
        private iOlmCustomElementCollection customElements;

        ///<summary>Default iOlmLinkDefinition constructor.</summary>
        public iOlmLinkDefinition()
        {
            this.expectedElements = new iOlmExpectedElementCollection();
            this.fiberProperties = new iOlmFiberPropertiesCollection();
            this.customElements = new iOlmCustomElementCollection();
        }

        #region " ICloneable Members "

        ///<summary>
        /// Creates a shallow copy of the current Object.
        ///</summary>
        ///<returns>Cloned Object</returns>
        ///<remarks>Use Clone when a shallow copy of an Object is sufficient for your needs.</remarks>
        public virtual object Clone()
        {
            // At first the copy holds the same three collection references as the original.
            // CloneReferenceMembers then replaces them on the copy.
            iOlmLinkDefinition cloned = (iOlmLinkDefinition)this.MemberwiseClone();

            cloned.CloneReferenceMembers();

            return cloned;
        }

        ///<summary>
        /// Clones all the members that are reference members.
        ///</summary>
        protected virtual void CloneReferenceMembers()
        {
            // The null checks cover instances built without running the constructor; a null field
            // stays null in the copy until its getter is read.
            if (this.expectedElements != null)
            {
                this.expectedElements = (iOlmExpectedElementCollection)this.expectedElements.Clone();
            }
            if (this.fiberProperties != null)
            {
                this.fiberProperties = (iOlmFiberPropertiesCollection)this.fiberProperties.Clone();
            }
            if (this.customElements != null)
            {
                this.customElements = (iOlmCustomElementCollection)this.customElements.Clone();
            }
        }

        #endregion

        [DataMember(IsRequired = false)]
        public iOlmExpectedElementCollection ExpectedElements
        {
            get
            {
                // Lazy fallback for a field left null by deserialization, where the constructor
                // does not run.
                if (this.expectedElements == null)
                {
                    this.expectedElements = new iOlmExpectedElementCollection();
                }
                return this.expectedElements;
            }
            set
            {
                // Rejecting null keeps the getter's promise of a usable collection.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.expectedElements = value;
            }
        }

        [DataMember(IsRequired = false)]
        public iOlmFiberPropertiesCollection FiberProperties
        {
            get
            {
                if (this.fiberProperties == null)
                {
                    this.fiberProperties = new iOlmFiberPropertiesCollection();
                }
                return this.fiberProperties;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.fiberProperties = value;
            }
        }

        [DataMember(IsRequired = false)]
        public iOlmCustomElementCollection CustomElements
        {
            get
            {
                if (this.customElements == null)
                {
                    this.customElements = new iOlmCustomElementCollection();
                }
                return this.customElements;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.customElements = value;
            }
        }
    }
}
