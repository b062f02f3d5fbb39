namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text.Json.Serialization;
    using Com.Dorlerex.Models.Core.Converters;

    /// <summary>
    /// Represents a connector used in an FTTX network.
    /// </summary>
    [Serializable]
    [DataContract(Name = "Connector")]
    public class Connector
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Connector"/> class.
        /// </summary>
        public Connector()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">The other connector.</param>
        public Connector(Connector other)
        {
            // Endface is assigned directly, so the copy and the source may share the same Endface
            // object.
            this.Endface = other.Endface;
            // RowLayouts gets a new array, or stays null when the source has none.
            this.RowLayouts = other.RowLayouts?.ToArray();
            this.KeyOrientation = other.KeyOrientation;
            this.ConnectorType = other.ConnectorType;
            this.ConnectorSubType = other.ConnectorSubType;
            this.Polishing = other.Polishing;
            this.InterfaceType = other.InterfaceType;
            this.FiberType = other.FiberType;
            // FiberLength is a reference type, so the copy and the source share the same
            // FiberLengthInfo; changing its Length through one also changes it through the other.
            this.FiberLength = other.FiberLength;
        }

        /// <summary>
        /// Gets or sets the endface.
        /// </summary>
        [DataMember(IsRequired = false)]
        [JsonConverter(typeof(EndfaceConverter))]
        public Endface Endface { get; set; }

        /// <summary>
        /// Gets or sets the name of the rows in the connector.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string[] RowLayouts { get; set; }

        /// <summary>
        /// Gets or sets the key orientation of the connector.
        /// </summary>
        [DataMember(IsRequired = false)]
        [JsonConverter(typeof(KeyOrientationConverter))]
        public KeyOrientation KeyOrientation { get; set; }

        /// <summary>
        /// Gets or sets the connector type.
        /// </summary>
        [DataMember(IsRequired = true)]
        [JsonConverter(typeof(ConnectorTypeConverter))]
        public ConnectorType ConnectorType { get; set; }

        /// <summary>
        /// Gets or sets the connector subtype.
        /// </summary>
        [DataMember(IsRequired = false)]
        [JsonConverter(typeof(ConnectorSubTypeConverter))]
        public ConnectorSubType ConnectorSubType { get; set; }

        /// <summary>
        /// Gets or sets the polishing type.
        /// </summary>
        [DataMember(IsRequired = true)]
        [JsonConverter(typeof(PolishingConverter))]
        public Polishing Polishing { get; set; }

        /// <summary>
        /// Gets or sets the interface type.
        /// </summary>
        [DataMember(IsRequired = false)]
        [JsonConverter(typeof(InterfaceTypeConverter))]
        [System.ComponentModel.DefaultValue(InterfaceType.Connector)]
        public InterfaceType InterfaceType { get; set; }

        /// <summary>
        /// Gets or sets the fiber type.
        /// </summary>
        [DataMember(IsRequired = true)]
        [JsonConverter(typeof(FiberTypeConverter))]
        public FiberType FiberType { get; set; }

        /// <summary>
        /// Gets or sets the fiber length.
        /// </summary>
        [DataMember(IsRequired = false)]
        public FiberLengthInfo? FiberLength { get; set; }
    }
}
