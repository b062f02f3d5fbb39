namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Arbitrary name value pair.
    /// </summary>
    [Serializable]
    [DataContract(Name = "Identifier")]
    public class Identifier
    {
        /// <summary>
        /// Gets or sets the level of the identifier. It represents data granularity
        /// and the values it can have are 0, 1, 2 and 3.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int Level { get; set; }

        /// <summary>
        /// Gets or sets the name of the identifier.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the value of the identifier.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Value { get; set; }
    }
}
