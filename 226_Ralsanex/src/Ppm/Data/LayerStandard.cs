using Ralsanex.Ppm.Common;

namespace Ralsanex.Ppm.Data
{
    /// <summary>
    /// Layer Standard type
    /// </summary>
    public enum LayerStandard : byte
    {
        /// <summary>
        /// Undefined
        /// </summary>
        [Description("Undefined")]
        Undefined = 0,

        /// <summary>
        /// Gigabit-capable passive optical network
        /// </summary>
        [Description("GPON")]
        GPON = 1,

        /// <summary>
        /// 1G-EPON
        /// </summary>
        [Description("1G-EPON")]
        EPON_1G = 2,

        /// <summary>
        /// 10G:1G-EPON
        /// </summary>
        [Description("10G:1G-EPON")]
        EPON_10G_1G = 3,

        /// <summary>
        /// 10G-EPON
        /// </summary>
        [Description("10G-EPON")]
        EPON_10G = 4,

        /// <summary>
        /// XG-PON
        /// </summary>
        [Description("XG-PON")]
        XG_PON = 5,

        /// <summary>
        /// XGS-PON
        /// </summary>
        [Description("XGS-PON")]
        XGS_PON = 6,

        /// <summary>
        /// NG-PON2
        /// </summary>
        [Description("NG-PON2")]
        NG_PON2 = 7,

        /// <summary>
        /// RFoG 1310
        /// </summary>
        [Description("RFoG 1310")]
        RFoG1310 = 8,

        /// <summary>
        /// RFoG 1610
        /// </summary>
        [Description("RFoG 1610")]
        RFoG1610 = 9,

        /// <summary>
        /// RF Video
        /// </summary>
        [Description("RF Video")]
        RFV = 10,

        /// <summary>
        /// ALT-PON
        /// </summary>
        [Description("ALT-PON")]
        ALT_PON = 11,

        // Standards that the PPM standards and FastReporter code name; numbers follow the list above.
        [Description("PON")]
        Pon = 12,
        [Description("EPON")]
        Epon = 13,
        [Description("IEEE 802.3ah")]
        Ieee8023ah = 14,
        [Description("Custom")]
        Custom = 15,
        [Description("Manual Entry")]
        ManualEntry = 16,
    }
}
