/*
 * Recognizes the word for none in several languages, ignoring case, so a none selection can be
 * detected whatever the UI language.
 */
namespace Ralsanex.Fip.Utility
{
    public sealed class NoneNames
    {
        /// <summary>
        /// Matches only the listed words, so null or empty gives false here, while Contains counts
        /// them as none.
        /// </summary>
        public static bool ContainsNonEmpty(string name)
        {
            return (string.Compare(name, "None", true) == 0 ||
                        string.Compare(name, "Aucun", true) == 0 ||
                        string.Compare(name, "Keine", true) == 0 ||
                        string.Compare(name, "Ninguno", true) == 0 ||
                        string.Compare(name, "없음", true) == 0 || // It appeared for the license window
                        string.Compare(name, "无", true) == 0); // It appeared for the license window
        }

        public static bool Contains(string name)
        {
            return string.IsNullOrEmpty(name) || ContainsNonEmpty(name);
        }
    }
}
