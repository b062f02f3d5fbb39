using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm.Olts
{
    /// <summary>
    /// <para>This type has the same name as in the CIDM Schema to benefit from an auto-generated serializer. It is the result
    /// of a deserialization of the reference element of an OltsBrief element.</para>
    /// <para>This type is not intended to be used by other libraries as it maps the XML structure 1:1.</para>
    /// </summary>
    [Serializable]
    [DataContract(Name = "Reference")]
    public class ReferenceBrief : ICloneable
    {

        #region ICloneable Members

        /// <summary>
        /// Creates a new <see cref="ReferenceBrief"/>
        /// that is a clone of the current spot.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of the current instance.
        /// </returns>
        public virtual object Clone()
        {
            // Every member is a string, so the memberwise copy is enough; the empty override hook
            // is there for subclasses to copy reference members of their own.
            ReferenceBrief cp = (ReferenceBrief)this.MemberwiseClone();
            cp.CloneReferenceMembers();
            return cp;
        }

        /// <summary>
        /// Clones the reference members of the current instance to an existing member-wised cloned instance.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }
        #endregion
        /// <summary>
        /// Gets or sets the reference.
        /// </summary>
        /// <value>The reference.</value>
        [DataMember(IsRequired = false)]
        public string Reference
        {
            // All of these values, including verdicts and the wavelength, are held as text with no
            // validation.
            get; set;
        }
        /// <summary>
        /// Gets or sets the reference verdict.
        /// </summary>
        /// <value>The reference verdict.</value>
        [DataMember(IsRequired = false)]
        public string ReferenceVerdict
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the tc verification.
        /// </summary>
        /// <value>The tc verification.</value>
        [DataMember(IsRequired = false)]
        public string TcVerification
        {
            get; set;
        }
        /// <summary>
        /// Gets or sets the tc verification verdict.
        /// </summary>
        /// <value>The tc verification verdict.</value>
        [DataMember(IsRequired = false)]
        public string TcVerificationVerdict
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the direction.
        /// </summary>
        /// <value>The direction.</value>
        [DataMember(IsRequired = false)]
        public string Direction
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the wave length.
        /// </summary>
        /// <value>The wave length.</value>
        [DataMember(IsRequired = false)]
        public string WaveLength
        {
            get; set;
        }
    }

}
