/*
 * Builds and zooms the trace graph for OTDR and bidirectional (BDR) measurements. The public
 * DrawGraph(bool) saves the current axis range when the zoom is to be kept and detaches the
 * measurement-management handlers. It then calls the width overload, which passes the zoom option
 * on to ZoomOptionChanged, and if a range was saved it restores it and rebuilds every series
 * through DrawGraph(bool, bool). The rebuild picks the main measurement, adds one series per OTDR
 * display trace or two per BDR trace (the BA one reversed), records them in measurementsWithLine
 * and sets the axes. HundredPercentZoom, SelectEventsFromFile and ZoomCustomFromFile set the
 * visible range and share Is100PercentGraph, graphBeforeZoom and the plug-in ZoomOption setting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.Events;
using Ralsanex.FastReporter.OtdrOlm.UI.Classes;
using Ralsanex.FastReporter.OtdrOlm.UI.Dialogs.YSpacingSettings;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Properties;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Windows.Forms.Graph;
using Resource = Ralsanex.FastReporter.Otdr.Properties.Resource;
using Ralsanex.FastReporter.Otdr.Interfaces;


namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    internal partial class OtdrSingleDirectionGraph : UserControl, IEditFeatures, IGraphFeatureService, IOtdrGraph, IGraph
    {
        /// <summary>
        /// Shows the full range: left axis from 0 to graphYAxisMaxValue + 2 (a maximum of 30 gives
        /// 0..32) and bottom axis over the stored X range. The same ranges are set again after the
        /// main measurement is redrawn, so whatever that call does to the axes, the full range is
        /// what remains. It then clears the saved pre-zoom coordinates and disables undo zoom.
        /// </summary>
        internal void HundredPercentZoom()
        {
            graph.Axes.Left.SetMinMax(0, this.graphYAxisMaxValue + 2);
            graph.Axes.Bottom.SetMinMax(this.graphXAxisMinValue, this.graphXAxisMaxValue);

            // With no main measurement, nothing is redrawn, but the axes, the flag and the undo
            // state are still reset.
            if (measurementManagement != null && measurementManagement.MainMeasurement != null)
            {
                MeasurementTrace mainMeasurement = measurementManagement.MainMeasurement;
                this.DrawMainMeasurement(mainMeasurement.TraceMeasurement, mainMeasurement.Wavelength, true);
            }

            // DrawGraph(bool) reads this flag; while it is true, the current range is not carried
            // over to a redraw.
            Is100PercentGraph = true;

            graph.Axes.Left.SetMinMax(0, this.graphYAxisMaxValue + 2);
            graph.Axes.Bottom.SetMinMax(this.graphXAxisMinValue, this.graphXAxisMaxValue);

            ResetZoomOption();

            graphBeforeZoom = new GraphCoordinates();
            EnableDisableUndoZoom(false);
        }

        /// <summary>
        /// Keeps ZoomOption only when it equals one of the four listed button values and clears it
        /// to an empty string otherwise, so "ButtonA2" survives while any other value is dropped.
        /// </summary>
        private void ResetZoomOption()
        {
            if (OtdrFileProcessing.OtdrPlugSettings.ZoomOption != "ButtonA1" && OtdrFileProcessing.OtdrPlugSettings.ZoomOption != "ButtonA2" && OtdrFileProcessing.OtdrPlugSettings.ZoomOption != "Button4Markers" && OtdrFileProcessing.OtdrPlugSettings.ZoomOption != "ButtonFromFile")
                OtdrFileProcessing.OtdrPlugSettings.ZoomOption = string.Empty;
        }
        
        /// <summary>
        /// Reads the event table and software context for the given measurement and direction. OTDR
        /// uses the first single-pulse trace (AXS) or the reader object itself. BDR uses TraceAB
        /// for AB and TraceBA for BA, and any other direction leaves both null. The stored
        /// selected-event index picks at most one event. On a report, the result of zoomOnReport is
        /// returned. Otherwise the selection may be pushed to measurementManagement, the graph is
        /// zoomed on it, and false is returned.
        /// </summary>
        private bool SelectEventsFromFile(IMeasurement measurement, MeasurementDirection measurementDirection, Boolean onReport = false)
        {
            bool hasSelectedEvents = false;
            SoftwareContext softwareContext = null;
            EventCollection eventTable = null;
            MeasurementTrace measurementTrace = null;

            // Holds at most one entry: the trace built below, mapped to its single selected event.
            Dictionary<MeasurementTrace, List<Event>> selectedEvents = new Dictionary<MeasurementTrace, List<Event>>();

            if (measurement != null)
            {
                if (measurement.MeasurementType == "OTDR")
                {
                    SinglePulseTrace trace = measurement switch
                    {
                        AxsMeasurement axsMeasurement => ((OlmMeasurement)axsMeasurement.MeasurementReaderObject).SinglePulseTraces[0],
                        _ => (SinglePulseTrace)measurement.MeasurementReaderObject,
                    };

                    eventTable = trace.EventTable;
                    softwareContext = trace.SoftwareContext;
                }
                else if (measurement.MeasurementType == "BDR")
                {
                    if (measurementDirection == MeasurementDirection.AB)
                    {
                        eventTable = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB.EventTable;
                        softwareContext = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB.SoftwareContext;
                    }
                    else if (measurementDirection == MeasurementDirection.BA)
                    {
                        eventTable = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA.EventTable;
                        softwareContext = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA.SoftwareContext;
                    }
                }

                // The key is built for any non-null measurement, even when no event table was
                // found for it.
                measurementTrace = new MeasurementTrace(measurement, measurementDirection, OtdrFileProcessing.GetWavelengthForMeasurement(measurement));
            }

            // The stored index must lie in 0..Count-1. With 3 events, index 3 is rejected, and a
            // negative index (no selection) adds nothing. In both cases the dictionary stays
            // empty.
            if (eventTable != null && softwareContext != null && softwareContext.EventTableSelectedItemIndex < eventTable.Count)
            {
                List<Event> events = new List<Event>();
                if (softwareContext.EventTableSelectedItemIndex >= 0)
                {
                    events.Add(eventTable[softwareContext.EventTableSelectedItemIndex]);
                    selectedEvents.Add(measurementTrace, events);
                }
            }

            // The last argument to zoomOnReport is false for the combined AB_BA and AB_BA_Bidir
            // directions and true for every other direction.
            if (onReport)
            {
                if (measurementDirection == MeasurementDirection.AB_BA || measurementDirection == MeasurementDirection.AB_BA_Bidir)
                {
                    hasSelectedEvents = this.zoomOnReport(EZoomMode.Zoom1, selectedEvents, false);
                }
                else
                {
                    hasSelectedEvents = this.zoomOnReport(EZoomMode.Zoom1, selectedEvents, true);
                }
            }
            else
            {
                // In the on-screen path, MainMeasurement must be set. The selection is changed
                // only when the main measurement is an OTDR trace in the AB direction, and it is
                // set directly when nothing is selected yet.
                if (measurementManagement.SelectedEvents == null && measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "OTDR" && measurementManagement.MainMeasurement.TraceDirection == MeasurementDirection.AB)
                {
                    this.measurementManagement.SetSelectedEvents(selectedEvents, EventTableSelectionType.Cell);
                }
                else if (measurementManagement.SelectedEvents != null && measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "OTDR" && measurementManagement.MainMeasurement.TraceDirection == MeasurementDirection.AB)
                {
                    // Both branches of the loop break, so only the first key of the current
                    // selection is compared. isClicked becomes true when that key matches the main
                    // measurement's test file, measurement ID and direction.
                    bool isClicked = false;
                    foreach (MeasurementTrace item in this.measurementManagement.SelectedEvents.Keys)
                    {
                        if (item.TraceMeasurement.TestFile != measurementManagement.MainMeasurement.TraceMeasurement.TestFile
                            || item.TraceMeasurement.MeasurementWindowInfo.MeasurementId.Value != measurementManagement.MainMeasurement.TraceMeasurement.MeasurementWindowInfo.MeasurementId.Value
                            || item.TraceDirection != measurementManagement.MainMeasurement.TraceDirection)
                        {
                            break;
                        }

                        isClicked = true;
                        break;
                    }

                    // A non-matching selection is replaced only while the event grid reports
                    // IsOnSelChange.
                    if (!isClicked && Ralsanex.FastReporter.OtdrPlug.Classes.Events.EventGrid.CreateInstance().IsOnSelChange)
                        this.measurementManagement.SetSelectedEvents(selectedEvents, EventTableSelectionType.Cell);
                }

                // Runs even when no event was found, with an empty dictionary.
                this.SelectedEventFromFileZoom(EZoomMode.Zoom1, selectedEvents);
            }

            // Control.Update repaints any invalidated area at once, before the zoom option is
            // reset.
            this.isEvent = true;
            this.Update();
            this.ResetZoomOption();
            return hasSelectedEvents;
        }

        /// <summary>
        /// Undoes the chart's current zoom and rebuilds all series without keeping the old range.
        /// It then applies the manual zoom stored with the measurement and deactivates marker
        /// modification. Returns true only when a complete stored zoom was applied.
        /// </summary>
        private bool ZoomCustomFromFile(IMeasurement measurement, Boolean onReport, MeasurementDirection direction)
        {
            this.graph.Zoom.Undo();
            DrawGraph(true, false);
            bool hasSelectedEvents = this.ZoomCustomMainMeasurements(measurement, onReport, direction);
            this.ResetZoomOption();

            this.DeactivateMakerModification();

            return hasSelectedEvents;
        }

        /// <summary>
        /// Finds the software context the same way as SelectEventsFromFile: first AXS single-pulse
        /// trace, plain OTDR trace, or BDR TraceAB/TraceBA by direction. A null measurement, an
        /// unknown type or another BDR direction yields null, and the method returns false with the
        /// axes untouched.
        /// </summary>
        private bool ZoomCustomMainMeasurements(IMeasurement measurement, Boolean onReport, MeasurementDirection direction)
        {
            SoftwareContext softwareContext = measurement?.MeasurementType switch
            {
                "OTDR" => measurement switch
                {
                    AxsMeasurement axsMeasurement => ((OlmMeasurement)axsMeasurement.MeasurementReaderObject).SinglePulseTraces[0].SoftwareContext,
                    _ => ((SinglePulseTrace)measurement.MeasurementReaderObject).SoftwareContext
                },
                "BDR" => direction switch
                {
                    MeasurementDirection.AB => ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB.SoftwareContext,
                    MeasurementDirection.BA => ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA.SoftwareContext,
                    _ => null
                },
                _ => null
            };

            if (softwareContext == null)
                return false;

            // The stored X limits go through TransformValueToMeters with Unit.m and then
            // TransformValueByMeters with applicationUnit, so they end up on the same scale as the
            // bottom axis. The Y limits are used as stored.
            double manualZoomXMin = (double)Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueByMeters(Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueToMeters(softwareContext.ManualZoomXMin, Unit.m), applicationUnit);
            double manualZoomXMax = (double)Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueByMeters(Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueToMeters(softwareContext.ManualZoomXMax, Unit.m), applicationUnit);
            double manualZoomYMin = softwareContext.ManualZoomYMin;
            double manualZoomYMax = softwareContext.ManualZoomYMax;

            bool hasSelectedEvents = false;
            // All four limits must be numbers. If any is NaN, the on-screen graph falls back to
            // HundredPercentZoom, while a report keeps its axes as they are, and false is
            // returned.
            if (!double.IsNaN(manualZoomXMin) && !double.IsNaN(manualZoomXMax) && !double.IsNaN(manualZoomYMin) && !double.IsNaN(manualZoomYMax))
            {
                hasSelectedEvents = true;

                // For a report only the axis ranges are set. On screen the chart's custom zoom is
                // applied as well, and the undo-zoom history is cleared.
                if (onReport)
                {
                    graph.Axes.Left.SetMinMax(manualZoomYMin, manualZoomYMax);
                    graph.Axes.Bottom.SetMinMax(manualZoomXMin, manualZoomXMax);
                }
                else
                {
                    graph.ZoomCustom.ZoomWithValue(manualZoomXMin, manualZoomXMax, manualZoomYMin, manualZoomYMax);
                    graph.Axes.Left.SetMinMax(manualZoomYMin, manualZoomYMax);
                    graph.Axes.Bottom.SetMinMax(manualZoomXMin, manualZoomXMax);
                    graphBeforeZoom = new GraphCoordinates();
                    EnableDisableUndoZoom(false);
                }

                // Marks the graph as zoomed, so a later DrawGraph(true) can carry this range over.
                Is100PercentGraph = false;
            }
            else
                if (!onReport)
                HundredPercentZoom();

            return hasSelectedEvents;
        }

        /// <summary>
        /// Shorthand for the chart's series list, used by the rebuild and by the series lookups
        /// below.
        /// </summary>
        private SeriesCollection SeriesCollection => this.graph.Series;

        /// <summary>
        /// On the first call, stores the original label font sizes of both axes, with 0 meaning not
        /// yet stored. It then calls ZoomOptionChanged, passing "ButtonFromFile" as the source only
        /// when that option is active and an empty string otherwise.
        /// </summary>
        private void DrawGraph(int width, bool keepZoomed)
        {
            if (this.originalLeftLabelFontSize == 0)
                this.originalLeftLabelFontSize = this.graph.Axes.Left.Labels.Font.Size;
            if (this.originalBottomLabelFontSize == 0)
                this.originalBottomLabelFontSize = this.graph.Axes.Bottom.Labels.Font.Size;

            string sourceZoom = string.Empty;
            if (OtdrFileProcessing.OtdrPlugSettings.ZoomOption == "ButtonFromFile")
                sourceZoom = OtdrFileProcessing.OtdrPlugSettings.ZoomOption;

            ZoomOptionChanged(keepZoomed, sourceZoom);
        }

        /// <summary>
        /// The X limits are returned in meters, converted from the unit parsed from the bottom axis
        /// title text. The Y limits are the raw left-axis values.
        /// </summary>
        private double GraphMinimumX => this.GetMinimumX();
        private double GraphMaximumX => this.GetMaximumX();
        private double GraphMaximumY => this.GetMaximumY();
        private double GraphMinimumY => this.GetMinimumY();

        private double GetMinimumX()
        {
            return Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueToMeters(this.graph.Axes.Bottom.Minimum, Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.GetEnumUnit(this.graph.Axes.Bottom.Title.Text));
        }

        private double GetMaximumX()
        {
            return Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueToMeters(this.graph.Axes.Bottom.Maximum, Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.GetEnumUnit(this.graph.Axes.Bottom.Title.Text));
        }

        private double GetMinimumY()
        {
            return this.graph.Axes.Left.Minimum;
        }

        private double GetMaximumY()
        {
            return this.graph.Axes.Left.Maximum;
        }

        /// <summary>
        /// Redraws the whole graph with painting frozen. When keepZooming is set, the graph has
        /// series, is not at 100 percent and the zoom option is not "ButtonFromFile", the current
        /// range is saved. The X limits are saved in meters using the unit named in the axis title
        /// and written back in the current DistanceUnit, so a unit change between the two steps is
        /// absorbed.
        /// </summary>
        public void DrawGraph(Boolean keepZooming)
        {
            this.FreezePainting = true;

            double bottomAxesMin = double.NaN, bottomAxesMax = double.NaN, leftAxesMin = double.NaN, leftAxesMax = double.NaN;
            if (keepZooming && this.graph.Series.Count > 0 && !Is100PercentGraph && OtdrFileProcessing.OtdrPlugSettings.ZoomOption != "ButtonFromFile")
            {
                bottomAxesMin = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueToMeters(this.graph.Axes.Bottom.Minimum, Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.GetEnumUnit(this.graph.Axes.Bottom.Title.Text));
                bottomAxesMax = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueToMeters(this.graph.Axes.Bottom.Maximum, Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.GetEnumUnit(this.graph.Axes.Bottom.Title.Text));
                leftAxesMin = this.graph.Axes.Left.Minimum;
                leftAxesMax = this.graph.Axes.Left.Maximum;
            }
            // The main-measurement and selected-event handlers are detached while drawing, since
            // the rebuild can call SetMainMeasurement. Removing each handler before adding it back
            // leaves one subscription per handler afterwards.
            this.measurementManagement.MainMeasurementChanged -= new MainMeasurementChangedEventHandler(this.OtdrSingleDirectionGraph_MainMeasurementChanged);
            this.measurementManagement.SelectedEventChanged -= new SelectedEventChangedEventHandler(this.OtdrSingleDirectionGraph_SelectedEventChanged);
            DrawGraph(ServiceRepository.HaViewControllerService.Width, keepZooming);
            this.measurementManagement.MainMeasurementChanged += new MainMeasurementChangedEventHandler(this.OtdrSingleDirectionGraph_MainMeasurementChanged);
            this.measurementManagement.SelectedEventChanged += new SelectedEventChangedEventHandler(this.OtdrSingleDirectionGraph_SelectedEventChanged);

            bool redraw = false;
            // A saved range triggers a second, full rebuild of the series after the axes are
            // restored; without a saved range the width overload's drawing is the only one.
            if (!double.IsNaN(bottomAxesMin) && !double.IsNaN(bottomAxesMax))
            {
                this.graph.Axes.Bottom.SetMinMax(Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueByMeters(bottomAxesMin, ServiceRepository.ApplicationSetting.DistanceUnit), Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.TransformValueByMeters(bottomAxesMax, ServiceRepository.ApplicationSetting.DistanceUnit));
                redraw = true;
            }

            if (!double.IsNaN(leftAxesMin) && !double.IsNaN(leftAxesMax))
            {
                this.graph.Axes.Left.SetMinMax(leftAxesMin, leftAxesMax);
                redraw = true;
            }

            if (redraw)
                DrawGraph(true, keepZooming);

            // A redraw always starts with no undo-zoom history.
            graphBeforeZoom = new GraphCoordinates();
            EnableDisableUndoZoom(false);

            this.FreezePainting = false;

            // Marker modification is switched off only for a full redraw, not when the zoom is
            // kept.
            if (!keepZooming)
                this.DeactivateMakerModification();

            // When any selected measurement is an AXS measurement and no element or section is
            // selected in the element/section table, the first element is selected.
            ElementSectionManagementModel currentTableData = ElementSectionManagementModel.CreateInstance();
            List<Ralsanex.FastReporter.LinkViewData.Interfaces.IElement> selectedElements = currentTableData.SelectionDetails.SelectedElementList;
            List<Ralsanex.FastReporter.LinkViewData.Interfaces.IElement> selectedSections = currentTableData.SelectionDetails.SelectedSectionList;
            bool isElementsOrSectionsSelected = (selectedElements != null && selectedElements.Count > 0) || (selectedSections != null && selectedSections.Count > 0);

            if ((ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Any(measurement => measurement is AxsMeasurement)) && !isElementsOrSectionsSelected)
            {
                this.SelectFirstElement();
            }
        }

        /// <summary>
        /// Rebuilds the graph from the selected measurements. With draw true, it clears the event
        /// dictionaries and every series, assigns the context menu, and registers each new series
        /// in measurementsWithLine. With draw false, CreateGraphForSingleDirection is still called
        /// for the AB traces, but nothing is registered and the BA half of a BDR trace is skipped.
        /// </summary>
        private void DrawGraph(Boolean draw, Boolean isZoomed)
        {
            this.measurementsWithLine.Clear();

            List<IMeasurement> measurementsWithBidirectionalConversion = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.SelectedMeasurements;

            if (draw)
            {
                this.graph.ContextMenuStrip = ServiceRepository.HaViewControllerService.GraphContextMenu;
                if (this.eventsDictionary != null)
                    this.eventsDictionary.Clear();

                if (this.subEventsDictionary != null)
                    this.subEventsDictionary.Clear();
            }

            // Remembers the current menu as the non-event menu when its first item is the Copy
            // entry.
            if (this.graph.ContextMenuStrip != null && this.graph.ContextMenuStrip.Items.Count > 0 && this.graph.ContextMenuStrip.Items[0].Text == Resource.CopyText)
                NonEventContextMenuStrip = this.graph.ContextMenuStrip;

            applicationUnit = ServiceRepository.ApplicationSetting.DistanceUnit;

            // The axis range fields start at NaN on every rebuild, before any trace is processed.
            graphXAxisMinValue = double.NaN;
            graphXAxisMaxValue = double.NaN;
            marginX = double.NaN;
            graphYAxisMinValue = double.NaN;
            graphYAxisMaxValue = double.NaN;


            graph.ZoomCustom.AllowCustomMouseZoom = false;

            if (draw)
            {
                foreach (var series in this.SeriesCollection)
                {
                    // Every series in the chart must be a FastLineCustom; any other series type
                    // throws here.
                    FastLineCustom fastLine = (FastLineCustom)series;
                    fastLine.Clear();
                    fastLine.Repaint();
                }

                this.SeriesCollection.Clear();
            }

            IMeasurement mainMeasurement = null;
            string mainMeasurementWavelength = string.Empty;
            // Series are built only when the selected type is purely OTDR or BDR; otherwise the
            // graph is left empty after a draw.
            if (Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.isOnlyOtdrOrBdrType(ServiceRepository.MeasurementWindowServices.SelectedType))
            {             
                // An existing main measurement is kept if the selected list contains it, matched
                // by file name and displayed measurement ID. Otherwise the first selected
                // measurement becomes the main one, set with AB. In both cases a combined
                // direction is narrowed to AB for drawing.
                if(measurementManagement.MainMeasurement != null)
                {
                    if(SelectedMeasurementContainsMainMeasurement(measurementsWithBidirectionalConversion, measurementManagement.MainMeasurement.TraceMeasurement))
                    {
                        mainMeasurement = measurementManagement.MainMeasurement.TraceMeasurement;
                        mainMeasurementWavelength = measurementManagement.MainMeasurement.Wavelength;
                        direction = measurementManagement.MainMeasurement.TraceDirection;

                        if (direction == MeasurementDirection.AB_BA)
                            direction = MeasurementDirection.AB;
                    }
                    else
                    {
                        mainMeasurement = measurementsWithBidirectionalConversion[0];
                        mainMeasurementWavelength = OtdrFileProcessing.GetWavelengthForMeasurement(mainMeasurement);
                        direction = measurementsWithBidirectionalConversion[0].Direction;
                        measurementManagement.SetMainMeasurement(mainMeasurement, MeasurementDirection.AB, true, false);

                        if (direction == MeasurementDirection.AB_BA || direction == MeasurementDirection.AB_BA_Bidir)
                            direction = MeasurementDirection.AB;
                    }
                }

                else if (measurementsWithBidirectionalConversion != null && measurementsWithBidirectionalConversion.Count > 0)
                {
                    mainMeasurement = measurementsWithBidirectionalConversion[0];
                    mainMeasurementWavelength = OtdrFileProcessing.GetWavelengthForMeasurement(mainMeasurement);
                    direction = measurementsWithBidirectionalConversion[0].Direction;
                    measurementManagement.SetMainMeasurement(mainMeasurement, MeasurementDirection.AB, true, false);

                    if (direction == MeasurementDirection.AB_BA || direction == MeasurementDirection.AB_BA_Bidir)
                        direction = MeasurementDirection.AB;
                }

                if (measurementsWithBidirectionalConversion != null)
                {
                    for (int i = 0; i < measurementsWithBidirectionalConversion.Count; i++)
                    {
                        IMeasurement measurement = measurementsWithBidirectionalConversion[i];

                        // An AXS measurement gets one series per trace from
                        // ConvertToDisplayTraces. Any other OTDR measurement gets one series for
                        // its single-pulse trace.
                        if (measurement.MeasurementType == "OTDR")
                        {
                            if (measurement is AxsMeasurement axsMeasurement)
                            {
                                foreach (SinglePulseTrace singleTrace in (axsMeasurement.MeasurementReaderObject as OlmMeasurement).ConvertToDisplayTraces())
                                    DrawGraphForSinglePulseTrace(draw, singleTrace, measurement);
                            }
                            else
                            {
                                SinglePulseTrace singleTrace = (SinglePulseTrace)measurement.MeasurementReaderObject;
                                DrawGraphForSinglePulseTrace(draw, singleTrace, measurement);
                            }

                        }
                        else if (measurement.MeasurementType == "BDR")
                        {
                            // AB samples are used in place. BA samples are copied first, so the
                            // optional inversion and the reversal never touch the trace's own
                            // array. Reversal turns [a, b, c] into [c, b, a], so the BA trace is
                            // plotted in reverse order along the distance axis.
                            BidirectionalTrace bidirectionalTrace = (BidirectionalTrace)measurement.MeasurementReaderObject;
                            double[] sampleForAB = ((SinglePulseTrace)bidirectionalTrace.TraceAB).Samples;
                            double[] sampleForBA = new double[((SinglePulseTrace)bidirectionalTrace.TraceBA).Samples.Length];
                            ((SinglePulseTrace)bidirectionalTrace.TraceBA).Samples.CopyTo(sampleForBA, 0);

                            if (OtdrFileProcessing.OtdrPlugSettings.InvertBtoAdBAxis)
                                sampleForBA = GetInvertedSamplesForTraceBToA(sampleForBA);

                            Array.Reverse(sampleForBA);

                            List<Series> fastLineForTrace = new List<Series>();

                            // The series just added is taken as the last one in the collection.
                            // The AB and BA series are stored together as one entry for the
                            // measurement.
                            CreateGraphForSingleDirection(bidirectionalTrace.TraceAB, sampleForAB, Color.Silver, MeasurementDirection.AB, draw);
                            if (draw)
                            {
                                fastLineForTrace.Add(this.SeriesCollection[this.SeriesCollection.Count - 1]);
                                CreateGraphForSingleDirection(bidirectionalTrace.TraceBA, sampleForBA, Color.Silver, MeasurementDirection.BA, draw);
                                fastLineForTrace.Add(this.SeriesCollection[this.SeriesCollection.Count - 1]);
                                measurementsWithLine.AddFastLine(measurementsWithBidirectionalConversion[i], OtdrFileProcessing.GetWavelengthForMeasurement(measurement), fastLineForTrace);
                            }
                        }

                        // Forces a garbage collection after every 25th measurement (i = 25, 50,
                        // ...), never after the first one.
                        if ((i != 0) && ((i % 25) == 0))
                        {
                            GC.Collect();
                            GC.WaitForPendingFinalizers();
                        }
                    }
                    // The main measurement is drawn after all other traces, and the axes are set
                    // last.
                    if (draw)
                        DrawMainMeasurement(mainMeasurement, mainMeasurementWavelength, draw);

                    OtdrGraphUtilities.SetAxis(this.graph, applicationUnit);
                }
            }
            
            // Toolbar states are refreshed after every rebuild, whether or not anything was drawn.
            OtdrGraphicViewContextMenu.GetInstance().EnableDisableMarkersToolBar();
            OtdrGraphicViewContextMenu.GetInstance().EnableDisableYSpacingToolBar();

            measurementManagement.SetToolbarItemsState();
            GC.Collect();
        }

        /// <summary>
        /// Adds the series for one single-pulse trace, always in the AB direction. When drawing, it
        /// tags the series with the file name followed by the measurement ID, so "a.sor" with ID 3
        /// gives "a.sor3", and records it under the formatted wavelength of that trace.
        /// </summary>
        private void DrawGraphForSinglePulseTrace(Boolean draw, SinglePulseTrace singleTrace, IMeasurement measurement)
        {
            double[] sampleList = singleTrace.Samples;
            CreateGraphForSingleDirection(singleTrace, sampleList, Color.Silver, MeasurementDirection.AB, draw);

            if (!draw)
                return;

            Series line = this.SeriesCollection[this.SeriesCollection.Count - 1];
            line.Tag = measurement.TestFile.FileName + measurement.MeasurementWindowInfo.MeasurementId.Value?.ToString();
            string wavelength = OtdrFileProcessing.FormatWavelength(singleTrace);
            measurementsWithLine.AddFastLine(measurement, wavelength, line);
        }
    
        /// <summary>
        /// Matches on test file name and displayed measurement ID and stops at the first hit. An
        /// empty list returns false.
        /// </summary>
        private static bool SelectedMeasurementContainsMainMeasurement(List<IMeasurement> measurementsWithBidirectionalConversion, IMeasurement iMeasurement)
        {
            bool contains = false;
            foreach (var selectedMeasurement in measurementsWithBidirectionalConversion)
            {
                if (selectedMeasurement.TestFile.FileName == iMeasurement.TestFile.FileName && selectedMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue == iMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue)
                {
                    contains = true;
                    break;
                }
            }
            return contains;
        }
    }
}
