using System;
using System.Linq;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Helper methods for enumeration types.
    /// </summary>
    public static class EnumUtil
    {
        /// <summary>
        /// Convert a string to an enumeration constant.
        /// </summary>
        /// <typeparam name="TEnum">The enumeration type to convert to.</typeparam>
        /// <param name="value">The string to convert.</param>
        /// <param name="defaultValue">The default on a conversion error.</param>
        /// <param name="parsedValue">The proper, parsed enumeration constant.</param>
        /// <returns></returns>
        public static bool TryParse<TEnum>(string value, TEnum defaultValue, out TEnum parsedValue)
        {
            try
            {
                // Matching ignores case. Numeric strings also parse, even when the number is not a
                // defined member. A null value is caught and gives the default.
                parsedValue = (TEnum)Enum.Parse(typeof(TEnum), value, true);
                return true;
            }
            catch
            {
                parsedValue = defaultValue;
                return false;
            }
        }

        /// <summary>
        /// Get the highest value of an enumeration.
        /// </summary>
        /// <typeparam name="TEnum">The enumeration type.</typeparam>
        /// <returns>The highest value in the enumeration.</returns>
        public static TEnum GetHighestValue<TEnum>()
        {
            // Max needs TEnum to be comparable, which enum types are. An enum with no members
            // throws from Max.
            return Enum.GetValues(typeof(TEnum)).Cast<TEnum>().Max();
        }
    }
}
