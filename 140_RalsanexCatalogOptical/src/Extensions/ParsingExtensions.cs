namespace Ralsanex.Catalog.Optical.Extensions
{
    /// <summary>
    /// All extensions related to parsing
    /// </summary>
    public static class ParsingExtensions
    {
        /// <summary>
        /// Try to parse a string as an int32
        /// </summary>
        /// <param name="value">The string</param>
        /// <param name="result">The parsed value</param>
        /// <returns>True if the string could become an integer</returns>
        public static bool TryParseInt32(this string value, out int result)
        {
            // Parses with the current culture; on failure the result is zero and false is
            // returned.
            return int.TryParse(value, out result);
        }
    }
}
