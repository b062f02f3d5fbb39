/*
 * Byte-backed Olt or Ont location; Olt is 0 and therefore the default.
 */
using Ralsanex.Common.Enums;

namespace Ralsanex.Ppm.Measurements
{
    public enum Location : byte
    {
        [DescriptionAttribute("OLT")]
        Olt = 0,

        [DescriptionAttribute("ONT")]
        Ont = 1,
    }
}
