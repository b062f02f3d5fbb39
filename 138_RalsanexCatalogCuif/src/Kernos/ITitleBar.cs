namespace Ralsanex.Kernos.UI.Framework.Controls
{
    /// <summary>
    /// The main form's title bar. A control of the framework's control factory (FrameworkControlsFactoryExtensions); 138 reads no member of it.
    /// </summary>
    public interface ITitleBar
    {
    }
}
