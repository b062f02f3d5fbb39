namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents the wavelengths and thresholds (limits) for a given wavelength.
    /// </summary>
    [Serializable]
    public class LinkThresholds
    {
        /// <summary>
        /// Gets or sets the wavelength and threshold values to be used for this link loss.
        /// </summary>
        [DataMember(IsRequired = true)]
        public ThresholdPerWL[] ThresholdsPerWavelength { get; set; }
    }
}
