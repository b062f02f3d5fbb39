/*
 * Keeps four optional fiber values as strings, serialized under a data contract name and copyable
 * through Clone. Clone makes a memberwise copy and runs CloneReferenceMembers on it; that step has
 * nothing to copy here because every member is a string.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
    [DataContract(Name = "CidmOtdrFiberCharacteristics")]
    [Serializable]
    public class FiberCharacteristics : ICloneable
    {

        #region constructors

        public FiberCharacteristics()
        {
            // no implementation
        }

        #endregion

        #region public methods

        public virtual object Clone()
        {
            var result = (FiberCharacteristics)MemberwiseClone();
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

        /// <summary>
        /// The values are kept as text, so any parsing or unit handling happens wherever they are
        /// read.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Ior { get; set; }

        [DataMember(IsRequired = false)]
        public string Rbs { get; set; }

        [DataMember(IsRequired = false)]
        public string HelixFactor { get; set; }

        [DataMember(IsRequired = false)]
        public string FiberCoreSize { get; set; }

        #endregion
    }
}
