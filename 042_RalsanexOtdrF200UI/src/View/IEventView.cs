/*
 * Event view contract. It holds its IEventPresenter and a TraceFile, refreshes that file, and
 * selects events directly or by distance, as the presenter does.
 */
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.Windows.Forms.Graph;

namespace Ralsanex.Otdr.F200.UI.View
{
    public interface IEventView
    {
        IEventPresenter Presenter { get; set;  }
        TraceFile TraceFile { get; set; }
        void RefreshTraceFile();
        void SelectEvent(Event eventToSelect);
        void SelectIndexByDistance(double position);
    }
}
