/*
 * Reference level for a loss result, which the converter writes in dBm; From is written by name
 * and may be null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Ralsanex.Ppm.Measurements.JsonConversion.Dto
{
    public class Reference
    {
        public double Value { get; set; }
        public string Format { get; set; }
        public string Unit { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public ReferenceOrigin? From { get; set; }
    }
}
