/*
 * Describes the reference power a measurement is compared with: its value and formatted text,
 * unit, time, method, cord type, source unit and origin. Method, cord type and origin pass through
 * custom JSON converters, and the power unit is written as its enum name.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Ralsanex.Optical.PX1OpmConverter.PX1.Converters;
using Ralsanex.Optical.PX1OpmConverter.PX1.Enums;

namespace Ralsanex.Optical.PX1OpmConverter.PX1
{
    [DataContract(Name = "Reference")]
    public class Reference
    {
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        [DefaultValue(null)]
        public double? Value { get; set; }

        /// <summary>
        /// Marked required in the data contract, while the numeric Value above is optional and may
        /// be null.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public FormattedIntensity Formatted { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        [DefaultValue(PowerBaseUnit.dBm)]        
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public PowerBaseUnit Unit { get; set; }

        /// <summary>
        /// Non-nullable, so a reference without a time reads as DateTime.MinValue.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]        
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// The DefaultValue attributes on this and the cord type set nothing. An absent value
        /// leaves the enum's zero member.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        [DefaultValue(ReferenceMethod.Unknown)]
        [JsonConverter(typeof(ReferenceMethodConverter))]
        public ReferenceMethod Method { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        [DefaultValue(ReferenceCordType.Undetermined)]
        [JsonConverter(typeof(ReferenceCordTypeConverter))]
        public ReferenceCordType ReferenceCordType { get; set; }

        /// <summary>
        /// Reuses the Unit type, with its model, serial number and calibration date, to describe
        /// the unit that supplied the reference.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public Unit SourceInfo { get; set; }

        /// <summary>
        /// The only enum here with an initializer, so input that omits it still reads as Measured.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        [DefaultValue(ReferenceOrigin.Measured)]
        [JsonConverter(typeof(ReferenceOriginConverter))]
        public ReferenceOrigin From { get; set; } = ReferenceOrigin.Measured;
    }
}
