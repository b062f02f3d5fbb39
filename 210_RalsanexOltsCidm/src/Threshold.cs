using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// A threshold of the link limits of the exchange data model: its fail value as text and whether it applies.
    /// Written from its callers (LinkThresholds, LinkThresholdsPerWavelength), the same schema type as the other
    /// exchange models' CidmThreshold.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CidmThreshold")]
    public class Threshold : ICloneable
    {
        public Threshold()
        {
        }

        public virtual object Clone()
        {
            Threshold clone = (Threshold)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
        }

        [DataMember(IsRequired = false)]
        public string Fail { get; set; }

        [DataMember(IsRequired = false)]
        public bool Applicable { get; set; }
    }
}
