/*
 * Internal upstream detector choices Undefined, "1310" and "Not1310", each carrying its
 * description string.
 */
using Ralsanex.Common.Enums;

namespace Ralsanex.Ppm.TestConfigurations.Validation
{
    internal enum UpstreamDetector
    {
        [DescriptionAttribute("Undefined")]
        Undefined = 0,

        [DescriptionAttribute("1310")]
        ThirteenTen = 1,

        [DescriptionAttribute("Not1310")]
        NotThirteenTen = 2
    }
}
