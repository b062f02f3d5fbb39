using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olm.Cidm
{
    /// <summary>
    /// Passive network details. All members are strings, bools or value types, so MemberwiseClone
    /// is a full copy.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CidmiOlmPonDetails")]
    public class iOlmPonDetails : ICloneable
    {
        #region " ICloneable Members "

        ///<summary>
        /// Creates a shallow copy of the current Object.
        ///</summary>
        ///<returns>Cloned Object</returns>
        ///<remarks>Use Clone when a shallow copy of an Object is sufficient for your needs.</remarks>
        public virtual object Clone()
        {
            iOlmPonDetails cloned = (iOlmPonDetails)this.MemberwiseClone();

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
        public string F1Loss { get; set; }

        [DataMember(IsRequired = false)]
        public string SplitterPosition { get; set; }

        [DataMember(IsRequired = false)]
        public string HrdDistanceToSplitter { get; set; }

        [DataMember(IsRequired = false)]
        public bool HrdInConflict { get; set; }

        [DataMember(IsRequired = false)]
        public iOlmHrdStatus HrdStatus { get; set; }
    }
}
