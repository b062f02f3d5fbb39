namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.Runtime.Serialization;
    using System.Text.Json.Serialization;
    using Com.Dorlerex.Models.Core.Converters;

    /// <summary>
    /// Contains information about the fiber under test.
    /// </summary>
    [Serializable]
    [DataContract(Name = "FiberInformation")]
    public class FiberInformation
    {
        /// <summary>
        /// Gets or sets the id of the Fiber Under Test (FUT).
        /// </summary>
        [DataMember(IsRequired = false)]
        public string? Id { get; set; }

        /// <summary>
        /// Gets or sets the id of the CABLE's fiber associated at this test.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string? ConnectorId { get; set; }

        /// <summary>
        /// Gets or sets the "source" or "near end" network location.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string? Location { get; set; }

        /// <summary>
        /// Gets or sets the "destination" or "far end" network location.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string? LocationB { get; set; }

        /// <summary>
        /// Gets or sets the direction of travel of light from Location to LocationB.
        /// in most cases this will be set to endtoend, but when this is used for OTDR measurements
        /// for identifying reflections etc then we set directions to "ABandBA"
        /// </summary>
        [DataMember(IsRequired = false)]
        [JsonConverter(typeof(LocationsDirectionConverter))]
        public LocationsDirection LocationsDirection { get; set; }

        /// <summary>
        /// Gets or sets the fiber type, such as G652, G652.B.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string? Type { get; set; }
    }
}
