/*
 * Reads and writes the distance unit on the current OTDR formatter, and every assignment also
 * turns on its automatic distance formatting.
 */
using Ralsanex.Kernos;
using Ralsanex.Otdr;

namespace Ralsanex.Renderer.Otdr
{
    internal static class ValueFormatter
    {
        internal static Unit DistanceUnit
        {
            get => OtdrFormatter.CurrentFormatter.DistanceUnit;
            set
            {
                OtdrFormatter.CurrentFormatter.DistanceUnit = value;
                // Runs on every assignment, so automatic distance formatting is turned back on
                // even if it was switched off before.
                OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
            }
        }
    }
}
