/*
 * Units for readings and thresholds; ReadingUnitConverter writes WperW as "W/W" and reads several
 * aliases.
 */
using Ralsanex.Optical.PX1OpmConverter.PX1.Attributes;
using Ralsanex.Optical.PX1OpmConverter.PX1.Converters;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Enums
{
    public enum ReadingUnit
    {
        dBm,
        dB,
        W,
        WperW
    }
}
