namespace Ralsanex.Kernos.UI.Framework.Controls
{
    /// <summary>
    /// A button of a tab bar. A control of the framework's control factory (FrameworkControlsFactoryExtensions); 138 reads no member of it.
    /// </summary>
    public interface ITabButton
    {
    }
}
