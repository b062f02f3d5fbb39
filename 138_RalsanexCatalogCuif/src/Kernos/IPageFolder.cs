namespace Ralsanex.Kernos.UI.Framework.Controls
{
    /// <summary>
    /// A folder of pages selected by its items. A control of the framework's control factory (FrameworkControlsFactoryExtensions); 138 reads no member of it.
    /// </summary>
    public interface IPageFolder
    {
    }
}
