/*
 * Checks whether a toolbar item ID exists and fetches that action-executing item.
 */
namespace Ralsanex.Kernos.UI.Framework
{
    public interface IToolBarItemService
    {
        bool Contains( ToolBarItemID id );
        IActionExecutingToolBarItem GetItem( ToolBarItemID id );
    }
}
