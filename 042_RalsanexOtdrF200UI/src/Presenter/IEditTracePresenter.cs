/*
 * Presenter contract for the trace-editing page. It exposes the bidirectional trace, single-pulse
 * trace and measurements being edited. It lets the view move, select, show and label four markers,
 * and insert, modify, delete, select or zoom on events. Every marker argument list here follows
 * the same order: sub-marker A, marker A, marker B, sub-marker B.
 */
using Ralsanex.Otdr.Windows.Forms.Graph;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Otdr.F200.UI.Presenter
{
    public interface IEditTracePresenter
    {
        ApplicationView ApplicationView { get; }
        BidirectionalTrace BidirectionalTrace { get; }
        bool LockAnalysis { get; }
        [Kernos.Unit(Kernos.Unit.s)]
        double MarkerAPosition { get; set; }
        SinglePulseTrace SinglePulseTrace { get; }
        TraceMeasurements TraceMeasurements { get; }
        double Wavelength { get; }
        void Analyze();
        void SetMarkersPositions(double subMarkerAPosition, double markerAPosition, double markerBPosition,
                                 double subMarkerBPosition);
        /// <summary>
        /// Results come back through ref parameters, so callers must pass assignable variables, in
        /// the usual four-marker order.
        /// </summary>
        void GetMarkersPositions(ref double subMarkerAPosition, ref double markerAPosition, ref double markerBPosition,
                                 ref double subMarkerBPosition);
        /// <summary>
        /// Uses the same ref pattern as GetMarkersPositions, but returns the trace values at the
        /// markers instead of their positions.
        /// </summary>
        void GetMarkersValues(ref double subMarkerAValue, ref double markerAValue, ref double markerBValue,
                                 ref double subMarkerBValue);
        /// <summary>
        /// Takes the same MarkersChangedEventArgs as IEditTraceView.UpdateMarkersPosition and
        /// IGraphicPresenter.UpdateMarkersPosition.
        /// </summary>
        void UpdateMarkersPosition(MarkersChangedEventArgs markersChangedEventArgs);
        Event GetSelectedEvent();
        /// <summary>
        /// Both SetSelectedEvent and SelectEvent take an Event, so a caller has two distinct entry
        /// points for selection.
        /// </summary>
        void SetSelectedEvent(Event eventToSelect);
        void SetMarkersText(string subMarkerAText, string markerAText, string markerBText, string subMarkerBText);
        /// <summary>
        /// The parameterless overload and the enableContinuous overload match two of the
        /// IGraphicPresenter DecreaseMarkers forms; IncreaseMarkers below has the same pair.
        /// </summary>
        void DecreaseMarkers();
        void DecreaseMarkers(bool enableContinuous);
        void DeleteEvent(Event eventToDelete);
        void EnableMarkersForSelection(bool subMarkerA, bool markerA, bool markerB, bool subMarkerB);
        /// <summary>
        /// Unlike SetSelectedMarkers, this reads the graph's selection back through ref flags.
        /// </summary>
        void GetSelectedMarkersFromGraph(ref bool subMarkerASelected, ref bool markerASelected, ref bool markerBSelected, ref bool subMarkerBSelected);
        void IncreaseMarkers();
        void IncreaseMarkers(bool enableContinuous);
        void InsertEvent(EventType eventType, EventStatus eventStatus);
        /// <summary>
        /// Unlike DeleteEvent, ModifyEvent takes no Event; it receives only the new type and
        /// status.
        /// </summary>
        void ModifyEvent(EventType eventType, EventStatus eventStatus);
        void ModifySectionLoss();
        void RefreshPage();
        void SelectEvent(Event eventToSelect);
        void SetSelectedMarkers(bool subMarkerA, bool markerA, bool markerB, bool subMarkerB);
        /// <summary>
        /// This is the mouse-driven counterpart of SetSelectedMarkers, with the same signature as
        /// IEditTraceView.SetSelectedMarkersByMouse.
        /// </summary>
        void SetSelectedMarkersByMouse(bool subMarkerASelected, bool markerASelected, bool markerBSelected, bool subMarkerBSelected);
        void ShowMarkers(bool subMarkerA, bool markerA, bool markerB, bool subMarkerB);
        void ZoomOnEvent(Event eventToZoom);
    }
}
