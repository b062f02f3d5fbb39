using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Ralsanex.Seda
{
    /// <summary>
    /// OTDR Echo Loss Analysis
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "It is not a flag.")]
    [DataContract(Name = "OtdrReflectanceType")]
    public enum ReflectanceType
    {
        /// <summary>
        /// Characterizes Bidirectional Reflectance.
        /// </summary>
        [EnumMember]
        Bidirectional,

        /// <summary>
        /// Characterizes Unidirectional Reflectance Forward.
        /// </summary>
        [EnumMember]
        UnidirectionalForward,

        /// <summary>
        /// Characterizes Unidirectional Reflectance Backward.
        /// </summary>
        [EnumMember]
        UnidirectionalBackward
    }
}
