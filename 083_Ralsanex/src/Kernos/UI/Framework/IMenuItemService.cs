namespace Ralsanex.Kernos.UI.Framework
{
    public interface IMenuItemService
    {
        bool Contains(MenuItemID id);
        IActionExecutingMenuItem GetMenuItem(MenuItemID id);
    }
}
