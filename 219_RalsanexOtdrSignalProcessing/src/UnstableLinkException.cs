using System;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// The PMD measure could not be made because the polarization of the link fluctuated. The CD/PMD
    /// application (089) restarts the PMD acquisition when the fluctuation was not found by the
    /// polarization time variation check, and stops otherwise.
    /// </summary>
    [Serializable]
    public class UnstableLinkException : UnableToMeasureException
    {
        private readonly bool polarizationTimeVariationAcquisitionCheck;

        public UnstableLinkException(bool polarizationTimeVariationAcquisitionCheck)
        {
            this.polarizationTimeVariationAcquisitionCheck = polarizationTimeVariationAcquisitionCheck;
        }

        /// <summary>
        /// True when the fluctuation was found by the polarization time variation check.
        /// </summary>
        public bool PolarizationTimeVariationAcquisitionCheck
        {
            get { return this.polarizationTimeVariationAcquisitionCheck; }
        }
    }
}
