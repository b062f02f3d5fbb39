using Ralsanex.Otdr.Value;

namespace Ralsanex.Otdr.Threshold.Standard
{
    public enum StandardCategory
    {
        /// <summary>
        /// -1 keeps None apart from the real categories, which start at 0.
        /// </summary>
        None = -1, // 0xFFFFFFFF
        Cabling = 0,
        Application = 1,
        Manufacturer = 2,
        // The IEC and induced standards the iOLM plug-in (167) lists apart.
        Iec = 3,
        Induced = 4,
    }
}
