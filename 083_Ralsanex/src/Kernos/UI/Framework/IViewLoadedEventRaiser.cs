/*
 * Called with a view's ID to raise the notice that the view has loaded.
 */
namespace Ralsanex.Kernos.UI.Framework
{
    public interface IViewLoadedEventRaiser
    {
        void OnViewLoaded( ViewID id );
    }
}
