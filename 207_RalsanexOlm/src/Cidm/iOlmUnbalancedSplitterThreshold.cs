/*
 * Describes the limits for one unbalanced splitter: its ratio, thru/tap ratio and name as text,
 * plus optional tap-loss and thru-loss Threshold values. Clone copies the object and then gives
 * the copy its own clone of each Threshold that is set, while the three strings stay shared.
 */
namespace Ralsanex.Olm.Cidm {
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract(Name = "CidmiOlmUnbalancedSplitterThreshold")]
    public class iOlmUnbalancedSplitterThreshold : ICloneable {
        private Threshold taploss;
        private Threshold thruloss;

        public iOlmUnbalancedSplitterThreshold() {

        }
        public virtual object Clone() {
            iOlmUnbalancedSplitterThreshold clone = (iOlmUnbalancedSplitterThreshold)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Either Threshold field may be null independently of the other, and a null one stays null
        /// in the copy.
        /// </summary>
        protected virtual void CloneReferenceMembers() {
            if (this.taploss != null)
                this.taploss = (Threshold)this.taploss.Clone();
            if (this.thruloss != null)
                this.thruloss = (Threshold)this.thruloss.Clone();
        }
        /// <summary>
        /// The ratio values are stored as text and are not parsed or checked here.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string SplitterRatio { get; set; }
        [DataMember(IsRequired = false)]
        public string ThruTapRatio { get; set; }
        [DataMember(IsRequired = false)]
        public string UnbalancedSplitterName { get; set; }
        [DataMember(IsRequired = false)]
        public Threshold TapLoss {
            get {
                return this.taploss;
            }
            set {
                this.taploss = value;
            }
        }
        [DataMember(IsRequired = false)]
        public Threshold ThruLoss {
            get {
                return this.thruloss;
            }
            set {
                this.thruloss = value;
            }
        }

    }
}
