namespace Ralsanex.Protocol.Application.Core
{
    // Declared nowhere; written from its implementers and callers in this part. The form is built
    // for RestoreDefaultFormPresenter (ApplicationShellUILayoutOrganizer), so it is that view.
    public interface IRestoreDefaultForm : IRestoreDefaultView
    {
    }
}
