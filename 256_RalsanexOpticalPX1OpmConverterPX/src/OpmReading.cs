/*
 * One reading within a measurement: its kind, validity, numeric value, formatted text, unit,
 * status and timestamp. Validity and unit pass through custom JSON converters, while status is
 * written as its enum name.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Ralsanex.Optical.PX1OpmConverter.PX1.Converters;
using Ralsanex.Optical.PX1OpmConverter.PX1.Enums;

namespace Ralsanex.Optical.PX1OpmConverter.PX1
{
    public class OpmReading
    {
        /// <summary>
        /// The DefaultValue attribute sets nothing. Without a value in the JSON, Kind holds the
        /// enum's zero member.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        [DefaultValue(ReadingKind.Live)]
        public ReadingKind Kind { get; set; }

        /// <summary>
        /// JSON text for validity goes through ReadingValidityConverter, not the standard enum
        /// handling.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        [DefaultValue(ReadingValidity.Valid)]
        [JsonConverter(typeof(ReadingValidityConverter))]
        public ReadingValidity Validity { get; set; }

        /// <summary>
        /// Null means the reading has no numeric value. Formatted text can still be present.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        [DefaultValue(null)]
        public double? Value { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public FormattedIntensity Formatted { get; set; }

        /// <summary>
        /// The unit is read and written through ReadingUnitConverter. As with the other enums, an
        /// absent value leaves the zero member.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]        
        [JsonConverter(typeof(ReadingUnitConverter))]
        public ReadingUnit Unit { get; set; }

        /// <summary>
        /// Written as the enum member's name. The None default applies only if None is the enum's
        /// zero member, because the attribute assigns nothing.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        [DefaultValue(ResultStatus.None)]
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public ResultStatus Status { get; set; }

        // In case DataMember.EmitDefaultValue is set to false, this can be nullable
        [DataMember(IsRequired = false, EmitDefaultValue = true)]   // Make nullable when false  
        [DefaultValue(null)]
        public DateTime? Timestamp { get; set; }
    }
}
