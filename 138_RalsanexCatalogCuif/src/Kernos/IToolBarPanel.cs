namespace Ralsanex.Kernos.UI.Framework.Controls
{
    /// <summary>
    /// A panel of tool bar items laid out on a grid. A control of the framework's control factory (FrameworkControlsFactoryExtensions); 138 reads no member of it.
    /// </summary>
    public interface IToolBarPanel
    {
    }
}
