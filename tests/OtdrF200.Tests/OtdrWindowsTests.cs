using System.Collections.Generic;
using System.Drawing;
using Ralsanex.Otdr.Windows.Forms.Graph;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Xunit;

namespace OtdrF200.Tests
{
    /// <summary>
    /// 221: the graph of the analyser's graphic page: display range of the traces, zooms, marker
    /// steps under a lock mode, trace values under a marker.
    /// </summary>
    public class OtdrWindowsTests
    {
        /// <summary>A trace of n samples (dB x 1024) every step km from 0, falling 0.02 dB per sample from 30 dB.</summary>
        private static FastLineCustom Trace(Graph graph, int n, double step)
        {
            ushort[] samples = new ushort[n];
            for (int i = 0; i < n; i++)
            {
                samples[i] = (ushort)((30 - 0.02 * i) * 1024);
            }

            FastLineCustom trace = new FastLineCustom();
            graph.Series.Add(trace);
            trace.Add(samples, step, 0, 1024);
            trace.DisplayRange = new DisplayRange(0, 35, 0, (n - 1) * step);
            return trace;
        }

        [Fact]
        public void ResetZoomLimitsSpansEveryTraceAndZoomsToFullExtent()
        {
            using (Graph graph = new Graph())
            {
                FastLineCustom ab = Trace(graph, 1000, 0.01);
                FastLineCustom ba = Trace(graph, 500, 0.01);
                ba.DisplayRange = new DisplayRange(-2, 20, -1, 4.99);
                graph.SeriesUtilities.BuildDisplayRange(new List<Series> { ab, ba });
                graph.ZoomCustom.ZoomFullExtent();

                Assert.Equal(-1, graph.Chart.DisplayRange.MinBottom);
                Assert.Equal(9.99, graph.Chart.DisplayRange.MaxBottom, 9);
                Assert.Equal(-2, graph.Axes.Left.Minimum);
                Assert.Equal(35, graph.Axes.Left.Maximum);
                Assert.True(graph.Chart.IsFullExtent);
            }
        }

        [Fact]
        public void ZoomInKeepsTheClickedValueInPlaceAndFullExtentUndoesIt()
        {
            using (Graph graph = new Graph())
            {
                graph.Chart.ChartRect = new Rectangle(0, 0, 100, 100);
                graph.Chart.DisplayRange = new DisplayRange(0, 40, 0, 20);
                graph.ZoomCustom.ZoomFullExtent();
                graph.ZoomCustom.ZoomPercent(200, 100, new Point(25, 50), ZoomDirections.Both);

                Assert.Equal(2.5, graph.Axes.Bottom.Minimum, 9);
                Assert.Equal(12.5, graph.Axes.Bottom.Maximum, 9);
                Assert.Equal(40, graph.Axes.Left.Maximum - graph.Axes.Left.Minimum, 9);
                Assert.False(graph.Chart.IsFullExtent);
                graph.ZoomCustom.ZoomFullExtent();
                Assert.Equal(20, graph.Axes.Bottom.Maximum);
            }
        }

        [Fact]
        public void StepsMoveTheLockedPairBySamplesAndReportWhichMarkersMoved()
        {
            using (Graph graph = new Graph())
            {
                FastLineCustom trace = Trace(graph, 1000, 0.01);
                graph.Chart.ChartRect = new Rectangle(0, 0, 500, 300);
                graph.Axes.Bottom.SetMinMax(0, 9.99);
                graph.Markers.AssociatedSeries = trace;
                graph.Markers.Active = true;
                graph.Markers.SetMarkersPositions(2, 4, 6, 8);
                graph.Markers.MoveMarkerMode = LockMode.Aa;
                graph.Markers.SetMarkersSelected(true, false, true, false);
                MarkersChangedEventArgs changed = null;
                graph.Markers.MarkersChanged += (sender, e) => changed = e;

                graph.Markers.IncreaseX(10);

                Assert.Equal(2.1, graph.Markers.SubMarkerA.XValue, 6);
                Assert.Equal(4.1, graph.Markers.MarkerA.XValue, 6);
                Assert.Equal(6, graph.Markers.MarkerB.XValue, 6);
                Assert.NotNull(changed);
                Assert.True(changed.MarkerAChanged);
                Assert.False(changed.MarkerBChanged);
            }
        }

        [Fact]
        public void MarkerValueIsTheTraceInterpolatedBetweenSamplesSkippingNullPoints()
        {
            using (Graph graph = new Graph())
            {
                FastLine line = new FastLine();
                graph.Series.Add(line);
                line.Add(0, 10);
                line.Add(1, 20);
                line.Add(2, 99);
                line.Add(3, 40);
                line.SetNull(2);

                Assert.Equal(15, SeriesUtilities.InterpolateLineSeries(line, 0.5), 9);
                Assert.Equal(30, SeriesUtilities.InterpolateLineSeries(line, 2), 9);
                FastLineCustom trace = Trace(graph, 100, 0.5);
                Assert.Equal(30 - 0.02 * 4, trace.CalcYPos(2.0), 2);
            }
        }

        [Fact]
        public void AMarkerBetweenTwoInnerPointsReadsTheLineBetweenThem()
        {
            using (Graph graph = new Graph())
            {
                FastLine line = new FastLine();
                graph.Series.Add(line);
                line.Add(0, 0);
                line.Add(1, 10);
                line.Add(2, 20);
                line.Add(3, 60);

                Assert.Equal(40, SeriesUtilities.InterpolateLineSeries(line, 2.5), 9);
            }
        }

        // 042 takes a closed trace's lines off the chart while the span and tick layers still list them.
        [Fact]
        public void TheLayersPaintOnceTheirTraceIsTakenOffTheChart()
        {
            using (Graph graph = new Graph())
            {
                graph.Chart.ChartRect = new Rectangle(0, 0, 100, 100);
                FastLineCustom trace = Trace(graph, 100, 0.01);
                graph.ZoomCustom.ZoomFullExtent();
                graph.SpansWhole.AddAssociatedSeries(trace);
                graph.SpansWhole.SpanStartActive = true;
                graph.SpansWhole.SpanStartPosition = 0.2;
                graph.TickMarks.AssociatedSeries.Add(trace);
                graph.TickMarks.Add(0.5, "1");
                graph.Series.Remove(trace);

                using (Bitmap bitmap = new Bitmap(100, 100))
                {
                    graph.PaintLayers(bitmap);
                }
            }
        }
    }
}
