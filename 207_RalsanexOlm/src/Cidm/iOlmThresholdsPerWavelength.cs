/*
 * Holds the event-level limits for one wavelength: the wavelength as text, eighteen optional
 * Threshold values for splices, connectors, splitters, fiber sections and other events, and three
 * collections of splitter and custom-element thresholds. The three collections are built in the
 * constructor and re-created by their getters whenever null, while every Threshold starts null.
 * Clone makes a shallow copy and then, on that copy only, replaces each non-null Threshold and
 * collection with its clone, so the two objects no longer share those instances. The four Unidir
 * thresholds, AverageSpliceLoss and FrontEndMaximumLoss are left out of serialized output when
 * null.
 */
namespace Ralsanex.Olm.Cidm {
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Serialized data identifies this type by the contract name, not the class name, so data
    /// written under one name is not read under another.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CidmiOlmThresholdsPerWavelength")]
    /// <summary>
    /// This class defines one set of iOlm Thresholds for  single wavelength
    /// </summary>
    public class iOlmThresholdsPerWavelength: ICloneable {
        /// <summary>
        /// There are eighteen Threshold fields and three collection fields, and
        /// CloneReferenceMembers copies all twenty-one. A new reference field needs a matching line
        /// there, or clones will share it with the original.
        /// </summary>
        private Threshold spliceLoss;
        private Threshold connectorLoss;
        private Threshold connectorReflectance;
        private iOlmCustomSplitterThresholdCollection splitterThresholds;
        private Threshold splitterReflectance;
        private Threshold unbalancedSplitterReflectance;
        private iOlmUnbalancedSplitterThresholdCollection unbalancedSplitterThresholds;
        private iOlmCustomElementThresholdCollection customElements;
        private Threshold firstConnectorLoss;
        private Threshold lastConnectorLoss;
        private Threshold firstConnectorReflectance;
        private Threshold lastConnectorReflectance;
        private Threshold fiberSectionAttenuation;
        private Threshold switchLoss;
        private Threshold tamLoss;
        private Threshold connectorLossUnidir;
        private Threshold firstConnectorLossUnidir;
        private Threshold lastConnectorLossUnidir;
        private Threshold spliceLossUnidir;
        private Threshold averageSpliceLoss;
        private Threshold frontEndMaximumLoss;

        /// <summary>
        /// Creating the collections here lets callers add to them at once. Data-contract
        /// deserialization skips constructors, which is why the collection getters also check for
        /// null.
        /// </summary>
        public iOlmThresholdsPerWavelength() {
            this.splitterThresholds = new iOlmCustomSplitterThresholdCollection();
            this.customElements = new iOlmCustomElementThresholdCollection();
            this.unbalancedSplitterThresholds = new iOlmUnbalancedSplitterThresholdCollection();
        }
        /// <summary>
        /// Returns a clone of the object
        /// </summary>
        /// <returns>A cloned object of this object</returns>
        public virtual object Clone() {
            // MemberwiseClone returns an object of the runtime type, so this cast succeeds for
            // derived types as well, and the virtual CloneReferenceMembers call reaches their
            // override.
            iOlmThresholdsPerWavelength clone = (iOlmThresholdsPerWavelength)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Runs on the fresh copy, whose fields still point at the original's objects on entry;
        /// each non-null one is swapped for a clone. Null fields stay null, so unset limits remain
        /// unset in the copy.
        /// </summary>
        protected virtual void CloneReferenceMembers() {
            if (this.spliceLoss != null)
                this.spliceLoss = (Threshold)this.spliceLoss.Clone();
            if (this.connectorLoss != null)
                this.connectorLoss = (Threshold)this.connectorLoss.Clone();
            if (this.connectorReflectance != null)
                this.connectorReflectance = (Threshold)this.connectorReflectance.Clone();
            // The collection copies come from each collection's own Clone, and these casts require
            // that method to return the same collection type.
            if (this.splitterThresholds != null)
                this.splitterThresholds = (iOlmCustomSplitterThresholdCollection)this.splitterThresholds.Clone();
            if (this.splitterReflectance != null)
                this.splitterReflectance = (Threshold)this.splitterReflectance.Clone();

            if (this.customElements != null)
                this.customElements = (iOlmCustomElementThresholdCollection)this.customElements.Clone();
            if (this.firstConnectorLoss != null)
                this.firstConnectorLoss = (Threshold)this.firstConnectorLoss.Clone();
            if (this.lastConnectorLoss != null)
                this.lastConnectorLoss = (Threshold)this.lastConnectorLoss.Clone();
            if (this.firstConnectorReflectance != null)
                this.firstConnectorReflectance = (Threshold)this.firstConnectorReflectance.Clone();
            if (this.lastConnectorReflectance != null)
                this.lastConnectorReflectance = (Threshold)this.lastConnectorReflectance.Clone();
            if (this.fiberSectionAttenuation != null)
                this.fiberSectionAttenuation = (Threshold)this.fiberSectionAttenuation.Clone();

            if (this.unbalancedSplitterThresholds != null)
                this.unbalancedSplitterThresholds = (iOlmUnbalancedSplitterThresholdCollection)this.unbalancedSplitterThresholds.Clone();
            if (this.unbalancedSplitterReflectance != null)
                this.unbalancedSplitterReflectance = (Threshold)this.unbalancedSplitterReflectance.Clone();
            if (this.switchLoss != null)
                this.switchLoss = (Threshold)this.switchLoss.Clone();
            if (this.tamLoss != null)
                this.tamLoss = (Threshold)this.tamLoss.Clone();
            if (this.connectorLossUnidir != null)
                this.connectorLossUnidir = (Threshold)this.connectorLossUnidir.Clone();
            if (this.firstConnectorLossUnidir != null)
                this.firstConnectorLossUnidir = (Threshold)this.firstConnectorLossUnidir.Clone();
            if (this.lastConnectorLossUnidir != null)
                this.lastConnectorLossUnidir = (Threshold)this.lastConnectorLossUnidir.Clone();
            if (this.spliceLossUnidir != null)
                this.spliceLossUnidir = (Threshold)this.spliceLossUnidir.Clone();

            if (this.averageSpliceLoss != null)
                this.averageSpliceLoss = (Threshold)this.averageSpliceLoss.Clone();
            if (this.frontEndMaximumLoss != null)
                this.frontEndMaximumLoss = (Threshold)this.frontEndMaximumLoss.Clone();
        }

        /// <summary>
        /// With no Order given, the data-contract serializer writes members alphabetically rather
        /// than in declaration order. This text is what
        /// iOlmThresholdsPerWavelengthCollection.CreateWavelength parses to find this entry.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Wavelength { get; set; }

        /// <summary>
        /// Plain Threshold setters accept null, which removes that limit; the three collection
        /// setters do not.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Threshold SpliceLoss {
            get {
                return this.spliceLoss;
            }
            set {
                this.spliceLoss = value;
            }
        }
        [DataMember(IsRequired = false)]
        public Threshold ConnectorLoss {
            get {
                return this.connectorLoss;
            }
            set {
                this.connectorLoss = value;
            }
        }
        [DataMember(IsRequired = false)]
        public Threshold ConnectorReflectance {
            get {
                return this.connectorReflectance;
            }
            set {
                this.connectorReflectance = value;
            }
        }
        [DataMember(IsRequired = false)]
        public iOlmCustomSplitterThresholdCollection SplitterThresholds {
            get {
                // Null is possible here after deserialization when the element was absent. An
                // empty collection is then created and stored, and later reads return that same
                // instance.
                if (this.splitterThresholds == null) {
                    this.splitterThresholds = new iOlmCustomSplitterThresholdCollection();
                }
                return this.splitterThresholds;
            }
            // Rejecting null keeps the rule that this property never returns null.
            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                this.splitterThresholds = value;
            }
        }
        [DataMember(IsRequired = false)]
        public Threshold SplitterReflectance {
            get {
                return this.splitterReflectance;
            }
            set {
                this.splitterReflectance = value;
            }
        }

        /// <summary>
        /// Same lazy creation on read and the same null rejection on write as SplitterThresholds.
        /// </summary>
        [DataMember(IsRequired = false)]
        public iOlmUnbalancedSplitterThresholdCollection UnbalancedSplitterThresholds {
            get {
                if (this.unbalancedSplitterThresholds == null) {
                    this.unbalancedSplitterThresholds = new iOlmUnbalancedSplitterThresholdCollection();
                }
                return this.unbalancedSplitterThresholds;
            }
            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                this.unbalancedSplitterThresholds = value;
            }
        }
        [DataMember(IsRequired = false)]
        public Threshold UnbalancedSplitterReflectance {
            get {
                return this.unbalancedSplitterReflectance;
            }
            set {
                this.unbalancedSplitterReflectance = value;
            }
        }

        /// <summary>
        /// Same lazy creation on read and the same null rejection on write as SplitterThresholds.
        /// </summary>
        [DataMember(IsRequired = false)]
        public iOlmCustomElementThresholdCollection CustomElements {
            get {
                if (this.customElements == null) {
                    this.customElements = new iOlmCustomElementThresholdCollection();
                }
                return this.customElements;
            }
            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                this.customElements = value;
            }
        }

        [DataMember(IsRequired = false)]
        public Threshold FirstConnectorLoss {
            get {
                return this.firstConnectorLoss;
            }
            set {
                this.firstConnectorLoss = value;
            }
        }
        [DataMember(IsRequired = false)]
        public Threshold LastConnectorLoss {
            get {
                return this.lastConnectorLoss;
            }
            set {
                this.lastConnectorLoss = value;
            }
        }
        [DataMember(IsRequired = false)]
        public Threshold FirstConnectorReflectance {
            get {
                return this.firstConnectorReflectance;
            }
            set {
                this.firstConnectorReflectance = value;
            }
        }
        [DataMember(IsRequired = false)]
        public Threshold LastConnectorReflectance {
            get {
                return this.lastConnectorReflectance;
            }
            set {
                this.lastConnectorReflectance = value;
            }
        }
        [DataMember(IsRequired = false)]
        public Threshold FiberSectionAttenuation {
            get {
                return this.fiberSectionAttenuation;
            }
            set {
                this.fiberSectionAttenuation = value;
            }
        }
        [DataMember(IsRequired = false)]
        public Threshold TamLoss {
            get {
                return this.tamLoss;
            }
            set {
                this.tamLoss = value;
            }
        }
        [DataMember(IsRequired = false)]
        public Threshold SwitchLoss {
            get {
                return this.switchLoss;
            }
            set {
                this.switchLoss = value;
            }
        }

        /// <summary>
        /// With EmitDefaultValue false, no element is written when this Threshold is null. Reading
        /// data that lacks the element leaves the field null.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public Threshold ConnectorLossUnidir {
            get {
                return this.connectorLossUnidir;
            }
            set {
                this.connectorLossUnidir = value;
            }
        }
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public Threshold FirstConnectorLossUnidir {
            get {
                return this.firstConnectorLossUnidir;
            }
            set {
                this.firstConnectorLossUnidir = value;
            }
        }
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public Threshold LastConnectorLossUnidir {
            get {
                return this.lastConnectorLossUnidir;
            }
            set {
                this.lastConnectorLossUnidir = value;
            }
        }
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public Threshold SpliceLossUnidir {
            get {
                return this.spliceLossUnidir;
            }
            set {
                this.spliceLossUnidir = value;
            }
        }
        /// <summary>
        /// Follows the same omit-when-null rule as the Unidir thresholds above.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public Threshold AverageSpliceLoss {
            get {
                return this.averageSpliceLoss;
            }
            set {
                this.averageSpliceLoss = value;
            }
        }
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public Threshold FrontEndMaximumLoss {
            get {
                return this.frontEndMaximumLoss;
            }
            set {
                this.frontEndMaximumLoss = value;
            }
        }
    }
}
