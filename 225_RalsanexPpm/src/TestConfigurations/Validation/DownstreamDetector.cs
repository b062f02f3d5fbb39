/*
 * Internal, int-backed downstream detector choices, each with a description string such as "1490";
 * Undefined is 0, which is the default.
 */
using Ralsanex.Common.Enums;

namespace Ralsanex.Ppm.TestConfigurations.Validation
{
    internal enum DownstreamDetector
    {
        [DescriptionAttribute("Undefined")]
        Undefined = 0,

        [DescriptionAttribute("1490")]
        FourteenNinety = 1,

        [DescriptionAttribute("1550")]
        FifteenFifty = 2,

        [DescriptionAttribute("Over1577")]
        OverFifteenSeventySeven = 3
    }
}
