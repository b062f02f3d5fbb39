namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Shows a registered view wherever it is registered in the application's workspaces.
    /// </summary>
    public interface IViewActivationService
    {
        void LoadView(ViewID viewID);
        bool IsViewLoaded(ViewID viewID);
    }
}
