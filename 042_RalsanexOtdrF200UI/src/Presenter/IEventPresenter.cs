/*
 * Presenter contract for the event list of one TraceFile. It refreshes that file, selects events
 * directly or by distance, places each of the four markers on the graphic separately, and zooms on
 * an event.
 */
using System;
using Ralsanex.Otdr.Windows.Forms.Graph;

namespace Ralsanex.Otdr.F200.UI.Presenter
{
    public interface IEventPresenter
    {
        TraceFile TraceFile { get; set; }
        bool ZoomOnEventOnFeatureActivation { get; set; }
        void RefreshTraceFile();
        void SelectEvent(Event eventToSelect);
        void EnableMarkersForSelection(Boolean subMarkerA, Boolean markerA, Boolean markerB, Boolean subMarkerB);
        /// <summary>
        /// Selection by distance takes a position rather than an Event, as
        /// IGraphicPresenter.SelectEventTableIndexByDistance does.
        /// </summary>
        void SelectIndexByDistance(double position);
        void SetMarkerAInGraphic(double markerPosition);
        void SetMarkerBInGraphic(double markerPosition);
        void SetSubMarkerAInGraphic(double markerPosition);
        void SetSubMarkerBInGraphic(double markerPosition);
        void ShowMarkers(Boolean subMarkerA, Boolean markerA, Boolean markerB, Boolean subMarkerB);
        void ZoomOnEvent(Event eventToZoomOn, bool forceZoom);
    }
}
