using System;
using System.Collections.Generic;
using Ralsanex.Olm.Instrument;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Searches the wavelength selections an instrument offers for a measurement type and port.
    /// </summary>
    public static class WavelengthSelectionExtensions
    {
        /// <summary>Wavelengths closer than this (in meters) are the same wavelength.</summary>
        private const double WavelengthTolerance = 1e-10;

        /// <summary>
        /// Whether one of the selections holds the same wavelengths, in the same order, as the given one.
        /// </summary>
        public static bool ContainsSelection(this List<WavelengthSelection> selections, WavelengthSelection selection)
        {
            if (selections == null || selection == null || selection.Wavelengths == null)
            {
                return false;
            }

            return selections.Exists(candidate => SameWavelengths(candidate, selection));
        }

        private static bool SameWavelengths(WavelengthSelection first, WavelengthSelection second)
        {
            if (first == null || first.Wavelengths == null || first.Wavelengths.Length != second.Wavelengths.Length)
            {
                return false;
            }

            for (int i = 0; i < first.Wavelengths.Length; i++)
            {
                if (Math.Abs(first.Wavelengths[i] - second.Wavelengths[i]) > WavelengthTolerance)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
