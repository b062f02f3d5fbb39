using System;
using System.Linq;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Oltsx;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Results of a loopback reference acquisition.
    /// </summary>
    [Serializable]
    [DataContract(Name = "ReferenceResults")]
    public class ReferenceResults:IConvertibleResult<Ralsanex.Oltsx.ReferenceResults>,ICloneable
    {
        #region constructor
        /// <summary>
        /// Initialize a new ReferenceResults.
        /// </summary>
        public ReferenceResults()
        {
        }
        #endregion

        #region ICloneable Membres

        /// <summary>
        /// Clone the ReferenceResults.
        /// </summary>
        public virtual object Clone()
        {
            // MemberwiseClone copies every field, so value fields come across as they are and only
            // reference fields need separate copying in CloneReferenceMembers.
            ReferenceResults result=(ReferenceResults)this.MemberwiseClone();

            // A derived class that adds reference fields overrides CloneReferenceMembers; the call
            // runs on the copy, so the override replaces the copy's fields and leaves this
            // instance untouched.
            result.CloneReferenceMembers();
            return result;
       }

        /// <summary>
        /// Clone the object members that are not value objects.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }

        #endregion
   
        #region DataMembers

        /// <summary>
        /// Wavelength at which these results have been acquired.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double Wavelength
        {
            get;
            set;
        }

        /// <summary>
        /// Acquired link length.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double Length
        {
            get;
            set;
        }

        /// <summary>
        /// Transmittance between the two connectors.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double Transmittance
        {
            get;
            set;
        }

        /// <summary>
        /// Transmittance between the two connectors (from the source connector so the connector loss is included).
        /// </summary>
        [DataMember(IsRequired = false)]
        public double TransmittanceAtSourceConnector
        {
            get;
            set;
        }

        /// <summary>
        /// Loss between the two connectors.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double Loss
        {
            get;
            set;
        }

        /// <summary>
        /// Loss between the two connectors (from the source connector so the connector loss is included).
        /// </summary>
        [DataMember(IsRequired = false)]
        public double LossAtSourceConnector
        {
            get;
            set;
        }

        #endregion

        #region IConvertibleResult<ReferenceResults> Membres

        /// <summary>
        /// Convert these results into OLTSX results.
        /// </summary>
        /// <returns>The Oltsx results.</returns>
        public Oltsx.ReferenceResults ToOltsx()
        {
            // Loss and LossAtSourceConnector are not carried over, so they are lost on a round
            // trip through the exchange format.
            return new Oltsx.ReferenceResults
            {
                Length=this.Length,
                Transmittance=this.Transmittance,
                TransmittanceAtSourceConnector=this.TransmittanceAtSourceConnector,
                Wavelength=this.Wavelength,
            };
        }

        /// <summary>
        /// Load OLTSX results to these results.
        /// </summary>
        /// <param name="oltsxResult">The oltsx results to load.</param>
        public void LoadFromOltsx(Oltsx.ReferenceResults oltsxResult)
        {
            // Loss and LossAtSourceConnector keep whatever values they already had; only these
            // four fields are loaded.
            this.Length=oltsxResult.Length;
            this.Transmittance=oltsxResult.Transmittance;
            this.TransmittanceAtSourceConnector=oltsxResult.TransmittanceAtSourceConnector;
            this.Wavelength=oltsxResult.Wavelength;
        }
        #endregion

    }
}
