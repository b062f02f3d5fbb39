/*
 * Measurement kinds; PX1EnumsHelper maps each one to the model's type and maps any undefined value
 * to Loss.
 */
using Ralsanex.Optical.PX1OpmConverter.PX1.Attributes;
using Ralsanex.Optical.PX1OpmConverter.PX1.Converters;
using System.Text.Json.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Enums
{
    public enum OpmMeasurementType
    {
        Power,
        Loss,
        Relative
    }
}
