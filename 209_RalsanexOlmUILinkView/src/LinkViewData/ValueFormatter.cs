/*
 * Wraps the process-wide OtdrFormatter.CurrentFormatter, so a SetDistanceUnit call changes how
 * every later DisplayValueWithFormatting call formats distances.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Otdr;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    class ValueFormatter
    {
        internal static void SetDistanceUnit(Unit distanceUnit)
        {
            OtdrFormatter.CurrentFormatter.DistanceUnit = distanceUnit;

            OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
        }

        internal static String DisplayValueWithFormatting(double value, bool withDistanceUnit)
        {            
            return OtdrFormatter.CurrentFormatter.FormatDistance(value, withDistanceUnit);
        }
    }
}
