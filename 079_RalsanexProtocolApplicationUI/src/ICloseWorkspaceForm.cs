namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// A workspace form closed by its Close button.
    /// </summary>
    public interface ICloseWorkspaceForm : IApplicationWorkspaceForm, ICloseView
    {
    }
}
