/*
 * Holds the limits for one wavelength: the wavelength as text plus seven optional Threshold values
 * for link loss, attenuation, loss budget, ORL, front-end loss and average splice loss. The
 * constructor sets nothing, so every Threshold starts null until it is assigned or read from
 * serialized data. Clone makes a shallow copy and then replaces each non-null Threshold on that
 * copy with its clone.
 */
namespace Ralsanex.Olm.Cidm {
    using System;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    [Serializable]
    [DataContract(Name = "CidmLinkThresholdsPerWavelength")]
    /// <summary>
    /// This class defines a set of Link Thresholds for a single wavelength
    /// </summary>
    public class LinkThresholdsPerWavelength : ICloneable {
        private Threshold minimumLinkLoss;
        private Threshold maximumLinkLoss;
        private Threshold linkAttenuation;
        private Threshold dynamicLossBudget;
        private Threshold linkOrl;
        private Threshold frontEndLoss;
        private Threshold averageSpliceLoss;

        public LinkThresholdsPerWavelength() {

        }
        public virtual object Clone() {
            // CloneReferenceMembers is called on the copy, not on this object, so the original
            // keeps its own Threshold instances.
            LinkThresholdsPerWavelength clone = (LinkThresholdsPerWavelength)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// All seven Threshold fields are handled here. A reference field added later but missing
        /// from this method would be shared between the original and the clone.
        /// </summary>
        protected virtual void CloneReferenceMembers() {
            if (this.minimumLinkLoss != null)
                this.minimumLinkLoss = (Threshold)this.minimumLinkLoss.Clone();
            if (this.maximumLinkLoss != null)
                this.maximumLinkLoss = (Threshold)this.maximumLinkLoss.Clone();
            if (this.linkAttenuation != null)
                this.linkAttenuation = (Threshold)this.linkAttenuation.Clone();
            if (this.dynamicLossBudget != null)
                this.dynamicLossBudget = (Threshold)this.dynamicLossBudget.Clone();
            if (this.linkOrl != null)
                this.linkOrl = (Threshold)this.linkOrl.Clone();
            if (this.frontEndLoss != null)
                this.frontEndLoss = (Threshold)this.frontEndLoss.Clone();
            if (this.averageSpliceLoss != null)
                this.averageSpliceLoss = (Threshold)this.averageSpliceLoss.Clone();
        }

        /// <summary>
        /// LinkThresholdsPerWavelengthCollection.CreateWavelength parses this text to find the
        /// entry. It must therefore stay in a form that Wavelength.Parse accepts with the provider
        /// passed to that method.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Wavelength { get; set; }

        /// <summary>
        /// Like the other Threshold setters, this one accepts null, which simply clears that limit.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Threshold MinimumLinkLoss {
            get {
                return this.minimumLinkLoss;
            }
            set {
                this.minimumLinkLoss = value;
            }
        }

        [DataMember(IsRequired = false)]
        public Threshold MaximumLinkLoss {
            get {
                return this.maximumLinkLoss;
            }
            set {
                this.maximumLinkLoss = value;
            }
        }

        [DataMember(IsRequired = false)]
        public Threshold LinkAttenuation {
            get {
                return this.linkAttenuation;
            }
            set {
                this.linkAttenuation = value;
            }
        }

        [DataMember(IsRequired = false)]
        public Threshold DynamicLossBudget {
            get {
                return this.dynamicLossBudget;
            }
            set {
                this.dynamicLossBudget = value;
            }
        }

        [DataMember(IsRequired = false)]
        public Threshold LinkOrl {
            get {
                return this.linkOrl;
            }
            set {
                this.linkOrl = value;
            }
        }
        [DataMember(IsRequired = false)]
        public Threshold FrontEndLoss {
            get {
                return this.frontEndLoss;
            }
            set {
                this.frontEndLoss = value;
            }
        }
        [DataMember(IsRequired = false)]
        public Threshold AverageSpliceLoss {
            get {
                return this.averageSpliceLoss;
            }
            set {
                this.averageSpliceLoss = value;
            }
        }
    }
}
