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
    }
}
