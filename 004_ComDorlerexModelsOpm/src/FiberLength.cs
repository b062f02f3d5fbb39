/*
 * Wraps a measured fiber length with a verdict and the origin of that length, and each of these
 * two is serialized through a dedicated converter.
 */
using Com.Dorlerex.Models.Opm.Converters;
using System.Text.Json.Serialization;
using System.Runtime.Serialization;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Core.Converters;

namespace Com.Dorlerex.Models.Opm
{
    [System.Serializable]
    public class FiberLength
    {
        [DataMember(IsRequired = true)]
        public FiberLengthInfo LengthInfo { get; set; }

        /// <summary>
        /// Status and Origin are optional; the DefaultValue attributes record None and Unknown as
        /// their intended absent values.
        /// </summary>
        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(Verdict.None)]
        [JsonConverter(typeof(VerdictConverter))]
        public Verdict Status { get; set; }

        [DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(ReferenceOrigin.Unknown)]
        [JsonConverter(typeof(ReferenceOriginConverter))]
        public ReferenceOrigin Origin { get; set; }
    }
}
