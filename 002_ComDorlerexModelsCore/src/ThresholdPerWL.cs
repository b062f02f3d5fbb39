namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents the thresholds (limits) for a given wavelength.
    /// </summary>
    [Serializable]
    public class ThresholdPerWL
    {
        /// <summary>
        /// Gets or sets the wavelength to be used when performing a link loss test. This property is asymmetric value pair.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Wavelength { get; set; }

        /// <summary>
        /// Gets or sets the minimum threshold value expected for this link loss wavelength.
        /// </summary>
        [DataMember(IsRequired = false)]
        public LinkLossThreshold? MinimumLinkLoss { get; set; }

        /// <summary>
        /// Gets or sets the maximum threshold value expected for this link loss wavelength.
        /// </summary>
        [DataMember(IsRequired = false)]
        public LinkLossThreshold? MaximumLinkLoss { get; set; }
    }
}
