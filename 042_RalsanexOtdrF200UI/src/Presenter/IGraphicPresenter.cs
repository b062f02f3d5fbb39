/*
 * Presenter contract for the trace graph. It adds, refreshes and removes trace files. It controls
 * zoom by steps, by range, by full extent and by zoom-out limits. It manages four markers: their
 * positions, the values read at them, their labels, visibility, and which markers are selectable
 * or selected. Marker parameters always follow the order sub-marker A, marker A, marker B,
 * sub-marker B.
 */
using Ralsanex.Kernos;
using Ralsanex.Otdr.Windows.Forms.Graph;
using Ralsanex.Otdr.F200.UI.Configuration;

using System;

namespace Ralsanex.Otdr.F200.UI.Presenter
{
    [System.CLSCompliant(false)]
    public interface IGraphicPresenter
    {
        ApplicationView ApplicationView { get; }
        /// <summary>
        /// Marker positions, MinX and MaxX all carry the same Unit tag.
        /// </summary>
        [Unit(Kernos.Unit.s)]
        double MarkerAPosition { get; set; }
        /// <summary>
        /// This is the read-only counterpart of MarkerAPosition: no setter is declared, and the
        /// same holds for the other marker values.
        /// </summary>
        double MarkerAValue { get; }
        [Unit(Kernos.Unit.s)]
        double MarkerBPosition { get; set; }
        double MarkerBValue { get; }
        [Unit(Kernos.Unit.s)]
        double MaxX { get; }
        /// <summary>
        /// The Y bounds are tagged OpticPower, so the zoom window pairs the position axis with a
        /// power axis.
        /// </summary>
        [Unit(Unit.OpticPower)]
        double MaxY { get; }
        [Unit(Kernos.Unit.s)]
        double MinX { get; }
        [Unit(Unit.OpticPower)]
        double MinY { get; }
        [Unit(Kernos.Unit.s)]
        double SubMarkerAPosition { get; set; }
        double SubMarkerAValue { get; }
        [Unit(Kernos.Unit.s)]
        double SubMarkerBPosition { get; set; }
        double SubMarkerBValue { get; }
        bool ZoomOnEvent { get; set; }
        GraphicMode GraphicMode { get; set; }
        /// <summary>
        /// IsFullExtent is read-only; ZoomFullExtent is the declared way to reach that state.
        /// </summary>
        bool IsFullExtent { get; }
        void AddTraceFile(TraceFile traceFile);
        void GetMarkersPositions(ref double subMarkerAPosition, ref double markerAPosition,
                                 ref double markerBPosition, ref double subMarkerBPosition);
        /// <summary>
        /// Sets all four positions in one call, in the same order that GetMarkersPositions returns
        /// them.
        /// </summary>
        void SetMarkersPosition(double subCursorA, double cursorA, double cursorB, double subCursorB);
        void EnableMarkersForSelection(Boolean subMarkerA, Boolean markerA, Boolean markerB, Boolean subMarkerB);
        /// <summary>
        /// There are four overloads: no arguments, one flag per marker, enableContinuous alone, or
        /// both. Each IncreaseMarkers form has a matching DecreaseMarkers form.
        /// </summary>
        void DecreaseMarkers();
        void DecreaseMarkers(Boolean decreaseSubMarkerA, Boolean decreaseMarkerA, Boolean decreaseMarkerB, Boolean decreaseSubMarkerB);
        void DecreaseMarkers(Boolean enableContinuous);
        void DecreaseMarkers(Boolean decreaseSubMarkerA, Boolean decreaseMarkerA, Boolean decreaseMarkerB, Boolean decreaseSubMarkerB, Boolean enableContinuous);
        /// <summary>
        /// Selection comes back through ref flags, so callers pass assignable bools.
        /// </summary>
        void GetSelectedMarkers(ref Boolean subMarkerASelected, ref Boolean markerASelected, ref Boolean markerBSelected, ref Boolean subMarkerBSelected);
        void IncreaseMarkers();
        void IncreaseMarkers(Boolean increaseSubMarkerA, Boolean increaseMarkerA, Boolean increaseMarkerB, Boolean increaseSubMarkerB);
        void IncreaseMarkers(Boolean enableContinuous);
        void IncreaseMarkers(Boolean increaseSubMarkerA, Boolean increaseMarkerA, Boolean increaseMarkerB, Boolean increaseSubMarkerB, Boolean enableContinuous);
        /// <summary>
        /// Takes a trace and its TraceFileInfo for each direction, AB then BA, as two pairs.
        /// </summary>
        void RefreshSinglePulseTraces(SinglePulseTrace singlePulseTraceAB, TraceFileInfo traceFileInfoAB, SinglePulseTrace singlePulseTraceBA, TraceFileInfo traceFileInfoBA);
        void RefreshTraceFile(TraceFile traceFile);
        void RemoveTraceFile(TraceFile traceFile);
        /// <summary>
        /// ResetZoomLimits and SetZoomOutLimits together manage the bounds that zooming out is held
        /// to.
        /// </summary>
        void ResetZoomLimits();
        void RestorePreviousGraphicMode();
        void SelectEvent(Event eventToSelect);
        /// <summary>
        /// Parallels IEventPresenter.SelectIndexByDistance, taking a position rather than an Event.
        /// </summary>
        void SelectEventTableIndexByDistance(double position);
        void SetMarkersText(string subMarkerAText, string markerAText, string markerBText, string subMarkerBText);
        void SetSelectedMarkers(Boolean subMarkerA, Boolean markerA, Boolean markerB, Boolean subMarkerB);
        /// <summary>
        /// The unit change receives the whole TraceFileCollection along with the new unit.
        /// </summary>
        void SetUnit(Kernos.Unit unit, TraceFileCollection traceFileCollection);
        void SetZoomOutLimits(double minX, double maxX, double minY, double maxY);
        void ShowMarkers(Boolean subMarkerA, Boolean markerA, Boolean markerB, Boolean subMarkerB);
        /// <summary>
        /// The same signature, with power tagged OpticPower, appears on ISpansPresenter and
        /// ISpansView.
        /// </summary>
        void UpdateMarkerAPosition(double position, [Unit(Unit.OpticPower)] double power);
        void UpdateMarkersPosition(MarkersChangedEventArgs markersChangedEventArgs);
        void ZoomFullExtent();
        /// <summary>
        /// ZoomIn and ZoomOut take no amount; IGraphicView exposes Zoom(percentage) instead.
        /// </summary>
        void ZoomIn();
        void ZoomOut();
        /// <summary>
        /// Arguments follow the same minX, maxX, minY, maxY order as SetZoomOutLimits.
        /// </summary>
        void ZoomRange(double minX, double maxX, double minY, double maxY);
    }
}
