using Ralsanex.Optical.PX1OpmConverter.PX1.Attributes;
using Ralsanex.Optical.PX1OpmConverter.PX1.Converters;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Enums
{
    /// <summary>
    /// Validity states; unknown or unrecognised inputs map to Valid, except "UNKNOWN", which maps
    /// to Invalid.
    /// </summary>
    public enum ReadingValidity
    {
        Valid,
        Overrange,
        Underrange,
        Invalid,
        // The names the OLTS file model (173) reads a PX reading by: limited high or low, non existing.
        LimitedHigh = Overrange, LimitedLow = Underrange, NonExisting = Invalid,
        // The PPM/OPM plug-in (154): a PX reading over or under the meter's range.
        Overload = Overrange, Underload = Underrange
    }
}
