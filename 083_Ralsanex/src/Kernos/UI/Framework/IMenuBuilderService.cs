namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Adds items to the main form's menu bar, each running its action when pressed.
    /// </summary>
    public interface IMenuBuilderService
    {
        MenuItemID Add(string name, string text, Ralsanex.Kernos.Framework.Core.Action action);
        void Remove(MenuItemID id);
    }
}
