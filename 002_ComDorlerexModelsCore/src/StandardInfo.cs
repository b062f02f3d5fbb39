namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.Runtime.Serialization;
    using System.Text.Json.Serialization;
    using Com.Dorlerex.Models.Core.Converters;

    /// <summary>
    /// Standard info per hardware (unit A in some instances, and unit B in others).
    /// </summary>
    [Serializable]
    public class StandardInfo
    {
        /// <summary>
        /// Gets or sets the standard name as is supported at the HW test unit level.
        /// This is strategic so the information center can interrogate the test to find the standard the HW used to make a supported standard.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a value which will not be present for many tests made with the HW, but it will need verdicts for EndToEnd and FaultLocation (standard compliance specific).
        /// </summary>
        [DataMember(IsRequired = false)]
        [JsonConverter(typeof(VerdictConverter))]
        public Verdict Verdict { get; set; }
    }
}
