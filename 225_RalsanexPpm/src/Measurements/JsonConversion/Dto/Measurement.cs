/*
 * One exported result for one channel of a layer; enums marked with StringEnumConverter appear in
 * the JSON as names, not numbers.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Ralsanex.Ppm.Measurements.JsonConversion.Dto
{
    public class Measurement
    {
        public string Name { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public Direction Direction { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public ActivityState ResultState { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public MeasurementType Type { get; set; }
        public Wavelength Wavelength { get; set; }
        public double? Modulation { get; set; }
        /// <summary>
        /// Null for every type except Loss.
        /// </summary>
        public Reference Reference { get; set; }
        /// <summary>
        /// The converter puts exactly one entry in Readings and exactly one in Thresholds.
        /// </summary>
        public List<Reading> Readings { get; set; }
        public List<Thresholds> Thresholds { get; set; }
    }
}
