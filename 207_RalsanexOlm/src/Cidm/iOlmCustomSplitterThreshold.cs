/*
 * Pairs a splitter Ratio string with an optional loss Threshold as a serializable data contract.
 * Clone copies the object memberwise and then gives the copy its own cloned Threshold when one is
 * set.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [DataContract(Name="CidmiOlmCustomSplitterThreshold")]
    public class iOlmCustomSplitterThreshold : System.ICloneable
    {
        
        private Threshold loss;
        
        public iOlmCustomSplitterThreshold()
        {
        }
        
        public virtual object Clone()
        {
            iOlmCustomSplitterThreshold clone = (iOlmCustomSplitterThreshold)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        
        /// <summary>
        /// Runs on the copy, so only the copy's loss field is replaced. A null loss stays null.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if ((this.loss != null))
            {
                this.loss = ((Threshold)(this.loss.Clone()));
            }
        }
        [DataMember(IsRequired=false)]
        public string Ratio
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public Threshold Loss
        {
            get
            {
                return this.loss;
            }
            set
            {
                this.loss = value;
            }
        }
    }
}
