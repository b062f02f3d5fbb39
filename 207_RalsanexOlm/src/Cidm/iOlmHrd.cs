using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    /// <summary>
    /// Status and loss values grouped under Hrd. All members are value types or strings, so
    /// MemberwiseClone is already a full copy.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CidmiOlmHrd")]
    public class iOlmHrd : ICloneable
    {
        #region " ICloneable Members "

        ///<summary>
        /// Creates a shallow copy of the current Object.
        ///</summary>
        ///<returns>Cloned Object</returns>
        ///<remarks>Use Clone when a shallow copy of an Object is sufficient for your needs.</remarks>
        public virtual object Clone()
        {
            iOlmHrd cloned = (iOlmHrd)this.MemberwiseClone();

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

        /// <summary>
        /// Travels alongside the Hrd fields kept in iOlmPonDetails; nothing here keeps the two sets
        /// of values in sync.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool InConflict { get; set; }
        [DataMember(IsRequired = false)]
        public iOlmHrdStatus Status { get; set; }
        [DataMember(IsRequired = false)]
        public string Loss { get; set; }
        [DataMember(IsRequired = false)]
        public string ReferenceLoss { get; set; }
        [DataMember(IsRequired = false)]
        public string LossBudget { get; set; }
        [DataMember(IsRequired = false)]
        public string LossLimit { get; set; }
    }
}
