/*
 * Formats a double as a fixed-decimal value followed by an SI-prefixed unit, picking the prefix
 * (M, k, none, m, µ, n, p, f) from the magnitude. The checks are separate ifs rather than an else
 * chain, and their ranges don't overlap, so at most one prefix branch sets the result. Zero is
 * written with expectedUnit and no prefix, while -1 (when minusOneAsInfinite is set) and either
 * infinity become "∞".
 */
namespace Com.Dorlerex.Models.Helpers
{
    using System;
    using JetBrains.Annotations;

    /// <summary>
    /// Utility class to provide engineering number formatting.
    /// </summary>
    public static class EngineeringNumberFormatting
    {
        /// <summary>
        /// Return value in engineering scientific notation.
        /// </summary>
        /// <param name="provider">Culture specific format descriptor</param>
        /// <param name="number">The number to format</param>
        /// <param name="decimalCount">Amount of decimals to put</param>
        /// <param name="baseUnit">The unit</param>
        /// <param name="expectedUnit">The currently expected unit</param>
        /// <param name="minusOneAsInfinite">for optical measurements -1 means infinite, so return infinite instead</param>
        /// <returns>The value in engineering scientific notation</returns>
        public static string GetSIFormattedValue(IFormatProvider provider, double number, int decimalCount, string baseUnit, string expectedUnit = "", bool minusOneAsInfinite = true)
        {
            // Stays empty when no branch matches: negatives other than -1, NaN, values of 1e9 or
            // more, and positive values below 1e-15.
            string value = string.Empty;

            // Builds a composite format such as "{0:F2} " with a trailing space, and each branch
            // appends its prefix and unit to it.
            string formatString = "{0:F" + decimalCount.ToString() + "} ";
            if (number == 0)
            {
                formatString += expectedUnit;
                value = string.Format(provider, formatString, number);
            }

            // Because && binds tighter than ||, an infinity yields "∞" even when
            // minusOneAsInfinite is false.
            if (number == -1 && minusOneAsInfinite || Double.IsInfinity(number))
            {
                value = "∞";
            }

            if (number < 1e+9 && number >= 1e+6)
            {
                formatString += "M" + baseUnit;
                value = string.Format(provider, formatString, number / 1e+6);
            }

            if (number < 1e+6 && number >= 1e+3)
            {
                formatString += "k" + baseUnit;
                // Example: 1500 with two decimals and unit "m" is divided down to 1.5, giving
                // "1.50 km" under an invariant-culture provider.
                value = string.Format(provider, formatString, number / 1e+3);
            }

            if (number < 1e3 && number >= 1)
            {
                formatString += baseUnit;
                value = string.Format(provider, formatString, number);
            }

            if (number < 1 && (number * 1e+3) >= 1)
            {
                formatString += "m" + baseUnit;
                // Example: 0.0025 is scaled up to 2.5, giving "2.50 mm" with two decimals and unit
                // "m".
                value = string.Format(provider, formatString, number * 1e+3);
            }

            if ((number * 1e+3) < 1 && (number * 1e+6) >= 1)
            {
                formatString += "µ" + baseUnit;
                value = string.Format(provider, formatString, number * 1e+6);
            }

            if ((number * 1e+6) < 1 && (number * 1e+9) >= 1)
            {
                formatString += "n" + baseUnit;
                value = string.Format(provider, formatString, number * 1e+9);
            }

            if ((number * 1e+9) < 1 && (number * 1e+12) >= 1)
            {
                formatString += "p" + baseUnit;
                value = string.Format(provider, formatString, number * 1e+12);
            }

            if ((number * 1e+12) < 1 && (number * 1e+15) >= 1)
            {
                formatString += "f" + baseUnit;
                value = string.Format(provider, formatString, number * 1e+15);
            }

            return value;
        }
    }
}
