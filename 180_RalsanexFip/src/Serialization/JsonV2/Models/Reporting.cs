/*
 * Data contract for report tags, in three string arrays. The required tags must be present, and
 * the optional and excluded tags may be missing and then stay null.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
    [Serializable]
    [DataContract(Name = "Reporting")]
    public class Reporting
    {
        [DataMember(IsRequired = true)]
        public string[] RequiredTags { get; set; }

        [DataMember(IsRequired = false)]
        public string[] OptionalTags { get; set; }

        [DataMember(IsRequired = false)]
        public string[] ExcludedTags { get; set; }
    }
}
