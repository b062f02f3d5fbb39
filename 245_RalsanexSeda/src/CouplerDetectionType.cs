using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Ralsanex.Seda
{
    /// <summary>
    /// OTDR coupler detection type.
    /// </summary>
    [DataContract(Name = "OtdrCouplerDetectionType")]
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "It is not a flag.")]
    public enum CouplerDetectionType
    {
        /// <summary>
        /// Take best decision.
        /// </summary>
        [EnumMember]
        Automatic,

        /// <summary>
        /// Force coupler detection.
        /// </summary>
        [EnumMember]
        Perform,

        /// <summary>
        /// Force to ignore.
        /// </summary>
        [EnumMember]
        Ignore,
    }
}
