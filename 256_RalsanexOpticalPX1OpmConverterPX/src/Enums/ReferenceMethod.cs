/*
 * Reference methods; Unknown is member zero and the fallback, and PX1EnumsHelper maps TwoCords and
 * ThreeCords to TwoCord and ThreeCord.
 */
using Ralsanex.Optical.PX1OpmConverter.PX1.Attributes;
using Ralsanex.Optical.PX1OpmConverter.PX1.Converters;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Enums
{
    public enum ReferenceMethod
    {
        Unknown,
        OneCord,
        TwoCords,
        ThreeCords,
        AdapterCord
    }
}
