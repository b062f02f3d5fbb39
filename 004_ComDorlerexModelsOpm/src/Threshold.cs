/*
 * A single limit: a nullable value, a unit read through the lenient ReadingUnitConverter, required
 * display text, optional upper and lower range, and an Applied flag. The threshold types use it
 * for min/max and loss limits throughout.
 */
using Com.Dorlerex.Models.Opm.Converters;
using System.Text.Json.Serialization;
using System.Runtime.Serialization;
using Com.Dorlerex.Models.Core;

namespace Com.Dorlerex.Models.Opm
{
    [System.Serializable]
    public class Threshold
    {
        [DataMember(IsRequired = true)]
        [System.ComponentModel.DefaultValue(null)]
        public double? Value { get; set; }

        [DataMember(IsRequired = true)]
        [System.ComponentModel.DefaultValue(ReadingUnit.dBm)]
        [JsonConverter(typeof(ReadingUnitConverter))]
        public ReadingUnit Unit { get; set; }

        [DataMember(IsRequired = true)]
        public FormattedIntensity Formatted { get; set; }

        [DataMember(IsRequired = false)]
        public double? UpperRange { get; set; }

        [DataMember(IsRequired = false)]
        public double? LowerRange { get; set; }

        /// <summary>
        /// Starts true, so a threshold is active unless explicitly turned off.
        /// </summary>
        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(true)]
        public bool Applied { get; set; } = true;
    }
}
