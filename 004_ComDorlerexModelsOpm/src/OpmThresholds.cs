/*
 * Min and max limits for one measurement type at one wavelength, with the type written by name.
 * ThresholdSet and ReferenceThresholdSet hold arrays of these.
 */
using System.Runtime.Serialization;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Core.Converters;
using Com.Dorlerex.Models.Opm.Converters;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Opm
{
    [System.Serializable]
    public class OpmThresholds
    {
        [DataMember(IsRequired = true)]
        public Wavelength Wavelength { get; set; }

        [DataMember(IsRequired = true)]
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public OpmMeasurementType Type { get; set; }

        /// <summary>
        /// Either bound may be null to leave that side open.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Threshold Min { get; set; }

        [DataMember(IsRequired = false)]
        public Threshold Max { get; set; }
    }
}
