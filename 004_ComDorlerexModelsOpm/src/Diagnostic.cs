/*
 * A titled diagnostic entry attached to readings, measurements, references or a whole result. Type
 * starts as "NoDiagnostic", and Level is written as its enum name.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Opm
{
    [System.Serializable]
    public class Diagnostic
    {
        [DataMember(IsRequired = true)]
        public string Title { get; set; }

        [DataMember(IsRequired = true)]
        public string Type { get; set; } = "NoDiagnostic";

        [DataMember(IsRequired = true)]
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public DiagnosticLevel Level { get; set; }
    }
}
