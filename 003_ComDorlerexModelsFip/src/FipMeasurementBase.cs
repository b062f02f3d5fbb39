using System;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Fip.Converters;

namespace Com.Dorlerex.Models.Fip
{
    /// <summary>
    /// FIP Base Class
    /// </summary>
    [Serializable]
    [JsonConverter(typeof(FipMeasurementConverter))]
    public class FipMeasurementBase : MeasurementBase
    {
        /// <summary>
        /// The type of measurement.
        /// </summary>
        public const string TypeID = "FIP";

        /// <summary>
        /// Gets or sets a value indicating the version of this message schema.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Schema { get; set; }
    }
}
