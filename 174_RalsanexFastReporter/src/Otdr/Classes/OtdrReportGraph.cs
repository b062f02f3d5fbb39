/*
 * Renders a single-pulse OTDR trace into a 1024 by 371 pixel chart with ScottPlot and keeps the
 * image for GetChartImage. DrawTrace takes the first measurement, and CreateGraphForReport reduces
 * its samples to about 721 averaged points with FixNoise. It plots these against distance in the
 * report's distance unit, then marks each physical event with a red vertical bar and the span
 * start and end with arrow markers. Event and span markers look up their height in the reduced
 * array by dividing a sample index by the same bucket size. The other drawing methods do nothing
 * here.
 */
using Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport;
using Ralsanex.FastReporter.OtdrPlug.Classes.Events;
using ScottPlot;
using SkiaSharp;
using System.Collections.Generic;
using System.Linq;
using SKImage = SkiaSharp.SKImage;

namespace Ralsanex.FastReporter.Otdr.Classes
{
    internal sealed class OtdrReportGraph : IOtdrReportGraph
    {
        /// <summary>
        /// Holds the last rendered chart and stays null until DrawTrace has drawn a single-pulse
        /// trace.
        /// </summary>
        private SKImage image;

        public void DrawBdrSingleDirectionalTrace(List<ContractLayer.IMeasurement> measurements, bool v, Interfaces.ZoomOptions zoomOption, EventTable entireEventTable, ContractLayer.Enums.MeasurementDirection direction)
        {
        }

        /// <summary>
        /// Only the first measurement is drawn, and the zoom, event-table and flag arguments do not
        /// change the drawing. A reader object that is not a single-pulse trace leaves the previous
        /// image in place.
        /// </summary>
        public void DrawTrace(List<ContractLayer.IMeasurement> measurements, bool v1, Interfaces.ZoomOptions zoomOption, EventTable entireEventTable, bool v2, bool v3, bool showConsolidatedGraph = false, bool trcxYSpacing = false)
        {
            if (!(measurements[0].MeasurementReaderObject is Ralsanex.Otdr.SinglePulseTrace singlePulseTrace))
            {
                return;
            }

            CreateGraphForReport(singlePulseTrace);
        }

        public void DrawSinglePulseTrace((List<ContractLayer.IMeasurement>, Ralsanex.Otdr.SinglePulseTrace, bool, bool, bool) traceProperties, Interfaces.ZoomOptions zoomOption, EventTable entireEventTable, bool showYScaling = false)
        {
        }

        private void CreateGraphForReport(Ralsanex.Otdr.SinglePulseTrace trace)
        {
            ScottPlot.Plot plot = new Plot();

            var distanceUnit = OtdrBaseFileProcessing.TransformValueToMeters(1, OtdrPlug.ServiceRepository.ReportSettings.DistanceUnit);

            //+/- 360 is 720 divisions per graph screen, adjusted to pixels later.
            var range = ((trace.Samples.Length / 721));
            // Traces shorter than 721 samples give a bucket size of 0, which is raised to 1 so
            // every sample is plotted. For example, 72,100 samples give buckets of 100 and 721
            // points.
            if (range == 0)
            {
                range = 1;
            }
            var samples = FixNoise(trace, trace.Samples, range, distanceUnit);
            var x = samples.Item1;
            var y = samples.Item2;
            plot.Add.Scatter(x, y, color: Colors.Black).MarkerStyle = MarkerStyle.None;
            plot.Axes.Bottom.Label.Text = OtdrPlug.ServiceRepository.ReportSettings.DistanceUnit.ToString();
            plot.Axes.Left.Label.Text = "dB";

            FontStyle fontStyle = new FontStyle() { Name = "Open Sans", Bold = false };

            plot.Axes.Bottom.Label.FontName = fontStyle.Name; plot.Axes.Bottom.Label.Bold = fontStyle.Bold;
            plot.Axes.Left.Label.FontName = fontStyle.Name; plot.Axes.Left.Label.Bold = fontStyle.Bold;

            // The x axis is fitted to the data before the spans are drawn, because DrawSpans sizes
            // its markers from this axis width.
            plot.Axes.Bottom.Min = x.Min();
            plot.Axes.Bottom.Max = x.Max();
            AddEvents(plot, trace, range, y);
            DrawSpans(trace, plot, y, range);
            image = SKImage.FromEncodedData(plot.GetImageBytes(1024, 371));
        }

        private static void AddEvents(Plot plot, Ralsanex.Otdr.SinglePulseTrace trace, int sampleCount, double[] samplesWithoutNoise)
        {
            foreach (var eventToAdd in trace.EventTable)
            {
                if (eventToAdd is Ralsanex.Otdr.PhysicalEvent evt)
                {
                    var x = OtdrBaseFileProcessing.TransformValueByMeters(evt.Position, OtdrPlug.ServiceRepository.ReportSettings.DistanceUnit);
                    // Dividing the sample index by the bucket size gives the averaged point that
                    // holds the event, so the bar is centred on the plotted curve.
                    var y = samplesWithoutNoise[trace.ConvertPositionToSampleIndex(evt.Position) / sampleCount];
                    DrawVerticalLine(plot, x, y);
                }
            }
        }

        /// <summary>
        /// Drawn as a fill between y-2 and y+2 at a single x value, which gives a red bar 4 dB
        /// tall.
        /// </summary>
        private static void DrawVerticalLine(Plot plot, double x, double y)
        {
            var x1 = new[] { x };
            double[] y1 = { y + 2 };
            double[] y2 = { y - 2 };
            plot.Add.FillY(x1.ToArray(), y1, y2).LineStyle.Color = Colors.Red;
        }

        private static void DrawHorizontalLine(Plot plot, double x, double y, double width)
        {
            double[] x1 = { x, x + width };
            double[] y1 = { y, y };
            plot.Add.FillY(x1.ToArray(), y1, y1).LineStyle.Color = Colors.Red;
        }

        /// <summary>
        /// The fill narrows from 1 dB tall at x to a point at x plus or minus width. This forms an
        /// arrowhead pointing right, or left when isLeftward is set.
        /// </summary>
        private static void DrawTriangle(Plot plot, double x, double y, double width, bool isLeftward = false)
        {
            var x2 = isLeftward ? x - width : x + width;
            double[] x1 = { x, x2 };
            double[] y1 = { y - 0.5, y };
            double[] y2 = { y + 0.5, y };
            ScottPlot.Plottables.FillY arrow = plot.Add.FillY(x1.ToArray(), y1, y2);
            arrow.LineStyle.Color = Colors.Red;
            arrow.FillStyle.Color = Colors.Red;
        }

        private static void DrawSpans(Ralsanex.Otdr.SinglePulseTrace trace, Plot plot, double[] noiseSuppressedSamples, int sampleCount)
        {
            // Each marker arm is 0.5 % of the x-axis span; for example, an axis covering 50 units
            // gives arms of 0.25.
            var offset = 0.5 * plot.Axes.Bottom.Width / 100;

            // The start marker gets arms and arrowheads pointing right at both ends of its bar,
            // and the end marker gets mirrored ones pointing left, so the pair encloses the span.
            if (trace.EventTable.SpanStartEvent != null)
            {
                var x = OtdrBaseFileProcessing.TransformValueByMeters(trace.EventTable.SpanStartEvent.Position, OtdrPlug.ServiceRepository.ReportSettings.DistanceUnit);
                var y = noiseSuppressedSamples[trace.ConvertPositionToSampleIndex(trace.EventTable.SpanStartEvent.Position) / sampleCount];
                DrawVerticalLine(plot, x, y);
                DrawHorizontalLine(plot, x, y + 2, offset);
                DrawHorizontalLine(plot, x, y - 2, offset);
                DrawTriangle(plot, x + offset, y + 2, offset);
                DrawTriangle(plot, x + offset, y - 2, offset);
            }
            if (trace.EventTable.SpanEndEvent != null)
            {
                var x = OtdrBaseFileProcessing.TransformValueByMeters(trace.EventTable.SpanEndEvent.Position, OtdrPlug.ServiceRepository.ReportSettings.DistanceUnit);
                var y = noiseSuppressedSamples[trace.ConvertPositionToSampleIndex(trace.EventTable.SpanEndEvent.Position) / sampleCount];
                DrawVerticalLine(plot, x, y);
                DrawHorizontalLine(plot, x - offset, y + 2, offset);
                DrawHorizontalLine(plot, x - offset, y - 2, offset);
                DrawTriangle(plot, x - offset, y + 2, offset, true);
                DrawTriangle(plot, x - offset, y - 2, offset, true);
            }
        }

        /// <summary>
        /// Averages each run of range samples into one point. Zero samples add nothing to the sum
        /// but still count in the divisor. A bucket becomes 0 as soon as, before a further sample
        /// is read, the zeros counted exceed half the bucket size.
        /// </summary>
        private static (double[], double[]) FixNoise(Ralsanex.Otdr.SinglePulseTrace trace, double[] samples, int range, double distanceUnit)
        {
            if (range == 0)
            {
                range = 1;
            }
            // Rounding up gives a partial final bucket its own point; for example, 1,050 samples
            // with range 100 give 11 points.
            var ySamples = new double[(samples.Length + range - 1) / range];
            var xPosition = new double[ySamples.Length];

            for (var i = 0; i < ySamples.Length; i++)
            {
                double sample = 0;
                var m = 0;
                var zeroCount = 0;

                for (; m < range; m++)
                {
                    // The final bucket can be short. With m samples read, it is zeroed if more
                    // than m/2 were zero; otherwise the sum is scaled by range/m so the division
                    // below yields their mean. For example, 40 samples summing to 400 with range
                    // 100 become 1000, then 10.
                    if (range * i + m == samples.Length)
                    {
                        if (zeroCount > m / 2)
                        {
                            sample = 0;
                        }
                        else
                        {
                            sample = sample / m * range;
                        }
                        break;
                    }

                    if (zeroCount > range / 2)
                    {
                        sample = 0;
                        break;
                    }

                    var currentSample = samples[range * i + m];

                    if (currentSample == 0)
                    {
                        zeroCount++;
                    }
                    else
                    {
                        sample += currentSample;
                    }
                }
                ySamples[i] = sample / range;
                // Each point sits at the position of its bucket's middle sample, divided by
                // distanceUnit, which is the TransformValueToMeters result for 1 in the report
                // unit.
                xPosition[i] = trace.ConvertSampleIndexToPosition(range * i + (range / 2)) / distanceUnit;
            }

            return (xPosition, ySamples);
        }

        public SKImage GetChartImage()
        {
            return image;
        }
    }
}
