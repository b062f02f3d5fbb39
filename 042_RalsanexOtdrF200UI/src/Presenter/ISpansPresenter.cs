/*
 * Presenter contract for the spans page. It exposes the bidirectional and single-pulse traces and
 * the application view. It sets the span start and end at given positions, steps and shows
 * markers, selects events on the graph, and receives marker A's position together with its power.
 */
using Ralsanex.Otdr.Windows.Forms.Graph;
using Ralsanex.Otdr.SignalProcessing;

namespace Ralsanex.Otdr.F200.UI.Presenter
{
    public interface ISpansPresenter
    {
        ApplicationView ApplicationView { get; }
        BidirectionalTrace BidirectionalTrace { get; }
        [Kernos.Unit(Kernos.Unit.s)]
        double MarkerAPosition { get; set; }
        SinglePulseTrace SinglePulseTrace { get; }
        /// <summary>
        /// This is the same flag that IEventPresenter declares.
        /// </summary>
        bool ZoomOnEventOnFeatureActivation { get; set; }
        void DecreaseMarkers();
        void DecreaseMarkers(bool enableContinuous);
        void EnableMarkersForSelection(bool subMarkerA, bool markerA, bool markerB, bool subMarkerB);
        void IncreaseMarkers();
        void IncreaseMarkers(bool enableContinuous);
        void RefreshPage();
        void SelectEventOnGraph(Event eventToSelect);
        /// <summary>
        /// Unlike SetSpanStart and SetSpanEnd, SetMarker takes no position.
        /// </summary>
        void SetMarker();
        void SetSpanEnd(double position);
        void SetSpanStart(double position);
        void ShowMarkers(bool subMarkerA, bool markerA, bool markerB, bool subMarkerB);
        void UpdateMarkerAPosition(double position, [Kernos.Unit(Kernos.Unit.OpticPower)] double power);
    }
}
