using System;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Com.Dorlerex.Models.Core.Converters;

namespace Com.Dorlerex.Models.Fip
{
    /// <summary>
    /// The result of the application of a given threshold with a given index to one or more segmentation zone
    ///
    /// The result in the pass condition is PASS if the count is zero; COND PASS if the count is 1 and the failure would be permanent if retied and FAIL if the count is 1 and the failure is not permanent.
    /// The result in the fail condition is dependent of the Permanent Defect count. If the failure would not be permanent if retried, the result is FAIL; if the failure would be permanent if retested, the result is COND FAIL.
    /// Note that here the count result includes only the results of the current inspection.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CriteriaResult")]
    public class CriteriaResult
    {
        /// <summary>
        /// Matches the Index of the SizeCriterion this count was produced for; results are paired
        /// by this value, not by array position.
        /// </summary>
        [DataMember(IsRequired = true)]
        public uint Index { get; set; }

        /// <summary>
        /// Optional, so absent verdicts deserialize to the default Verdict value.
        /// </summary>
        [DataMember(IsRequired = false)]
        [JsonConverter(typeof(VerdictConverter))]
        public Core.Verdict CriteriaVerdict { get; set; }

        /// <summary>
        /// Counts only defects seen in the current inspection, not earlier retries.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int Count { get; set; }

    }
}
