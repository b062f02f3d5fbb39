namespace Ralsanex.Kernos.UI.Framework
{
    public interface IMenuItemService
    {
        bool Contains(MenuItemID id);
        Controls.IMenuItem GetMenuItem(MenuItemID id);
    }
}
