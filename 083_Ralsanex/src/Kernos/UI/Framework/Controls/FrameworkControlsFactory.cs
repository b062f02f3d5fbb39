namespace Ralsanex.Kernos.UI.Framework.Controls
{
    public class FrameworkControlsFactory : IFrameworkControlsFactory
    {
    }
}
