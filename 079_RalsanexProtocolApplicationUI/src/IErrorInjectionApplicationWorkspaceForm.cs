namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// The workspace form holding the error injection deck.
    /// </summary>
    public interface IErrorInjectionApplicationWorkspaceForm : IApplicationWorkspaceForm
    {
    }
}
