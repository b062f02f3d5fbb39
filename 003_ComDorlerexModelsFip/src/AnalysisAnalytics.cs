using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Com.Dorlerex.Models.Fip
{
    /// <summary>
    /// Represents the analysis analytics for a measurement, including various metrics and their values.
    /// </summary>
    [Serializable]
    [DataContract(Name = "AnalysisAnalytics")]
    [DebuggerDisplay("{Key} : {Value}")]
    public class AnalysisAnalytics
    {
        /// <summary>
        /// The key of the analysis analytic.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Key { get; set; }

        /// <summary>
        /// The value of the analysis analytic.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Value { get; set; }
    }
}
