namespace Ralsanex.Kernos.UI.Framework.Controls
{
    /// <summary>
    /// A battery charge indicator. A control of the framework's control factory (FrameworkControlsFactoryExtensions); 138 reads no member of it.
    /// </summary>
    public interface IBatteryIndicator
    {
    }
}
