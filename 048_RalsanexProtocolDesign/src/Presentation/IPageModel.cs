/*
 * Defines the contract for a page model: an identifier, Initialize, Request and Release calls, and
 * a PageModelState it reports. It also has events for changes to that state and to the model, and
 * a settable IInvokable. It is disposable.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Design.Presentation
{
    public delegate void PageModelEventNotifierHandler();

    public enum PageModelState
    {
        NotInitialized,
        Disconnected,
        Ready,
        InUse,
        Disconnecting,
        Connected
    }

    public interface IPageModel : IDisposable
    {
        PageModelID ID { get; }

        void Initialize();
        void Request();
        void Release();
        PageModelState State { get; }
        IInvokable Invokable { get; set;}

        event EventHandler<PageModelStateChangedEventArgs> StateChanged;
        event EventHandler ModelChanged;
    }
}
