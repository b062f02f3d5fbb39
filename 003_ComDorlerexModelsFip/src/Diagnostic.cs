using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Fip
{
    /// <summary>
    /// Informs that there may be some kind of issue with the analysis result while
    /// the measurement is still completed.
    /// </summary>
    [Serializable]
    [DataContract(Name = "Diagnostic")]
    public class Diagnostic
    {
        /// <summary>
        /// The category of the diagnostic event.
        /// </summary>
        [DataMember(IsRequired = true)]
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public DiagnosticType Type { get; set; }

        /// <summary>
        /// The subtype representing a specific occurrence within the described condition.
        /// </summary>
        [DataMember(IsRequired = true)]
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public DiagnosticSubtype Subtype { get; set; }

        /// <summary>
        /// Represents the stage of the anlaysis where the diagnostics is applicable
        /// </summary>
        [DataMember(IsRequired = true)]
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public DiagnosticApplicability Applicability { get; set; }

        /// <summary>
        /// The number of the fiber referenced by this diagnostic event, or zero if not specific to one fiber.
        /// </summary>
        [DefaultValue(0)]
        [DataMember(IsRequired = false)]
        public int FiberNumber { get; set; }

        /// <summary>
        /// A list of key/value pairs used to further describe the diagnostic event.
        /// </summary>
        [DataMember(IsRequired = false)]
        public IEnumerable<KeyValuePair<string, string>> Arguments { get; set; }
    }
}
