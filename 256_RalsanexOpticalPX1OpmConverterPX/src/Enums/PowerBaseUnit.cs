/*
 * Base unit of a reference value; PX1EnumsHelper maps every value except dBm to W.
 */
using Ralsanex.Optical.PX1OpmConverter.PX1.Attributes;
using Ralsanex.Optical.PX1OpmConverter.PX1.Converters;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Enums
{
    public enum PowerBaseUnit
    {
        dBm,
        W
    }
}
