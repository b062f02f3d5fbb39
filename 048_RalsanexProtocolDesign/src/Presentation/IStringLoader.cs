/*
 * Declares a lookup that returns a string for a language identifier and key.
 */
namespace Ralsanex.Protocol.Design.Presentation
{
    public interface IStringLoader
    {
        string GetString(string languageID, string key);
    }
}
