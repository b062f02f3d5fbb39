/*
 * Supplies stateless helpers for the OTDR graph. They find a measurement's row in a table, mark
 * span limits on a line series, set up the legend and both axes, and derive a trace's length and
 * start and end indexes. They also render the chart to a bitmap with markers and a border. SetAxis
 * is the single entry point for axis setup and sets up the bottom axis, then the left axis.
 */
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Windows.Forms.Graph;

namespace Ralsanex.FastReporter.OtdrOlm.UI.Classes
{
    public static class OtdrGraphUtilities
    {
        public static DataRow GetMeasurementRow(this DataTable table, IMeasurement measurement)
        {
            // The cell is typed object, so == compares references: only this exact measurement
            // instance matches, and null is returned when no row holds it.
            return table.Rows.Cast<DataRow>().FirstOrDefault(row => row["Measurement_Object"] == measurement);
        }

        public static void DrawSpans(FastLineCustom fastLine, double spanStart, double spanEnd)
        {
            fastLine.Spans.Color = System.Drawing.Color.Red;
            fastLine.Spans.Visible = true;
            // A negative value leaves that end of the span untouched, so either limit can be set
            // on its own.
            if (spanStart >= 0)
            {
                fastLine.Spans.SpanStartPosition = fastLine.NearestXValueLinear(spanStart);
                fastLine.Spans.SpanStartActive = true;
            }
            if (spanEnd >= 0)
            {
                fastLine.Spans.SpanEndPosition = fastLine.NearestXValueLinear(spanEnd);
                fastLine.Spans.SpanEndActive = true;
            }
        }

        public static void SetGraphPropertiesForMulticolor(this Graph graph)
        {
            // The legend lists series and is shown only when there are at least two to tell apart.
            if (graph.Series.Count > 1)
            {
                graph.Legend.Visible = true;
                graph.Legend.ResizeChart = false;
                graph.Legend.DividingLines.Visible = false;
                graph.Legend.Shadow.Visible = false;
                graph.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Series;
            }
            else
            {
                graph.Legend.Visible = false;
            }
        }

        public static void SetAxis(this Graph graph, Unit distanceUnit)
        {
            SetBottomAxis(graph, distanceUnit);
            SetLeftAxis(graph.Chart.Axes.Left);
        }

        private static void SetBottomAxis(Graph graph, Unit distanceUnit)
        {
            var axisBottom = graph.Chart.Axes.Bottom;
            axisBottom.Increment = 0.0005;
            var bottomAxisTitle = new Steema.TeeChart.AxisTitle();
            bottomAxisTitle.Text = distanceUnit.ToString();
            // The font size is scaled by the DPI factor and truncated to int; for example, size 8
            // at factor 1.5 becomes 12.
            bottomAxisTitle.Font.Size = (int)(bottomAxisTitle.Font.Size * Ralsanex.FastReporter.Common.UI.Controls.DpiSetter.DpiFactor);
            axisBottom.Title = bottomAxisTitle;
            axisBottom.Labels.ValueFormat = "###0.####";

            // The graph's own bottom-axis title is turned off, separate from the axis title set
            // above.
            graph.BottomAxisTitle.Active = false;

        }

        private static void SetLeftAxis(Steema.TeeChart.Axis leftAxes)
        {
            // With Automatic off, this axis no longer fits its range to the data on its own.
            leftAxes.Automatic = false;
            leftAxes.Increment = 0.02;
            var leftAxisTitle = new Steema.TeeChart.AxisTitle();
            leftAxisTitle.Caption = "dB";
            leftAxisTitle.Angle = 90;
            leftAxisTitle.Font.Size = (int)(leftAxisTitle.Font.Size * Ralsanex.FastReporter.Common.UI.Controls.DpiSetter.DpiFactor);
            leftAxes.Title = leftAxisTitle;
            leftAxes.Labels.CustomSize = 40;
            leftAxes.Labels.ValueFormat = "###0.00";

        }

        public static double GetTraceLength(SinglePulseTrace singlePulseTrace, double[] samples, Unit distanceUnit)
        {
            // The spacing of samples 0 and 1 is taken as the spacing for the whole trace.
            var sampleDistance = singlePulseTrace.ConvertSampleIndexToPosition(1) -
                                 singlePulseTrace.ConvertSampleIndexToPosition(0);
            var divider = OtdrBaseFileProcessing.TransformValueToMeters(1, distanceUnit);
            // For example, 1000 samples spaced 0.5 apart with a divider of 1000 give 1000 * 0.5 /
            // 1000 = 0.5.
            return samples.Length * sampleDistance / divider;
        }



        public static int GetFirstPoint(Ralsanex.Otdr.Trace singleTrace)
        {
            if (singleTrace.EventTable.SpanStartEvent != null)
            {
                // Returns cursor A's sample index of the span start event, and 0 when there is no
                // such event.
                return singleTrace.EventTable.SpanStartEvent.CursorAIndex;
            }

            return 0;
        }

        public static int GetLastPoint(Ralsanex.Otdr.Trace singleTrace, int sampleCount)
        {
            if (singleTrace.EventTable.SpanEndEvent != null)
            {
                return singleTrace.EventTable.SpanEndEvent.CursorAIndex;
            }

            // Without a span end event, this falls back to sampleCount, which is one past the last
            // valid index.
            return sampleCount;
        }

        public static double GetMax(double[] samples)
        {
            // An empty array returns double.MinValue, because the loop never runs.
            var maxVal = double.MinValue;
            foreach (var sample in samples)
            {
                if (sample > maxVal)
                {
                    maxVal = sample;
                }
            }
            return maxVal;
        }

        public static System.Drawing.Image GetChartImage(this Graph graph)
        {
            // This changes the graph's own panel setting, which stays in effect after the call.
            graph.Panel.BorderRound = 1;

            var bmp = graph.Bitmap;

            using (var g = System.Drawing.Graphics.FromImage(bmp))
            {
                // Markers are painted onto the same bitmap, so they appear in the returned image.
                graph.Markers.Draw(g);
                // The pen and brush are released once the border is drawn.
                using (var rectBorderBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black))
                using (var rectBorderPen = new System.Drawing.Pen(rectBorderBrush))
                {
                    // Subtracting 1 keeps the right and bottom edges inside the bitmap; for
                    // example, a 200x100 graph gets a rectangle from 0,0 that is 199 wide and 99
                    // high.
                    g.DrawRectangle(rectBorderPen, 0, 0, graph.Width - 1, graph.Height - 1);
                }
            }

            return bmp;
        }

    }
}
