using System;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// A form of the application: its controls are wrapped in view items, it is shown and closed
    /// through its events, and calls are marshalled onto its thread.
    /// </summary>
    public interface IApplicationForm : IApplicationViewItemContainer<IApplicationUIFactory>, IApplicationFormEvents, IDisposable, IInvokable
    {
    }
}
