/*
 * Event setup view contract. It holds its presenter, refreshes, has a SetConfiguration call, and
 * reports its page's ViewID, the type that IDirtyObserver receives.
 */
using System;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Otdr.F200.UI.View
{
    [System.CLSCompliant(false)]
    public interface IEventSetupView
    {
        IEventSetupPresenter Presenter { get; set; }
        void RefreshPage();
        void SetConfiguration();
        [System.CLSCompliant(false)]
        ViewID ViewIDPage { get; }
    }
}
