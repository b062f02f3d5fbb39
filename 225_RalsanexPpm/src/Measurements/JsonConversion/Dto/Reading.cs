/*
 * One value of a measurement; every field is nullable, so an invalid reading can be written with
 * its validity and status but no value, format or unit.
 */
using Ralsanex.Opm.Measurements;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Ralsanex.Ppm.Measurements.JsonConversion.Dto
{
    public class Reading
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public Kind? Kind { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public Validity? Validity { get; set; }
        public double? Value { get; set; }
        public string Format { get; set; }
        public string Unit { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public Verdict? Status { get; set; }
    }
}
