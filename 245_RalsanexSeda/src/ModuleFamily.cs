using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Ralsanex.Seda
{
    /// <summary>
    /// OTDR Module family
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "It is not a flag.")]
    [DataContract(Name = "OtdrModuleFamily")]
    public enum ModuleFamily
    {
        /// <summary>
        /// Module Family B.
        /// </summary>
        [EnumMember]
        B = -1,
        /// <summary>
        /// Module Family D.
        /// </summary>
        [EnumMember]
        D = 0,

        /// <summary>
        /// Module Family E.
        /// </summary>
        [EnumMember]
        E = 1,

        /// <summary>
        /// Module Family F.
        /// </summary>
        [EnumMember]
        F = 2,

        /// <summary>
        /// Module Family G.
        /// </summary>
        [EnumMember]
        G = 3,

        /// <summary>
        /// Module Family H.
        /// </summary>
        [EnumMember]
        H = 4,
    }
}
