namespace Ralsanex.Kernos.UI.Framework.Controls
{
    /// <summary>
    /// The side panel of the main form. A control of the framework's control factory (FrameworkControlsFactoryExtensions); 138 reads no member of it.
    /// </summary>
    public interface ISidePanel
    {
    }
}
