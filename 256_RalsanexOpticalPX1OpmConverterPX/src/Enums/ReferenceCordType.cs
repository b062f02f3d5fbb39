/*
 * Reference cord grades; Undetermined is member zero and the fallback for unrecognised text or
 * undefined values.
 */
using Ralsanex.Optical.PX1OpmConverter.PX1.Attributes;
using Ralsanex.Optical.PX1OpmConverter.PX1.Converters;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Enums
{
    public enum ReferenceCordType
    {
        Undetermined,
        Standard,
        ReferenceGrade
    }
}
