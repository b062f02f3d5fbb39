/*
 * Result-side connector record: the expected cable assembly, the one actually found, and a
 * polarity verdict written through VerdictConverter.
 */
using System.Runtime.Serialization;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Core.Converters;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Opm
{
    [System.Serializable]
    public class Connectors
    {
        [DataMember(IsRequired = true)]
        public CableAssembly ExpectedConnectors { get; set; }

        /// <summary>
        /// Optional, so a result can carry expectations without a detected assembly.
        /// </summary>
        [DataMember(IsRequired = false)]
        public CableAssembly ActualConnectors { get; set; }

        [DataMember(IsRequired = false)]
        [JsonConverter(typeof(VerdictConverter))]
        public Verdict PolarityStatus { get; set; }
    }
}
