using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Link Element.
    /// </summary>
    [Description("Link Element.")]
    [Serializable]
    [DataContract(Name = "LinkElement")]
    public class LinkElement : ICloneable
    {
        #region " ICloneable "
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public virtual object Clone()
        {
            // Type is a string, so the member-wise copy is already enough.
            LinkElement linkElement = (LinkElement)MemberwiseClone();
            linkElement.CloneReferenceMembers();
            return linkElement;
        }

        /// <summary>
        /// Clones the reference members.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }
        #endregion

        #region " Properties "
        /// <summary>
        /// Gets or sets the link element type.
        /// </summary>
        [DataMember(IsRequired = false)]
        [Description("Link Element Type.")]
        [Ralsanex.Kernos.Annotations.NvTableAxisKeyDimension(Ralsanex.Kernos.Annotations.AxisKeyDimension.Type)]
        public string Type
        {
            get;
            set;
        }
        #endregion
    }
}
