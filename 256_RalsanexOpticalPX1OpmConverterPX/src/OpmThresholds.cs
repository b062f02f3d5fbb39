/*
 * Pairs an optional minimum and an optional maximum threshold for one measurement; either may be
 * null.
 */
using System.Runtime.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1
{
    [DataContract(Name = "OpmThresholds")]
    public class OpmThresholds
    {
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public Threshold Min { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public Threshold Max { get; set; }
    }
}
