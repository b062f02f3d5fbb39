using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Steema.TeeChart;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>
    /// The span start and span end of a fiber drawn over its traces: a dashed vertical line at each
    /// active position, between the top of the chart and the trace.
    /// </summary>
    [CLSCompliant(false)]
    public class Spans
    {
        private readonly SeriesList<AssociatedSerie> associatedSeries = new SeriesList<AssociatedSerie>();
        private Chart chart;

        public Spans(Chart chart)
        {
            this.chart = chart;
            this.Visible = true;
            this.Color = Color.Red;
            this.SpanStartPosition = Double.NaN;
            this.SpanEndPosition = Double.NaN;
        }

        public bool Visible { get; set; }
        public Color Color { get; set; }
        public bool SpanStartActive { get; set; }
        public bool SpanEndActive { get; set; }

        /// <summary>Span start, in bottom axis values.</summary>
        public double SpanStartPosition { get; set; }

        /// <summary>Span end, in bottom axis values.</summary>
        public double SpanEndPosition { get; set; }

        /// <summary>The traces the span lines end on.</summary>
        public SeriesList<AssociatedSerie> AssociatedSeries
        {
            get { return this.associatedSeries; }
        }

        public void AddAssociatedSeries(FastLineCustom fastLineCustom)
        {
            this.associatedSeries.Add(new AssociatedSerie(fastLineCustom));
        }

        public void ClearAssociatedSeries()
        {
            this.associatedSeries.Clear();
        }

        internal void SetChart(Chart value)
        {
            this.chart = value;
        }

        /// <summary>
        /// The positions are values, not point indexes, so nothing is kept to recompute once the
        /// traces' points are replaced; the next Draw places the lines again.
        /// </summary>
        public void RecalculateIndex()
        {
            if (this.chart != null)
            {
                this.chart.Invalidate();
            }
        }

        /// <summary>Draws the active span lines on the chart's canvas, when visible.</summary>
        public void Draw()
        {
            if (this.chart != null && this.chart.Graphics3D != null)
            {
                this.Draw(this.chart.Graphics3D.Graphics);
            }
        }

        internal void Draw(Graphics graphics)
        {
            if (!this.Visible || graphics == null || this.chart == null)
            {
                return;
            }

            using (Pen pen = new Pen(this.Color) { DashStyle = DashStyle.Dash })
            {
                if (this.SpanStartActive)
                {
                    this.DrawLine(graphics, pen, this.SpanStartPosition);
                }

                if (this.SpanEndActive)
                {
                    this.DrawLine(graphics, pen, this.SpanEndPosition);
                }
            }
        }

        private void DrawLine(Graphics graphics, Pen pen, double position)
        {
            Rectangle rect = this.chart.ChartRect;
            if (Double.IsNaN(position))
            {
                return;
            }

            int x = this.chart.Axes.Bottom.CalcPosValue(position);
            if (x < rect.Left || x > rect.Right)
            {
                return;
            }

            int bottom = rect.Bottom;
            foreach (AssociatedSerie associatedSerie in this.associatedSeries)
            {
                FastLineCustom fastLineCustom = associatedSerie.FastLineCustom;
                // A line taken off the chart (its trace closed) has no axes: the span line does not end on it.
                if (fastLineCustom != null && fastLineCustom.Chart != null && fastLineCustom.Visible && fastLineCustom.Count > 0 &&
                    position >= fastLineCustom.MinXValue() && position <= fastLineCustom.MaxXValue())
                {
                    bottom = Math.Max(rect.Top, Math.Min(rect.Bottom, fastLineCustom.GetVertAxis.CalcPosValue(fastLineCustom.CalcYPos(position))));
                    break;
                }
            }

            graphics.DrawLine(pen, x, rect.Top, x, bottom);
        }
    }
}
