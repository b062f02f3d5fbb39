/*
 * Holds four optional Threshold values for one custom element, named Loss, Reflectance, LossUnidir
 * and ReflectanceUnidir, and identifies the element by Name and BasicType. Clone first copies all
 * fields memberwise and then lets the copy replace each non-null Threshold with its own clone, so
 * the copy and the source share no Threshold objects. CreateThreshold in
 * iOlmCustomElementThresholdCollection builds instances with only Name and BasicType set, which
 * leaves all four thresholds null.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [DataContract(Name="CidmiOlmCustomElementThreshold")]
    public class iOlmCustomElementThreshold : System.ICloneable
    {
        
        /// <summary>
        /// Each of the four Threshold fields starts null, and a field that is null in the source
        /// stays null in a clone.
        /// </summary>
        private Threshold loss;
        
        private Threshold reflectance;
        
        private Threshold lossUnidir;
        
        private Threshold reflectanceUnidir;
        
        public iOlmCustomElementThreshold()
        {
        }
        
        public virtual object Clone()
        {
            iOlmCustomElementThreshold clone = (iOlmCustomElementThreshold)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        
        /// <summary>
        /// Called on the copy made by MemberwiseClone, so the reassignments below change the copy's
        /// fields while the source keeps its own Threshold objects.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if ((this.loss != null))
            {
                this.loss = ((Threshold)(this.loss.Clone()));
            }
            if ((this.reflectance != null))
            {
                this.reflectance = ((Threshold)(this.reflectance.Clone()));
            }
            if ((this.lossUnidir != null))
            {
                this.lossUnidir = ((Threshold)(this.lossUnidir.Clone()));
            }
            if ((this.reflectanceUnidir != null))
            {
                this.reflectanceUnidir = ((Threshold)(this.reflectanceUnidir.Clone()));
            }
        }
        [DataMember(IsRequired=false)]
        public string Name
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public string BasicType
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
        [DataMember(IsRequired=false)]
        public Threshold Reflectance
        {
            get
            {
                return this.reflectance;
            }
            set
            {
                this.reflectance = value;
            }
        }
        [DataMember(IsRequired=false)]
        public Threshold LossUnidir
        {
            get
            {
                return this.lossUnidir;
            }
            set
            {
                this.lossUnidir = value;
            }
        }
        [DataMember(IsRequired=false)]
        public Threshold ReflectanceUnidir
        {
            get
            {
                return this.reflectanceUnidir;
            }
            set
            {
                this.reflectanceUnidir = value;
            }
        }
    }
}
