/*
 * Presenter contract for the trace info page. It exposes the trace file and application view,
 * controls which of the four markers are shown and selectable, refreshes the page, and selects the
 * first failed entry, as ITraceInfoView also does.
 */
using Ralsanex.Otdr.Windows.Forms.Graph;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Otdr.F200.UI.Presenter
{
    public interface ITraceInfoPresenter
    {
        ApplicationView ApplicationView { get; }
        TraceFile TraceFile { get; }
        void EnableMarkersForSelection(bool subMarkerA, bool markerA, bool markerB, bool subMarkerB);
        void SelectFirstFailed();
        void ShowMarkers(bool subMarkerA, bool markerA, bool markerB, bool subMarkerB);
        void RefreshPage();
    }
}
