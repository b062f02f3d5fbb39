using System;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Com.Dorlerex.Models.Core.Converters;
using Com.Dorlerex.Models.Fip.Converters;

namespace Com.Dorlerex.Models.Fip
{
    /// <summary>
    /// The final inspection result for each Segmentation Zone
    /// </summary>
    [Serializable]
    [DataContract(Name = "ZoneResult")]
    public class ZoneResult
    {
        /// <summary>
        /// The verdict based on the criteria provided in the threshold set
        /// </summary>
        [DataMember(IsRequired = false)]
        [JsonConverter(typeof(VerdictConverter))]
        public Core.Verdict ZoneVerdict { get; set; }

        /// <summary>
        /// The zone identification in the current standard.
        /// </summary>
        [DataMember(IsRequired = true)]
        [JsonConverter(typeof(ZoneIdentificationConverter))]
        public ZoneIdentification Name { get; set; }

        /// <summary>
        /// Set to true when zone analysis is completed; otherwise, false.
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool AnalysisCompleted { get; set; }

        /// <summary>
        /// The counting result of matching defect criteria.
        /// </summary>
        [DataMember(IsRequired = false)]
        public CriteriaResult[] Defects { get; set; }

        /// <summary>
        /// The counting result of matching scratch criteria.
        /// </summary>
        [DataMember(IsRequired = false)]
        public CriteriaResult[] Scratches { get; set; }

        /// <summary>
        /// The area result for defect area criterion in the zone analyzed.
        /// </summary>
        [DataMember(IsRequired = false)]
        public AreaCriterionResult DefectsArea { get; set; }

        /// <summary>
        /// The area result for scratches area criterion in the zone analyzed.
        /// </summary>
        [DataMember(IsRequired = false)]
        public AreaCriterionResult ScratchesArea { get; set; }

        /// <summary>
        /// The result of applicable flags for the current segmentation zone
        /// </summary>
        [DataMember(IsRequired = false)]
        public ResultFlags Flags { get; set; }
    }

    /// <summary>
    /// The flags results for a given Segmentation Zone.
    /// </summary>
    public class ResultFlags
    {
        /// <summary>
        /// PD result - Set to true when at least one defect matches a criteria with F settings in the threshold set.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool PermanentDefect { get; set; }
    }
}
