namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Text.Json.Serialization;
    using Com.Dorlerex.Models.Core.Converters;
    using JetBrains.Annotations;

    /// <summary>
    /// Represents the link loss result for a given wavelength in a B2B, or B2B+ setup.
    /// </summary>
    [Serializable]
    public class LinkResult
    {
        /// <summary>
        /// Gets or sets a value representing the wavelength being used to make the link loss tests.
        /// We need this as a string to be able to identify multi-wavelength modules where a single tests can encompass
        /// several wavelength sources.
        /// We need to structure a "test" using individual "measurements" for each individual attenuation.
        /// We need to return back more than 1 value for a given wavelength.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Wavelength { get; set; }

        /// <summary>
        /// Gets or sets a value representing the attenuation (or insertion loss) as it as measured by the HW.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Loss { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the verdict from the infocenter perspective.
        /// </summary>
        [DataMember(IsRequired = true)]
        [DefaultValue(Verdict.None)]
        [JsonConverter(typeof(VerdictConverter))]
        public Verdict LossVerdict { get; set; }
    }

    /// <summary>
    /// Represents the link loss results for a given B2B or B2B+ test setup (configuration).
    /// </summary>
    [Serializable]
    public class LinkResults
    {
        /// <summary>
        /// Gets or sets the actual link loss result per wavelength.
        /// </summary>
        [DataMember(IsRequired = true)]
        public LinkResult[] Results { get; set; }

        /// <summary>
        /// Gets or sets a value representing the physical length at the wavelength of PoI wavelength
        /// represented using engineering notation.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string? Length { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the verdict from the infocenter perspective to the length.
        /// </summary>
        [DataMember(IsRequired = false)]
        [JsonConverter(typeof(VerdictConverter))]
        public Verdict LengthVerdict { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the final or completion status of the test.
        /// </summary>
        /// <remarks>Values like success, failed or projectedFailure need verdicts (endtoend, fault location) which is provided
        /// at the least detailed level only.</remarks>
        [DataMember(IsRequired = false)]
        [JsonConverter(typeof(CompletionStatusConverter))]
        public CompletionStatus CompletionStatus { get; set; }
    }
}
