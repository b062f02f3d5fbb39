/*
 * Holds a threshold set, a Key, a Name and a ThresholdValueCollection, and Clone deep-copies that
 * collection.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm
{
    [Serializable]
    [DataContract(Name = "OltsThresholds")]
    public class OltsThresholds : ICloneable {
        public object Clone()
        {
            OltsThresholds oltsThres = (OltsThresholds)MemberwiseClone();
            oltsThres.CloneReferenceMembers();

            return oltsThres;
        }

        /// <summary>
        /// Key and Name are immutable strings, so only Values needs its own copy. A null Values
        /// stays null.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (Values != null)
            {
                Values = (ThresholdValueCollection)Values.Clone();
            }
        }


        [DataMember(IsRequired = false)]
        public string Key { get; set; }

        [DataMember(IsRequired = false)]
        public string Name { get; set; }

        [DataMember(IsRequired = false)]
        public ThresholdValueCollection Values { get; set; }
    }
}
