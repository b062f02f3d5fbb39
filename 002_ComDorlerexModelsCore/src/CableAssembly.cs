namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text.Json.Serialization;
    using Com.Dorlerex.Models.Core.Converters;

    /// <summary>
    /// Represents the cable assembly, which consists of one or two connectors, and fiber names.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CableAssembly")]
    public class CableAssembly
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CableAssembly"/> class.
        /// </summary>
        public CableAssembly()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">The other cable assembly</param>
        public CableAssembly(CableAssembly other)
        {
            // The enum copies by value. Connectors get new Connector instances, so edits to a copy
            // do not reach the source.
            PolarityType = other.PolarityType;
            // Connectors must not be null here, or Select throws; a null
            // FiberPairs is kept as null in the copy.
            Connectors = other.Connectors.Select(c => new Connector(c)).ToArray();
            // Copying the string array is enough, because strings are immutable.
            FiberPairs = other.FiberPairs?.ToArray();
        }

        /// <summary>
        /// Gets or sets the Polarity. Only applicable for cables with 2 connectors.
        /// </summary>
        [DataMember(IsRequired = false)]
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public PolarityType PolarityType { get; set; }

        /// <summary>
        /// Gets or sets the list of connectors.
        /// </summary>
        [DataMember(IsRequired = true)]
        public Connector[] Connectors { get; set; }

        /// <summary>
        /// Gets or sets the fiber master names.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string[] FiberPairs { get; set; }
    }
}
