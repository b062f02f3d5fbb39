using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Models.DataContract
{
    /// <summary>
    /// Analysis outcome for one fiber: zone results, any analysis error and the verdict.
    /// </summary>
    [DataContract(Name = "Result")]
    [Serializable]
    public class Result
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Result"/> class.
        /// </summary>
        public Result()
        {
            // Starts empty so callers can add zone results without a null check; deserialization
            // does not run this constructor.
            ZoneResults = new List<ZoneResult>();
        }

        /// <summary>
        /// A list of the results for each zone that has been analyzed.
        /// </summary>
        /// <seealso cref="ZoneResult" />
        /// <seealso cref="ZoneResult" />
        [DataMember(IsRequired = false)]
        public List<ZoneResult> ZoneResults { get; set; }

        /// <summary>
        /// The analysis error.
        /// </summary>
        [DataMember(IsRequired = false)]
        public AnalysisError AnalysisError { get; set; }

        /// <summary>
        /// The inspection verdict.
        /// </summary>
        [DataMember(IsRequired = false)]
        public StatusEnum? InspectionVerdict { get; set; }        
    }
}
