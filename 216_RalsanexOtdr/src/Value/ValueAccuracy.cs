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
        // Accuracies of the OLM results (207): under or over estimated under other spellings, certain or certified
        // values, values beyond the range (GreaterThan), and values not measured, not available or timed out.
        Underestimated = UnderEstimated, Overestimated = OverEstimated, Measured = Normal,
        [EnumMember] Certain = 2, [EnumMember] Certified = 3, [EnumMember] Uncertain = 4, [EnumMember] GreaterThan = 5, [EnumMember] Low = 6,
        [EnumMember] NotAvailable = 7, [EnumMember] NotMeasured = 8, [EnumMember] CertTimeout = 9, [EnumMember] Unknown = 10,
        // Names the OLM analysis (208) reads and sets: exact or estimated values, bounds (greater than, limits) and values it could not determine; the grades it alone uses have codes of their own.
        Absent = NotAvailable, Accurate = Normal, Actual = Normal, Approximate = Uncertain,
        Approximately = Uncertain, Bad = 100, CannotCalculate = NotAvailable, Estimated = Uncertain, Exact = Normal,
        Failure = 101, Fair = Uncertain, Fine = Normal, Good = Normal, Greater = GreaterThan, High = 102,
        Invalid = 103, Limited = 104, LowerLimit = GreaterThan, Minimum = GreaterThan, MoreThan = GreaterThan,
        None = Normal, NotAssigned = NotMeasured, NotSpecified = Unknown, OutOfRange = 105,
        ParametersOutOfSpecification = 106, Questionable = Uncertain, Unavailable = NotAvailable,
        Undefined = Unknown, Undetermined = Unknown, UpperLimit = UnderEstimated, UserDefined = 107, _10Meter = 108,
        _300Meter = 109,
        // Names the OLM analysis (208) reads: a computed value.
        Computed = Normal,
        // Names the OFM model (171) reads: a length under or over estimated, a power below the lower or above the upper
        // limit the meter can read.
        Under = UnderEstimated, Over = OverEstimated, LCL = 110, UCL = 111,
    }
}
