using Ralsanex.Kernos;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Value
{
    /// <summary>
    /// Signed values: -1 under, 0 normal, +1 over, so the sign gives the direction of the estimate
    /// error.
    /// </summary>
    [DataContract(Name = "OtdrValueAccuracy")]
    public enum ValueAccuracy
    {
        [EnumMember]
        Normal = 0,
        [EnumMember]
        UnderEstimated = -1, // 0xFFFFFFFF
        [EnumMember]
        OverEstimated = 1,
        // Accuracies of the OLM results (207): certain or certified values, values beyond the range (GreaterThan),
        // and values not measured, not available or timed out.
        [EnumMember] Certain = 2, [EnumMember] Certified = 3, [EnumMember] Uncertain = 4, [EnumMember] GreaterThan = 5, [EnumMember] Low = 6,
        [EnumMember] NotAvailable = 7, [EnumMember] NotMeasured = 8, [EnumMember] CertTimeout = 9, [EnumMember] Unknown = 10,
        // The grades the OLM analysis (208) alone uses, with codes of their own.
        Bad = 100, Failure = 101, High = 102, Invalid = 103, Limited = 104, OutOfRange = 105,
        ParametersOutOfSpecification = 106, UserDefined = 107, _10Meter = 108, _300Meter = 109,
        // Names the OFM model (171) reads: a power below the lower or above the upper limit the meter can read.
        LCL = 110, UCL = 111,
    }
}
