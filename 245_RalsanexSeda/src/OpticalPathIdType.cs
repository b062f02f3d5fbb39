using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Ralsanex.Seda
{
    /// <summary>
    /// Type of Id of light wave path
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "It is not a flag.")]
    [DataContract(Name = "OpticalPathIdType")]
    public enum OpticalPathIdType
    {
        /// <summary>
        /// Identifier is composed with two number separated by a pair.
        /// </summary>
        [EnumMember]
        Id_11 = 11,

        /// <summary>
        /// Identifier is composed with two number.
        /// </summary>
        [EnumMember]
        Id_21 = 21,
        /// <summary>
        /// Identifier is composed with two number separated by a dash 
        /// and followed with the grouping number.
        /// </summary>
        [EnumMember]
        Id_22 = 22
    }
}
