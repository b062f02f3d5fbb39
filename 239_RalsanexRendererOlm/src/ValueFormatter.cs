/*
 * Sets the distance unit on the shared current OTDR formatter and turns on automatic distance
 * formatting.
 */
using Ralsanex.Kernos;
using Ralsanex.Otdr;

namespace Ralsanex.Renderer.Olm
{
    class ValueFormatter
    {
        internal static void SetDistanceUnit(Unit distanceUnit)
        {
            OtdrFormatter.CurrentFormatter.DistanceUnit = distanceUnit;
            OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
        }
    }
}
