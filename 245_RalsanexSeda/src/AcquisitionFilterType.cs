using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Ralsanex.Seda
{
    /// <summary>
    /// OTDR acquisition filter type
    /// </summary>
    [DataContract(Name = "OtdrAcquisitionFilterType")]
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "It is not a flag.")]
    public enum AcquisitionFilterType
    {
        /// <summary>
        /// Legacy.
        /// </summary>
        /// <remarks>
        /// This value should be used for procedures or results that
        /// were computed with legacy 8-bit mfcs file.
        /// </remarks>
        [EnumMember]
        Legacy,

        /// <summary>
        /// Dynamic range 1.
        /// </summary>
        [EnumMember]
        DynamicRange,
    }
}
