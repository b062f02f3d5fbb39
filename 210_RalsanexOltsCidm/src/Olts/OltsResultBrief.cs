using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm.Olts
{
    /// <summary>
    /// <para>This type has the same name as in the CIDM Schema to benefit from an auto-generated serializer. It is the result
    /// of a deserialization of one result element of results element of an OLTS element.</para>
    /// <para>This type is not intended to be used by other libraries as it maps the XML structure 1:1.</para>
    /// </summary>
    [Serializable]
    [DataContract(Name = "CidmOltsResultBrief")]
    public class OltsResultBrief : ICloneable
    {

        #region ICloneable Members

        /// <summary>
        /// Creates a new <see cref="OltsResultBrief"/>
        /// that is a clone of the current spot.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of the current instance.
        /// </returns>
        public virtual object Clone()
        {
            // All members are strings, so the memberwise copy already gives an independent
            // instance.
            OltsResultBrief cp = (OltsResultBrief)this.MemberwiseClone();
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
        /// Gets or sets the wavelength.
        /// </summary>
        /// <value>The wavelength.</value>
        [DataMember(IsRequired = false)]
        public string Wavelength
        {
            // Wavelength, loss and ORL are held as text, so no number parsing or culture-specific
            // decimal separator comes into play during serialization.
            get; set;
        }

        /// <summary>
        /// Gets or sets the loss.
        /// </summary>
        /// <value>The loss.</value>
        [DataMember(IsRequired = false)]
        public string Loss
        {
            get; set;
        }
        /// <summary>
        /// Gets or sets the loss verdict.
        /// </summary>
        /// <value>The loss verdict.</value>
        [DataMember(IsRequired = false)]
        public string LossVerdict
        {
            // Verdicts are kept as free text here, not as the Verdict enum, so any value in the
            // data is accepted as is.
            get; set;
        }

        /// <summary>
        /// Gets or sets the ORL.
        /// </summary>
        /// <value>The ORL.</value>
        [DataMember(IsRequired = false)]
        public string Orl
        {
            get; set;
        }
        /// <summary>
        /// Gets or sets the ORL verdict.
        /// </summary>
        /// <value>The ORL verdict.</value>
        [DataMember(IsRequired = false)]
        public string OrlVerdict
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
    }

}
