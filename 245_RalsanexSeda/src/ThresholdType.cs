using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace Ralsanex.Seda
{
    /// <summary>
    /// Defines OTDR thresholds type.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "It is not a flag.")]
    public enum ThresholdType
    {
        /// <summary>
        /// Not yet defined.
        /// </summary>
        [DescriptionAttribute("None")]
        None,
        /// <summary>
        /// Customer defined thresholds.
        /// </summary>
        [DescriptionAttribute("Custom")]
        Custom,
        /// <summary>
        /// GR-253-CORE standard thresholds.
        /// </summary>
        [DescriptionAttribute("OC48 - STM16 (NRZ)")]
        OC48,
        /// <summary>
        /// IEEE 802.3(10GBase-R) standard thresholds.
        /// </summary>
        [DescriptionAttribute("OC192 - STM64 (NRZ)")]
        OC192,
        /// <summary>
        /// Standard thresholds associated with OC768 - STM256 Coherent/Direct.
        /// </summary>
        [DescriptionAttribute("OC768 - STM256 (NRZ)")]
        OC768,
        /// <summary>
        /// Specifies loss lower threshold at 30 km, typical of LAN WAN 30 km interface.
        /// </summary>
        [DescriptionAttribute("10GBASE-E (30 km)")]
        GBASE_30km,
        /// <summary>
        /// Specifies loss lower threshold at 40 km, typical of LAN WAN 40 km interface.
        /// </summary>
        [DescriptionAttribute("10GBASE-E (40 km)")]
        GBASE_40km
    }
}
