/*
 * Job information view contract. It holds its presenter, refreshes, has a SetConfiguration call,
 * and reports its page's ViewID for dirty tracking.
 */
using System;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Otdr.F200.UI.Presenter;

namespace Ralsanex.Otdr.F200.UI.View
{
    [System.CLSCompliant(false)]
    public interface IJobInfoSettingsView
    {
        IJobInfoSettingsPresenter Presenter { get; set; }
        void RefreshPage();
        void SetConfiguration();
        [System.CLSCompliant(false)]
        ViewID ViewIDPage { get; }
    }
}
