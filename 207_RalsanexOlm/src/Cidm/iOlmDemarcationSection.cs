/*
 * Records a demarcation section: its length as text, whether the link is shorter than that length,
 * and a collection of result entries. Clone copies the object memberwise and then gives the copy
 * its own cloned results collection.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [DataContract(Name="CidmOlmDemarcationSection")]
    public class iOlmDemarcationSection : System.ICloneable
    {
        
        private iOlmDemarcationSectionResultCollection results;
        
        public iOlmDemarcationSection()
        {
            // The results collection is created up front. Deserialization through
            // DataContractSerializer skips constructors, which is why the Results getter also
            // creates one when the field is null.
            this.results = new iOlmDemarcationSectionResultCollection();
        }
        
        public virtual object Clone()
        {
            iOlmDemarcationSection clone = (iOlmDemarcationSection)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }
        
        protected virtual void CloneReferenceMembers()
        {
            if ((this.results != null))
            {
                this.results = ((iOlmDemarcationSectionResultCollection)(this.results.Clone()));
            }
        }
        [DataMember(IsRequired=false)]
        public string Length
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public bool LinkShorterThanLength
        {
            get;
            set;
        }
        [DataMember(IsRequired=false)]
        public iOlmDemarcationSectionResultCollection Results
        {
            get
            {
                if ((this.results == null))
                {
                    this.results = new iOlmDemarcationSectionResultCollection();
                }
                return this.results;
            }
            set
            {
                // Null is rejected so that Results cannot return null after a set. To empty the
                // results, assign an empty collection instead.
                if ((value == null))
                {
                    throw new System.ArgumentNullException();
                }
                this.results = value;
            }
        }
    }
}
