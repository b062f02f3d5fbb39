/*
 * Edit trace view contract. It holds its IEditTracePresenter and accepts page refresh,
 * configuration, event selection and marker updates. SetSelectedMarkersByMouse and
 * UpdateMarkersPosition match the presenter's signatures.
 */
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Windows.Forms.Graph;
using Ralsanex.Otdr.F200.UI.Presenter;

namespace Ralsanex.Otdr.F200.UI.View
{
    public interface IEditTraceView
    {
        IEditTracePresenter Presenter { get; set; }
        void RefreshPage();
        void SelectEvent(Event eventToSelect);
        void SetConfiguration();
        void SetSelectedMarkersByMouse(bool subMarkerASelected, bool markerASelected, bool markerBSelected, bool subMarkerBSelected);
        void UpdateMarkersPosition(MarkersChangedEventArgs markersChangedEventArgs);
    }
}
