using System;

namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// Message boxes, exception dialogs and progress windows of the view models
    /// (<see cref="ViewModel"/>), registered in <see cref="Context.Services"/>.
    /// </summary>
    public interface IMessageDialogService
    {
        IProgressView CreateProgressView(string title, string message, bool supportsCancel);

        MsgBoxResult ShowMessageBox(IWindowView owner, string text, string subtitle, MsgBoxOptions options);

        MsgBoxResult ShowMessageBox(IWindowView owner, Func<string> liveTextCallback, string text, string subtitle, MsgBoxOptions options);

        void ThreadExceptionDialog(IWindowView owner, Exception ex);
    }
}
