/*
 * Optional minimum and maximum length limits, each pairing a numeric length with its preformatted
 * display text; used by ThresholdSet and ReferenceThresholdSet.
 */
using System.Runtime.Serialization;

namespace Com.Dorlerex.Models.Opm
{
    [System.Serializable]
    public class LengthThresholdItem
    {
        [DataMember(IsRequired = true)]
        public double Length { get; set; }

        [DataMember(IsRequired = true)]
        public string FormattedLength { get; set; }
    }

    [System.Serializable]
    public class LengthThresholds
    {
        [DataMember(IsRequired = false)]
        public LengthThresholdItem Min { get; set; }

        [DataMember(IsRequired = false)]
        public LengthThresholdItem Max { get; set; }
    }
}
