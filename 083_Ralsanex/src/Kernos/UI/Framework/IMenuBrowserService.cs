namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Moves about the main form's menu bar.
    /// </summary>
    public interface IMenuBrowserService
    {
        /// <summary>Goes back to the menu bar's top level: the items of every group are hidden.</summary>
        void NavigateHome();
    }
}
