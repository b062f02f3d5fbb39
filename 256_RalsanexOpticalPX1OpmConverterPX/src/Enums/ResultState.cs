/*
 * Result states; PX1EnumsHelper maps every value other than Active to Inactive.
 */
using Ralsanex.Optical.PX1OpmConverter.PX1.Converters;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Enums
{
    public enum ResultState
    {
        Active,
        Inactive
    }
}
