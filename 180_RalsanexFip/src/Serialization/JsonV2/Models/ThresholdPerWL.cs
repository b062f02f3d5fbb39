/*
 * Holds the optional minimum and maximum link-loss thresholds for one wavelength. The wavelength
 * itself is required text.
 */
using Ralsanex.Fip.Serialization.JsonV2.Models.Core;
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
    [Serializable]
    public class ThresholdPerWL
    {
        [DataMember(IsRequired = true)]
        public string Wavelength { get; set; }

        [DataMember(IsRequired = false)]
        public LinkLossThreshold MinimumLinkLoss { get; set; }

        [DataMember(IsRequired = false)]
        public LinkLossThreshold MaximumLinkLoss { get; set; }
    }
}
