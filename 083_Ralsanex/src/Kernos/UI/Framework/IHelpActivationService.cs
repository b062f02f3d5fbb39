/*
 * Opens help, either in general or for the page of a given view.
 */
namespace Ralsanex.Kernos.UI.Framework
{
    public interface IHelpActivationService
    {
        void ShowHelpPage();

        void ShowHelpPage( ViewID viewID );
    }
}
