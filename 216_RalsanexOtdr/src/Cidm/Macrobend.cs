/*
 * Records one optional position and delta-loss pair as strings, together with an array of
 * wavelength strings. It is copied through Clone, which takes a memberwise copy and then runs
 * CloneReferenceMembers, a step that does nothing here.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
    [DataContract(Name = "CidmOtdrMacrobend")]
    [Serializable]
    public class Macrobend : ICloneable
    {

        #region constructors

        public Macrobend()
        {
            // no implementation
        }

        #endregion

        #region public methods

        public virtual object Clone()
        {
            var result = (Macrobend)MemberwiseClone();
            result.CloneReferenceMembers();
            return result;
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Subclasses that add reference members can override this hook to copy them after
        /// MemberwiseClone.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // no implementation
        }

        #endregion

        #region public properties

        [DataMember(IsRequired = false)]
        public string Position { get; set; }

        [DataMember(IsRequired = false)]
        public string DeltaLoss { get; set; }

        [DataMember(IsRequired = false)]
        public string[] Wavelengths { get; set; }

        #endregion
    }
}
