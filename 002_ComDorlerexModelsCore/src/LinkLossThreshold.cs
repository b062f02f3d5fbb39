namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Link loss threshold.
    /// </summary>
    [Serializable]
    public class LinkLossThreshold
    {
        /// <summary>
        /// Gets or sets the threshold which is the criteria for a fail verdict. This property is declared as string because its actual
        /// representation depends on the specific appropriated unit of the link loss wavelength.
        /// For instance, for endtoend link loss the threshold could be expressed in Dbm, or saying that nothing can be less than 0 (zero).
        /// Some other times perhaps justifiable to say "-27" Dbm.
        /// On the other hand for link loss tests it makes sense for the fail threshold to be expressed as "10" dB per "10" km and per connector.
        /// Other examples could be percent, or nothing at all.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Fail { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether if the limit is applicable or it does not have one.
        /// </summary>
        [DataMember(IsRequired = true)]
        [DefaultValue(true)]
        public bool Applicable { get; set; }
    }
}
