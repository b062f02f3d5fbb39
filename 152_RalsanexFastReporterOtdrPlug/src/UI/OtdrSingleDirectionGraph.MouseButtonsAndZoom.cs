/*
 * Handles mouse presses and releases on the OTDR trace chart and the zooms that fit the axes
 * around selected events. graph_MouseDown picks one action per press when no zoom mode is armed: a
 * marker hit, an event hit, shift-click trace spacing, a black-hand trace pick, or the start of
 * panning. In a zoom mode it only records the press point and the current axis range.
 * graph_MouseUp ends these actions and re-arms zoom while Control is held, and the two methods
 * share flags such as isBlackHandCur, isYSpacingInProgress and isEventSelectedUsingRightClick.
 * Zoom and SelectedEventFromFileZoom ask EventAnalysis for a box per event, merge the boxes and
 * apply them to both axes, with HundredPercentZoom as the fallback.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.Otdr.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.UI.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Windows.Forms.Graph;
using Steema.TeeChart;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Thread = System.Threading.Thread;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    internal partial class OtdrSingleDirectionGraph: UserControl, IEditFeatures, IGraphFeatureService, IOtdrGraph
    {
        /// <summary>
        /// It is generic event handler that is used to handle the mouse down event of the graph.
        /// For example even selection, black hand tool measurement etc.
        /// </summary>
        private void graph_MouseDown(object sender, MouseEventArgs e)
        {
            //// After pad setting change with configurable option graph edit feature is reset. But in setup it shows as selected.
            //// Hence graph edit feature is enabled based on mode settings.
            EditableType = ServiceRepository.FeatureController.Mode == OtdrMode.DeadCourse ? EditableFeatureType.Default : EditableFeatureType.Measurement;

            // With no zoom mode armed, the branches below are tried in order and the first that
            // matches handles the press. In a zoom mode the press only marks the corner of a
            // rubber-band zoom (else branch).
            if (ZoomType == OtdrEnums.ZoomType.None)
            {
                bool eventSelected = false;
                bool isMarkerSelected = false;
                // A right-click on a marker borrows the manual-measurement grid's context menu, so
                // marker commands appear instead of the event or general menu.
                if (SelectMarker(e))
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        isMarkerSelected = true;
                        graph.ContextMenuStrip = OtdrMarkersTabPage.GrdManualMeasurement.ContextMenuStrip;
                        SetCursorToArrow();
                        if (ZoomType != OtdrEnums.ZoomType.None)
                        {
                            SetZoomNone();
                        }
                    }
                }
                else if (isEventSelected && !markerRepositionInProgress && !isMarkerIsSelectedForDragging)
                {
                    // The right-click flag is set before SelectEvent runs, and graph_MouseUp
                    // clears it when the right button is released.
                    if (e.Button == MouseButtons.Right)
                    {
                        isEventSelectedUsingRightClick = true;
                    }

                    // When an event is hit, panning stops and the event menu is shown. In
                    // DeadCourse mode event editing is granted only when exactly one measurement
                    // is selected; in other modes measurement and event editing are both granted.
                    if (SelectEvent(e))
                    {
                        SetPanning(false);
                        graph.ContextMenuStrip = selectedEventContextMenuStrip;
                        eventSelected = true;
                        if (ServiceRepository.FeatureController.Mode == OtdrMode.DeadCourse)
                        {
                            if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count == 1)
                            {
                                EditableType = EditableFeatureType.EditEvent;
                            }
                        }
                        else
                        {
                            EditableType = EditableFeatureType.Measurement | EditableFeatureType.EditEvent;
                        }

                        SetCursorToArrow();
                    }
                }
                else if (isShiftKeyPressed && HitTestByFastLines(e.X, e.Y, false) != null)
                {
                    // Shift-click on a trace starts vertical spacing of the traces. graph_MouseUp
                    // ends it once Shift is no longer held.
                    SetYSpacingForFastLines(true);
                }
                else if (isBlackHandCur && graph.Cursor == blackHandCursor && e.Button == MouseButtons.Left)
                {
                    // A left click with the black-hand cursor makes the trace under the pointer
                    // the main measurement in the AB direction, clears the selected events and
                    // rebuilds the marker groups for that trace.
                    if (IsCursorWithinGraphAxis() && e.Button == MouseButtons.Left && measureBlackHand != null)
                    {
                        graph.Cursor = blackHandCursor;
                        if (measurementManagement != null && IsCursorWithinGraphAxis())
                        {
                            measurementManagement.SetMainMeasurement(measureBlackHand, MeasurementDirection.AB, wavelengthBlackHand, true, false);
                            measurementManagement.SetSelectedEvents(null, EventTableSelectionType.Cell);
                            OtdrMarkersTabPage.BuildMarkerGroups(measurementManagement.MainMeasurement.TraceMeasurement);
                            // The stored mouse position is moved one pixel to the left; only the X
                            // value changes.
                            this.mousePosition = new Point(this.mousePosition.X - 1, this.mousePosition.Y);
                        }
                    }
                }
                else if (ShouldStartPanning(e))
                {
                    // Both panning anchors are set to the press point, so the first drag starts
                    // from a zero offset on each axis.
                    graph.Panning.x0 = graph.Panning.x1 = e.X;
                    graph.Panning.y0 = graph.Panning.y1 = e.Y;
                    graph.Panning.Allow = ScrollModes.Both;
                    graph.Cursor = grabHandCursor;
                    isPanningInProgress = true;
                }
                else if (e.Button == MouseButtons.Right || e.Button == MouseButtons.Middle)
                {
                    // Right and middle presses that hit nothing above turn panning off.
                    SetPanning(false);
                }
                // The general context menu is used unless this press selected an event or a
                // marker.
                if (!eventSelected && !isMarkerSelected)
                {
                    graph.ContextMenuStrip = NonEventContextMenuStrip;
                }
                else
                {
                    // If an event or marker was selected with a non-left button, any zoom mode and
                    // panning are cleared so the context menu can be used.
                    if (e.Button != MouseButtons.Left)
                    {
                        SetZoomNone();
                        SetPanning(false);
                    }
                }
            }
            else
            {
                // The press point and the axis range before zooming are saved. The
                // GraphCoordinates arguments are the bottom maximum, bottom minimum, left maximum
                // and left minimum, in that order, so the zoom can be undone later.
                firstPoint = e.Location;
                graphBeforeZoom = new GraphCoordinates(graph.Chart.Axes.Bottom.Maximum, graph.Chart.Axes.Bottom.Minimum, graph.Chart.Axes.Left.Maximum, graph.Chart.Axes.Left.Minimum);
            }
            // The EvasInfo home-tab controls are only enabled here, never disabled. The Edit
            // controls follow the EditEvent flag either way.
            if ((EditableType & EditableFeatureType.Measurement) == EditableFeatureType.Measurement)
            {
                ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.EvasInfo, true);
            }

            ServiceRepository.HaViewControllerService.EnableDisableHomeTabControls(HomeTabFeature.Edit, (EditableType & EditableFeatureType.EditEvent) == EditableFeatureType.EditEvent);
        }

        private bool ShouldStartPanning(MouseEventArgs e)
        {
            // Panning starts only for a left press inside the axes on a focused graph. No marker
            // may be held for dragging, no zoom mode may be armed, and none of the three
            // directional-zoom cursors may be showing.
            return !isMarkerIsSelectedForDragging && ZoomType == OtdrEnums.ZoomType.None && Cursor != horizontalAndVerticalCursor && Cursor != verticalCursor && Cursor != horizontalCursor && e.Button == MouseButtons.Left && IsCursorWithinGraphAxis() && graph.Focused;
        }

        private void SetYSpacingForFastLines(bool allowSpacing)
        {
            // The offset table and the progress flag are reset on every call, even when spacing is
            // not allowed. This means the table only ever holds the snapshot taken by the latest
            // call.
            fastLineAndYOffset.Clear();
            isYSpacingInProgress = allowSpacing;
            // When spacing is allowed, the status bar shows the trace-spacing hint while a drag is
            // possible. The graph gets focus so that key events can end the spacing.
            if (OtdrGraphicViewContextMenu.GetInstance().IsYSpacingAllowed())
            {
                if (allowSpacing)
                {
                    ServiceRepository.HaViewControllerService.StatusLabel.Text = Ralsanex.FastReporter.Otdr.Properties.Resource.Status_TraceSpacing;
                    this.setFocusOnGraphControl();
                }
                else
                {
                    ServiceRepository.HaViewControllerService.StatusLabel.Text = string.Empty;
                }

                // Each series is cast to FastLineCustom, and its current Y offset is recorded
                // before dragging is switched on or off. Black traces return to zero offset on
                // mouse-up; traces of other colours keep the offset they were dragged to.
                foreach (FastLineCustom fastLine in SeriesCollection)
                {
                    fastLineAndYOffset.Add(fastLine, fastLine.YOffset);
                    fastLine.ResetOffsetOnUnactivatedMouseDrag = false;
                    if (fastLine.Color == Color.Black)
                    {
                        fastLine.ZeroOffsetOnMouseUp = true;
                    }
                    else
                    {
                        fastLine.ZeroOffsetOnMouseUp = false;
                    }

                    fastLine.AllowYOffsetOnMouseDrag = allowSpacing;
                }
            }
        }

        private void SetCursorToArrow()
        {
            graph.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// It is generic event handler that handles the mouse up event of the graph.
        /// </summary>
        private void graph_MouseUp(object sender, MouseEventArgs e)
        {
            // The left-button release ends marker dragging, rubber-band zoom, panning and trace
            // spacing.
            if (e.Button == MouseButtons.Left)
            {
                isMarkerIsSelectedForDragging = false;
                // When the pointer is released outside the axes, the chart, the control and the
                // custom zoom overlay are invalidated so that no leftover drag drawing remains.
                if (!IsCursorWithinGraphAxis())
                {
                    graph.Chart.Invalidate();
                    graph.Invalidate();
                    graph.ZoomCustom.Invalidate();
                }
                // A completed rubber-band zoom means the graph is no longer at 100%. The zoom mode
                // is reset, and it is re-armed for horizontal and vertical zoom while Control is
                // still held.
                if (ZoomType != OtdrEnums.ZoomType.None)
                {
                    Is100PercentGraph = false;
                    graph.Update();
                    graph.Refresh();
                    SetZoomNone();
                    if (controlKeyDown)
                    {
                        SetZoomType(OtdrEnums.ZoomType.HorizontalAndVertical, true);
                    }
                    // A marker reposition that was paused by the zoom is resumed after the zoom
                    // finishes.
                    if (markerRepositionInProgress)
                    {
                        ActivateMarkerModification();
                    }
                }
                else
                {
                    SetPanning(false);
                }

                // Spacing ends when the left button is released without Shift. If the pointer is
                // still over a trace, the black-hand cursor is shown so that the trace can be
                // picked.
                if (!isShiftKeyPressed && isYSpacingInProgress)
                {
                    SetYSpacingForFastLines(false);
                    var fastLine = HitTestByFastLines(e.X, e.Y, true);
                    if (fastLine != null)
                    {
                        graph.Cursor = blackHandCursor;
                    }
                }

                // The grab cursor shows that a pan just ended, so panning is closed on both axes.
                if (graph.Cursor == grabHandCursor)
                {
                    graph.Panning.Allow = ScrollModes.None;
                }

                if (graph.Cursor == Cursors.VSplit)
                {
                    SetCursorToArrow();
                }
            }

            // The steps below run for every button. For a left release with Control held, zoom was
            // already re-armed above with true; it is reset and re-armed here with false, and the
            // second call sets the final state.
            isMoveMarkers = false;
            if (isBlackHandCur)
            {
                SetCursorToArrow();
                isBlackHandCur = false;
            }
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right
                || e.Button == MouseButtons.Middle)
            {
                if (ZoomType != OtdrEnums.ZoomType.None)
                {
                    SetZoomNone();
                    if (controlKeyDown)
                    {
                        SetZoomType(OtdrEnums.ZoomType.HorizontalAndVertical, false);
                    }
                }
            }

            if (e.Button == MouseButtons.Right)
            {
                // This clears the flag that graph_MouseDown sets before SelectEvent on a right
                // press.
                isEventSelectedUsingRightClick = false;
            }
        }

        /// <summary>
        /// This method reset cursor to the default arrow
        /// </summary>
        private void DeActivateTraceSelection()
        {
            // Has an effect only when the black-hand trace pick is active. It then also hides the
            // trace tooltip shown over the graph.
            if (isBlackHandCur)
            {
                SetCursorToArrow();
                toolTipForTrace.Hide(graph);
                isBlackHandCur = false;
            }
        }

        /// <summary>
        /// This method sets the check of empty selection event either its forward or backward
        /// tied to main measurement direction
        /// </summary>
        /// <param name="tickMark">
        /// Current tick mark object
        /// </param>
        private void CheckBlankEventIsSelected(TickMark tickMark)
        {
            // Making these bool true when XOR to have the difference between forward and backward direction event
            // existence in the current measurement list
            bool yesForwardEvent = false;
            bool yesBackwardEvent = false;

            // Check whether the selected OTDR measurements contain both a forward and a backward direction.
            if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements != null &&
                ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 0)
            {
                // Only OTDR measurements are counted, and the scan stops as soon as both an AB and
                // a BA measurement have been seen.
                foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
                {
                    if (measurement.MeasurementType == "OTDR")
                    {
                        if (measurement.Direction == MeasurementDirection.AB)
                        {
                            yesForwardEvent = true;
                        }
                        else if (measurement.Direction == MeasurementDirection.BA)
                        {
                            yesBackwardEvent = true;
                        }

                        if (yesForwardEvent && (yesBackwardEvent))
                        {
                            break;
                        }
                    }
                }
            }
        
            // / Check if the backword or forward selected measurements exist or not with simultaneous mode
            if (yesForwardEvent && yesBackwardEvent)
            {
                // With both directions selected, the blank-event flag is true only when the main
                // measurement is BA and the tick mark has empty text. With no main measurement the
                // flag is left as it was.
                if (measurementManagement.MainMeasurement != null)
                {
                    if (measurementManagement.MainMeasurement.TraceMeasurement.Direction == MeasurementDirection.BA)
                    {
                        OtdrFileProcessing.IsBlankEventSelected = tickMark.Text == string.Empty;
                    }
                    else
                    {
                        OtdrFileProcessing.IsBlankEventSelected = false;
                    }
                }
            }
            else if (yesForwardEvent | yesBackwardEvent)
            {
                // With a single direction the flag is cleared. When no OTDR measurement is
                // selected, neither branch runs and the flag keeps its previous value.
                OtdrFileProcessing.IsBlankEventSelected = false;
            }
        }

        private void OtdrSingleDirectionGraph_SelectedEventChanged(object sender, SelectedEventChangedArgs e)
        {
            // The marker toolbar and the measurement toolbar items are refreshed first, so that
            // their state matches the new event selection.
            OtdrGraphicViewContextMenu.GetInstance().EnableDisableMarkersToolBar();
            measurementManagement.SetToolbarItemsState();
            // The A1, A2 and four-marker zoom options re-apply the zoom to follow the newly
            // selected event.
            if (OtdrFileProcessing.OtdrPlugSettings.ZoomOption == "ButtonA1" ||
                OtdrFileProcessing.OtdrPlugSettings.ZoomOption == "ButtonA2" ||
                OtdrFileProcessing.OtdrPlugSettings.ZoomOption == "Button4Markers")
            {
                ApplyZoom();
            }

            // For measurements other than AXS, the markers are moved to the event. The
            // MarkersChanged handler is detached meanwhile, so this repositioning is not handled
            // as a user marker change.
            if (!(measurementManagement.MainMeasurement.TraceMeasurement is AxsMeasurement))
            {
                graph.Markers.MarkersChanged -= this.Markers_MarkersChanged;
                GetEventMarkerPosition();
                graph.Markers.MarkersChanged += this.Markers_MarkersChanged;
            }

            // The markers tab page is added only when no page with that name exists yet, which
            // prevents duplicates. When markers are off, the page is removed and the graph markers
            // are turned off.
            if (OtdrFileProcessing.DisplayMarker())
            {
                TabPage tp = OtdrFileProcessing.ShowMarkerTabPage(false);
                if (tp != null && ServiceRepository.ResultWindowServices.GetTabPage("Otdr MarkersTabPage") == null)
                {
                    ServiceRepository.ResultWindowServices.AddTabPage(tp);
                }

                ShowMarkers();
            }
            else
            {
                ServiceRepository.ResultWindowServices.RemoveTabPage("Otdr MarkersTabPage");
                graph.Markers.Active = false;
            }
        }

        private void OtdrSingleDirectionGraph_MainMeasurementChanged(object sender, MainMeasurementChangedEventArgs e)
        {
            // Any marker change in progress is stopped before the graph is rebuilt for the new
            // main measurement.
            DeactivateMakerModification();
            double xMinimum = double.NaN;
            double xMaximum = double.NaN;
            double yMinimum = double.NaN;
            double yMaximum = double.NaN;
            // The current view is captured before redrawing. The X limits are converted to meters
            // using the unit read from the axis title, so they can be restored in the application
            // unit later. With no series, all four limits stay NaN and the view is not restored.
            if (this.graph.Series.Count > 0)
            {
                xMinimum = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueToMeters(graph.Chart.Axes.Bottom.Minimum, Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.GetEnumUnit(graph.Chart.Axes.Bottom.Title.Text));
                xMaximum = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueToMeters(graph.Chart.Axes.Bottom.Maximum, Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.GetEnumUnit(graph.Chart.Axes.Bottom.Title.Text));
                yMinimum = graph.Chart.Axes.Left.Minimum;
                yMaximum = graph.Chart.Axes.Left.Maximum;
            }

            // Sequential bidirectional and Bidir cases are shown in this single-direction graph as
            // AB; any other direction is taken from the event arguments.
            if (e.TraceDirection == MeasurementDirection.AB_BA || direction == MeasurementDirection.Bidir)
            {
                // When we have BDR Simulaneous directional graph, the measurement will have BDS enum value. In the 
                // current class the direction is forward / backward. But on select of measurement, it binds to BDR
                // .. To avoid it this is changed to forward 
                direction = MeasurementDirection.AB;
            }
            else
            {
                direction = e.TraceDirection;
            }

            // / we capture the value of main measurement list here as it might get reset in between.
            var mainMeasurement = measurementManagement.MainMeasurement;
            // A Bidir trace triggers a full redraw. For other traces, every series loses its tick
            // marks, spans and injection level and turns silver, leaving the new main trace to be
            // drawn on top.
            if (mainMeasurement.TraceMeasurement.Direction == MeasurementDirection.Bidir)
            {
                DrawGraph(true, false);
            }
            else
            {
                // / remove all other traces or markers on it
                for (int i = 0; i < SeriesCollection.Count; i++)
                {
                    FastLineCustom fastLine = (FastLineCustom)SeriesCollection[i];
                    fastLine.TickMarks.Clear();
                    fastLine.Spans.Visible = false;
                    fastLine.InjectionLevel.Visible = false;
                    fastLine.Color = Color.Silver;
                }
            }

            // / measurement is cleared on a null main measurement.. so unsubscribe & resubscribe is needed when we add the main measurement back again
            measurementManagement.MainMeasurementChanged -= new MainMeasurementChangedEventHandler(this.OtdrSingleDirectionGraph_MainMeasurementChanged);

            // / Set the zoom values and tool tips from previous measurements
            if (!double.IsNaN(xMinimum) && !double.IsNaN(xMaximum))
            {
                // The saved X range is converted from meters to the application's current distance
                // unit, and the saved Y range is restored unchanged.
                graph.Chart.Axes.Bottom.SetMinMax(Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueByMeters(xMinimum, ServiceRepository.ApplicationSetting.DistanceUnit), Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueByMeters(xMaximum, ServiceRepository.ApplicationSetting.DistanceUnit));
            }

            if (!double.IsNaN(yMinimum) && !double.IsNaN(yMaximum))
            {
                graph.Chart.Axes.Left.SetMinMax(yMinimum, yMaximum);
            }

            // The new main measurement is drawn on the restored axes. When the zoom option is
            // ButtonFromFile, the view is then refitted from the measurement itself.
            this.DrawMainMeasurement(mainMeasurement.TraceMeasurement, mainMeasurement.Wavelength, true);

            // Zoom from file
            if (OtdrFileProcessing.OtdrPlugSettings.ZoomOption == "ButtonFromFile")
            {
                ZoomCustomMainMeasurements(mainMeasurement.TraceMeasurement, false, direction);
            }

            // The handler detached earlier is attached again, so exactly one subscription remains
            // once the redraw is done.
            measurementManagement.MainMeasurementChanged += new MainMeasurementChangedEventHandler(this.OtdrSingleDirectionGraph_MainMeasurementChanged);
            OtdrGraphicViewContextMenu.GetInstance().EnableDisableMarkersToolBar();
            measurementManagement.SetToolbarItemsState();
            this.graph.Refresh();
        }

        /// <summary>
        /// Checks if zoom type is directional or not
        /// </summary>
        private bool IsDirectionalZoom(string zoomType)
        {
            // Only these three zoom option names count as directional; any other name, including
            // null, returns false.
            if (zoomType == "ButtonHorizontalZoom" ||
                zoomType == "ButtonVerticalZoom" ||
                zoomType == "ButtonHorizontalVerticalZoom")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Zooms into selected events. If none, zooms into the whole graph
        /// </summary>
        private void Zoom(
            EZoomMode zoomMode,
            Dictionary<MeasurementTrace, List<Event>> selectedEvents,
            bool canRevertToFull = true)
        {
            // Any marker change in progress is stopped first, then the axes are fitted around the
            // selected event. Every path that cannot find an event falls back to
            // HundredPercentZoom only when Is100PercentGraph is set; otherwise the view is left as
            // it is.
            SinglePulseTrace singlepulsetrace = default(SinglePulseTrace);
            DeactivateMakerModification();
            // Zooming is attempted only when there are more series than mainTraceId.
            if (SeriesCollection.Count > mainTraceId)
            {
                FastLineCustom fl = (FastLineCustom)SeriesCollection[SeriesCollection.Count - 1];
                double min = Double.NaN, max = Double.NaN, top = Double.NaN, bottom = Double.NaN;
                SinglePulseTrace trace = null;
                double calculatedMinimum, calculatedMaximum, calculatedTop, calculatedBottom;
                bool isEventSelected = false;
                if (eventsDictionary != null)
                {
                    if (graph != null)
                    {
                        // now we get abw trace data which to use for the selected event zoom
                        if (selectedEvents != null && selectedEvents.Count > 0)
                        {
                            bool shouldBreakOuterLoop = false;
                            foreach (var item in selectedEvents)
                            {
                                // The direction is refreshed from the main measurement, and AB_BA
                                // is treated as AB.
                                if (measurementManagement.MainMeasurement != null)
                                {
                                    direction = measurementManagement.MainMeasurement.TraceDirection;
                                    // When bi-directional sequential direction is passed from outside (showgraph) convert it to 
                                    // only forward value as we already have zoom from A to B and in zoom method below we are using direction logic
                                    // So direction will be used as direction logic. And later on uopdadte main meaasurement will be called.
                                    // So there the proper measurements raw object will be selected mathcing direction of direction variable correcpondingly.
                                    if (direction == MeasurementDirection.AB_BA)
                                    {
                                        direction = MeasurementDirection.AB;
                                    }
                                }

                                // For OTDR, an AXS measurement supplies the first single-pulse
                                // trace of its OLM reader object; any other measurement's reader
                                // object is used as the trace itself.
                                if (measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "OTDR")
                                {
                                    IMeasurement measurement = measurementManagement.MainMeasurement.TraceMeasurement;
                                    if (measurement is AxsMeasurement)
                                    {
                                        singlepulsetrace = ((OlmMeasurement)measurement.MeasurementReaderObject).SinglePulseTraces[0];
                                    }
                                    else
                                    {
                                        if (measurement == null)
                                        {
                                            throw new InvalidOperationException();
                                        }

                                        singlepulsetrace = (SinglePulseTrace)measurement.MeasurementReaderObject;
                                    }

                                    trace = singlepulsetrace;
                                }
                                else if (measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "BDR")
                                {
                                    BidirectionalTrace bi = (BidirectionalTrace)measurementManagement.MainMeasurement.TraceMeasurement.MeasurementReaderObject;
                                    if (measurementManagement.MainMeasurement.TraceDirection == MeasurementDirection.AB || measurementManagement.MainMeasurement.TraceDirection == MeasurementDirection.AB_BA)
                                    {
                                        trace = (SinglePulseTrace)bi.TraceAB;
                                    }
                                    else if (measurementManagement.MainMeasurement.TraceDirection == MeasurementDirection.BA)
                                    {
                                        trace = (SinglePulseTrace)bi.TraceBA;
                                    }
                                    else
                                    {
                                        direction = MeasurementDirection.AB;
                                    }
                                }

                                if (item.Value != null && trace != null)
                                {
                                    foreach (Event ts1 in item.Value)
                                    {
                                        if (ts1 != null && ts1 != null)
                                        {
                                            // An event is used only when it appears in the event
                                            // dictionary, the outside-span dictionary or the
                                            // sections list. A non-matching event zooms to 100%
                                            // when Is100PercentGraph is set.
                                            if (eventsDictionary.ContainsValue(ts1) || outSideSpanEventsDictionary.ContainsValue(ts1) || sectionsList.Contains(ts1))
                                            {
                                                isEventSelected = true;
                                                try
                                                {
                                                    if (zoomMode == EZoomMode.Zoom1)
                                                    {
                                                        // The zoom mode selects the level of the zoom box:
                                                        // Zoom1, Zoom2, or level 3 for any other value. Each
                                                        // call returns the X limits in meters and the Y
                                                        // limits.
                                                        EventAnalysis.GetSinglePulseABZoom(trace, ts1, out calculatedMinimum, out calculatedMaximum, out calculatedBottom, out calculatedTop);
                                                    }
                                                    else if (zoomMode == EZoomMode.Zoom2)
                                                    {
                                                        EventAnalysis.GetSinglePulseABLevel2Zoom(trace, ts1, out calculatedMinimum, out calculatedMaximum, out calculatedBottom, out calculatedTop);
                                                    }
                                                    else
                                                    {
                                                        EventAnalysis.GetSinglePulseABLevel3Zoom(trace, ts1, out calculatedMinimum, out calculatedMaximum, out calculatedBottom, out calculatedTop);
                                                    }
                                                }
                                                catch (Exception e)
                                                {
                                                    // A failed box calculation is reported in a message
                                                    // box, and the method returns with the axes
                                                    // unchanged.
                                                    MessageBox.Show(e.Message, Application.ProductName);
                                                    return;
                                                }
    
                                                // The NaN starting values let the first result set
                                                // the box. Later results could only widen it, for
                                                // example min 100 and a new 80 gives 80.
                                                if (double.IsNaN(min) || calculatedMinimum < min)
                                                {
                                                    min = calculatedMinimum;
                                                }
    
                                                if (double.IsNaN(max) || calculatedMaximum > max)
                                                {
                                                    max = calculatedMaximum;
                                                }
    
                                                if (double.IsNaN(bottom) || calculatedBottom < bottom)
                                                {
                                                    bottom = calculatedBottom;
                                                }
    
                                                if (double.IsNaN(top) || calculatedTop > top)
                                                {
                                                    top = calculatedTop;
                                                }

                                                // Both loops stop after the first matching event, so
                                                // only that event shapes the zoom.
                                                shouldBreakOuterLoop = true;
    
                                                break;
                                            }
                                            else if (this.Is100PercentGraph == true)
                                            {
                                                HundredPercentZoom();
                                            }
                                        }

                                        if (shouldBreakOuterLoop)
                                        {
                                            break;
                                        }
                                    }
                                }

                                // The outer loop always ends after the first dictionary entry, so
                                // only the first trace's event list is examined.
                                break;
                            }

                            if (isEventSelected == true)
                            {
                                // Only the X limits are converted from meters to the application
                                // unit; the Y limits are used as calculated.
                                min = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueByMeters(min, applicationUnit);
                                max = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueByMeters(max, applicationUnit);
                                graph.ZoomCustom.ZoomWithValue(min, max, bottom, top);

                                // The undo coordinates are cleared and undo zoom is disabled,
                                // because this zoom comes from an event and not from a drawn
                                // rectangle.
                                this.graphBeforeZoom = new GraphCoordinates();
                                EnableDisableUndoZoom(false);
                                // The axes are set explicitly after ZoomWithValue, so both the
                                // zoom tool and the chart axes hold the same range.
                                this.graph.Chart.Axes.Left.SetMinMax(bottom, top);
                                this.graph.Chart.Axes.Bottom.SetMinMax(min, max);

                                this.Is100PercentGraph = false;
                            }
                            else if (this.Is100PercentGraph == true)
                            {
                                HundredPercentZoom();
                            }
                        }
                        else if (this.Is100PercentGraph == true)
                        {
                            HundredPercentZoom();
                        }
                    }
                    else if (this.Is100PercentGraph == true)
                    {
                        HundredPercentZoom();
                        return;
                    }
                }
                else if (this.Is100PercentGraph == true)
                {
                    HundredPercentZoom();
                }
            }
            else if (this.Is100PercentGraph == true)
            {
                HundredPercentZoom();
            }
        }

        private void SelectedEventFromFileZoom(
            EZoomMode zoomMode,
            Dictionary<MeasurementTrace, List<Event>> selectedEvents)
        {
            // Works like Zoom, but every non-null event in the first entry widens the box, with no
            // membership check. It also mirrors the box for the BA side of a bidirectional trace.
            double min = Double.NaN, max = Double.NaN, top = Double.NaN, bottom = Double.NaN;
            SinglePulseTrace trace = null;
            double calculatedMinimum, calculatedMaximum, calculatedBottom, calculatedTop;
            SinglePulseTrace trace_other = null;
            if (graph != null)
            {
                if (selectedEvents != null && selectedEvents.Count > 0)
                {
                    // Only the first entry is used because the loop always breaks at its end.
                    foreach (var item in selectedEvents)
                    {
                        if (measurementManagement.MainMeasurement != null)
                        {
                            direction = measurementManagement.MainMeasurement.TraceDirection;
                            if (direction == MeasurementDirection.AB_BA)
                            {
                                direction = MeasurementDirection.AB;
                            }
                        }

                        if (measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "OTDR")
                        {
                            // For OTDR the reader object is cast straight to SinglePulseTrace;
                            // there is no separate AXS case here.
                            trace = (SinglePulseTrace)measurementManagement.MainMeasurement.TraceMeasurement.MeasurementReaderObject;
                        }
                        else if (measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "BDR")
                        {
                            BidirectionalTrace bi = (BidirectionalTrace)measurementManagement.MainMeasurement.TraceMeasurement.MeasurementReaderObject;
                            if (measurementManagement.MainMeasurement.TraceDirection == MeasurementDirection.AB || measurementManagement.MainMeasurement.TraceDirection == MeasurementDirection.AB_BA)
                            {
                                trace = (SinglePulseTrace)bi.TraceAB;
                            }
                            else if (measurementManagement.MainMeasurement.TraceDirection == MeasurementDirection.BA)
                            {
                                // The BA trace is also kept as trace_other, because the mirroring
                                // below needs its samples and its last point.
                                trace_other = (SinglePulseTrace)bi.TraceBA;
                                trace = (SinglePulseTrace)bi.TraceBA;
                            }
                            else
                            {
                                direction = MeasurementDirection.AB;
                            }
                        }

                        if (item.Value != null && trace != null)
                        {
                            foreach (Event ts in item.Value)
                            {
                                if (ts != null && ts != null)
                                {
                                    try
                                    {
                                        if (zoomMode == EZoomMode.Zoom1)
                                        {
                                            EventAnalysis.GetSinglePulseABZoom(trace, ts, out calculatedMinimum, out calculatedMaximum, out calculatedBottom, out calculatedTop);
                                        }
                                        else if (zoomMode == EZoomMode.Zoom2)
                                        {
                                            EventAnalysis.GetSinglePulseABLevel2Zoom(trace, ts, out calculatedMinimum, out calculatedMaximum, out calculatedBottom, out calculatedTop);
                                        }
                                        else
                                        {
                                            EventAnalysis.GetSinglePulseABLevel3Zoom(trace, ts, out calculatedMinimum, out calculatedMaximum, out calculatedBottom, out calculatedTop);
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        MessageBox.Show(e.Message, Application.ProductName);
                                        return;
                                    }

                                    if (double.IsNaN(min) || calculatedMinimum < min)
                                    {
                                        min = calculatedMinimum;
                                    }

                                    if (double.IsNaN(max) || calculatedMaximum > max)
                                    {
                                        max = calculatedMaximum;
                                    }

                                    if (double.IsNaN(bottom) || calculatedBottom < bottom)
                                    {
                                        bottom = calculatedBottom;
                                    }

                                    if (double.IsNaN(top) || calculatedTop > top)
                                    {
                                        top = calculatedTop;
                                    }
                                }
                            }
                        }

                        break;
                    }
                    bool isEventSelected = false;
                    // A box exists as soon as any one of the four limits has been set by an event
                    // calculation.
                    if (!double.IsNaN(max) || !double.IsNaN(min) || !double.IsNaN(top) || !double.IsNaN(bottom))
                    {
                        isEventSelected = true;
                    }
                    // For the BA side of a BDR trace, the distances are measured from the far end,
                    // so the X range is mirrored. For example, with trace length plus excess of 10
                    // and an event spanning 2 to 3, the axis becomes 7 to 8, and the old max gives
                    // the new min.
                    if (direction == MeasurementDirection.BA && measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "BDR")
                    {
                        if (isEventSelected)
                        {
                            // When we have bdr graph and we are selecting event from B to A then zoom is not working.
                            // To have same zoom as we have in B to A graph, applying an additional calculation here so same as in B to A graph is obtained.
                            double tmpTraceLength = OtdrGraphUtilities.GetTraceLength(trace, trace_other.Samples, applicationUnit);
                            // The sample spacing is the position of sample 1 minus the position of
                            // sample 0.
                            double tmpTraceSample = trace.ConvertSampleIndexToPosition(1) - trace.ConvertSampleIndexToPosition(0);
                            // The number of meters in one unit of the application distance unit,
                            // used to turn sample distance into axis units.
                            double tmpTraceUnit = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueToMeters(1d, applicationUnit);
                            // Excess is the last point times the sample spacing, in axis units,
                            // minus the trace length. Adding it to the length gives the far end
                            // that mirrored positions are measured from.
                            double _tmpTraceExcess = (OtdrGraphUtilities.GetLastPoint(trace_other, sampleCount) * tmpTraceSample) / tmpTraceUnit - tmpTraceLength;
                            double calculatedAxisMin = tmpTraceLength + _tmpTraceExcess - Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueByMeters(max, applicationUnit);
                            double calculatedAxisMax = tmpTraceLength + _tmpTraceExcess - Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueByMeters(min, applicationUnit);
                            min = calculatedAxisMin;
                            max = calculatedAxisMax;
                            // With the inverted B-to-A dB axis, the Y range is also reflected
                            // around the largest sample. For example, with a maximum of 30 and a
                            // range of 5 to 10, the result is 20 to 25.
                            if (OtdrFileProcessing.OtdrPlugSettings.InvertBtoAdBAxis)
                            {
                                double maxVal = OtdrGraphUtilities.GetMax(trace_other.Samples);
                                var calculatedBottom1 = maxVal - top;
                                var calculatedTop1 = maxVal - bottom;
                                bottom = calculatedBottom1;
                                top = calculatedTop1;
                            }
                        }
                    }
                    else if (direction == MeasurementDirection.AB || measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "OTDR")
                    {
                        min = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueByMeters(min, applicationUnit);
                        max = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueByMeters(max, applicationUnit);
                    }
                    // The box goes to the zoom tool and to both axes. Undo is cleared and disabled
                    // afterwards, as in Zoom.
                    graph.ZoomCustom.ZoomWithValue(min, max, bottom, top);
                    this.graph.Chart.Axes.Left.SetMinMax(bottom, top);
                    this.graph.Chart.Axes.Bottom.SetMinMax(min, max);
                    this.graphBeforeZoom = new GraphCoordinates();
                    EnableDisableUndoZoom(false);
                }
                else
                {
                    // Unlike Zoom, a missing selection or a missing graph always zooms to 100%,
                    // whatever the value of Is100PercentGraph.
                    HundredPercentZoom();
                }
            }
            else
            {
                HundredPercentZoom();
            }
            // Marker modification is stopped after the zoom here, whereas Zoom stops it first. The
            // early return in the catch block skips this step.
            DeactivateMakerModification();
        }
    }
}
