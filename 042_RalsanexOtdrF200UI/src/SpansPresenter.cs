/*
 * Presents span and marker operations for the spans view, linking the view, the shared
 * TraceManager and a graphic presenter fetched lazily from the presenter factory. SetConfiguration
 * picks the trace the page works on from the active trace file and the application view; it runs
 * in the constructor and again on each RefreshPage. Marker calls reach the graphic presenter only
 * when one can be obtained, and otherwise do nothing. Span start and end go straight to the
 * TraceManager. Marker A positions are held in metres and converted to the formatter's distance
 * unit before they reach the view.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Otdr.F200.UI.Format;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.F200.UI
{
    using OtdrFormatter = Ralsanex.Otdr.F200.UI.Format.OtdrFormatter;
    public class SpansPresenter : ISpansPresenter
    {
        #region Fields

        private readonly TraceManager traceManager;
        /// <summary>
        /// Null until the first GetGraphicPresenter call that gets a presenter from the factory,
        /// and kept from then on.
        /// </summary>
        private IGraphicPresenter graphicPresenter;
        private Factory presenterFactory;
        private ISpansView view;
        private IWorkContext workContext;
        /// <summary>
        /// Both trace fields are rebuilt by SetConfiguration. A plain single pulse trace leaves
        /// bidirectionalTrace null, while a bidirectional trace sets both fields, with
        /// singlePulseTrace holding its direction-specific half.
        /// </summary>
        private BidirectionalTrace bidirectionalTrace;
        private SinglePulseTrace singlePulseTrace;

        #endregion

        #region Constructors

        [CLSCompliant(false)]
        public SpansPresenter(
            IWorkContext workContext,
            ISpansView view,
            TraceManager traceManager)
        {
            if (workContext == null)
            {
                throw new ArgumentNullException("workContext");
            }

            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (traceManager == null)
            {
                throw new ArgumentNullException("traceManager");
            }

            this.workContext = workContext;
            this.view = view;
            this.traceManager = traceManager;

            // The factory is looked up once here and used later to obtain the graphic presenter.
            presenterFactory = workContext.Services.GetService<Factory>(Ralsanex.Otdr.F200.UI.Service.Name.PresenterFactory);

            // Fills the trace fields so the trace properties reflect the active file from the
            // start.
            SetConfiguration();
        }

        #endregion

        #region Public properties

        public ApplicationView ApplicationView
        {
            get
            {
                return traceManager.ApplicationView;
            }
        }

        public BidirectionalTrace BidirectionalTrace
        {
            get
            {
                return bidirectionalTrace;
            }
        }

        [Unit(Unit.m)]
        public double MarkerAPosition
        {
            get
            {
                // Returns NaN instead of throwing when no graphic presenter is available, so
                // callers can test the result with double.IsNaN.
                if (GetGraphicPresenter() != null)
                {
                    return graphicPresenter.MarkerAPosition;
                }
                else
                {
                    return double.NaN;
                }
            }
            set
            {
                if (GetGraphicPresenter() != null)
                {
                    graphicPresenter.MarkerAPosition = value;
                    SetMarker();
                }
            }
        }

        public SinglePulseTrace SinglePulseTrace
        {
            get
            {
                return singlePulseTrace;
            }
        }

        public bool ZoomOnEventOnFeatureActivation
        {
            get
            {
                return traceManager.ZoomOnEventOnFeatureActivation;
            }
            set
            {
                traceManager.ZoomOnEventOnFeatureActivation = value;
            }
        }

        #endregion

        #region Public methods

        public void DecreaseMarkers()
        {
            if (GetGraphicPresenter() != null)
            {
                graphicPresenter.DecreaseMarkers();
            }
        }

        public void DecreaseMarkers(bool enableContinuous)
        {
            if (GetGraphicPresenter() != null)
            {
                graphicPresenter.DecreaseMarkers(enableContinuous);
            }
        }

        public void EnableMarkersForSelection(bool subMarkerA, bool markerA, bool markerB, bool subMarkerB)
        {
            if (GetGraphicPresenter() != null)
            {
                // Enabling and selecting use the same four flags, so every marker that is enabled
                // is also selected.
                graphicPresenter.EnableMarkersForSelection(subMarkerA, markerA, markerB, subMarkerB);
                graphicPresenter.SetSelectedMarkers(subMarkerA, markerA, markerB, subMarkerB);
            }
        }

        public void IncreaseMarkers()
        {
            if (GetGraphicPresenter() != null)
            {
                graphicPresenter.IncreaseMarkers();
            }
        }

        public void IncreaseMarkers(bool enableContinuous)
        {
            if (GetGraphicPresenter() != null)
            {
                graphicPresenter.IncreaseMarkers(enableContinuous);
            }
        }

        public void RefreshPage()
        {
            SetConfiguration();
            // Marker A's position is converted from metres to OtdrFormatter.DistanceUnit for
            // display, and the marker value is passed unchanged.
            view.UpdateMarkerAPosition(Ralsanex.Kernos.Convert.ToUnit(
                graphicPresenter.MarkerAPosition, Unit.m, OtdrFormatter.DistanceUnit),
                graphicPresenter.MarkerAValue);
            view.SetConfiguration();
            view.RefreshPage();
        }

        public void SelectEventOnGraph(Event selectedEvent)
        {
            if (GetGraphicPresenter() != null)
            {
                // For UnidirectionalB the event position is mirrored about the span end. With the
                // span end at 1000 m and an event at 300 m, marker A goes to 700 m. Any other view
                // leaves the marker where it is.
                if (traceManager.ApplicationView == ApplicationView.UnidirectionalA)
                {
                    graphicPresenter.MarkerAPosition = selectedEvent.Position;
                }
                else if (traceManager.ApplicationView == ApplicationView.UnidirectionalB)
                {
                    graphicPresenter.MarkerAPosition = singlePulseTrace.EventTable.SpanEndEvent.Position - selectedEvent.Position;
                }
            }

            // The zoom happens in every case, even when no graphic presenter exists or the view is
            // neither unidirectional direction.
            traceManager.ZoomOnEvent(selectedEvent);
        }

        public void SetMarker()
        {
            if (GetGraphicPresenter() != null)
            {
                // Power is passed as NaN; only the converted position is sent from here.
                UpdateMarkerAPosition(
                    Ralsanex.Kernos.Convert.ToUnit(graphicPresenter.MarkerAPosition, Unit.m, OtdrFormatter.DistanceUnit),
                    double.NaN);
            }
        }

        public void SetSpanEnd(double position)
        {
            traceManager.SetTraceSpanEnd(position);
        }

        public void SetSpanStart(double position)
        {
            traceManager.SetTraceSpanStart(position);
        }

        public void ShowMarkers(bool subMarkerA, bool markerA, bool markerB, bool subMarkerB)
        {
            // Markers are shown only when a trace file is active and a graphic presenter is
            // available.
            if (GetGraphicPresenter() != null
                && traceManager.ActiveTraceFile != null)
            {
                graphicPresenter.ShowMarkers(subMarkerA, markerA, markerB, subMarkerB);
            }
        }

        public void UpdateMarkerAPosition(double position, [Unit(Unit.Level | Unit.DecibelmW)] double power)
        {
            view.UpdateMarkerAPosition(position, power);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Asks the factory on each call until it returns a presenter. A null result, or one that
        /// is not an IGraphicPresenter, leaves the field null, so the next call tries again.
        /// </summary>
        private IGraphicPresenter GetGraphicPresenter()
        {
            if (graphicPresenter == null)
            {
                graphicPresenter = presenterFactory.GetPresenter(Presenter.Name.Graphic) as IGraphicPresenter;
            }
            return graphicPresenter;
        }

        private void SetConfiguration()
        {
            // Both fields are reset first, so a trace from an earlier file or view never carries
            // over.
            singlePulseTrace = null;
            bidirectionalTrace = null;

            // With no active file or no active trace, both fields stay null.
            if (traceManager.ActiveTraceFile == null
                || traceManager.ActiveTraceFile.ActiveTrace == null)
            {
                return;
            }

            Measure trace = traceManager.ActiveTraceFile.ActiveTrace;

            // A single pulse trace is used as it is, and bidirectionalTrace stays null.
            singlePulseTrace = trace as SinglePulseTrace;
            if (singlePulseTrace != null)
            {
                return;
            }

            bidirectionalTrace = trace as BidirectionalTrace;
            if (bidirectionalTrace == null)
            {
                return;
            }

            // For a bidirectional trace, UnidirectionalA takes the AB half and UnidirectionalB
            // takes the BA half. Any other view leaves singlePulseTrace null while
            // bidirectionalTrace is kept.
            if (ApplicationView == ApplicationView.UnidirectionalA)
            {
                singlePulseTrace = bidirectionalTrace.TraceAB as SinglePulseTrace;
            }
            else if (ApplicationView == ApplicationView.UnidirectionalB)
            {
                singlePulseTrace = bidirectionalTrace.TraceBA as SinglePulseTrace;
            }
        }

        #endregion

    }
}
