namespace Ralsanex.Kernos.UI.Framework.Controls
{
    /// <summary>
    /// An item of a page folder. A control of the framework's control factory (FrameworkControlsFactoryExtensions); 138 reads no member of it.
    /// </summary>
    public interface IPageFolderItem
    {
    }
}
