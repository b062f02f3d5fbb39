namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// A workspace form closed by its OK or Cancel button.
    /// </summary>
    public interface IOkCancelWorkspaceForm : IApplicationWorkspaceForm, IOKCancelView
    {
    }
}
