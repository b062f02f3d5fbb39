/*
 * Reading kinds; MeasurementHelper reads loss only from Live readings and maps undefined kinds to
 * Live.
 */
using Ralsanex.Optical.PX1OpmConverter.PX1.Attributes;
using Ralsanex.Optical.PX1OpmConverter.PX1.Converters;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Enums
{
    public enum ReadingKind
    {
        Live,
        Min,
        Max,
        Hold
    }
}
