namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Adds items to the main form's menu bar, each running its action when pressed; an item
    /// inserted without an action is a group that shows or hides the items added under it.
    /// </summary>
    public interface IMenuBuilderService
    {
        MenuItemID Add(string name, string text);
        MenuItemID Add(string name, string text, Ralsanex.Kernos.Framework.Core.Action action);
        MenuItemID Add(string name, string text, MenuItemID parent, Ralsanex.Kernos.Framework.Core.Action action);
        MenuItemID Insert(string name, int index, string text);
        MenuItemID Insert(string name, int index, string text, Ralsanex.Kernos.Framework.Core.Action action);
        void Remove(MenuItemID id);
    }
}
