/*
 * Reference power for a measurement. It holds an optional value with required display text and
 * unit, when and how the reference was taken, the cord type, fiber length, source unit details,
 * diagnostics, and where the reference came from. OpmMeasurement.Reference points to one of these.
 */
using System;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm.Converters;

namespace Com.Dorlerex.Models.Opm
{
    public class Reference
    {
        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(null)]
        public double? Value { get; set; }

        [DataMember(IsRequired = true)]
        public FormattedIntensity Formatted { get; set; }

        [DataMember(IsRequired = true)]
        [System.ComponentModel.DefaultValue(PowerBaseUnit.dBm)]
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public PowerBaseUnit Unit { get; set; }

        /// <summary>
        /// A plain DateTime, so an unset timestamp reads as DateTime.MinValue rather than null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime Timestamp { get; set; }

        [DataMember(IsRequired = false)]
        [JsonConverter(typeof(ReferenceMethodConverter))]
        [System.ComponentModel.DefaultValue(ReferenceMethod.Unknown)]
        public ReferenceMethod Method { get; set; }

        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(ReferenceCordType.Undetermined)]
        [JsonConverter(typeof(ReferenceCordTypeConverter))]
        public ReferenceCordType ReferenceCordType { get; set; }

        [DataMember(IsRequired = false)]
        public FiberLengthInfo FiberLength { get; set; }

        [DataMember(IsRequired = false)]
        public UnitInfo SourceInfo { get; set; }
 
        [DataMember(IsRequired = false)]
        public Diagnostic[] Diagnostics { get; set; }
       
        /// <summary>
        /// Initialized to Measured so the runtime default agrees with the DefaultValue attribute.
        /// The other enum properties here have no initializer and start at their enum's zero value.
        /// </summary>
        [DataMember(IsRequired = true)]
        [System.ComponentModel.DefaultValue(ReferenceOrigin.Measured)]
        [JsonConverter(typeof(ReferenceOriginConverter))]
        public ReferenceOrigin From { get; set; } = ReferenceOrigin.Measured;
    }
}
