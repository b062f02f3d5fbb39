/*
 * Lets a host show or hide identifiers and set the current identifier text.
 */
namespace Ralsanex.Kernos.UI.Plugin
{
    public interface IIdentifierService
    {
        void DisplayIdentifier(bool displayIdentifiers);
        void SetIdentifier(string identifier);
    }
}
