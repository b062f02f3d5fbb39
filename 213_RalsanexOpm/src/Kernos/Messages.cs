/*
 * Builds the error texts for failed unit conversions, rendering each unit through Convert.ToString
 * so the messages use the same unit symbols shown elsewhere.
 */
using System.Globalization;

namespace Ralsanex.Opm.Kernos
{
    /// <summary>
    /// Class that contains all error strings messages.
    /// </summary>
    internal static class Messages
    {
        #region Impossible Convert Exception Messages

        internal static string ImpossibleConvert()
        {
            return "Impossible to convert..";
        }

        internal static string ImpossibleConvert(Unit originalUnit, Unit newUnit)
        {
            const string msg = "Impossible to convert from '{0}' to '{1}'..";
            // The current culture is used for formatting, and units are rendered with symbol
            // characters, so Unit.C appears as °C.
            return string.Format(CultureInfo.CurrentCulture, msg,
                Convert.ToString(originalUnit), Convert.ToString(newUnit));
        }

        #endregion
    }
}
