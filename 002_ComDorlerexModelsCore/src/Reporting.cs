namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents the report tags.
    /// </summary>
    /// <remarks>Added for XTO-B 2.10.0.</remarks>
    [Serializable]
    [DataContract(Name = "Reporting")]
    public class Reporting
    {
        /// <summary>
        /// Gets or sets a set of tags that are self reactive. You need them to make the results consumable in the web.
        /// If these are not present, then the web can't do anything with the results.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string[]? RequiredTags { get; set; }

        /// <summary>
        /// Gets or sets a set of tags that support additional information for a test. Supporting tags for a new standard.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string[]? OptionalTags { get; set; }

        /// <summary>
        /// Gets or sets a set of tags that need excluding for a new standard.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string[]? ExcludedTags { get; set; }
    }
}
