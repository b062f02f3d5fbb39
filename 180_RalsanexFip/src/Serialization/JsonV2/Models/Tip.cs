/*
 * Data contract for a probe tip. Name and TipId are required, and the optional OldId reads as 0
 * when absent.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
    [Serializable]
    [DataContract(Name = "Tip")]
    public class Tip
    {
        [DataMember(IsRequired = true)]
        public string Name { get; set; }

        [DataMember(IsRequired = false)]
        public int OldId { get; set; }

        [DataMember(IsRequired = true)]
        public string TipId { get; set; }
    }
}
