using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Ralsanex.Seda.Value
{
    /// <summary>
    /// OTDR Value Accuracy
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "It is not a flag.")]
    [DataContract(Name = "OtdrValueAccuracy")]
    public enum ValueAccuracy
    {
        /// <summary>
        /// Value is normal.
        /// </summary>
        [EnumMember]
        Normal = 0,
        /// <summary>
        /// Value is under estimated.
        /// </summary>
        [EnumMember]
        UnderEstimated = -1,
        /// <summary>
        /// Value is over estimated.
        /// </summary>
        [EnumMember]
        OverEstimated = 1
    }
}
