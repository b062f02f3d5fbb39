/*
 * One reading inside a measurement: its kind and validity, an optional numeric value with display
 * text and unit, a verdict, an optional timestamp and diagnostics. Validity and Unit go through
 * the lenient custom converters, so loose input such as "too low" or "%" still maps to enum
 * members.
 */
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Core.Converters;
using Com.Dorlerex.Models.Opm.Converters;
using System;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Opm
{
    [Serializable]
    public class Reading
    {
        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(ReadingKind.Live)]
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public ReadingKind Kind { get; set; }

        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(ReadingValidity.Valid)]
        [JsonConverter(typeof(ReadingValidityConverter))]
        public ReadingValidity Validity { get; set; }

        /// <summary>
        /// Nullable, so a reading can exist with validity and status but no number.
        /// </summary>
        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(null)]
        public double? Value { get; set; }

        [DataMember(IsRequired = false)]
        public FormattedIntensity Formatted { get; set; }

        /// <summary>
        /// Not nullable; when the JSON omits it, the property keeps default(ReadingUnit).
        /// </summary>
        [DataMember(IsRequired = false)]
        [JsonConverter(typeof(ReadingUnitConverter))]
        public ReadingUnit Unit { get; set; }

        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(Verdict.None)]
        [JsonConverter(typeof(VerdictConverter))]
        public Verdict Status { get; set; }

        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(null)]
        public DateTime? Timestamp { get; set; }

        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(null)]
        public Diagnostic[] Diagnostics { get; set; }
    }
}
