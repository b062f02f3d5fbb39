using System;

namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// A progress window (<see cref="IMessageDialogService.CreateProgressView"/>): shown over an
    /// owner, modal ones until HideView.
    /// </summary>
    public interface IProgressView : IDisposable
    {
        event EventHandler ViewLoaded;

        void ShowView(IWindowView owner, bool modal);

        void HideView();
    }
}
