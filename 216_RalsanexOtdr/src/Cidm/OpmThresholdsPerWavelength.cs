/*
 * Pairs one wavelength string with a maximum and a minimum power Threshold in a serializable
 * object. The constructor leaves both thresholds null, so readers must check for null. Clone makes
 * a memberwise copy and then gives the copy its own Clone of each threshold that is set.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
    [DataContract(Name = "CidmOtdrOpmThresholdsPerWavelength")]
    [Serializable]
    public class OpmThresholdsPerWavelength : ICloneable
    {
        private Threshold maximumPower;
        private Threshold minimumPower;

        #region constructors

        public OpmThresholdsPerWavelength()
        {
            // no implementation
        }

        #endregion

        #region public methods

        public virtual object Clone()
        {
            var result = (OpmThresholdsPerWavelength)MemberwiseClone();
            result.CloneReferenceMembers();
            return result;
        }

        #endregion

        #region protected methods

        /// <summary>
        /// This runs on the copy after MemberwiseClone, and a null threshold is left null. For
        /// example, with only MinimumPower set, the copy gets a cloned minimum and a null maximum.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (maximumPower != null)
            {
                maximumPower = (Threshold)maximumPower.Clone();
            }
            if (minimumPower != null)
            {
                minimumPower = (Threshold)minimumPower.Clone();
            }
        }

        #endregion

        #region public properties

        [DataMember(IsRequired = false)]
        public string Wavelength { get; set; }

        [DataMember(IsRequired = false)]
        public Threshold MaximumPower
        {
            get { return maximumPower; }
            set { maximumPower = value; }
        }

        [DataMember(IsRequired = false)]
        public Threshold MinimumPower
        {
            get { return minimumPower; }
            set { minimumPower = value; }
        }

        #endregion
    }
}
