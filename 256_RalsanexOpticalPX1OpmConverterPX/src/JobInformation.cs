/*
 * Describes the job a test belongs to. The converter copies Id, Company, Customer and Comment into
 * the identification.
 */
using System.Runtime.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1
{
    [DataContract(Name = "JobInformation")]
    public class JobInformation
    {
        /// <summary>
        /// A non-empty Id also opens a conversion context carrying this job id with an unknown
        /// source. A null or empty Id leaves the context unset.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string Id { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string Comment { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string Company { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string Customer { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string Reason {  get; set; }
    }
}
