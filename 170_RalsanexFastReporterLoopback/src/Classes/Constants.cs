/*
 * Holds shared direction labels and the semicolon that separates paired identifier values.
 */
namespace Ralsanex.FastReporter.Loopback.Classes
{
    internal class Constants
    {
        #region Constants

        public const string AB = "AB";
        public const string BA = "BA";
        public const string TX = "TX";
        public const string RX = "RX";
        /// <summary>
        /// Paired identifier input is split on this character and must give exactly two or four
        /// non-empty parts.
        /// </summary>
        public const char SEMI_COLON = ';';
        #endregion Constants
    }
}
