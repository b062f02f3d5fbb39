namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.Text.Json.Serialization;
    using Com.Dorlerex.Models.Core.Converters;

    /// <summary>
    /// Represents the test type.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{Type}")]
    public class TestType
    {
        /// <summary>
        /// Gets or sets the type of the measurement requested. The type here will define the value schema for the actual Measurement.Value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the subtype of the measurement requested. The type here will define the value schema for the actual Measurement.Value.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string SubType { get; set; }
    }
}
