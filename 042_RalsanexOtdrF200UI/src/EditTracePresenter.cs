using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Forms.Mvp.UI;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Framework.Mvp.UI;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Windows.Forms.Graph;

namespace Ralsanex.Otdr.F200.UI
{
    /// <summary>
    /// Presenter specific to the EditTraceView.
    /// </summary>
    public class EditTracePresenter : IEditTracePresenter
    {
        private readonly TraceMeasurements traceMeasurements;

        private BidirectionalTrace bidirectionalTrace;
        private IGraphicPresenter graphicPresenter;
        private SinglePulseTrace singlePulseTrace;
        private TraceManager traceManager;
        private IEditTraceView view;
        private IWorkContext workContext;


        /// <summary>
        /// Initializes a new instance of the <see cref="EditTracePresenter"/> class.
        /// </summary>
        /// <param name="workContext">The work context.</param>
        /// <param name="view">The view.</param>
        /// <param name="traceManager">The trace manager.</param>
        [CLSCompliant(false)]
        public EditTracePresenter(IWorkContext workContext, IEditTraceView view, TraceManager traceManager)
        {
            if (workContext == null)
                throw new ArgumentNullException("workContext");
            if (view == null)
                throw new ArgumentNullException("view");
            if (traceManager == null)
                throw new ArgumentNullException("traceManager");

            this.workContext = workContext;
            this.traceManager = traceManager;
            this.view = view;

            traceMeasurements = new TraceMeasurements();

            SetConfiguration();
        }


        #region IEditTracePresenter Members

        /// <summary>
        /// Gets the application view.
        /// </summary>
        /// <value>The application view.</value>
        public ApplicationView ApplicationView
        {
            get { return traceManager.ApplicationView; }
        }

        /// <summary>
        /// Gets the bidirectional trace.
        /// </summary>
        /// <value>The bidirectional trace.</value>
        public BidirectionalTrace BidirectionalTrace
        {
            get { return bidirectionalTrace; }
        }

        /// <summary>
        /// Gets a value indicating whether the analysis is locked.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if analysis is locked; otherwise, <see langword="false"/>.
        /// </value>
        public bool LockAnalysis
        {
            // A single pulse trace is judged by itself; a bidirectional trace is locked unless
            // both directions allow analysis.
            get
            {
                // do not lock if single pulse trace
                if (singlePulseTrace == null)
                {
                    // lock if no trace
                    if (bidirectionalTrace == null)
                        return true;

                    // lock if any of the two traces is not analyzable
                    OtdrTracePermission tracePermissionAB =
                        Permission.CheckPermission(bidirectionalTrace.TraceAB);
                    OtdrTracePermission tracePermissionBA =
                        Permission.CheckPermission(bidirectionalTrace.TraceBA);
                    // Both flags must carry the Analyze bit; one direction without it locks the
                    // whole measurement.
                    return (tracePermissionAB & OtdrTracePermission.Analyze) != OtdrTracePermission.Analyze ||
                        (tracePermissionBA & OtdrTracePermission.Analyze) != OtdrTracePermission.Analyze;
                }
                else
                {
                    // do not lock if trace is analyzable
                    OtdrTracePermission tracePermission =
                        Permission.CheckPermission(singlePulseTrace);
                    return (tracePermission & OtdrTracePermission.Analyze) != OtdrTracePermission.Analyze;
                }
            }
        }

        /// <summary>
        /// Gets or sets the marker A position.
        /// </summary>
        /// <value>The marker A position (in meter).</value>
        [Unit(Unit.km)]
        public double MarkerAPosition
        {
            get
            {
                if (GetGraphicPresenter() != null)
                    return graphicPresenter.MarkerAPosition;

                // NaN stands for "no graph", which callers can tell apart from a real position of
                // zero.
                return double.NaN;
            }
            set
            {
                if (GetGraphicPresenter() != null)
                    graphicPresenter.MarkerAPosition = value;
            }
        }

        /// <summary>
        /// Gets the single pulse trace.
        /// </summary>
        /// <value>The single pulse trace.</value>
        public SinglePulseTrace SinglePulseTrace
        {
            get { return singlePulseTrace; }
        }

        /// <summary>
        /// Gets the trace measurements.
        /// </summary>
        /// <value>The trace measurements.</value>
        public TraceMeasurements TraceMeasurements
        {
            get { return traceMeasurements; }
        }

        /// <summary>
        /// Gets the wavelength (in meter).
        /// </summary>
        /// <value>The wavelength (in meter).</value>
        public double Wavelength
        {
            get { return traceManager.ActiveTraceFile.ActiveWavelength; }
        }

        /// <summary>
        /// Analyzes the active trace.
        /// </summary>
        public void Analyze()
        {
            // A locked analysis returns quietly instead of throwing, so callers need not check
            // LockAnalysis first.
            if (LockAnalysis)
                return;

            // When SetConfiguration picked no single pulse trace, both directions of the
            // bidirectional trace are analyzed.
            if (singlePulseTrace == null)
            {
                // analysis for a bidirectional trace
                if (bidirectionalTrace == null)
                    throw new InvalidOperationException(
                        "Impossible to analyze, there is no trace or bidirectional measurement loaded.");
                // The casts give null when a direction is not a SinglePulseTrace, and that null
                // goes on to EventAnalysis.
                AnalyzeSinglePulseTrace(bidirectionalTrace.TraceAB as SinglePulseTrace);
                AnalyzeSinglePulseTrace(bidirectionalTrace.TraceBA as SinglePulseTrace);
            }
            else
            {
                // analysis for a single pulse trace
                AnalyzeSinglePulseTrace(singlePulseTrace);
            }

            // The bidirectional result is rebuilt from the freshly analyzed directions; the cast
            // gives null for a file that is not bidirectional.
            try
            {
                traceManager.RegenerateBidirTrace(traceManager.ActiveTraceFile as BidirectionalTraceFile);
            }
            catch (BuildBidirectionalTraceException buildException)
            {
                // A partial rebuild that still produced some traces is accepted; only a build with
                // no traces at all rethrows.
                if (buildException.BuiltTraces.Count == 0)
                {
                    throw;
                }
            }
            finally
            {
                // This runs even when the rebuild throws, so the file is marked changed and the
                // cached traces are reread from the new active trace.
                traceManager.ActiveTraceFile.IsDirty = true;
                SetConfiguration();
            }
        }

        /// <summary>
        /// Decrease the marker (A or B) to the previous visible Event's distance.
        /// </summary>
        public void DecreaseMarkers()
        {
            if (GetGraphicPresenter() != null)
                graphicPresenter.DecreaseMarkers();
        }

        /// <summary>
        /// Decreases the marker(A or B) to the previous visible Event's distance.
        /// </summary>
        /// <param name="enableContinuous">if set to <see langword="true"/> enable continuous mode.</param>
        public void DecreaseMarkers(bool enableContinuous)
        {
            if (GetGraphicPresenter() != null)
                graphicPresenter.DecreaseMarkers(enableContinuous);
        }

        /// <summary>
        /// Deletes the event.
        /// </summary>
        /// <param name="eventToDelete">The event to delete.</param>
        public void DeleteEvent(Event eventToDelete)
        {
            traceManager.DeleteEvent(eventToDelete);
        }

        /// <summary>
        /// Determines which Markers move when SelectedMarkerA is set to true. 
        /// </summary>
        /// <param name="subMarkerA">if set to <see langword="true"/> enable the move on <see cref="Marker.SubMarkerA"/>.</param>
        /// <param name="markerA">if set to <see langword="true"/> enable the move on <see cref="Marker.MarkerA"/>.</param>
        /// <param name="markerB">if set to <see langword="true"/> enable the move on <see cref="Marker.MarkerB"/>.</param>
        /// <param name="subMarkerB">if set to <see langword="true"/> enable the move on <see cref="Marker.SubMarkerB"/>.</param>
        public void EnableMarkersForSelection(bool subMarkerA, bool markerA, bool markerB, bool subMarkerB)
        {
            if (GetGraphicPresenter() != null)
                graphicPresenter.EnableMarkersForSelection(subMarkerA, markerA, markerB, subMarkerB);
        }

        /// <summary>
        /// Gets the markers positions (in meter).
        /// </summary>
        /// <param name="subMarkerAPosition">The sub marker A position (in meter).</param>
        /// <param name="markerAPosition">The marker A position (in meter).</param>
        /// <param name="markerBPosition">The marker B position (in meter).</param>
        /// <param name="subMarkerBPosition">The sub marker B position (in meter).</param>
        public void GetMarkersPositions(ref double subMarkerAPosition, ref double markerAPosition,
            ref double markerBPosition, ref double subMarkerBPosition)
        {
            if (GetGraphicPresenter() != null)
                graphicPresenter.GetMarkersPositions(ref subMarkerAPosition, ref markerAPosition, ref markerBPosition,
                    ref subMarkerBPosition);
        }

        /// <summary>
        /// Gets the value markers.
        /// </summary>
        /// <param name="subMarkerAValue">The sub marker A value.</param>
        /// <param name="markerAValue">The marker A value.</param>
        /// <param name="markerBValue">The marker B value.</param>
        /// <param name="subMarkerBValue">The sub marker B value.</param>
        public void GetMarkersValues(ref double subMarkerAValue, ref double markerAValue, ref double markerBValue,
            ref double subMarkerBValue)
        {
            if (GetGraphicPresenter() != null)
            {
                subMarkerAValue = graphicPresenter.SubMarkerAValue;
                markerAValue = graphicPresenter.MarkerAValue;
                markerBValue = graphicPresenter.MarkerBValue;
                subMarkerBValue = graphicPresenter.SubMarkerBValue;
            }
        }

        /// <summary>
        /// Gets the selected event.
        /// </summary>
        /// <returns>The selected event.</returns>
        public Event GetSelectedEvent()
        {
            return traceManager.ActiveEvent;
        }

        /// <summary>
        /// Gets the selected markers.
        /// </summary>
        /// <param name="subMarkerASelected">if set to <see langword="true"/>, <see cref="Marker.SubMarkerA"/>is selected.</param>
        /// <param name="markerASelected">if set to <see langword="true"/>, <see cref="Marker.MarkerA"/>is selected.</param>
        /// <param name="markerBSelected">if set to <see langword="true"/>, <see cref="Marker.MarkerB"/>is selected.</param>
        /// <param name="subMarkerBSelected">if set to <see langword="true"/>, <see cref="Marker.SubMarkerB"/>is selected.</param>
        public void GetSelectedMarkersFromGraph(ref bool subMarkerASelected, ref bool markerASelected,
            ref bool markerBSelected, ref bool subMarkerBSelected)
        {
            if (GetGraphicPresenter() == null)
                return;

            graphicPresenter.GetSelectedMarkers(ref subMarkerASelected, ref markerASelected, ref markerBSelected,
                ref subMarkerBSelected);
        }

        /// <summary>
        /// Increase the marker (A or B) to the next visible Event's distance.
        /// </summary>
        public void IncreaseMarkers()
        {
            if (GetGraphicPresenter() != null)
                graphicPresenter.IncreaseMarkers();
        }

        /// <summary>
        /// Increases the marker (A or B) to the next visible Event's distance.
        /// </summary>
        /// <param name="enableContinuous">if set to <see langword="true"/> enable continuous mode.</param>
        public void IncreaseMarkers(bool enableContinuous)
        {
            if (GetGraphicPresenter() != null)
                graphicPresenter.IncreaseMarkers(enableContinuous);
        }

        /// <summary>
        /// Inserts the event.
        /// </summary>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="eventStatus">The event status.</param>
        public void InsertEvent(EventType eventType, EventStatus eventStatus)
        {
            // With no graph presenter there are no marker positions, so nothing is inserted.
            if (GetGraphicPresenter() != null)
            {
                double subMarkerAPosition = graphicPresenter.SubMarkerAPosition;
                double markerAPosition = graphicPresenter.MarkerAPosition;
                double markerBPosition = graphicPresenter.MarkerBPosition;
                double subMarkerBPosition = graphicPresenter.SubMarkerBPosition;

                // The B view shows the trace reversed, so graph positions are converted against
                // the span end before they reach the trace manager. This reads singlePulseTrace,
                // which SetConfiguration sets to TraceBA in this view.
                if (ApplicationView == ApplicationView.UnidirectionalB)
                {
                    double spanEndPos = singlePulseTrace.EventTable.SpanEndEvent.Position;
                    subMarkerAPosition = BidirectionalTrace.ConvertBidirectionalPosition(spanEndPos, subMarkerAPosition);
                    markerAPosition = BidirectionalTrace.ConvertBidirectionalPosition(spanEndPos, markerAPosition);
                    markerBPosition = BidirectionalTrace.ConvertBidirectionalPosition(spanEndPos, markerBPosition);
                    subMarkerBPosition = BidirectionalTrace.ConvertBidirectionalPosition(spanEndPos, subMarkerBPosition);
                }

                traceManager.InsertEvent(eventType, eventStatus, subMarkerAPosition, markerAPosition, markerBPosition,
                    subMarkerBPosition);
            }
        }

        /// <summary>
        /// Modifies the event.
        /// </summary>
        /// <param name="eventType">Type of the event to create.</param>
        /// <param name="eventStatus">The event status.</param>
        public void ModifyEvent(EventType eventType, EventStatus eventStatus)
        {
            // Uses the same four markers and the same B view conversion as InsertEvent.
            if (GetGraphicPresenter() != null)
            {
                double subMarkerAPosition = graphicPresenter.SubMarkerAPosition;
                double markerAPosition = graphicPresenter.MarkerAPosition;
                double markerBPosition = graphicPresenter.MarkerBPosition;
                double subMarkerBPosition = graphicPresenter.SubMarkerBPosition;

                if (ApplicationView == ApplicationView.UnidirectionalB)
                {
                    double spanEndPos = singlePulseTrace.EventTable.SpanEndEvent.Position;
                    subMarkerAPosition = BidirectionalTrace.ConvertBidirectionalPosition(spanEndPos, subMarkerAPosition);
                    markerAPosition = BidirectionalTrace.ConvertBidirectionalPosition(spanEndPos, markerAPosition);
                    markerBPosition = BidirectionalTrace.ConvertBidirectionalPosition(spanEndPos, markerBPosition);
                    subMarkerBPosition = BidirectionalTrace.ConvertBidirectionalPosition(spanEndPos, subMarkerBPosition);
                }

                traceManager.ModifyEvent(eventType, eventStatus, subMarkerAPosition, markerAPosition,
                    markerBPosition, subMarkerBPosition);
            }
        }

        /// <summary>
        /// Modifies the section loss.
        /// </summary>
        public void ModifySectionLoss()
        {
            if (GetGraphicPresenter() != null)
            {
                double markerAPosition = graphicPresenter.MarkerAPosition;
                double markerBPosition = graphicPresenter.MarkerBPosition;

                // Only markers A and B bound the section, so only those two are converted for the
                // B view.
                if (ApplicationView == ApplicationView.UnidirectionalB)
                {
                    double spanEndPos = singlePulseTrace.EventTable.SpanEndEvent.Position;
                    markerAPosition = BidirectionalTrace.ConvertBidirectionalPosition(spanEndPos, markerAPosition);
                    markerBPosition = BidirectionalTrace.ConvertBidirectionalPosition(spanEndPos, markerBPosition);
                }

                traceManager.ModifySectionLoss(markerAPosition, markerBPosition);
            }
        }

        /// <summary>
        /// Refreshes the page (sets the configuration on the view).
        /// </summary>
        public void RefreshPage()
        {
            // The presenter reloads its own traces before the view reads them through this
            // presenter.
            SetConfiguration();
            view.SetConfiguration();
            view.RefreshPage();
        }

        /// <summary>
        /// Selects the event.
        /// </summary>
        /// <param name="eventToSelect">The event to select.</param>
        public void SelectEvent(Event eventToSelect)
        {
            view.SelectEvent(eventToSelect);
        }

        /// <summary>
        /// Sets the markers positions (in meter).
        /// Set NaN to not change the desired position.
        /// </summary>
        /// <param name="subMarkerAPosition">Position of the subMarkerA (to not change, set NaN).</param>
        /// <param name="markerAPosition">Position of the markerA (to not change, set NaN).</param>
        /// <param name="markerBPosition">Position of the markerB (to not change, set NaN).</param>
        /// <param name="subMarkerBPosition">Position of the subMarkerB (to not change, set NaN).</param>
        public void SetMarkersPositions(double subMarkerAPosition, double markerAPosition,
            double markerBPosition,
            double subMarkerBPosition)
        {
            // NaN leaves that marker where it is.
            if (GetGraphicPresenter() != null)
                graphicPresenter.SetMarkersPosition(subMarkerAPosition, markerAPosition, markerBPosition,
                    subMarkerBPosition);
        }

        /// <summary>
        /// Sets the markers text.
        /// </summary>
        /// <param name="subMarkerAText">The sub marker A text.</param>
        /// <param name="markerAText">The marker A text.</param>
        /// <param name="markerBText">The marker B text.</param>
        /// <param name="subMarkerBText">The sub marker B text.</param>
        public void SetMarkersText(string subMarkerAText, string markerAText, string markerBText, string subMarkerBText)
        {
            if (GetGraphicPresenter() != null)
                graphicPresenter.SetMarkersText(subMarkerAText, markerAText, markerBText, subMarkerBText);
        }

        /// <summary>
        /// Sets the selected event.
        /// </summary>
        /// <param name="eventToSelect">The event to select.</param>
        public void SetSelectedEvent(Event eventToSelect)
        {
            traceManager.ActiveEvent = eventToSelect;
        }

        /// <summary>
        /// Sets the selected markers.
        /// </summary>
        /// <param name="subMarkerA">if set to <see langword="true"/>, <see cref="Marker.SubMarkerA"/> is selected.</param>
        /// <param name="markerA">if set to <see langword="true"/>, <see cref="Marker.MarkerA"/> is selected.</param>
        /// <param name="markerB">if set to <see langword="true"/>, <see cref="Marker.MarkerB"/> is selected.</param>
        /// <param name="subMarkerB">if set to <see langword="true"/>, <see cref="Marker.SubMarkerB"/> is selected.</param>
        public void SetSelectedMarkers(bool subMarkerA, bool markerA, bool markerB, bool subMarkerB)
        {
            if (GetGraphicPresenter() != null)
                graphicPresenter.SetSelectedMarkers(subMarkerA, markerA, markerB, subMarkerB);
        }

        /// <summary>
        /// Sets the selected markers by mouse.
        /// </summary>
        /// <param name="subMarkerASelected">if set to <see langword="true"/> [sub marker A selected].</param>
        /// <param name="markerASelected">if set to <see langword="true"/> [marker A selected].</param>
        /// <param name="markerBSelected">if set to <see langword="true"/> [marker B selected].</param>
        /// <param name="subMarkerBSelected">if set to <see langword="true"/> [sub marker B selected].</param>
        public void SetSelectedMarkersByMouse(bool subMarkerASelected, bool markerASelected, 
            bool markerBSelected, bool subMarkerBSelected)
        {
            view.SetSelectedMarkersByMouse(subMarkerASelected, markerASelected, markerBSelected, subMarkerBSelected);
        }

        /// <summary>
        /// Shows the markers.
        /// </summary>
        /// <param name="subMarkerA">if set to <see langword="true"/> [sub marker A].</param>
        /// <param name="markerA">if set to <see langword="true"/> [marker A].</param>
        /// <param name="markerB">if set to <see langword="true"/> [marker B].</param>
        /// <param name="subMarkerB">if set to <see langword="true"/> [sub marker B].</param>
        public void ShowMarkers(bool subMarkerA, bool markerA, bool markerB, bool subMarkerB)
        {
            if (GetGraphicPresenter() != null)
                graphicPresenter.ShowMarkers(subMarkerA, markerA, markerB, subMarkerB);
        }

        /// <summary>
        /// Updates the markers position.
        /// </summary>
        /// <param name="markersChangedEventArgs">The <see cref="Ralsanex.Otdr.Windows.Forms.Graph.MarkersChangedEventArgs"/> instance containing the event data.</param>
        public void UpdateMarkersPosition(MarkersChangedEventArgs markersChangedEventArgs)
        {
            view.UpdateMarkersPosition(markersChangedEventArgs);
        }

        /// <summary>
        /// Zooms on event.
        /// </summary>
        /// <param name="eventToZoom">The event to zoom.</param>
        public void ZoomOnEvent(Event eventToZoom)
        {
            traceManager.ZoomOnEvent(eventToZoom);
        }

        #endregion


        /// <summary>
        /// The event settings are read from the main configuration at each call, so changes take
        /// effect on the next analysis. The analysis works on the given trace.
        /// </summary>
        private void AnalyzeSinglePulseTrace(SinglePulseTrace singlePulseTraceToUpdate)
        {
            Configuration.Event eventConfiguration = workContext.Services.GetService<ConfigurationStorage>(
                Service.Name.ConfigurationStorage).MainConfiguration.Event;
            EventAnalysis eventAnalysis = new EventAnalysis(singlePulseTraceToUpdate);
            eventAnalysis.IncludeSpanEnd = eventConfiguration.IncludeSpanEndLoss;
            eventAnalysis.IncludeSpanStart = eventConfiguration.IncludeSpanStartLoss;
            eventAnalysis.KeepSpanStart = eventConfiguration.KeepSpanStart;
            eventAnalysis.KeepSpanEnd = eventConfiguration.KeepSpanEnd;
            eventAnalysis.Analyse();
        }

        /// <summary>
        /// The graph presenter is looked up once and cached. A lookup that gives null is tried
        /// again on the next call, so each caller must check for null.
        /// </summary>
        private IGraphicPresenter GetGraphicPresenter()
        {
            if (graphicPresenter == null)
            {
                Factory factory = workContext.Services.GetService<Factory>(
                    Service.Name.PresenterFactory);
                // The "as" cast gives null when the factory result does not implement
                // IGraphicPresenter.
                graphicPresenter = factory.GetPresenter(Ralsanex.Otdr.F200.UI.Presenter.Name.Graphic) as IGraphicPresenter;
            }

            return graphicPresenter;
        }

        /// <summary>
        /// Both fields are cleared first, so no trace from an earlier file remains when there is no
        /// active trace.
        /// </summary>
        private void SetConfiguration()
        {
            singlePulseTrace = null;
            bidirectionalTrace = null;
            if (traceManager.ActiveTraceFile == null || traceManager.ActiveTraceFile.ActiveTrace == null)
                return;

            Kernos.Optical.Measure activeTrace = traceManager.ActiveTraceFile.ActiveTrace;
            singlePulseTrace = activeTrace as SinglePulseTrace;
            // A plain single pulse trace is given to traceMeasurements and returns here.
            if (singlePulseTrace != null)
            {
                traceMeasurements.Trace = singlePulseTrace;
                return;
            }

            bidirectionalTrace = activeTrace as BidirectionalTrace;
            if (bidirectionalTrace == null)
                return;

            // Only the A and B views pick one direction; any other view leaves singlePulseTrace
            // null, so the bidirectional path is used.
            switch (ApplicationView)
            {
                case ApplicationView.UnidirectionalA:
                    singlePulseTrace = bidirectionalTrace.TraceAB as SinglePulseTrace;
                    break;
                case ApplicationView.UnidirectionalB:
                    singlePulseTrace = bidirectionalTrace.TraceBA as SinglePulseTrace;
                    break;
            }

            // traceMeasurements gets the chosen direction, or null in a combined view.
            traceMeasurements.Trace = singlePulseTrace;
        }
    }
}
