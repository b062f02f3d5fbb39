using System.Globalization;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Represents the service for delivering suitable strings based upon
    /// the current culture.
    /// </summary>
    public interface IGlobalizationServices
    {
        /// <summary>
        /// Returns the text stored under the key for the language ID. The second overload gives the
        /// culture to use.
        /// </summary>
        string GetString(string languageID, string key);

        string GetString(string languageID, string key, CultureInfo cultureInfo);
    }
}
