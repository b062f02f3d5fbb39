/*
 * Serializable set of optional detection settings: four are kept as strings and one flag as a
 * bool, and the object can be copied through Clone. Clone makes a memberwise copy and then runs
 * CloneReferenceMembers on it, which does nothing here because strings are immutable and the bool
 * is copied by value.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
    [DataContract(Name = "CidmOtdrDetectionThresholds")]
    [Serializable]
    public class DetectionThresholds : ICloneable
    {
        
        #region constructors

        public DetectionThresholds()
        {
            // no implementation
        }

        #endregion

        #region public methods

        public virtual object Clone()
        {
            var result = (DetectionThresholds)MemberwiseClone();
            result.CloneReferenceMembers();
            return result;
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Derived classes can override this hook to copy any reference members they add after
        /// MemberwiseClone.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // no implementation
        }

        #endregion
        #region public properties

        [DataMember(IsRequired = false)]
        public string SpliceLoss { get; set; }

        [DataMember(IsRequired = false)]
        public string Reflectance { get; set; }

        [DataMember(IsRequired = false)]
        public string EndOfFiber { get; set; }

        [DataMember(IsRequired = false)]
        public string Splitter { get; set; }

        [DataMember(IsRequired = false)]
        public bool ReflectiveEndOfFiber { get; set; }
        #endregion
    }
}
