/*
 * Trace info view contract: it holds its presenter, refreshes, and selects the first failed entry,
 * as the presenter does.
 */
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Windows.Forms.Graph;
using Ralsanex.Otdr.F200.UI.Presenter;

namespace Ralsanex.Otdr.F200.UI.View
{
    public interface ITraceInfoView
    {
        ITraceInfoPresenter Presenter { get; set; }
        void RefreshPage();
        void SelectFirstFailed();
    }
}
