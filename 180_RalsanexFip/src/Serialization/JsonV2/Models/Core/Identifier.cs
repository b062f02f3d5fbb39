/*
 * Data contract for one named value. Name and Value are both required, and the optional Level
 * reads as 0 when absent.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization.JsonV2.Models.Core
{
    [Serializable]
    [DataContract(Name = "Identifier")]
    public class Identifier
    {
        [DataMember(IsRequired = false)]
        public int Level { get; set; }

        [DataMember(IsRequired = true)]
        public string Name { get; set; }

        [DataMember(IsRequired = true)]
        public string Value { get; set; }
    }
}
