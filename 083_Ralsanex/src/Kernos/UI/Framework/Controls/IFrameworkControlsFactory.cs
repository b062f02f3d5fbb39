namespace Ralsanex.Kernos.UI.Framework.Controls
{
    /// <summary>
    /// Factory of the framework's controls, handed out by IFrameworkControlsService.
    /// </summary>
    public interface IFrameworkControlsFactory
    {
    }
}
