/*
 * Wavelength expressed in metres as a decimal; CorrectionFactor is written under the JSON key CF.
 */
using Newtonsoft.Json;

namespace Ralsanex.Ppm.Measurements.JsonConversion.Dto
{
    public class Wavelength
    {
        public string Name { get; set; }
        public string Standard { get; set; }
        public decimal Value { get; set; }
        [JsonProperty(PropertyName = "CF")]
        public double? CorrectionFactor { get; set; }
    }
}
