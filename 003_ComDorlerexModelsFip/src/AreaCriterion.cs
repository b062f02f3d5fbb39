using System;
using System.Runtime.Serialization;

namespace Com.Dorlerex.Models.Fip
{
    /// <summary>
    /// Defines the area covered by flaws when measured in mm2.
    /// Instances of such class are found under each <see cref="Zone"/> element.
    /// Same for defects and scratches.
    /// </summary>
    [Serializable]
    [DataContract(Name = "AreaCriterion")]
    public class AreaCriterion
    {
        /// <summary>
        /// The maximum percentages covered by flaws.
        /// </summary>
        [DataMember(IsRequired = true)]
        public double MaxCoveredPercentage { get; set; }
    }
}
