extern alias C1Product;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Constants;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Services;

using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.Loopback;

using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;

using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.UI.Classes;

using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes.Annotations;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using Ralsanex.FastReporter.OtdrPlug.ServiceHandling;

using Ralsanex.FastReporter.ProductManagement.ApplicationOptions.Options;
using Ralsanex.FastReporter.ProductManagement.EventLogAndErrorHandling;

using Ralsanex.FastReporter.ReportTemplates.ContractLayer;

using Ralsanex.Kernos;

using Ralsanex.Olm;

using Ralsanex.Otdr;
using static Ralsanex.Otdr.FileConverter;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Windows.Forms.Graph;

using Steema.TeeChart.Styles;

using Axes = Steema.TeeChart.Axes;
using Convert = Ralsanex.Kernos.Convert;


namespace Ralsanex.FastReporter.OtdrPlug.UI
{
	internal partial class OtdrSingleDirectionGraph : UserControl, IEditFeatures, IGraphFeatureService, IOtdrGraph, IGraph
	{
        /// <summary>
        /// Draws one measurement and leaves mainTraceId on the last series added, which is the line
        /// that receives the final event marks and spans. Measurement types other than "OTDR" and
        /// "BDR" draw nothing but still get report markers and axis formatting at the end.
        /// </summary>
        public void DrawrSingleDirectionalTrace(IMeasurement measurement)
        {
			var measurementName = measurement.TestFile.FileName + measurement.MeasurementWindowInfo.MeasurementId.DisplayValue;
            
            // The size is set before any series is added, so every report image rendered later
            // through GetChartImage has the same pixel dimensions.
            graph.Width = 750;
	        graph.Height = 271;
            
            // The reader object is cast to SinglePulseTrace, so an "OTDR" measurement backed by
            // any other reader type throws InvalidCastException here.
            if (measurement.MeasurementType == "OTDR")
            {
                var traceMeasurements = new TraceMeasurements((SinglePulseTrace)measurement.MeasurementReaderObject);
                var singlePulseTrace = (SinglePulseTrace)measurement.MeasurementReaderObject;
                var samples = singlePulseTrace.Samples;

                // A stored zoom window that is not the 100 percent view fixes both axes before
                // drawing, with X limits converted from meters to applicationUnit. Otherwise the
                // axes are fitted after drawing to the accumulated extremes.
                if ((otdrSingleDirectionGraph != null) && !otdrSingleDirectionGraph.Is100PercentGraph)
                {

                    graph.Axes.Left.SetMinMax(otdrSingleDirectionGraph.GraphMinimumY, otdrSingleDirectionGraph.GraphMaximumY);
                    graph.Axes.Bottom.SetMinMax(
                        OtdrBaseFileProcessing.TransformValueByMeters(otdrSingleDirectionGraph.GraphMinimumX, applicationUnit),
                        OtdrBaseFileProcessing.TransformValueByMeters(otdrSingleDirectionGraph.GraphMaximumX, applicationUnit));

                    CreateGraphForSingleDirection(singlePulseTrace, samples, Color.Black, MeasurementDirection.AB, true);
                }
                else
                {
                    CreateGraphforReport(singlePulseTrace, samples, Color.Black, MeasurementDirection.AB);
                    // Y starts at 0 and gets 2 units of headroom above the largest value seen, for
                    // example a maximum of 28 gives 0 to 30.
                    graph.Axes.Left.SetMinMax(0, graphYAxisMaxValue + 2);
                    graph.Axes.Bottom.SetMinMax(graphXAxisMinValue, graphXAxisMaxValue);
                }

                string wavelength = OtdrFileProcessing.FormatWavelength(singlePulseTrace);
                // The last series in the collection is the line just drawn, so the measurement and
                // its wavelength are linked to that line.
                measurementsWithLine.AddFastLine(measurement, wavelength, SeriesCollection[SeriesCollection.Count - 1]);     //adding each mesurement with reference to it's fast line

                // mainTraceId holds the index of the newest series, and later calls cast it to
                // FastLineCustom.
                mainTraceId = (SeriesCollection.Count - 1); //Assgin Id to series
                FastLineCustom t = (FastLineCustom)SeriesCollection[mainTraceId];

                // Event rows come from the shared EventGrid instance, whose DataSource is cast to
                // EventTable.
                var eventTable = (EventTable)EventGrid.CreateInstance().DataSource;
                EventInformation.GetEventMarksForSingleDirectionalTrace(singlePulseTrace.EventTable, measurement.Direction, t, false, false, eventTable, OtdrBaseFileProcessing.SelectedMeasurements);

                // DrawInjectLevel reads the last series in the collection, so it must run before
                // any further series is added.
                DrawSpans(singlePulseTrace, t);
                DrawInjectLevel(measurement, wavelength, MeasurementDirection.AB);

                // Markers are drawn only when the plug setting enables them.
                if (OtdrFileProcessing.OtdrPlugSettings.Markers)
                    DrawMarkers(measurement, wavelength);

            }
            else if (measurement.MeasurementType == "BDR")
            {
                // Both directions are cast to SinglePulseTrace. The B-to-A samples are copied into
                // a new array, so the later reversing and inversion never change the trace's own
                // Samples array.
                var bidirectionalTrace = (BidirectionalTrace)measurement.MeasurementReaderObject;
                var traceSamples = ((SinglePulseTrace)bidirectionalTrace.TraceAB).Samples;
                double[] revBidirSamples = new double[((SinglePulseTrace)bidirectionalTrace.TraceBA).Samples.Length];
                ((SinglePulseTrace)bidirectionalTrace.TraceBA).Samples.CopyTo(revBidirSamples, 0);

                //needed as only live trace shown whereas AKA BDR (Trace ABA/BAB)
                if (measurementManagement.MainMeasurement != null)
                {
                    // The direction comes from the main measurement, and None or Unknown falls
                    // back to AB. When there is no main measurement, the field keeps whatever
                    // value it already had.
                    direction = measurementManagement.MainMeasurement.TraceDirection;    //checks for user/default measurement

                    if (direction == MeasurementDirection.None || direction == MeasurementDirection.Unknown)
                        direction = MeasurementDirection.AB;
                }

                // In the AB view the B-to-A line is drawn first and the A-to-B line last. This
                // makes A-to-B the main trace that gets the final event marks and spans.
                if (direction == MeasurementDirection.AB)
                {
                    // B-to-A is blue here, or silver when the inverted B-to-A axis setting is on.
                    var colour = Color.Blue;

                    //added condition if trace is inverted AtoB direction was shown as samples remained uninverted and 
                    //plotted in BtoA Axis..
                    if (OtdrFileProcessing.OtdrPlugSettings.InvertBtoAdBAxis)
                    {
                        revBidirSamples = GetInvertedSamplesForTraceBToA(revBidirSamples);
                        colour = Color.Silver;
                    }
                    //reverse samples for direction
                    Array.Reverse(revBidirSamples);
                    if ((otdrSingleDirectionGraph != null) && !otdrSingleDirectionGraph.Is100PercentGraph)
                    {
                        graph.Axes.Left.SetMinMax(otdrSingleDirectionGraph.GraphMinimumY, otdrSingleDirectionGraph.GraphMaximumY);
                        graph.Axes.Bottom.SetMinMax(
                            OtdrBaseFileProcessing.TransformValueByMeters(otdrSingleDirectionGraph.GraphMinimumX, applicationUnit),
                            OtdrBaseFileProcessing.TransformValueByMeters(otdrSingleDirectionGraph.GraphMaximumX, applicationUnit));

                        CreateGraphForSingleDirection(bidirectionalTrace.TraceBA, revBidirSamples, colour, MeasurementDirection.BA, true);
                    }
                    else
                    {
                        CreateGraphforReport(bidirectionalTrace.TraceBA, revBidirSamples, colour, MeasurementDirection.BA);
                        graph.Axes.Left.SetMinMax(0, graphYAxisMaxValue + 2);
                        graph.Axes.Bottom.SetMinMax(graphXAxisMinValue, graphXAxisMaxValue);
                    }
                    // The list collects the B-to-A line now and the A-to-B line later, so that
                    // both lines are registered together for the one measurement.
                    var l = new List<Series> { SeriesCollection[SeriesCollection.Count - 1] };
                    mainTraceId = (SeriesCollection.Count - 1); //Assgin Id to series
                    FastLineCustom s = (FastLineCustom)SeriesCollection[mainTraceId];

                    EventInformation.GetEventMarksForBiDirectionalTrace(bidirectionalTrace.EventTable, MeasurementDirection.BA, bidirectionalTrace.TraceBA, false, s);

                    if (otdrSingleDirectionGraph != null && !otdrSingleDirectionGraph.Is100PercentGraph)
                    {
                        graph.Axes.Left.SetMinMax(otdrSingleDirectionGraph.GraphMinimumY, otdrSingleDirectionGraph.GraphMaximumY);
                        graph.Axes.Bottom.SetMinMax(
                            OtdrBaseFileProcessing.TransformValueByMeters(otdrSingleDirectionGraph.GraphMinimumX, applicationUnit), 
                            OtdrBaseFileProcessing.TransformValueByMeters(otdrSingleDirectionGraph.GraphMaximumX, applicationUnit));
                        
                        // The A-to-B line is drawn in black from the unmodified AB samples.
                        CreateGraphForSingleDirection(bidirectionalTrace.TraceAB, traceSamples, Color.Black, MeasurementDirection.AB, true);
                    }
                    else
                    {
                        CreateGraphforReport(bidirectionalTrace.TraceAB, traceSamples, Color.Black, MeasurementDirection.AB);
                        graph.Axes.Left.SetMinMax(0, graphYAxisMaxValue + 2);
                        graph.Axes.Bottom.SetMinMax(graphXAxisMinValue, graphXAxisMaxValue);
                    }
                    
                    l.Add(SeriesCollection[SeriesCollection.Count - 1]);

                    //To add trace BAB for fastline reference
                    measurementsWithLine.AddFastLine(measurement, string.Empty, l);

                    // After the A-to-B line is added, the main trace index moves to it, away from
                    // the B-to-A line recorded in s.
                    mainTraceId = (SeriesCollection.Count - 1); //Assgin Id to series

                    FastLineCustom t = (FastLineCustom)SeriesCollection[mainTraceId];

                    EventInformation.GetEventMarksForBiDirectionalTrace(bidirectionalTrace.EventTable, MeasurementDirection.AB,
                                                                        bidirectionalTrace.TraceAB, true, t);

                    if (bidirectionalTrace != null)
                        DrawSpans(bidirectionalTrace.TraceAB, t);
                }
                else if (direction == MeasurementDirection.BA)
                {
                    // In the BA view the A-to-B line is drawn first in red and the B-to-A line
                    // last, so B-to-A becomes the main trace. The B-to-A colour is black, or
                    // silver when inverted.
                    var colour = Color.Black;

                    //added condition if trace is inverted BtoA direction was shown as samples remained uninverted and 
                    //plotted in AtoB Axis..
                    if (OtdrFileProcessing.OtdrPlugSettings.InvertBtoAdBAxis)
                    {
                        revBidirSamples = GetInvertedSamplesForTraceBToA(revBidirSamples);
                        colour = Color.Silver;
                    }

                    if ((otdrSingleDirectionGraph != null) && !otdrSingleDirectionGraph.Is100PercentGraph)
                    {
                        graph.Axes.Left.SetMinMax(otdrSingleDirectionGraph.GraphMinimumY, otdrSingleDirectionGraph.GraphMaximumY);
                        graph.Axes.Bottom.SetMinMax(
                            OtdrBaseFileProcessing.TransformValueByMeters(otdrSingleDirectionGraph.GraphMinimumX, applicationUnit),
                            OtdrBaseFileProcessing.TransformValueByMeters(otdrSingleDirectionGraph.GraphMaximumX, applicationUnit));

                        CreateGraphForSingleDirection(bidirectionalTrace.TraceAB, traceSamples, Color.Red, MeasurementDirection.AB, true);
                    }
                    else
                    {
                        CreateGraphforReport(bidirectionalTrace.TraceAB, traceSamples, Color.Red, MeasurementDirection.AB);
                        graph.Axes.Left.SetMinMax(0, graphYAxisMaxValue + 2);
                        graph.Axes.Bottom.SetMinMax(graphXAxisMinValue, graphXAxisMaxValue);
                    }

                    mainTraceId = (SeriesCollection.Count - 1); //Assgin Id to series
                    FastLineCustom s = (FastLineCustom)SeriesCollection[mainTraceId];
                   
                    EventInformation.GetEventMarksForBiDirectionalTrace(bidirectionalTrace.EventTable, MeasurementDirection.AB, bidirectionalTrace.TraceAB, false, s);
                    
                    // The reversal happens only here, after the A-to-B line is drawn, and it
                    // applies to samples that may already have been inverted.
                    Array.Reverse(revBidirSamples);

					if ((otdrSingleDirectionGraph != null) && !otdrSingleDirectionGraph.Is100PercentGraph)
					{
					    graph.Axes.Left.SetMinMax(otdrSingleDirectionGraph.GraphMinimumY, otdrSingleDirectionGraph.GraphMaximumY);
					    graph.Axes.Bottom.SetMinMax(
					        OtdrBaseFileProcessing.TransformValueByMeters(otdrSingleDirectionGraph.GraphMinimumX, applicationUnit), 
                            OtdrBaseFileProcessing.TransformValueByMeters(otdrSingleDirectionGraph.GraphMaximumX, applicationUnit));
					    
                        CreateGraphForSingleDirection(bidirectionalTrace.TraceBA, revBidirSamples, colour, MeasurementDirection.BA, true);
					}
					else
					{
                        CreateGraphforReport(bidirectionalTrace.TraceBA, revBidirSamples, colour, MeasurementDirection.BA);
						graph.Axes.Left.SetMinMax(0, graphYAxisMaxValue + 2);
						graph.Axes.Bottom.SetMinMax(graphXAxisMinValue, graphXAxisMaxValue);
					}
                    mainTraceId = (SeriesCollection.Count - 1); //Assgin Id to series
                    FastLineCustom t = (FastLineCustom)SeriesCollection[mainTraceId];
   
                    // direction is BA in this branch, so the B-to-A marks are requested for the
                    // B-to-A line.
                    EventInformation.GetEventMarksForBiDirectionalTrace(bidirectionalTrace.EventTable, direction, bidirectionalTrace.TraceBA, true, t);

                    DrawSpans(bidirectionalTrace.TraceBA, t);
                }
            }


            // These two calls run for every measurement type, after all series exist.
            showMarkersOnReport(measurement);
            OtdrGraphUtilities.SetAxis(graph, applicationUnit);
        }
        /// <summary>
        /// Sets sampleRange, the block size used to thin the samples, by integer division. For
        /// example, 30000 samples over 750 display points gives 40. When the samples fit the
        /// display the size is 1, which also covers a sampleCount of 0 without dividing by zero.
        /// </summary>
        private void ComputeSamplesRange()
        {
            var displayPointCount = DisplayPointCount;

            if (sampleCount > displayPointCount)
                sampleRange = sampleCount / displayPointCount;
            else
                sampleRange = 1;
        }
        /// <summary>
        /// Number of points that can be shown: the controller width in pixels scaled by zoomFactor,
        /// capped at sampleCount and never below 1. For example, a width of 750 at zoom 4 gives
        /// 3000, which becomes 2000 when the trace has only 2000 samples.
        /// </summary>
        int DisplayPointCount
        {
            get
            {
                var width = (int)(ServiceRepository.HaViewControllerService.Width * zoomFactor);

                if (width >= sampleCount)
                    return sampleCount;
                else {
                    return width < 1 ? 1:width;
                }
            }
        }
        /// <summary>
        /// Ratio of the full trace length to the visible X span. For example, a 50 km trace viewed
        /// from 10 to 20 km gives 5. Equal bounds reset the factor to 1 instead of dividing by
        /// zero.
        /// </summary>
        protected void ComputeZoomFactor(double xMin, double xMax, double traceLength)
        {
            if (xMax == xMin)
            {
                zoomFactor = 1.0;
                return;
            }

            zoomFactor = traceLength / (xMax - xMin);
        }

        /// <summary>
        /// Returns the first single-pulse trace whose formatted wavelength matches exactly, or null
        /// when none match.
        /// </summary>
        private static SinglePulseTrace GetMainTrace(OlmMeasurement measurement, string wavelength)
        {
            return (from trace in measurement.SinglePulseTraces
                    where (OtdrFileProcessing.FormatWavelength(trace)).Equals(wavelength)
                    select trace).FirstOrDefault();
        }

        /// <summary>
        /// Sets up the injection-level band on the newest series from the trace's expected minimum
        /// and maximum. It does nothing when no trace is found or either bound is NaN or infinite.
        /// </summary>
        private void DrawInjectLevel(IMeasurement measurement, string wavelength, MeasurementDirection measurementDirection)
        {
            var traceMeasurements = GetTraceMeasurements(measurement, wavelength, measurementDirection);

            if (traceMeasurements.Trace == null)
                return;

            var injectLevelMax = traceMeasurements.GetMaximumExpectedInjectionLevel();
            var injectLevelMin = traceMeasurements.GetMinimumExpectedInjectionLevel();

            if (double.IsNaN(injectLevelMax) || double.IsNaN(injectLevelMin) || double.IsInfinity(injectLevelMax) || double.IsInfinity(injectLevelMin))
                return;
            
            // This is the newest series, so the band is attached to the line drawn immediately
            // before this call.
            var traceForMeasurement = (FastLineCustom)SeriesCollection[SeriesCollection.Count - 1];
            traceForMeasurement.InjectionLevel.Color = Color.Lime;
            traceForMeasurement.InjectionLevel.MaxValue = injectLevelMax;
            traceForMeasurement.InjectionLevel.MinValue = injectLevelMin;
            traceForMeasurement.InjectionLevel.Width = 10;

            // The band is hidden only when the left axis maximum is no greater than injectLevelMax
            // and injectLevelMin is at least that maximum.
            if (graph.Axes.Left.Maximum > injectLevelMax || injectLevelMin < graph.Axes.Left.Maximum)
                traceForMeasurement.InjectionLevel.Visible = true;
            else
                traceForMeasurement.InjectionLevel.Visible = false;
        }

        /// <summary>
        /// Wraps the trace matching the measurement type and direction in a new TraceMeasurements
        /// instance. A null measurement, an unknown type or a BDR direction other than AB or BA
        /// leaves Trace null, and callers check for that.
        /// </summary>
        private TraceMeasurements GetTraceMeasurements(IMeasurement measurement, string wavelength, MeasurementDirection measurementDirection)
        {
            Trace trace = null;
            var measurements = new TraceMeasurements();

            // The instance is newly created, so this returns early only for a null measurement
            // unless the constructor already sets Trace.
            if (measurements.Trace != null || measurement == null)
                return measurements;

            switch (measurement.MeasurementType)
            {
                case "OTDR":
                    // AXS measurements hold several traces in an OlmMeasurement, so the trace is
                    // picked by wavelength. Other measurements use the reader object directly as
                    // the trace.
                    trace = measurement is AxsMeasurement ? GetMainTrace((OlmMeasurement)measurement.MeasurementReaderObject, wavelength) : (Trace)measurement.MeasurementReaderObject;
                    
                    break;

                case "BDR":
                    var bidirectionalTrace = (BidirectionalTrace)measurement.MeasurementReaderObject;

                    switch (measurementDirection)
                    {
                        case MeasurementDirection.AB:
                            trace = bidirectionalTrace.TraceAB;
                            break;

                        case MeasurementDirection.BA:
                            trace = bidirectionalTrace.TraceBA;
                            break;

                        default:
                            trace = measurements.Trace;
                            break;
                    }

                    break;
            }

            // Casting a null trace is allowed and leaves Trace null.
            measurements.Trace = (SinglePulseTrace)trace;
            return measurements;
        }

        /// <summary>
        /// Keeps the largest Y value seen so far, with NaN meaning no value yet. For example, calls
        /// with 20, 35 and 30 leave 35.
        /// </summary>
        private void SetMaximumforYAxis(double maxYValue)
        {
            if (Double.IsNaN(graphYAxisMaxValue))
            {
                graphYAxisMaxValue = maxYValue;
            }
            else
            {
                if (graphYAxisMaxValue < maxYValue)
                    graphYAxisMaxValue = maxYValue;
            }
        }

        /// <summary>
        /// Same running maximum for the X axis: the first call stores its value, and later calls
        /// only raise it.
        /// </summary>
        private void SetMaximumforXAxis(double maxValue)
        {
            if (Double.IsNaN(graphXAxisMaxValue))
            {
                graphXAxisMaxValue = maxValue;
            }
            else
            {
                if (graphXAxisMaxValue < maxValue)
                    graphXAxisMaxValue = maxValue;
            }
        }

        /// <summary>
        /// Keeps the smallest Y value seen so far, with NaN meaning unset. For example, calls with
        /// 5, 2 and 4 leave 2.
        /// </summary>
        private void SetMinimumForYAxis(double minYValue)
        {
            if (Double.IsNaN(graphYAxisMinValue))
            {
                graphYAxisMinValue = minYValue;
            }
            else
            {
                if (graphYAxisMinValue > minYValue)
                    graphYAxisMinValue = minYValue;
            }
        }

        /// <summary>
        /// Same running minimum for the X axis, which the report-mode branches use as the left edge
        /// of the bottom axis.
        /// </summary>
        private void SetMinimumForXAxis(double minValue)
        {
            if (Double.IsNaN(graphXAxisMinValue))
            {
                graphXAxisMinValue = minValue;
            }
            else
            {
                if (graphXAxisMinValue > minValue)
                    graphXAxisMinValue = minValue;
            }
        }

        /// <summary>
        /// Used to return samples.
        /// </summary>
        /// <param name="traceSamples">Samples from trace</param>
        /// <returns>Samples</returns>
        protected virtual double[] GetSamples(double[] traceSamples, int sampleCount)
        {
            // The second argument is the block size for averaging, not a sample total. Derived
            // controls can override this to change how samples are reduced.
            return FixNoise(traceSamples, sampleCount);
        }

        protected virtual ushort[] GetSamples(ushort[] traceSamples, int sampleCount)
        {
            return FixNoise(traceSamples, sampleCount);
        }
        /// <summary>
        /// Fill the graph with data.
        /// </summary>
        /// <param name="singlePulseTrace">trace to use for generation</param>
        /// <param name="color">color for the graph</param>
        /// <param name="measurementDirection"> Measurement direction either form A to B or form B to A</param>
        private void GenerateGraph(SinglePulseTrace singlePulseTrace, Color color, MeasurementDirection measurementDirection)
        {
            var fastLine = new FastLineCustom();
            var lineSamplingFactor = 1024;

            // The raw samples are copied so that the reversing and inversion below leave the
            // trace's own RawSamples array unchanged.
            var rawSampleData = new ushort[singlePulseTrace.RawSamples.Length];
            singlePulseTrace.RawSamples.CopyTo(rawSampleData, 0);

            // Distance per sample is the speed of light times the sampling period times (100 -
            // helix factor), divided by 200 times the refractive index, where 200 is 2 for the
            // round trip times 100 for the percentage. For example, 10 ns, helix 0 and index 1.5
            // gives about 0.9993 m. Only the first fiber characteristic is used.
            var k = (2.99792458E+8 * singlePulseTrace.SamplingPeriod * (100 -
                                                                        singlePulseTrace.PhysicalFiberCharacteristics[0].
                                                                            HelixFactor)) /
                    (200 * singlePulseTrace.PhysicalFiberCharacteristics[0].Ior);

            double firstSampleOffset;
            if (measurementDirection == MeasurementDirection.BA)
            {
                // For B to A, the offset is the position of the span end event's cursor A minus
                // the position of the index one past the last sample. It is then forced to be zero
                // or negative.
                firstSampleOffset = singlePulseTrace.ConvertSampleIndexToPosition(
                    singlePulseTrace.EventTable.SpanEndEvent.CursorAIndex) -
                                    singlePulseTrace.ConvertSampleIndexToPosition(rawSampleData.Length);
                
                if (firstSampleOffset > 0)
                    firstSampleOffset = -firstSampleOffset;

                // Inversion reads from this second copy, and the result replaces rawSampleData
                // before it is reversed.
                var rawSampleDataBToAUninverted = new ushort[rawSampleData.Length];
                rawSampleData.CopyTo(rawSampleDataBToAUninverted, 0);

                if (OtdrFileProcessing.OtdrPlugSettings.InvertBtoAdBAxis)
                    rawSampleData = GetInvertedSamplesForTraceBToA(rawSampleDataBToAUninverted);

                Array.Reverse(rawSampleData);
            }
            else
            {
                firstSampleOffset = singlePulseTrace.ConvertSampleIndexToPosition(0);    //index starts from 0
            }

            // The factor is RawSamplesFactor rounded and held at 1 or more, so the 1024 set above
            // never reaches the line. For example, 0.4 becomes 1 and 2.6 becomes 3.
            lineSamplingFactor = Math.Max(1, (int)Math.Round(singlePulseTrace.RawSamplesFactor));

            fastLine.FlatNoise = false;
            // The step and offset are computed in meters and converted to the application unit
            // before the samples are added.
            fastLine.Add(rawSampleData, Convert.ToUnit(k, Unit.m, applicationUnit), Convert.ToUnit(firstSampleOffset, Unit.m, applicationUnit), lineSamplingFactor);

            graph.Graphics3D.SmoothingMode = SmoothingMode.None;
            fastLine.Color = color;
            
            SeriesCollection.Add(fastLine);

            // The colour is applied again through the collection entry after the series is added.
            SeriesCollection[SeriesCollection.Count - 1].Color = color;
        }

        /// <summary>
        /// Get the maximum value of a signed samples array.
        /// </summary>
        /// <param name="samples">Array of signed samples</param>
        /// <returns>Maximum value of a signed samples array</returns>
        private static ushort GetMax(ushort[] samples)
        {
            ushort max = 0;
            
            foreach (ushort tmp in samples)
            {
                if (tmp > max)
                    max = tmp;
            }

            return max;
        }

        /// <summary>
        /// Get the minimum value of a signed samples array.
        /// </summary>
        /// <param name="samples">Array of signed samples</param>
        /// <returns>Minimum value of a signed samples array</returns>
        double GetMin(double[] samples)
        {
            var min = double.MaxValue;

            foreach (var tmp in samples)
            {
                if (tmp < min)
                    min = tmp;
            }

            return min;
        }

        /// <summary>
        /// Used to compensate the noise in trace.
        /// </summary>
        /// <param name="samples">Samples from trace</param>
        /// <param name="range">Noise percentage</param>
        /// <returns>struct that stores samples</returns>
        private double[] FixNoise(double[] samples, int range)
        {
            if (range == 0)
            {
                range = 1;
            }

            var returnResult = new double[(samples.Length + range - 1) / range];

            double sum;
            double val;

            for (var h = 0; h < returnResult.Length; h++)
            {
                sum = 0;
                var countIncorrectValues = 0;

                for (var h2 = 0; h2 < range; h2++)
                {
                    // This is a partial last block. Scaling by range / h2 makes the final division
                    // yield sum / h2. For example, the trailing samples 10 and 20 with range 4
                    // give 30 / 2 * 4 = 60, and then 60 / 4 = 15.
                    if (range * h + h2 == samples.Length)
                    {
                        if (countIncorrectValues > (h2 / 2))
                        {
                            sum = 0;
                        }
                        else
                        {
                            sum = (sum / h2 * range);
                        }

                        break;
                    }

                    if (countIncorrectValues > (range / 2))
                    {
                        sum = 0;
                        break;
                    }

                    val = samples[range * h + h2];

                    if (val == 0)
                    {
                        countIncorrectValues++;
                        continue;
                    }

                    sum += val;
                }

                returnResult[h] = sum / range;
            }

            return returnResult;
        }

        /// <summary>
        /// Integer version of the block averaging above. It sums into a long, and every division
        /// truncates. For example, a partial sum of 31 over 2 samples with range 4 gives 15 * 4 =
        /// 60, and then 15.
        /// </summary>
        private ushort[] FixNoise(ushort[] samples, int range)
        {
            if (range == 0)
            {
                range = 1;
            }

            var returnResult = new ushort[(samples.Length + range - 1) / range];

            long sum;
            ushort val;

            for (ushort h = 0; h < returnResult.Length; h++)
            {
                sum = 0;
                ushort countIncorrectValues = 0;

                for (ushort h2 = 0; h2 < range; h2++)
                {
                    if (range * h + h2 == samples.Length)
                    {
                        if (countIncorrectValues > (h2 / 2))
                        {
                            sum = 0;
                        }
                        else
                        {
                            sum = sum / h2 * range;
                        }

                        break;
                    }

                    if (countIncorrectValues > (range / 2))
                    {
                        sum = 0;
                        break;
                    }

                    val = samples[range * h + h2];

                    if (val == 0)
                    {
                        countIncorrectValues++;
                        continue;
                    }

                    sum += val;
                }

                // The block average is truncated toward zero before being stored as ushort.
                ushort avgSum = (ushort)(sum / range);
                returnResult[h] = avgSum;
            }

            return returnResult;
        }
        /// <summary>
        /// Returns the resultant trace as an image.
        /// </summary>
        /// <returns></returns>
        public Image GetChartImage()
        {
            // Renders this control's graph, including every series drawn so far, as an image.
            return OtdrGraphUtilities.GetChartImage(this.graph);
            
        }
    }
}
