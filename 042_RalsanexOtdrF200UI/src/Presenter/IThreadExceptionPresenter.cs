/*
 * Presenter contract whose only member is a settable message string, mirrored by
 * IThreadExceptionView.Message.
 */
namespace Ralsanex.Otdr.F200.UI.Presenter
{
    public interface IThreadExceptionPresenter
    {
        string Message { get; set; }
    }
}
