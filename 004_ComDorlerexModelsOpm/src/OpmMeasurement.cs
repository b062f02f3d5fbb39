/*
 * One measurement within an OPM result. It holds the measurement's type, direction and wavelength,
 * an optional reference and fiber length, the readings taken, an optional loss budget and
 * diagnostics. OpmResultData holds these in its Measurements array.
 */
using System.Runtime.Serialization;
using Com.Dorlerex.Models.Core;
using System.Text.Json.Serialization;
using Com.Dorlerex.Models.Opm.Converters;

namespace Com.Dorlerex.Models.Opm
{
    [System.Serializable]
    public class OpmMeasurement
    {
        [DataMember(IsRequired = false)]
        public string Name { get; set; }

        [DataMember(IsRequired = true)]
        public OpmMeasurementType Type { get; set; }

        [DataMember(IsRequired = false)]
        public string Direction { get; set; }

        /// <summary>
        /// Written as the enum name; the DefaultValue attribute marks Active as the expected state
        /// when none is given.
        /// </summary>
        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(ResultState.Active)]
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public ResultState ResultState { get; set; }

        [DataMember(IsRequired = true)]
        public Wavelength Wavelength { get; set; }

        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(null)]
        public int? Modulation { get; set; }

        [DataMember(IsRequired = false)]
        public Reference Reference { get; set; }

        [DataMember(IsRequired = true)]
        public Reading[] Readings { get; set; }

        [DataMember(IsRequired = false)]
        public FiberLength FiberLength { get; set; }

        /// <summary>
        /// The numeric budget and FormattedLossBudget are separate fields, so both must be set
        /// together to keep the display text consistent.
        /// </summary>
        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(null)]
        public double? LossBudget { get; set; }

        [DataMember(IsRequired = false)]
        public string FormattedLossBudget { get; set; }

        [DataMember(IsRequired = false)]
        public Diagnostic[] Diagnostics { get; set; }
    }
}
