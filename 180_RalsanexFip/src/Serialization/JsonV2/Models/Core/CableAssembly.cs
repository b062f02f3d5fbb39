/*
 * Data contract for a cable assembly. Its connector array is required, and it may also carry a
 * polarity type and a list of fiber pairs as text.
 */
using Ralsanex.Fip.Serialization.JsonV2.Models.Core;
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization.JsonV2.Models.Core
{
    [Serializable]
    [DataContract(Name = "CableAssembly")]
    public class CableAssembly
    {
        [DataMember(IsRequired = false)]
        public Enums.PolarityType PolarityType { get; set; }

        [DataMember(IsRequired = true)]
        public Connector[] Connectors { get; set; }

        [DataMember(IsRequired = false)]
        public string[] FiberPairs { get; set; }
    }
}
