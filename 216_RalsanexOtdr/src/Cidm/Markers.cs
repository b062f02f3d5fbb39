/*
 * Carries four optional marker positions as strings in a serializable, cloneable object. Clone
 * makes a memberwise copy, and since strings are immutable that copy is complete.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
    [DataContract(Name = "CidmOtdrMarkers")]
    [Serializable]
    public class Markers : ICloneable
    {
        #region constructors

        public Markers()
        {
            // no additional implementation
        }
        #endregion

        #region public methods

        public virtual object Clone()
        {
            var result = (Markers)MemberwiseClone();
            result.CloneReferenceMembers();
            return result;
        }

        #endregion

        #region protected methods

        protected virtual void CloneReferenceMembers()
        {
            // no implementation
        }

        #endregion

        #region public properties

        [DataMember(IsRequired = false)]
        public string PositionMarker_a { get; set; }

        /// <summary>
        /// Member names that differ only in letter case break the CLS rules, so this member and
        /// PositionMarker_B opt out with CLSCompliant(false). The data contract still keeps each of
        /// them as a separate member.
        /// </summary>
        [DataMember(IsRequired = false)]
        [System.CLSCompliant(false)]
        public string PositionMarker_A { get; set; }

        [DataMember(IsRequired = false)]
        public string PositionMarker_b { get; set; }

        [DataMember(IsRequired = false)]
        [System.CLSCompliant(false)]
        public string PositionMarker_B { get; set; }

        #endregion
    }
}
