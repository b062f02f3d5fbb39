using System;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Shows a registered view wherever it is registered in the application's workspaces.
    /// </summary>
    public interface IViewActivationService
    {
        void LoadView(ViewID viewID);
        bool IsViewLoaded(ViewID viewID);
        /// <summary>
        /// Raised after a view is loaded in any workspace under this service.
        /// </summary>
        event EventHandler<ViewLoadedEventArgs> ViewLoaded;
    }
}
