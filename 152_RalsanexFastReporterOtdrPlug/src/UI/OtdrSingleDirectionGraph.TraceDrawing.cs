/*
 * Draws OTDR traces into the graph control for reports and the single-direction view, and reloads
 * marker positions saved with measurement files. DrawTrace and DrawSinglePulseTrace walk a list of
 * measurements, pick a colour for each trace, and send each trace to DrawOtdrGraph; AXS
 * measurements go through DrawOtdrGraphForAxs, one call per pulse trace, and non-OTDR measurements
 * go to DrawBidirectional. PerformGraphOperations then sets the axes and the legend once, after
 * all traces are in. CreateGraphforReport and CreateGraphForSingleDirection derive an x margin and
 * axis limits from span length and sample positions before calling GenerateGraph, and store
 * marginX, sampleCount and applicationUnit as class state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.iOLM;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.Otdr.Interfaces;
using Ralsanex.FastReporter.Otdr.Settings;
using Ralsanex.FastReporter.OtdrOlm.UI.Classes;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.UI.OptionsMenu;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;
using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes.ReportLogEvents;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Windows.Forms;
using Ralsanex.Otdr.Windows.Forms.Graph;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Ralsanex.FastReporter.Report.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using TeeChart;
using System.Resources;
using Ralsanex.FastReporter.OtdrPlug.UI.ContextMenu;
using Steema.TeeChart.Tools;
using Ralsanex.FastReporter.OtdrPlug.Properties;
using System.Linq.Expressions;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.OtdrOlm.UI;
using Constants = Ralsanex.FastReporter.Common.Constants;


namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    internal partial class OtdrSingleDirectionGraph : System.Windows.Forms.UserControl, Ralsanex.FastReporter.ContractLayer.Interfaces.IEditFeatures, Ralsanex.FastReporter.Common.UI.Controls.IGraphFeatureService, Ralsanex.FastReporter.OtdrPlug.Classes.IOtdrGraph, Ralsanex.FastReporter.OtdrOlm.UI.Interfaces.IGraph, System.IDisposable
    {
        #region Choose markers from file.
        /// <summary>
        /// Reapplies the marker positions saved in each selected OTDR measurement's software
        /// context, then redraws the markers, rebuilds the marker groups and refreshes the OTDR
        /// pages. The three lock settings are cleared for the whole load and restored before the
        /// final page refresh.
        /// </summary>
        public void GetMarkersFromFile()
        {
            DeactivateMakerModification();
            // The current lock values are kept so that they can be put back after the markers are
            // rebuilt; all three are set to false just below.
            bool oldLockA = OtdrFileProcessing.OtdrPlugSettings.LockaA;
            bool oldLockB = OtdrFileProcessing.OtdrPlugSettings.LockBb;
            bool oldLockAll = OtdrFileProcessing.OtdrPlugSettings.LockAll;
            OtdrFileProcessing.OtdrPlugSettings.LockaA = false;
            OtdrFileProcessing.OtdrPlugSettings.LockBb = false;
            OtdrFileProcessing.OtdrPlugSettings.LockAll = false;
            foreach (IMeasurement Measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
            {
                // Null entries and entries whose type string is not "OTDR" are passed over without
                // any error.
                if ((Measurement != null) && (Measurement.MeasurementType == "OTDR"))
                {
                    // The 'as' cast yields null for any other IMeasurement implementation, which
                    // the null check below turns into a skip.
                    OtdrMeasurement otdrMeasurement = Measurement as OtdrMeasurement;
                    {
                        if (otdrMeasurement != null)
                        {
                            SoftwareContext softcont = otdrMeasurement.SoftContFromFile;
                            if (softcont == null)
                            {
                                // A measurement without a saved software context is skipped, and
                                // the load goes on with the later measurements.
                                continue;
                            }
                            // The constructor takes the positions in the order sub A, A, B, sub B,
                            // read straight from the saved context.
                            MarkerPositions positions = new MarkerPositions(softcont.SubCursorA
                            , softcont.CursorA, softcont.CursorB, softcont.SubCursorB);
                            // All four changed flags are set, so every saved position is handed on
                            // as changed, not only the ones that differ from the current markers.
                            positions.SubMarkerAChanged = true;
                            positions.MarkerAChanged = true;
                            positions.MarkerBChanged = true;
                            positions.SubMarkerBChanged = true;
                            otdrMeasurement.UpdateMeasurementsForMarkers(positions, true);
                        }
                    }
                }
            }
            // The handler is unhooked while UpdateMarkers runs, so the marker change made by this
            // redraw does not call back into Markers_MarkersChanged; it is hooked again right
            // after.
            this.graph.Markers.MarkersChanged -= Markers_MarkersChanged;
            this.UpdateMarkers();
            this.graph.Markers.MarkersChanged += Markers_MarkersChanged;
            // Marker groups are rebuilt from the main measurement's trace only, after all selected
            // measurements have been updated.
            OtdrMarkersTabPage.BuildMarkerGroups(this.measurementManagement.MainMeasurement.TraceMeasurement);
            // The locks go back to their old values only after every marker update and the
            // marker-group rebuild above have run.
            OtdrFileProcessing.OtdrPlugSettings.LockaA = oldLockA;
            OtdrFileProcessing.OtdrPlugSettings.LockBb = oldLockB;
            OtdrFileProcessing.OtdrPlugSettings.LockAll = oldLockAll;
            OtdrFileProcessing.RefreshOtdrPages(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, true, true, false);
        }
        #endregion

        #region Graph Management        

        #region Methods
        /// <summary>
        /// Records the bottom and left axis ranges before and after the graph's own fit of all
        /// markers. Only when the fit changed a range is EnableDisableUndoZoom called with false;
        /// when nothing moved, the undo-zoom state stays as it was.
        /// </summary>
        internal void BringAllMarkersInCurrentView()
        {
            GraphCoordinates graphCoordinatesBeforeBestFit = new GraphCoordinates(graph.Chart.Axes.Bottom.Maximum
                                                                                , graph.Chart.Axes.Bottom.Minimum
                                                                                , graph.Chart.Axes.Left.Maximum
                                                                                , graph.Chart.Axes.Left.Minimum);
            //Apply best fit
            graph.Markers.BringAllMarkersInCurrentView();
            GraphCoordinates graphCoordinatesAfterBestFit = new GraphCoordinates(graph.Chart.Axes.Bottom.Maximum
                                                                                , graph.Chart.Axes.Bottom.Minimum
                                                                                , graph.Chart.Axes.Left.Maximum
                                                                                , graph.Chart.Axes.Left.Minimum);
            if (!graphCoordinatesBeforeBestFit.Equals(graphCoordinatesAfterBestFit))
            {
                EnableDisableUndoZoom(false);
            }
        }

        /// <summary>
        /// Draws every measurement in the list into one graph and then applies the axis and legend
        /// settings once. measurementCount is the index used for colour and y offset, and it counts
        /// measurements, not the pulse traces inside an AXS measurement.
        /// </summary>
        internal void DrawTrace(List<IMeasurement> measurements, bool multiColor,
                                   Ralsanex.FastReporter.Otdr.Interfaces.ZoomOptions zoomOption,
                                   EventTable eventTable, bool displayMarkersForReport,
                                   bool graphPerMeasurement, bool showConsolidatedGraph = false,
                                   bool trcxYSpacing = false)
        {
            // The AfterDraw handler is added on each call of this method.
            graph.AfterDraw += new PaintChartEventHandler(this.graph_AfterDraw);
            // The graph is given a fixed size of 750 by 271 before any series is drawn.
            this.graph.Width = 750;
            this.graph.Height = 271;

            int measurementCount = 0;
            foreach (var measurement in measurements)
            {
                Color traceColor = Color.Black;
                // Gives the multicolor palette colour by index, or black when multiColor is off;
                // the OTDR branch below replaces this value.
                traceColor = GetTraceColor(multiColor, traceColor, measurementCount);
                // AxsMeasurement is tested before the type string, so AXS measurements never reach
                // the OTDR branch. The discarded out value is always false, so AXS traces never
                // draw report markers.
                if (measurement is AxsMeasurement)
                {
                    DrawOtdrGraphForAxs(measurements, zoomOption, eventTable, out _, showConsolidatedGraph, measurement, measurementCount, trcxYSpacing);
                }
                else if (measurement.MeasurementType == "OTDR")
                {
                    // The reader object is cast directly, so an OTDR measurement whose reader
                    // object is not a SinglePulseTrace throws here.
                    var singlePulseTrace = (SinglePulseTrace)measurement.MeasurementReaderObject;
                    // In consolidated mode the stricter check, which also compares file names, is
                    // used. Otherwise a lone measurement is always black, and with several
                    // measurements only the main trace is black and the rest are silver.
                    traceColor = showConsolidatedGraph ?
                        GetTraceColorForOtdrGraph(measurement, singlePulseTrace, true) :
                        (measurements.Count == 1 ? Color.Black : GetTraceColorForOtdrGraph(measurement, singlePulseTrace, false));

                    var mainMeasurement = MeasurementManagementModel.CreateInstance().MainMeasurement;
                    // When the main measurement is AB and every measurement in the list is OTDR,
                    // any trace whose wavelength matches the main one is forced to black, even
                    // when it comes from another measurement.
                    if (mainMeasurement.TraceDirection == MeasurementDirection.AB)
                    {
                        if (measurements.TrueForAll(m => m.MeasurementType == "OTDR"))
                        {
                            // The wavelength in metres is scaled by 10^9 to nanometres and turned
                            // into a string, so the match against the main measurement's
                            // Wavelength is a text comparison.
                            var wavelength = (Math.Pow(10, 9) * singlePulseTrace.Wavelength).ToString();
                            traceColor = mainMeasurement.Wavelength.Equals(wavelength) ? Color.Black : traceColor;
                        }
                    }
                    DrawOtdrGraph((measurements, zoomOption, eventTable, displayMarkersForReport, showConsolidatedGraph, false, measurement), traceColor, singlePulseTrace, measurementCount);
                }
                else
                {
                    // Any measurement that is neither AXS nor "OTDR" is drawn by the bidirectional
                    // path with the same index and flags.
                    DrawBidirectional(measurement, zoomOption, eventTable, measurementCount, graphPerMeasurement, showConsolidatedGraph);
                }
                measurementCount++;
            }
            // Runs once after the loop, so axes and legend reflect all drawn series.
            PerformGraphOperations(measurements, multiColor, showConsolidatedGraph);
        }

        /// <summary>
        /// Returns black only for the main trace and silver for every other trace. The main trace
        /// needs the same wavelength text and the same measurement id display value as the main
        /// measurement. When isYSpacing is true, the test file name must match as well.
        /// </summary>
        private static Color GetTraceColorForOtdrGraph(IMeasurement measurement, SinglePulseTrace singlePulseTrace, bool isYSpacing)
        {
            var mainMeasurement = MeasurementManagementModel.CreateInstance().MainMeasurement;
            var wavelength = (Math.Pow(10, 9) * singlePulseTrace.Wavelength).ToString();
            var mainTrace = mainMeasurement.Wavelength.Equals(wavelength) &&
                            mainMeasurement.TraceMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue ==
                            measurement.MeasurementWindowInfo.MeasurementId.DisplayValue;
            if (!isYSpacing)
            {
                if (!mainTrace)
                {
                    return Color.Silver;
                }
                return Color.Black;
            }

            // With isYSpacing, a trace from another file that shares wavelength and id with the
            // main measurement still gets silver.
            if (!mainTrace || !(mainMeasurement.TraceMeasurement.TestFile.FileName == measurement.TestFile.FileName))
            {
                return Color.Silver;
            }
            return Color.Black;
        }

        /// <summary>
        /// Draws each pulse trace of an AXS measurement's OlmMeasurement as its own line.
        /// measurementCount is a copy, so its increments change the y-offset index of these traces
        /// only and not the caller's counter.
        /// </summary>
        private void DrawOtdrGraphForAxs(List<IMeasurement> measurements, Ralsanex.FastReporter.Otdr.Interfaces.ZoomOptions zoomOption,
            EventTable eventTable, out bool displayMarkersForReport, bool showConsolidatedGraph, IMeasurement measurement, int measurementCount, bool trcxYSpacing)
        {
            // Always false, and the same value goes into the tuple for every pulse trace, so
            // DrawOtdrGraph skips markers for AXS traces.
            displayMarkersForReport = false;
            var olmMeasurement = (OlmMeasurement)measurement.MeasurementReaderObject;
            foreach (SinglePulseTrace singlePulseTrace in olmMeasurement.SinglePulseTraces)
            {
                Color traceColor;
                // trcxYSpacing wins over consolidated mode. An AXS measurement with a single pulse
                // trace is always black; otherwise the non-file check picks black for the main
                // trace and silver for the others.
                if (trcxYSpacing)
                {
                    traceColor = (olmMeasurement.SinglePulseTraces.Count == 1 ?
                        Color.Black : GetTraceColorForOtdrGraph(measurement, singlePulseTrace, false));
                }
                else
                {
                    traceColor = showConsolidatedGraph ?
                        GetTraceColorForOtdrGraph(measurement, singlePulseTrace, true) :
                        (olmMeasurement.SinglePulseTraces.Count == 1 ?
                        Color.Black : GetTraceColorForOtdrGraph(measurement, singlePulseTrace, false));
                }
                DrawOtdrGraph((measurements, zoomOption, eventTable, displayMarkersForReport, showConsolidatedGraph, trcxYSpacing, measurement), traceColor, singlePulseTrace, measurementCount);
                measurementCount++;
            }
        }

        /// <summary>
        /// When multiColor is on, index 0 is black, 1 red, 2 green, and 3 or higher silver; for
        /// example the fifth measurement, index 4, is silver. When it is off, the passed colour is
        /// returned unchanged.
        /// </summary>
        private static Color GetTraceColor(bool multiColor, Color traceColor, int measurementCount)
        {
            if (multiColor)
            {
                // Silver is the fallback for indexes above 2; the checks below replace it for 0, 1
                // and 2.
                traceColor = Color.Silver;
                if (measurementCount == 0)
                {
                    traceColor = Color.Black;
                }
                if (measurementCount == 1)
                {
                    traceColor = Color.Red;
                }
                if (measurementCount == 2)
                {
                    traceColor = Color.Green;
                }
            }
            return traceColor;
        }

        /// <summary>
        /// Draws the same single pulse trace once for each measurement in the list, coloured by
        /// list index, with y spacing off. It then runs the same final graph setup as DrawTrace.
        /// </summary>
        internal void DrawSinglePulseTrace((List<IMeasurement> measurements, SinglePulseTrace singleTrace, bool multiColor, bool displayMarkersForReport) traceProperties, Ralsanex.FastReporter.Otdr.Interfaces.ZoomOptions zoomOption, EventTable eventTable, bool showConsolidatedGraph = false)
        {
            graph.AfterDraw += new PaintChartEventHandler(this.graph_AfterDraw);
            this.graph.Width = 750;
            this.graph.Height = 271;

            int measurementCount = 0;
            foreach (var measurement in traceProperties.measurements)
            {
                Color traceColor = Color.Black;
                traceColor = GetTraceColor(traceProperties.multiColor, traceColor, measurementCount);
                // Only the measurement changes from call to call; singleTrace and its samples are
                // the same each time.
                DrawOtdrGraph((traceProperties.measurements, zoomOption, eventTable, traceProperties.displayMarkersForReport, showConsolidatedGraph, false, measurement), traceColor, traceProperties.singleTrace, measurementCount);
                measurementCount++;
            }
            PerformGraphOperations(traceProperties.measurements, traceProperties.multiColor, showConsolidatedGraph);
        }

        /// <summary>
        /// Final setup after all series are drawn. In consolidated mode the main measurement is
        /// drawn again first, then the axes are set, the legend is configured, and headroom is
        /// added to the vertical axis.
        /// </summary>
        private void PerformGraphOperations(List<IMeasurement> measurements, bool multiColor, bool showConsolidatedGraph)
        {
            if (showConsolidatedGraph)
            {
                var mainMeasurement = MeasurementManagementModel.CreateInstance().MainMeasurement;
                DrawMainMeasurement(mainMeasurement.TraceMeasurement, mainMeasurement.Wavelength, true);
            }

            // Runs after every series, including the consolidated main trace, has been added.
            OtdrGraphUtilities.SetAxis(graph, applicationUnit);
            if (multiColor)
            {
                OtdrGraphUtilities.SetGraphPropertiesForMulticolor(graph);
            }
            else
            {
                // The legend is hidden for single-colour graphs, even though DrawOtdrGraph marks
                // each line for the legend.
                this.graph.Legend.Visible = false;
            }

            if (showConsolidatedGraph)
            {
                // Comes after SetAxis and raises the left axis maximum by 5 per measurement; for
                // example, 4 measurements add 20 on top of whatever SetAxis set.
                graph.Chart.Axes.Left.Maximum += measurements.Count * 5;
            }
        }

        /// <summary>
        /// Draw Trace for a Single Direction OTDR
        /// </summary> 
        private void DrawOtdrGraph((List<IMeasurement> measurements, Ralsanex.FastReporter.Otdr.Interfaces.ZoomOptions zoomOption,
            EventTable eventTable, bool displayMarkersForReport, bool showConsolidatedGraph, bool trcxYSpacing, IMeasurement measurement) graphPropertiesTuple,
            Color traceColor, SinglePulseTrace singleTrace, int measurementCount)
        {
            // The trace is drawn with its full sample array and AB given for both directions.
            DrawSingleTrace(graphPropertiesTuple.zoomOption, graphPropertiesTuple.measurement, traceColor, singleTrace, singleTrace.Samples, MeasurementDirection.AB, MeasurementDirection.AB);
            string wavelength = OtdrFileProcessing.FormatWavelength(singleTrace);
            // Only the first line for a given measurement and wavelength is recorded, and the last
            // entry of SeriesCollection is taken as this trace's line.
            if (!measurementsWithLine.Contains(graphPropertiesTuple.measurement, wavelength))
            {
                measurementsWithLine.AddFastLine(graphPropertiesTuple.measurement, wavelength, SeriesCollection[SeriesCollection.Count - 1]);
            }
            // Overwritten on every call, so after a loop mainTraceId holds the index of the last
            // drawn series, whatever its colour.
            mainTraceId = SeriesCollection.Count - 1;
            var fastLine = (FastLineCustom)SeriesCollection[mainTraceId];
            // The series title is the wavelength in nanometres, formatted with the current
            // culture, followed by " nm".
            fastLine.Title = (Math.Pow(10, 9) *
                              singleTrace.Wavelength).ToString(CultureInfo.CurrentCulture) + " nm";
            // Black marks the trace treated as main. Only a black trace gets event marks, spans,
            // inject level and markers; silver, red and green traces get just the line and the
            // legend flag.
            if (traceColor == Color.Black)
            {
                // The -1 defaults give the locals a value on the non-AXS path; on the AXS path
                // GetEventMarksForAxs sets both through its out parameters before DrawSpans reads
                // them.
                double startIndicePosition = -Constants.ONE;
                double indicePositionMeter = -Constants.ONE;
                if (graphPropertiesTuple.measurement is AxsMeasurement)
                {
                    if (traceColor == Color.Black)
                    {
                        GetEventMarksForAxs(graphPropertiesTuple.measurement, fastLine, out startIndicePosition, out indicePositionMeter);
                    }
                }
                else
                {
                    // Non-AXS traces take event marks from the trace's own event table. The
                    // caller's event table, the visual-clue setting and the full measurement list
                    // are passed along with it.
                    EventInformation.GetEventMarksForSingleDirectionalTrace(singleTrace.EventTable,
                    graphPropertiesTuple.measurement.Direction,
                    fastLine,
                    ServiceRepository.ApplicationSetting.ShowVisualClue, true,
                    graphPropertiesTuple.eventTable, graphPropertiesTuple.measurements);
                }

                if (graphPropertiesTuple.measurement is AxsMeasurement)
                {
                    if (traceColor == Color.Black)
                    {
                        OtdrGraphUtilities.DrawSpans(fastLine, startIndicePosition, indicePositionMeter);
                    }
                }
                else if (traceColor == Color.Black)
                {
                    DrawSpans(singleTrace, fastLine);
                }
                // The inject level is drawn with AB_BA, even though the trace was drawn as AB.
                DrawInjectLevel(graphPropertiesTuple.measurement, wavelength, MeasurementDirection.AB_BA);
                // Markers need both the plugin's Markers setting and the caller's report flag; AXS
                // measurements always pass false here.
                if ((OtdrFileProcessing.OtdrPlugSettings.Markers) && (graphPropertiesTuple.displayMarkersForReport))
                {
                    DrawMarkers(graphPropertiesTuple.measurement, wavelength);
                    showMarkersOnReport(graphPropertiesTuple.measurement);
                }
            }
            // The y offset is applied to every trace, whatever its colour, using the index passed
            // in.
            if (graphPropertiesTuple.trcxYSpacing)
            {
                AddYScalingOffset(measurementCount, fastLine);
            }
            fastLine.ShowInLegend = true;
        }

        /// <summary>
        /// Sets up axis limits for a report graph and then draws the trace. The samples are thinned
        /// by a factor that keeps about 721 points, and the x range is built from the sample
        /// spacing, the span length and the OutsideSpan setting.
        /// </summary>
        private void CreateGraphforReport(Trace trace, double[] samples, Color traceColor, MeasurementDirection measurementDirection)
        {
            var attributesOfTrace = new TraceMeasurements();
            var singlePulseTrace = (SinglePulseTrace)trace;
            attributesOfTrace.Trace = singlePulseTrace;
            var traceLength = OtdrGraphUtilities.GetTraceLength(singlePulseTrace, samples, this.applicationUnit);
            //graph resolution
            double resolution = singlePulseTrace.ConvertSampleIndexToPosition(Constants.ONE) - singlePulseTrace.ConvertSampleIndexToPosition(Constants.ZERO);
            sampleCount = samples.Length;
            // Integer division gives the thinning step, for example 10000 samples give a step of
            // 13. Fewer than 721 samples give 0, which is raised to 1 below so every sample is
            // kept.
            int factor = samples.Length / 721;
            if (factor == 0)
            {
                factor = 1;
            }
            double[] tempSamples = GetSamples(samples, factor);

            // An unset unit is taken from the application setting and kept in the field for later
            // calls.
            if (this.applicationUnit == Unit.None)
            {
                //if unit not define read from Application setting
                this.applicationUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
            }
            // distanceUnit is the number of metres in one application unit; dividing a metre value
            // by it converts that value to display units.
            double distanceUnit = OtdrBaseFileProcessing.TransformValueToMeters(Constants.ONE, applicationUnit);
            // The x margin is 2.5% of the span length in display units. For example, a 20000 m
            // span with a distanceUnit of 1000 gives 0.5. A NaN span gives 0, and a zero margin
            // then falls back to 2.5% of the trace length.
            if (double.IsNaN(trace.SpansLength))
            {
                marginX = Constants.ZERO;
            }
            else if (double.IsNaN(singlePulseTrace.SpansLength) || (singlePulseTrace.SpansLength == 0.0))
            {
                marginX = (trace.SpansLength * 0.025 / distanceUnit);
            }
            else
            {
                marginX = (singlePulseTrace.SpansLength * 0.025 / distanceUnit);
            }
            if (marginX == Constants.ZERO)
            {
                marginX = (traceLength * 0.025);
            }

            double startUpstreamPoint = double.NaN;
            double startDownstreamPoint = double.NaN;
            double startXPosition = double.NaN;
            // For AB, the upstream start is the first point's offset taken as negative, or 0
            // without a span start event. The downstream end runs either from the first point to
            // the last sample (OutsideSpan) or to the last point found with the thinning factor,
            // with the margin added.
            if (measurementDirection == MeasurementDirection.AB)
            {
                if (singlePulseTrace.EventTable.SpanStartEvent != null)
                {
                    startUpstreamPoint = -OtdrGraphUtilities.GetFirstPoint(singlePulseTrace) * (resolution / distanceUnit);
                }
                else
                {
                    startUpstreamPoint = Constants.ZERO;
                }
                if (OtdrFileProcessing.OtdrPlugSettings.OutsideSpan)
                {
                    startDownstreamPoint = (samples.Length - OtdrGraphUtilities.GetFirstPoint(singlePulseTrace)) * (resolution / distanceUnit) + marginX;
                }
                else
                {
                    startDownstreamPoint = (OtdrGraphUtilities.GetLastPoint(singlePulseTrace, factor) * (resolution / distanceUnit) + startUpstreamPoint + marginX);
                }
            }
            else
            {
                // For the other direction, positions are measured back from the trace length.
                // OutsideSpan, or a span length of zero or less, uses all samples from the first
                // point onward; otherwise the range stops at the last point.
                startXPosition = (OtdrGraphUtilities.GetLastPoint(singlePulseTrace, factor) * (resolution / distanceUnit) - traceLength);
                if (OtdrFileProcessing.OtdrPlugSettings.OutsideSpan || (singlePulseTrace.SpansLength <= Constants.ZERO))
                {
                    startUpstreamPoint = startXPosition;
                    startDownstreamPoint = startXPosition + (samples.Length - OtdrGraphUtilities.GetFirstPoint(singlePulseTrace)) * (resolution / distanceUnit) + marginX;
                }
                else
                {
                    startUpstreamPoint = startXPosition + (traceLength - OtdrGraphUtilities.GetLastPoint(singlePulseTrace, factor) * (resolution / distanceUnit));
                    startDownstreamPoint = (startXPosition + OtdrGraphUtilities.GetLastPoint(singlePulseTrace, factor) * (resolution / distanceUnit) + marginX);
                }
            }

            // The y minimum comes from the thinned samples, so a value dropped by thinning cannot
            // set the limit.
            double minimum = GetMin(tempSamples);
            // With OutsideSpan on, the x axis starts one margin before the upstream start;
            // otherwise it starts one margin before zero.
            if (OtdrFileProcessing.OtdrPlugSettings.OutsideSpan)
            {
                SetMinimumForXAxis(startUpstreamPoint - marginX);
            }
            else
            {
                SetMinimumForXAxis(-marginX);
            }
            SetMinimumForYAxis(minimum);
            // The y maximum is also taken from the thinned samples, unlike the single-direction
            // view, which uses all samples.
            double maximum = OtdrGraphUtilities.GetMax(tempSamples);
            SetMaximumforXAxis(startDownstreamPoint);
            SetMaximumforYAxis(maximum);

            // GenerateGraph runs only after all four axis limits are set.
            GenerateGraph(singlePulseTrace, traceColor, measurementDirection);
            tempSamples = null;
        }

        /// <summary>
        /// Sets up axis limits for the interactive single-direction view and then draws the trace.
        /// The zoom factor is taken from the current bottom axis range before that range is
        /// replaced, and the samples are thinned by the sampleRange field rather than a fixed
        /// count.
        /// </summary>
        private void CreateGraphForSingleDirection(Trace trace, double[] samples, Color traceColor, MeasurementDirection measurementDirection, bool draw)
        {
            var singlePulseTrace = (SinglePulseTrace)trace;
            var traceLength = OtdrGraphUtilities.GetTraceLength(singlePulseTrace, samples, this.applicationUnit);
            // Reads the bottom axis minimum and maximum as they stand, before the limits below
            // change them.
            ComputeZoomFactor(graph.Chart.Axes.Bottom.Minimum, graph.Chart.Axes.Bottom.Maximum, traceLength);
            sampleCount = samples.Length;
            // sampleCount is stored before ComputeSamplesRange is called, and sampleRange is read
            // only after that call, as the step for GetSamples.
            ComputeSamplesRange();
            double resolution = singlePulseTrace.ConvertSampleIndexToPosition(1) - singlePulseTrace.ConvertSampleIndexToPosition(0);
            // The zero guard runs after ComputeSamplesRange, so it affects only the later
            // GetLastPoint calls, which receive sampleCount.
            if (sampleCount == 0)
            {
                sampleCount = 1;
            }
            double[] tempSamples = GetSamples(samples, sampleRange);
            double distanceUnit = 0;
            if (applicationUnit == Unit.None)
            {
                //if unit not define read from Application setting
                applicationUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
            }
            distanceUnit = OtdrBaseFileProcessing.TransformValueToMeters(Constants.ONE, applicationUnit);

            // The margin rule is the same as in the report path: 2.5% of the span length in
            // display units, falling back to 2.5% of the trace length when the result is zero.
            if (double.IsNaN(trace.SpansLength))
            {
                marginX = Constants.ZERO;
            }
            else if (double.IsNaN(singlePulseTrace.SpansLength) || (singlePulseTrace.SpansLength == 0.0))
            {
                marginX = (trace.SpansLength * 0.025 / distanceUnit);
            }
            else
            {
                marginX = (singlePulseTrace.SpansLength * 0.025 / distanceUnit);
            }

            if (marginX == Constants.ZERO)
            {
                marginX = (traceLength * 0.025);
            }

            double startUpstreamPoint;
            double startDownstreamPoint;

            if (measurementDirection == MeasurementDirection.AB)
            {
                // Without a span start event, the upstream start is the real position of sample 0
                // in display units, not zero as in the report path.
                startUpstreamPoint = singlePulseTrace.EventTable.SpanStartEvent != null  ? -OtdrGraphUtilities.GetFirstPoint(singlePulseTrace) * (resolution / distanceUnit) : singlePulseTrace.ConvertSampleIndexToPosition(0) / distanceUnit;
                startDownstreamPoint = GetMaxValue(singlePulseTrace, samples, resolution, distanceUnit, startUpstreamPoint);
            }
            else
            {
                // The reverse-direction limits match the report path, except that GetLastPoint
                // receives sampleCount instead of a thinning factor.
                double startXPosition = (OtdrGraphUtilities.GetLastPoint(singlePulseTrace, sampleCount) * (resolution / distanceUnit)) - traceLength;
                if (OtdrFileProcessing.OtdrPlugSettings.OutsideSpan || (singlePulseTrace.SpansLength <= Constants.ZERO))
                {
                    startUpstreamPoint = startXPosition;
                    startDownstreamPoint = startXPosition + (samples.Length - OtdrGraphUtilities.GetFirstPoint(singlePulseTrace)) * (resolution / distanceUnit) + marginX;
                }
                else
                {
                    startUpstreamPoint = startXPosition + (traceLength - OtdrGraphUtilities.GetLastPoint(singlePulseTrace, sampleCount) * (resolution / distanceUnit));
                    startDownstreamPoint = (startXPosition + OtdrGraphUtilities.GetLastPoint(singlePulseTrace, sampleCount) * (resolution / distanceUnit) + marginX);
                }
            }
            // The y minimum uses the thinned samples, while the maximum below uses the full sample
            // array.
            var requiredMinimum = GetMin(tempSamples);
            if (OtdrFileProcessing.OtdrPlugSettings.OutsideSpan)
            {
                SetMinimumForXAxis(startUpstreamPoint - marginX);
            }
            else
            {
                SetMinimumForXAxis(-marginX);
            }
            SetMinimumForYAxis(requiredMinimum);
            double maximum = OtdrGraphUtilities.GetMax(samples);
            SetMaximumforXAxis(startDownstreamPoint);
            SetMaximumforYAxis(maximum);
            GenerateGraph(singlePulseTrace, traceColor, measurementDirection);
            // Runs after the axis limits are set and the graph is generated.
            SetMinDistanceBetween2Markers();
        }

        /// <summary>
        /// Gives the x-axis end for an AB trace. With OutsideSpan off, it is the last point's
        /// distance plus minValue plus the margin. With OutsideSpan on and a span start event, it
        /// is the distance from the first point to the last sample plus the margin. Otherwise that
        /// distance is offset by sample 0's position and gets no margin.
        /// </summary>
        private double GetMaxValue(SinglePulseTrace singleTrace, double[] samples, double resolution, double distanceUnit, double minValue)
        {
            if (!OtdrFileProcessing.OtdrPlugSettings.OutsideSpan)
            {
                return (OtdrGraphUtilities.GetLastPoint(singleTrace, sampleCount) * (resolution / distanceUnit)) + minValue + marginX;
            }

            if (singleTrace.EventTable.SpanStartEvent != null)
            {
                return (samples.Length - OtdrGraphUtilities.GetFirstPoint(singleTrace)) * (resolution / distanceUnit) + marginX;
            }

            // Recomputed here the same way as the upstream start in the caller when there is no
            // span start event, so the end is shifted by the same offset.
            var startUpstreamPoint = singleTrace.ConvertSampleIndexToPosition(0) / distanceUnit;
            return (samples.Length - OtdrGraphUtilities.GetFirstPoint(singleTrace)) * (resolution / distanceUnit) + startUpstreamPoint;
        }
        #endregion

        #endregion
    }
}
