namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The item of the side bar's page folder that is chosen, by its position; choosing another
    /// item runs its action.
    /// </summary>
    public interface IPageFolderItemService
    {
        int SelectedIndex { get; set; }
        bool Contains(PageFolderItemID id);
        IActionExecutingPageFolderItem GetPageFolderItem(PageFolderItemID id);
        /// <summary>
        /// The items in their order in the page folder.
        /// </summary>
        System.Collections.Generic.List<PageFolderItemID> GetPageFolderItems();
    }
}
