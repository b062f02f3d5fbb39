using Ralsanex.Kernos;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Olm.LinkViewData
{
    /// <summary>
    /// Thin wrapper over the shared OtdrFormatter, so its settings affect all other users of
    /// CurrentFormatter.
    /// </summary>
    internal class ValueFormatter
    {
        /// <summary>
        /// Sets the distance unit.
        /// </summary>
        /// <param name="distanceUnit">Unit of the distance.</param>
        internal static void SetDistanceUnit(Unit distanceUnit)
        {
            OtdrFormatter.CurrentFormatter.DistanceUnit = distanceUnit;
            // Setting the unit also turns on automatic distance formatting, which stays on after
            // this call.
            OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
        }

        /// <summary>
        /// Displays the value with formatting.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="withDistanceUnit">if set to <c>true</c> [with distance unit].</param>
        /// <returns></returns>
        internal static string DisplayValueWithFormatting(double value, bool withDistanceUnit)
        {
            return OtdrFormatter.CurrentFormatter.FormatDistance(value, withDistanceUnit);
        }
    }
}
