using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    /// <summary>
    /// Min, max and average kept as text. Nothing here checks that Min is at most Max.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CidmiOlmRangeValues")]
    public class iOlmRangeValues : ICloneable
    {
        #region " ICloneable Members "

        ///<summary>
        /// Creates a shallow copy of the current Object.
        ///</summary>
        ///<returns>Cloned Object</returns>
        ///<remarks>Use Clone when a shallow copy of an Object is sufficient for your needs.</remarks>
        public virtual object Clone()
        {
            iOlmRangeValues cloned = (iOlmRangeValues)this.MemberwiseClone();

            cloned.CloneReferenceMembers();

            return cloned;
        }

        ///<summary>
        /// Clones all the members that are reference members.
        ///</summary>
        protected virtual void CloneReferenceMembers()
        {
        }

        #endregion

        [DataMember(IsRequired = false)]
        public string Min { get; set; }

        [DataMember(IsRequired = false)]
        public string Max { get; set; }

        [DataMember(IsRequired = false)]
        public string Average { get; set; }
    }
}
