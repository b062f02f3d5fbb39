/*
 * Links help pages to view IDs and removes those links by view ID.
 */
namespace Ralsanex.Kernos.UI.Framework
{
    public interface IHelpRegistrationService
    {
        void Register( ViewID viewID, IHelpPage helpPage );
        void Unregister( ViewID viewID );
    }
}
