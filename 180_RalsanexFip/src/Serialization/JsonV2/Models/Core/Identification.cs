/*
 * Data contract for free-text identification of a job: job id, company and customer names, two
 * operators, a comment, a frame and a geolocation. Every member is optional, and a member absent
 * from the input stays null after deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization.JsonV2.Models.Core
{
    [Serializable]
    [DataContract(Name = "Identification")]
    public class Identification
    {
        [DataMember(IsRequired = false)]
        public string JobId { get; set; }

        [DataMember(IsRequired = false)]
        public string CompanyName { get; set; }

        [DataMember(IsRequired = false)]
        public string CustomerName { get; set; }

        [DataMember(IsRequired = false)]
        public string OperatorA { get; set; }

        [DataMember(IsRequired = false)]
        public string OperatorB { get; set; }

        [DataMember(IsRequired = false)]
        public string Comment { get; set; }

        [DataMember(IsRequired = false)]
        public string Frame { get; set; }

        [DataMember(IsRequired = false)]
        public string Geolocation { get; set; }
    }
}
