using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Ralsanex.Seda
{
    /// <summary>
    /// OTDR EF Launch conditioner
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "It is not a flag.")]
    [DataContract(Name = "OtdrEfLaunchConditioner")]
    public enum EfLaunchConditioner
    {
        /// <summary>
        /// Standard Launch.
        /// </summary>
        [EnumMember]
        None,

        /// <summary>
        /// Sine Square Bend.
        /// </summary>
        [EnumMember]
        SpsbEfC
    }
}
