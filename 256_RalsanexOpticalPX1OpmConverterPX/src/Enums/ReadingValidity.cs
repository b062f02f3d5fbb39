/*
 * Reading validity states; Valid is member zero and the fallback in both ReadingValidityConverter
 * and PX1EnumsHelper.
 */
using Ralsanex.Optical.PX1OpmConverter.PX1.Attributes;
using Ralsanex.Optical.PX1OpmConverter.PX1.Converters;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Enums
{
    public enum ReadingValidity
    {
        Valid,
        Overrange,
        Underrange,
        Invalid
    }
}
