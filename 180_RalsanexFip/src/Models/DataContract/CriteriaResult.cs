using System;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Models.DataContract
{
    /// <summary>
    /// A criteria entry with the verdict it produced and how many matched the limits.
    /// </summary>
    [DataContract(Name = "CriteriaResult")]
    [Serializable]
    public class CriteriaResult : Criteria
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CriteriaResult"/> class.
        /// </summary>
        public CriteriaResult()
        {
        }

        /// <summary>
        /// The criteria verdict based on the criteria defined by MaximumSize, MinimumSize and Threshold.
        /// </summary>
        [DataMember(IsRequired = false)]
        public StatusEnum CriteriaVerdict { get; set; }

        /// <summary>
        /// The count of zones with the criteria defined
        /// </summary>
        [DataMember(IsRequired = false)]
        public int Count { get; set; }

    }
}
