namespace Ralsanex.Otdr.F200.UI
{
    using System;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Otdr.F200.UI.Presenter;
    using Ralsanex.Otdr.F200.UI.Service;
    using Ralsanex.Otdr.F200.UI.View;
    using Ralsanex.Otdr.Windows.Forms.Graph;

    /// <summary>
    /// This class implements the service IGraphicPresenter.
    /// </summary>
    public class GraphicPresenter : IGraphicPresenter
    {

        #region Field
        private readonly TraceManager traceManager;

        /// <summary>
        /// Holds the last Pan or Zoom mode seen before a mode change. It is the enum's default
        /// value until the first such change.
        /// </summary>
        private GraphicMode oldGraphicMode;
        private Factory presenterFactory;
        private IGraphicView view;
        private IWorkContext workContext;

        /// <summary>
        /// These three are resolved lazily from the factory on first use and cached once found.
        /// </summary>
        private ISpansPresenter spansPresenter;
        private IEventPresenter eventPresenter;
        private IEditTracePresenter editTracePresenter;
        #endregion Field

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphicPresenter"/> class.
        /// </summary>
        /// <param name="workContext">The application work context.</param>
        /// <param name="view">The graphic view instance.</param>
        /// <param name="traceManager">The trace manager instance.</param>
        [CLSCompliant(false)]
        public GraphicPresenter(IWorkContext workContext, IGraphicView view, TraceManager traceManager)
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

            // Sets the work context.
            this.workContext = workContext;

            // Sets the View.
            this.view = view;

            // Sets the Trace manager.
            this.traceManager = traceManager;

            // Gets the factory.
            this.presenterFactory = this.workContext.Services.GetService<Factory>(Service.Name.PresenterFactory);

            // Binds the events.
            this.view.MarkerSelectedByMouse += new EventHandler<MarkerSelectionChangedEventArgs>(this.view_MarkerSelectedByMouse);
        }

        #region Property
        /// <summary>
        /// Gets the current application view.
        /// </summary>
        /// <value>The current application view.</value>
        public ApplicationView ApplicationView
        {
            // Read through to the trace manager each time, so it reflects view switches made
            // elsewhere.
            get { return this.traceManager.ApplicationView; }
        }

        /// <summary>
        /// Gets or sets the mode of the graphic.
        /// </summary>
        /// <value>The mode of the graphic.</value>
        public GraphicMode GraphicMode
        {
            get
            {
                return this.view.GraphicMode;
            }

            set
            {
                // The current mode is saved before it changes, and only when it is Pan or Zoom.
                // Switching through other modes therefore leaves the last Pan or Zoom mode for
                // RestorePreviousGraphicMode.
                if (this.view.GraphicMode == GraphicMode.Pan || this.view.GraphicMode == GraphicMode.Zoom)
                {
                    this.oldGraphicMode = this.view.GraphicMode;
                }

                // Skips the assignment when the mode is unchanged, so the view is not reset
                // needlessly.
                if (this.view.GraphicMode != value)
                {
                    this.view.GraphicMode = value;
                }

                // Zoom gets keyboard focus on the graph every time it is set, even when the mode
                // did not change.
                if (value == GraphicMode.Zoom)
                {
                    this.view.SetFocusOnGraphic();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this trace is fully extent.
        /// </summary>
        /// <value><c>true</c> if this instance is full extent; otherwise, <c>false</c>.</value>
        public bool IsFullExtent
        {
            get { return this.view.IsFullExtent; }
        }

        /// <summary>
        /// Gets or sets the position of marker A.
        /// </summary>
        /// <value>The position of marker A.</value>
        public double MarkerAPosition
        {
            get
            {
                return this.view.MarkerAPosition;
            }

            set
            {
                this.view.MarkerAPosition = value;
            }
        }

        /// <summary>
        /// Gets the value of Marker A.
        /// </summary>
        /// <value>The value of Marker A.</value>
        public double MarkerAValue
        {
            get
            {
                return this.view.MarkerAValue;
            }
        }

        /// <summary>
        /// Gets or sets the position of Marker B.
        /// </summary>
        /// <value>The position of Marker B.</value>
        public double MarkerBPosition
        {
            get
            {
                return this.view.MarkerBPosition;
            }

            set
            {
                this.view.MarkerBPosition = value;
            }
        }

        /// <summary>
        /// Gets the value of Marker B.
        /// </summary>
        /// <value>The value of Marker B.</value>
        public double MarkerBValue
        {
            get
            {
                return this.view.MarkerBValue;
            }
        }

        /// <summary>
        /// Gets the max X displayed on the graphic.
        /// </summary>
        /// <value>The max X displayed on the graphic.</value>
        public double MaxX
        {
            get
            {
                return this.view.MaxX;
            }
        }

        /// <summary>
        /// Gets the max Y displayed on the graphic.
        /// </summary>
        /// <value>The max Y displayed on the graphic.</value>
        public double MaxY
        {
            get
            {
                return this.view.MaxY;
            }
        }

        /// <summary>
        /// Gets the min X displayed on the graphic.
        /// </summary>
        /// <value>The min X displayed on the graphic.</value>
        public double MinX
        {
            get
            {
                return this.view.MinX;
            }
        }

        /// <summary>
        /// Gets the min Y displayed on the graphic.
        /// </summary>
        /// <value>The min Y displayed on the graphic.</value>
        public double MinY
        {
            get
            {
                return this.view.MinY;
            }
        }

        /// <summary>
        /// Gets or sets the sub marker A position.
        /// </summary>
        /// <value>The sub marker A position.</value>
        public double SubMarkerAPosition
        {
            get
            {
                return this.view.SubMarkerAPosition;
            }

            set
            {
                this.view.SubMarkerAPosition = value;
            }
        }

        /// <summary>
        /// Gets the sub marker A value.
        /// </summary>
        /// <value>The sub marker A value.</value>
        public double SubMarkerAValue
        {
            get
            {
                return this.view.SubMarkerAValue;
            }
        }

        /// <summary>
        /// Gets or sets the sub marker B position.
        /// </summary>
        /// <value>The sub marker B position.</value>
        public double SubMarkerBPosition
        {
            get
            {
                return this.view.SubMarkerBPosition;
            }

            set
            {
                this.view.SubMarkerBPosition = value;
            }
        }

        /// <summary>
        /// Gets the sub marker B value.
        /// </summary>
        /// <value>The sub marker B value.</value>
        public double SubMarkerBValue
        {
            get
            {
                return this.view.SubMarkerBValue;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether zoom on event is activated.
        /// </summary>
        /// <value><c>true</c> if zoom on event is activated; otherwise, <c>false</c>.</value>
        public bool ZoomOnEvent
        {
            get
            {
                // The getter reads the trace manager, but the setter writes both the view and the
                // trace manager. The two stay in step only when changed through this setter.
                return this.traceManager.ZoomOnEventActivated;
            }

            set
            {
                this.view.ZoomOnEvent = value;
                this.traceManager.ZoomOnEventActivated = value;
            }
        }
        #endregion Property

        #region Method
        /// <summary>
        /// Adds a TraceFile to the view.
        /// </summary>
        /// <param name="traceFile">The TraceFile to add.</param>
        [CLSCompliant(false)]
        public void AddTraceFile(TraceFile traceFile)
        {
            this.view.AddTraceFile(traceFile);
        }

        /// <summary>
        /// Decreases the submarker A, marker A, marker B and submarker B.
        /// </summary>
        public void DecreaseMarkers()
        {
            this.view.DecreaseMarkers();
        }

        /// <summary>
        /// Decreases the submarker A, marker A, marker B and submarker B.
        /// </summary>
        /// <param name="decreaseSubMarkerA">if set to <c>true</c> [decrease sub marker A].</param>
        /// <param name="decreaseMarkerA">if set to <c>true</c> [decrease marker A].</param>
        /// <param name="decreaseMarkerB">if set to <c>true</c> [decrease marker B].</param>
        /// <param name="decreaseSubMarkerB">if set to <c>true</c> [decrease sub marker B].</param>
        public void DecreaseMarkers(bool decreaseSubMarkerA, bool decreaseMarkerA, bool decreaseMarkerB, bool decreaseSubMarkerB)
        {
            this.view.DecreaseMarkers(decreaseSubMarkerA, decreaseMarkerA, decreaseMarkerB, decreaseSubMarkerB);
        }

        /// <summary>
        /// Decreases the submarker A, marker A, marker B and submarker B.
        /// </summary>
        /// <param name="enableContinuous">if set to <c>true</c>, the graph press is enabled continuously.</param>
        public void DecreaseMarkers(bool enableContinuous)
        {
            this.view.DecreaseMarkers(enableContinuous);
        }

        /// <summary>
        /// Decreases the submarker A, marker A, marker B and submarker B.
        /// </summary>
        /// <param name="decreaseSubMarkerA">if set to <c>true</c> [decrease sub marker A].</param>
        /// <param name="decreaseMarkerA">if set to <c>true</c> [decrease marker A].</param>
        /// <param name="decreaseMarkerB">if set to <c>true</c> [decrease marker B].</param>
        /// <param name="decreaseSubMarkerB">if set to <c>true</c> [decrease sub marker B].</param>
        /// <param name="enableContinuous">if set to <c>true</c>, the graph press is enabled continuously.</param>
        public void DecreaseMarkers(bool decreaseSubMarkerA, bool decreaseMarkerA, bool decreaseMarkerB, bool decreaseSubMarkerB, bool enableContinuous)
        {
            this.view.DecreaseMarkers(decreaseSubMarkerA, decreaseMarkerA, decreaseMarkerB, decreaseSubMarkerB, enableContinuous);
        }

        /// <summary>
        /// Enables the markers for selection.
        /// </summary>
        /// <param name="subMarkerA">if set to <c>true</c> [sub marker A].</param>
        /// <param name="markerA">if set to <c>true</c> [marker A].</param>
        /// <param name="markerB">if set to <c>true</c> [marker B].</param>
        /// <param name="subMarkerB">if set to <c>true</c> [sub marker B].</param>
        public void EnableMarkersForSelection(bool subMarkerA, bool markerA, bool markerB, bool subMarkerB)
        {
            this.view.EnableMarkersForSelection(subMarkerA, markerA, markerB, subMarkerB);
        }

        /// <summary>
        /// Gets the markers positions.
        /// </summary>
        /// <param name="subMarkerAPosition">Submarker A position.</param>
        /// <param name="markerAPosition">Marker A position.</param>
        /// <param name="markerBPosition">Marker B position.</param>
        /// <param name="subMarkerBPosition">Submarker B position.</param>
        public void GetMarkersPositions(ref double subMarkerAPosition, ref double markerAPosition, ref double markerBPosition, ref double subMarkerBPosition)
        {
            this.view.GetMarkersPositions(ref subMarkerAPosition, ref markerAPosition, ref markerBPosition, ref subMarkerBPosition);
        }

        /// <summary>
        /// Gets the selected markers.
        /// </summary>
        /// <param name="subMarkerASelected">if set to <c>true</c> [sub marker A selected].</param>
        /// <param name="markerASelected">if set to <c>true</c> [marker A selected].</param>
        /// <param name="markerBSelected">if set to <c>true</c> [marker B selected].</param>
        /// <param name="subMarkerBSelected">if set to <c>true</c> [sub marker B selected].</param>
        public void GetSelectedMarkers(ref bool subMarkerASelected, ref bool markerASelected, ref bool markerBSelected, ref bool subMarkerBSelected)
        {
            this.view.GetSelectedMarkers(ref subMarkerASelected, ref markerASelected, ref markerBSelected, ref subMarkerBSelected);
        }

        /// <summary>
        /// Increases the submarker A, marker A, marker B and submarker B.
        /// </summary>
        public void IncreaseMarkers()
        {
            this.view.IncreaseMarkers();
        }

        /// <summary>
        /// Increases the submarker A, marker A, marker B and submarker B.
        /// </summary>
        /// <param name="increaseSubMarkerA">if set to <c>true</c> [increase sub marker A].</param>
        /// <param name="increaseMarkerA">if set to <c>true</c> [increase marker A].</param>
        /// <param name="increaseMarkerB">if set to <c>true</c> [increase marker B].</param>
        /// <param name="increaseSubMarkerB">if set to <c>true</c> [increase sub marker B].</param>
        public void IncreaseMarkers(bool increaseSubMarkerA, bool increaseMarkerA, bool increaseMarkerB, bool increaseSubMarkerB)
        {
            this.view.IncreaseMarkers(increaseSubMarkerA, increaseMarkerA, increaseMarkerB, increaseSubMarkerB);
        }

        /// <summary>
        /// Increases the submarker A, marker A, marker B and submarker B.
        /// </summary>
        /// <param name="enableContinuous">if set to <c>true</c>, the graph press is enabled continuously.</param>
        public void IncreaseMarkers(bool enableContinuous)
        {
            this.view.IncreaseMarkers(enableContinuous);
        }

        /// <summary>
        /// Increases the submarker A, marker A, marker B and submarker B.
        /// </summary>
        /// <param name="increaseSubMarkerA">if set to <c>true</c> [increase sub marker A].</param>
        /// <param name="increaseMarkerA">if set to <c>true</c> [increase marker A].</param>
        /// <param name="increaseMarkerB">if set to <c>true</c> [increase marker B].</param>
        /// <param name="increaseSubMarkerB">if set to <c>true</c> [increase sub marker B].</param>
        /// <param name="enableContinuous">if set to <c>true</c>, the graph press is enabled continuously.</param>
        public void IncreaseMarkers(bool increaseSubMarkerA, bool increaseMarkerA, bool increaseMarkerB, bool increaseSubMarkerB, bool enableContinuous)
        {
            this.view.IncreaseMarkers(increaseSubMarkerA, increaseMarkerA, increaseMarkerB, increaseSubMarkerB, enableContinuous);
        }

        /// <summary>
        /// Updates single pulse traces of the current trace.
        /// </summary>
        /// <param name="singlePulseTraceAB">The single pulse trace AB.</param>
        /// <param name="traceFileInfoAB">The trace file info AB.</param>
        /// <param name="singlePulseTraceBA">The single pulse trace BA.</param>
        /// <param name="traceFileInfoBA">The trace file info BA.</param>
        public void RefreshSinglePulseTraces(SinglePulseTrace singlePulseTraceAB, TraceFileInfo traceFileInfoAB, SinglePulseTrace singlePulseTraceBA, TraceFileInfo traceFileInfoBA)
        {
            this.view.RefreshSinglePulseTraces(singlePulseTraceAB, traceFileInfoAB, singlePulseTraceBA, traceFileInfoBA);
        }

        /// <summary>
        /// Refreshes a traceFile.
        /// </summary>
        /// <param name="traceFile">The traceFile to refreshes.</param>
        [CLSCompliant(false)]
        public void RefreshTraceFile(TraceFile traceFile)
        {
            this.view.RefreshTraceFile(traceFile);
        }
        
        #region RemoveTraceFile

        /// <summary>
        /// Removes a TraceFile from the view.
        /// </summary>
        /// <param name="traceFile">The TraceFile to remove.</param>
        [CLSCompliant(false)]
        public void RemoveTraceFile(TraceFile traceFile)
        {
            this.view.RemoveTraceFile(traceFile);
        }
        #endregion

        /// <summary>
        /// Removes the graphic zoom limits.
        /// </summary>
        public void ResetZoomLimits()
        {
            this.view.ResetZoomLimits();
        }

        /// <summary>
        /// Restores the previous graphic mode.
        /// </summary>
        public void RestorePreviousGraphicMode()
        {
            // Reassigns even if the mode already matches. Before any Pan or Zoom was recorded,
            // this sets the enum default.
            this.view.GraphicMode = this.oldGraphicMode;
        }

        /// <summary>
        /// Select the corresponding event in the graphic.
        /// </summary>
        /// <param name="eventToSelect">Passed event to select.</param>
        public void SelectEvent(Event eventToSelect)
        {
            // Any event that is neither a FiberSection nor a PhysicalEvent leaves all four
            // positions NaN, and they are passed on as NaN.
            double a = double.NaN;
            double b = double.NaN;
            double c = double.NaN;
            double d = double.NaN;

            // FiberSection is tested first; if it also derives from PhysicalEvent, its sub-cursors
            // are never read.
            FiberSection fiberSection = eventToSelect as FiberSection;
            if (fiberSection != null)
            {
                // A fiber section has no sub-cursors, so each sub-marker is placed on its main
                // marker.
                c = fiberSection.CursorA;
                a = fiberSection.CursorA;
                b = fiberSection.CursorB;
                d = fiberSection.CursorB;
            }
            else
            {
                PhysicalEvent passedPhysicalEvent = eventToSelect as PhysicalEvent;
                if (passedPhysicalEvent != null)
                {
                    c = passedPhysicalEvent.SubCursorA;
                    a = passedPhysicalEvent.CursorA;
                    b = passedPhysicalEvent.CursorB;
                    d = passedPhysicalEvent.SubCursorB;
                }
            }

            // Event positions are taken as measured along the A-to-B direction. Only the B-side
            // view needs converting.
            switch (this.traceManager.ApplicationView)
            {
                case ApplicationView.Bidirectional:
                case ApplicationView.UnidirectionalA:
                    this.SetMarkersPosition(c, a, b, d);
                    break;
                case ApplicationView.UnidirectionalB:

                    // Get a ref to the bidirectional trace ...
                    BidirectionalTrace biTrace = this.traceManager.ActiveTraceFile.ActiveTrace as BidirectionalTrace;
                    // When the active trace is not bidirectional, the markers are left where they
                    // are.
                    if (biTrace != null)
                    {
                        // Positions are mirrored around the BA span end. For example, with the
                        // span end at 10000 and cursor A at 2500, marker A goes to 7500. Mirroring
                        // reverses the order, so A ends up beyond B.
                        double zeroPos = ((Event)biTrace.TraceBA.EventTable.SpanEndEvent).Position;
                        this.SetMarkersPosition(zeroPos - c, zeroPos - a, zeroPos - b, zeroPos - d);
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Selects the event table row index by a given distance.
        /// </summary>
        /// <param name="position">The event index.</param>
        public void SelectEventTableIndexByDistance(double position)
        {
            // The presenter is resolved lazily. If the factory has none, the selection is skipped
            // without error.
            if (this.GetEventPresenter() != null)
            {
                this.eventPresenter.SelectIndexByDistance(position);
            }
        }

        /// <summary>
        /// Sets the markers position.
        /// </summary>
        /// <param name="subCursorA">The sub marker A position.</param>
        /// <param name="cursorA">The marker A position.</param>
        /// <param name="cursorB">The marker B position.</param>
        /// <param name="subCursorB">The submarker B position.</param>
        public void SetMarkersPosition(double subCursorA, double cursorA, double cursorB, double subCursorB)
        {
            this.view.SetMarkersPosition(subCursorA, cursorA, cursorB, subCursorB);
        }

        /// <summary>
        /// Sets texts associated with markers.
        /// </summary>
        /// <param name="subMarkerAText">The text of the sub marker A.</param>
        /// <param name="markerAText">The text of the marker A.</param>
        /// <param name="markerBText">The text of the marker B.</param>
        /// <param name="subMarkerBText">The text of the sub marker B.</param>
        public void SetMarkersText(string subMarkerAText, string markerAText, string markerBText, string subMarkerBText)
        {
            this.view.SetMarkersText(subMarkerAText, markerAText, markerBText, subMarkerBText);
        }

        /// <summary>
        /// Sets the selected markers.
        /// </summary>
        /// <param name="subMarkerA">if set to <c>true</c> [sub marker A].</param>
        /// <param name="markerA">if set to <c>true</c> [marker A].</param>
        /// <param name="markerB">if set to <c>true</c> [marker B].</param>
        /// <param name="subMarkerB">if set to <c>true</c> [sub marker B].</param>
        public void SetSelectedMarkers(bool subMarkerA, bool markerA, bool markerB, bool subMarkerB)
        {
            this.view.SetSelectedMarkers(subMarkerA, markerA, markerB, subMarkerB);
        }

        /// <summary>
        /// Sets the unit of measurement for the actual graphic.
        /// </summary>
        /// <param name="unit">Kind of unit to be defined.</param>
        /// <param name="traceFileCollection">Collections of TraceFiles.</param>
        [CLSCompliant(false)]
        public void SetUnit(Unit unit, TraceFileCollection traceFileCollection)
        {
            // The collection passed to the view comes from the trace manager, not from the
            // traceFileCollection argument.
            this.view.SetUnit(unit, this.traceManager.TraceFiles);
        }

        /// <summary>
        /// Add limits to the zoom-out.
        /// </summary>
        /// <param name="minX">The minimum value of X.</param>
        /// <param name="maxX">The maximum value of X.</param>
        /// <param name="minY">The minimum value of Y.</param>
        /// <param name="maxY">The maximum value of Y.</param>
        public void SetZoomOutLimits(double minX, double maxX, double minY, double maxY)
        {
            this.view.SetZoomOutLimits(minX, maxX, minY, maxY);
        }

        /// <summary>
        /// Shows markers corresponding to the corresponding values.
        /// </summary>
        /// <param name="subMarkerA">Shows submarker A if true.</param>
        /// <param name="markerA">Shows marker A if true.</param>
        /// <param name="markerB">Shows marker B if true.</param>
        /// <param name="subMarkerB">Shows submarker B if true.</param>
        public void ShowMarkers(bool subMarkerA, bool markerA, bool markerB, bool subMarkerB)
        {
            this.view.ShowMarkers(subMarkerA, markerA, markerB, subMarkerB);
        }

        /// <summary>
        /// Updates the marker A position.
        /// </summary>
        /// <param name="position">The new position.</param>
        /// <param name="power">The corresponding power.</param>
        public void UpdateMarkerAPosition(double position, [Unit(Unit.dB)]double power)
        {
            // Update the spans presenter
            if (this.GetSpansPresenter() != null)
            {
                // Power is in decibels, as the parameter attribute declares. The call is dropped
                // if no spans presenter is available.
                this.spansPresenter.UpdateMarkerAPosition(position, power);
            }
        }

        /// <summary>
        /// Write the value of markers in the spans view and event view.
        /// </summary>
        /// <param name="markersChangedEventArgs">The text associated to markers A and B.</param>
        public void UpdateMarkersPosition(MarkersChangedEventArgs markersChangedEventArgs)
        {
            // The call is dropped if no edit trace presenter is available.
            if (this.GetEditTracePresenter() != null)
            {
                this.editTracePresenter.UpdateMarkersPosition(markersChangedEventArgs);
            }
        }

        /// <summary>
        /// Zooms the graphic full.
        /// </summary>
        public void ZoomFullExtent()
        {
            this.view.ZoomFullExtent();
        }

        /// <summary>
        /// Zooms in the view.
        /// </summary>
        public void ZoomIn()
        {
            // 200 here pairs with 50 in ZoomOut; the view applies the value.
            this.view.Zoom(200);
        }

        /// <summary>
        /// Zooms out the view.
        /// </summary>
        public void ZoomOut()
        {
            this.view.Zoom(50);
        }

        /// <summary>
        /// Zooms the specified range.
        /// </summary>
        /// <param name="minX">The minimal X value.</param>
        /// <param name="maxX">The maximum X value.</param>
        /// <param name="minY">The minimal Y value.</param>
        /// <param name="maxY">The maximum Y value.</param>
        public void ZoomRange(double minX, double maxX, double minY, double maxY)
        {
            this.view.ZoomRange(minX, maxX, minY, maxY);
        }

        /// <summary>
        /// Gets the spans presenter.
        /// </summary>
        /// <returns>The spanes presenter.</returns>
        private ISpansPresenter GetSpansPresenter()
        {
            // Only a found presenter is cached. A null result is looked up again on the next call.
            if (this.spansPresenter == null)
            {
                this.spansPresenter = this.presenterFactory.GetPresenter(Presenter.Name.Spans) as ISpansPresenter;
            }

            return this.spansPresenter;
        }

        /// <summary>
        /// Gets the event presenter.
        /// </summary>
        /// <returns>The event presenter.</returns>
        private IEventPresenter GetEventPresenter()
        {
            if (this.eventPresenter == null)
            {
                this.eventPresenter = this.presenterFactory.GetPresenter(Presenter.Name.Event) as IEventPresenter;
            }

            return this.eventPresenter;
        }

        /// <summary>
        /// Gets the edit trace presenter.
        /// </summary>
        /// <returns>The edit trace presenter.</returns>
        private IEditTracePresenter GetEditTracePresenter()
        {
            if (this.editTracePresenter == null)
            {
                this.editTracePresenter = this.presenterFactory.GetPresenter(Presenter.Name.EditTrace) as IEditTracePresenter;
            }

            return this.editTracePresenter;
        }

        #endregion Method

        #region EventHandler
        /// <summary>
        /// Handles the MarkerSelectedByMouse event of the view control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MarkerSelectionChangedEventArgs"/> instance containing the event data.</param>
        private void view_MarkerSelectedByMouse(object sender, MarkerSelectionChangedEventArgs e)
        {
            // Updates the edit trace
            if (this.GetEditTracePresenter() != null)
            {
                // Mouse selection on the graph is mirrored into the edit trace panel when that
                // panel exists.
                this.editTracePresenter.SetSelectedMarkersByMouse(e.SubMarkerASelected, e.MarkerASelected, e.MarkerBSelected, e.SubMarkerBSelected);
            }
        }
        #endregion EventHandler
    }
}
