using System;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Com.Dorlerex.Models.Core.Converters;

namespace Com.Dorlerex.Models.Fip
{
    /// <summary>
    /// The result of a Per millimeter criterion inspection in one or more segmentation zone
    ///
    /// The result in the pass condition is either PASS or COND PASS, if the area is under the limit of a critical zone. In the fail condition the result is either FAIL or COND FAIL, if the area is under the limit of a critical zone
    /// </summary>
    [Serializable]
    [DataContract(Name = "AreaCriteriaResult")]
    public class AreaCriterionResult
    {
        /// <summary>
        /// Optional on the wire, so a message without a verdict leaves the default Verdict value
        /// rather than failing to read.
        /// </summary>
        [DataMember(IsRequired = false)]
        [JsonConverter(typeof(VerdictConverter))]
        public Core.Verdict Verdict { get; set; }

        /// <summary>
        /// Required, so a message omitting the covered percentage does not satisfy the contract.
        /// </summary>
        [DataMember(IsRequired = true)]
        public double AreaPercentage { get; set; }
    }
}
