/*
 * Root of the exported document: schema tag, test metadata, id, UTC timestamp, location,
 * instrument, warnings, overall verdict and the per-channel measurements.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Opm.Measurements;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Ralsanex.Ppm.Measurements.JsonConversion.Dto
{
    public class OpmData
    {
        public string Schema { get; set; }
        public TestMetadata TestMetadata { get; set; }
        public string Id { get; set; }
        public DateTime DateTime { get; set; }
        public GeoPosition GeoPosition { get; set; }
        public Unit Unit { get; set; }
        public List<Warning> Warnings { get; set; }
        /// <summary>
        /// Written as the verdict's name, not its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public Verdict Status { get; set; }
        public List<Measurement> Measurements { get; set; }
    }
}
