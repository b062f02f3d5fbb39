/*
 * Wraps one optional link-loss Threshold used as a deviation limit. Clone copies the object and,
 * when that Threshold is set, gives the copy its own clone of it.
 */
namespace Ralsanex.Olm.Cidm {
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract(Name = "CidmLinkThresholdsDeviation")]
    public class LinkThresholdsDeviation : ICloneable {
        private Threshold linkLoss;

        public LinkThresholdsDeviation() {
        }

        public virtual object Clone() {
            LinkThresholdsDeviation clone = (LinkThresholdsDeviation)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers() {
            // A null link loss is left null in the copy instead of being cloned.
            if (this.linkLoss != null)
                this.linkLoss = (Threshold)this.linkLoss.Clone();
        }
        [DataMember(IsRequired = false)]
        public Threshold LinkLoss {
            get {
                return this.linkLoss;
            }
            set {
                this.linkLoss = value;
            }
        }
    }
}
