/*
 * Lists the layer standards numbered 0 to 11. Each value carries a DescriptionAttribute string;
 * for example, EPON_10G_1G carries "10G:1G-EPON".
 */
using Ralsanex.Common.Enums;

namespace Ralsanex.Ppm.Measurements
{
    /// <summary>
    /// The enum is backed by byte, so every value fits in one byte; Undefined is 0, which is the
    /// default for an unset field.
    /// </summary>
    public enum LayerStandard : byte
    {
        [DescriptionAttribute("Undefined")]
        Undefined = 0,

        [DescriptionAttribute("GPON")]
        GPON = 1,

        [DescriptionAttribute("1G-EPON")]
        EPON_1G = 2,

        [DescriptionAttribute("10G:1G-EPON")]
        EPON_10G_1G = 3,

        [DescriptionAttribute("10G-EPON")]
        EPON_10G = 4,

        [DescriptionAttribute("XG-PON")]
        XG_PON = 5,

        [DescriptionAttribute("XGS-PON")]
        XGS_PON = 6,

        [DescriptionAttribute("NG-PON2")]
        NG_PON2 = 7,

        [DescriptionAttribute("RFoG 1310")]
        RFoG1310 = 8,

        [DescriptionAttribute("RFoG 1610")]
        RFoG1610 = 9,

        [DescriptionAttribute("RF Video")]
        RFV = 10,

        [DescriptionAttribute("ALT-PON")]
        ALT_PON = 11
    }
}
