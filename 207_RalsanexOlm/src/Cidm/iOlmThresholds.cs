/*
 * Collects the thresholds a measurement is judged against: a per-wavelength collection, deviation
 * thresholds, demarcation section thresholds and a loss budget delta. The per-wavelength
 * collection is always available through its property: the constructor creates it, the getter
 * rebuilds it and the setter rejects null. The other three are optional and are returned as null
 * when unset. Clone makes a memberwise copy and then, on the copy, swaps each non-null reference
 * for its own clone.
 */
namespace Ralsanex.Olm.Cidm
{
    using System;
    using System.Runtime.Serialization;
    using Ralsanex.Otdr;

    [Serializable]
    [DataContract(Name = "CidmiOlmThresholds")]
    public class iOlmThresholds : ICloneable
    {
        private iOlmThresholdsPerWavelengthCollection thresholdsPerWavelength;
        private iOlmThresholdsDeviation deviation;
        private iOlmDemarcationSectionThresholds demarcationSection;
        /// <summary>
        /// A Threshold from the Ralsanex.Otdr namespace. It is optional and has no default.
        /// </summary>
        private Threshold lossBudgetDelta;

        ///<summary>Default iOlmThresholds constructor.</summary>
        public iOlmThresholds()
        {
            // Only the per-wavelength collection gets a default; deviation, demarcation section
            // and loss budget delta start as null.
            this.thresholdsPerWavelength = new iOlmThresholdsPerWavelengthCollection();
        }

        #region " ICloneable Members "

        ///<summary>
        /// Creates a shallow copy of the current Object.
        ///</summary>
        ///<returns>Cloned Object</returns>
        ///<remarks>Use Clone when a shallow copy of an Object is sufficient for your needs.</remarks>
        public virtual object Clone()
        {
            // All four references are shared with the original until CloneReferenceMembers runs on
            // the copy.
            iOlmThresholds cloned = (iOlmThresholds)this.MemberwiseClone();

            cloned.CloneReferenceMembers();

            return cloned;
        }

        ///<summary>
        /// Clones all the members that are reference members.
        ///</summary>
        protected virtual void CloneReferenceMembers()
        {
            if (this.thresholdsPerWavelength != null)
            {
                this.thresholdsPerWavelength = (iOlmThresholdsPerWavelengthCollection)this.thresholdsPerWavelength.Clone();
            }
            if (this.deviation != null)
            {
                // iOlmThresholdsDeviation.Clone in turn calls Clone on its link loss and element
                // loss thresholds when they are present.
                this.deviation = (iOlmThresholdsDeviation)this.deviation.Clone();
            }
            if (this.demarcationSection != null)
            {
                this.demarcationSection = (iOlmDemarcationSectionThresholds)this.demarcationSection.Clone();
            }
            if (this.lossBudgetDelta != null)
            {
                // The cast expects Threshold.Clone to return a Threshold; any other type would
                // throw InvalidCastException here.
                this.lossBudgetDelta = (Threshold)this.lossBudgetDelta.Clone();
            }
        }

        #endregion

        [DataMember(IsRequired = false)]
        public iOlmThresholdsPerWavelengthCollection ThresholdsPerWavelength
        {
            get
            {
                if (this.thresholdsPerWavelength == null)
                {
                    this.thresholdsPerWavelength = new iOlmThresholdsPerWavelengthCollection();
                }
                return this.thresholdsPerWavelength;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.thresholdsPerWavelength = value;
            }
        }

        [DataMember(IsRequired = false)]
        public iOlmThresholdsDeviation Deviation
        {
            get
            {
                // There is no lazy default: null means no deviation thresholds were set.
                return this.deviation;
            }
            set
            {
                this.deviation = value;
            }
        }

        [DataMember(IsRequired = false)]
        public iOlmDemarcationSectionThresholds DemarcationSection
        {
            get
            {
                return this.demarcationSection;
            }
            set
            {
                this.demarcationSection = value;
            }
        }

        [DataMember(IsRequired = false)]
        public Threshold LossBudgetDelta
        {
            get
            {
                return this.lossBudgetDelta;
            }
            set
            {
                this.lossBudgetDelta = value;
            }
        }
    }
}
