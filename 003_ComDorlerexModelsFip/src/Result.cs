using System;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Com.Dorlerex.Models.Core.Converters;

namespace Com.Dorlerex.Models.Fip
{
    /// <summary>
    /// The final inspection result
    /// </summary>
    [Serializable]
    [DataContract(Name = "Result")]
    public class Result
    {
        /// <summary>
        /// The list of results for each zone inspected
        /// </summary>
        [DataMember(IsRequired = true)]
        public ZoneResult[] ZoneResults { get; set; }

        /// <summary>
        /// Any analysis error that may have occurred
        /// </summary>
        [DataMember(IsRequired = false)]
        public AnalysisError AnalysisError { get; set; }

       /// <summary>
        /// The overall inspection verdict.
        /// </summary>
        [DataMember(IsRequired = false)]
        [JsonConverter(typeof(VerdictConverter))]
        public Core.Verdict InspectionVerdict { get; set; }
   }
}
