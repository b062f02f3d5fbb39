/*
 * Sets the limits for a demarcation section: a section length as text, an optional MaximumLoss
 * Threshold, and a flag for whether a short link is allowed. Clone copies memberwise and then
 * gives the copy its own cloned MaximumLoss.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [DataContract(Name="CidmOlmDemarcationSectionThresholds")]
    public class iOlmDemarcationSectionThresholds : System.ICloneable
    {
        
        private Threshold maximumLoss;
        
        public iOlmDemarcationSectionThresholds()
        {
        }
        
        public virtual object Clone()
        {
            iOlmDemarcationSectionThresholds clone = (iOlmDemarcationSectionThresholds)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        
        /// <summary>
        /// Executed on the copy. A null maximumLoss is left null; otherwise the copy gets the
        /// result of that Threshold's Clone.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if ((this.maximumLoss != null))
            {
                this.maximumLoss = ((Threshold)(this.maximumLoss.Clone()));
            }
        }
        [DataMember(IsRequired=false)]
        public string LengthSection
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public Threshold MaximumLoss
        {
            get
            {
                return this.maximumLoss;
            }
            set
            {
                this.maximumLoss = value;
            }
        }
        /// <summary>
        /// Defaults to false, both for new objects and when the member is missing from deserialized
        /// input.
        /// </summary>
        [DataMember(IsRequired=false)]
        public bool ShortLinkAllowed
        {
            get;
            set;
        }
    }
}
