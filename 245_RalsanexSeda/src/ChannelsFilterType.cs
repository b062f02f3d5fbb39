using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;

namespace Ralsanex.Seda
{
    /// <summary>
    /// OTDR Channels Filter type
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "It is not a flag.")]
    [DataContract(Name = "OtdrChannelsFilterType")]
    public enum ChannelsFilterType
    {
        /// <summary>
        /// Unknown Filter.
        /// </summary>
        [EnumMember]
        Unknown = 0x00,

        /// <summary>
        /// Frequency 25 GHz.
        /// </summary>
        [EnumMember]
        Frq_25GHz = 0x01,

        /// <summary>
        /// Frequency 50 GHz.
        /// </summary>
        [EnumMember]
        Frq_50GHz = 0x02,

        /// <summary>
        /// Frequency 100 GHz.
        /// </summary>
        [EnumMember]
        Frq_100GHz = 0x03,

        /// <summary>
        /// Frequency 200 GHz.
        /// </summary>
        [EnumMember]
        Frq_200GHz = 0x04,

        /// <summary>
        /// User Favorities.
        /// </summary>
        [EnumMember]
        Favorites = 0x05,
        /// <summary>
        /// Imported Configuration.
        /// </summary>
        [EnumMember]
        Import = 0x06,
        /// <summary>
        /// From direct input from the user.
        /// </summary>
        [EnumMember]
        DirectInput = 0x07,

        /// <summary>
        /// All channels.
        /// </summary>
        [EnumMember]
        All = 0x08,

        /// <summary>
        /// 1310 and 1550 with 3 cycles of 5 channels, for macrobene
        /// </summary>
        [EnumMember]
        Macrobend_1310_1550 = 0x09,
    }
}
