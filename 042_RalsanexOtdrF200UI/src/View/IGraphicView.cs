/*
 * Graph view contract holding an IGraphicPresenter. Most members mirror the presenter's: marker
 * positions and values, zoom bounds, trace file management, and the same marker overloads in
 * sub-marker A, marker A, marker B, sub-marker B order. It adds the MarkerSelectedByMouse event,
 * SetFocusOnGraphic and a percentage-based Zoom. It lacks presenter-only members such as event
 * selection, ZoomIn, ZoomOut and RestorePreviousGraphicMode.
 */
using Kernos = Ralsanex.Kernos;
using Ralsanex.Otdr.Windows.Forms.Graph;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Configuration;

using System;

namespace Ralsanex.Otdr.F200.UI.View
{
    [System.CLSCompliant(false)]
    public interface IGraphicView
    {
        IGraphicPresenter Presenter { get; set; }
        /// <summary>
        /// This is the only event the view declares; it carries MarkerSelectionChangedEventArgs.
        /// </summary>
        event EventHandler<MarkerSelectionChangedEventArgs> MarkerSelectedByMouse;
        double MarkerAPosition { get; set; }
        double MarkerAValue { get; }
        double MarkerBPosition { get; set; }
        double MarkerBValue { get; }
        [Kernos.Unit(Kernos.Unit.s)]
        double MaxX { get; }
        [Kernos.Unit(Kernos.Unit.s)]
        double MaxY { get; }
        [Kernos.Unit(Kernos.Unit.s)]
        double MinX { get; }
        [Kernos.Unit(Kernos.Unit.s)]
        double MinY { get; }
        double SubMarkerAPosition { get; set; }
        double SubMarkerAValue { get; }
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
        /// Sets all four positions in one call; GetMarkersPositions returns them through ref
        /// parameters in the same order.
        /// </summary>
        void SetMarkersPosition(double subCursorA, double cursorA, double cursorB, double subCursorB);
        void EnableMarkersForSelection(Boolean subMarkerA, Boolean markerA, Boolean markerB, Boolean subMarkerB);
        /// <summary>
        /// Same four overload shapes as the presenter: none, per-marker flags, enableContinuous, or
        /// both.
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
        /// Takes one trace and TraceFileInfo per direction, AB first, then BA.
        /// </summary>
        void RefreshSinglePulseTraces(SinglePulseTrace singlePulseTraceAB, TraceFileInfo traceFileInfoAB, SinglePulseTrace singlePulseTraceBA, TraceFileInfo traceFileInfoBA);
        void RefreshTraceFile(TraceFile traceFile);
        void RemoveTraceFile(TraceFile traceFile);
        /// <summary>
        /// ResetZoomLimits and SetZoomOutLimits together manage the bounds that zooming out is held
        /// to.
        /// </summary>
        void ResetZoomLimits();
        void SetFocusOnGraphic();
        void SetMarkersText(String subMarkerAText, String markerAText, String markerBText, String subMarkerBText);
        void SetSelectedMarkers(Boolean subMarkerA, Boolean markerA, Boolean markerB, Boolean subMarkerB);
        /// <summary>
        /// Receives the whole TraceFileCollection along with the unit.
        /// </summary>
        void SetUnit(Kernos.Unit unit, TraceFileCollection traceFileCollection);
        void SetZoomOutLimits(double minX, double maxX, double minY, double maxY);
        void ShowMarkers(Boolean subMarkerA, Boolean markerA, Boolean markerB, Boolean subMarkerB);
        /// <summary>
        /// This is the view's only stepwise zoom; it takes a percentage where the presenter has
        /// separate ZoomIn and ZoomOut calls.
        /// </summary>
        void Zoom(double percentage);
        void ZoomFullExtent();
        /// <summary>
        /// Arguments follow the same minX, maxX, minY, maxY order as SetZoomOutLimits.
        /// </summary>
        void ZoomRange(double minX, double maxX, double minY, double maxY);
    }
}
