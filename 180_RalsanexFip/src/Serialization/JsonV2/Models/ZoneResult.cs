/*
 * Data contract for the analysis outcome of one zone. The zone name and the completion flag are
 * required. The verdict and the defect and scratch criteria results are optional and stay null or
 * zero when absent.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
    [Serializable]
    [DataContract(Name = "ZoneResult")]
    public class ZoneResult
    {
        [DataMember(IsRequired = false)]
        public Enums.Verdict ZoneVerdict { get; set; }

        [DataMember(IsRequired = true)]
        public Enums.ZoneIdentification Name { get; set; }

        [DataMember(IsRequired = true)]
        public bool AnalysisCompleted { get; set; }

        [DataMember(IsRequired = false)]
        public CriteriaResult[] Defects { get; set; }

        [DataMember(IsRequired = false)]
        public CriteriaResult[] Scratches { get; set; }
    }
}
