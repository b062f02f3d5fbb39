using System;
using System.ComponentModel;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// An application window: ClientWindow implements it and wraps the one that the
    /// IClientWindowService creates for its content.
    /// </summary>
    public interface IClientWindow
    {
        object Id { get; }
        IClientWindowOptions Options { get; }
        bool Opened { get; }
        bool CloseDisabled { get; set; }
        object Content { get; }
        WindowResult Result { get; set; }
        int CustomResult { get; set; }
        DirtyStateManager DirtyStateManager { get; }
        WindowResult Open(bool modal);
        bool Close(bool cancel);
        void BringToFront();
        void SendToBack();
        event EventHandler<WindowClosingEventArgs> WindowClosing;
        event EventHandler<WindowClosedEventArgs> WindowClosed;
        event EventHandler<CancelEventArgs> ModelValidating;
        event EventHandler ModelValidated;
        event EventHandler<CancelEventArgs> ModelUpdating;
        event EventHandler ModelUpdated;
    }
}
