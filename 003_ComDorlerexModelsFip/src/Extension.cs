using System.Globalization;
using Com.Dorlerex.Models.Helpers;

namespace Com.Dorlerex.Models.Fip
{
    /// <summary>
    /// Extension class for formatting data.
    /// </summary>
    public static class Extension
    {
        /// <summary>
        /// Formats a double value as micrometer.
        /// </summary>
        /// <param name="value">The double to be formatted.</param>
        /// <returns>value with a "µm" suffix.</returns>
        public static string FormatAsMicrometer(this double value)
        {
            // The unit is metres with a "µm" target, so the value is read as metres, not
            // micrometres; passing 5 microns means passing 5e-6. The 0 and true arguments are
            // passed through unchanged to the shared SI formatter.
            return EngineeringNumberFormatting.GetSIFormattedValue(CultureInfo.InvariantCulture, value, 0, "m", "µm", true);
        }
    }
}
