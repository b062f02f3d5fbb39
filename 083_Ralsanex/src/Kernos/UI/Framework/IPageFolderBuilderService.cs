namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Fills the side bar's page folder: its title and one item a page, each running its action
    /// when chosen.
    /// </summary>
    public interface IPageFolderBuilderService
    {
        string Text { get; set; }
        System.Drawing.ContentAlignment TextAlign { get; set; }
        PageFolderItemID Add(string name, string text, Ralsanex.Kernos.Framework.Core.Action action);
        PageFolderItemID Insert(string name, int index, string text, Ralsanex.Kernos.Framework.Core.Action action);
        void Remove(PageFolderItemID id);
    }
}
