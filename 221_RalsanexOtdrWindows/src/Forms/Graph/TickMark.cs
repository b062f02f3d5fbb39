using System;
using System.Drawing;
using Steema.TeeChart;
using Steema.TeeChart.Styles;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>
    /// A tick on a trace at an event's position: a short vertical line on the first associated
    /// series that spans the position, with its text (the event number) above it.
    /// </summary>
    [CLSCompliant(false)]
    public class TickMark
    {
        /// <summary>Height of the tick, in pixels.</summary>
        public const int TickHeight = 10;

        private Chart chart;
        private readonly SeriesList<Series> associatedSeries;

        public TickMark(double position, string text, Chart chart, SeriesList<Series> associatedSeries)
        {
            this.Position = position;
            this.Text = text;
            this.chart = chart;
            this.associatedSeries = associatedSeries;
            this.TextColor = Color.Black;
            this.Color = Color.Black;
            this.LabelDisplayYOffset = 2;
        }

        public double Position { get; set; }
        public string Text { get; set; }
        public Color Color { get; set; }
        public Color TextColor { get; set; }
        public int LabelDisplayXOffset { get; set; }
        public int LabelDisplayYOffset { get; set; }

        internal void SetChart(Chart value)
        {
            this.chart = value;
        }

        /// <summary>The first associated series whose X range holds the position, or null.</summary>
        private Series FindSeries()
        {
            if (this.associatedSeries == null)
            {
                return null;
            }

            foreach (Series series in this.associatedSeries)
            {
                // A line taken off the chart (its trace closed) has no axes to stand the tick on.
                if (series != null && series.Chart != null && series.Visible && series.Count > 0 && this.Position >= series.MinXValue() && this.Position <= series.MaxXValue())
                {
                    return series;
                }
            }

            return null;
        }

        /// <summary>The tick's X on screen.</summary>
        public int GetXPosValue()
        {
            return this.chart == null ? 0 : this.chart.Axes.Bottom.CalcPosValue(this.Position);
        }

        /// <summary>The tick's foot on screen: the trace's value at the position (the chart's bottom without a trace).</summary>
        public int GetYPosValue()
        {
            if (this.chart == null)
            {
                return 0;
            }

            Series series = this.FindSeries();
            if (series == null)
            {
                return this.chart.ChartRect.Bottom;
            }

            FastLineCustom fastLineCustom = series as FastLineCustom;
            double y = fastLineCustom != null ? fastLineCustom.CalcYPos(this.Position) : SeriesUtilities.InterpolateLineSeries(series, this.Position);
            return series.GetVertAxis.CalcPosValue(y);
        }

        /// <summary>The tick's extent on screen: from its top (yMin) to its foot on the trace (yMax).</summary>
        public void GetYPosValue(out int yMin, out int yMax)
        {
            yMax = this.GetYPosValue();
            yMin = yMax - TickHeight;
        }

        /// <summary>True when (x, y) is on the tick or its text, within 3 pixels.</summary>
        public bool IsTickUnderMouse(int x, int y)
        {
            return this.IsTickUnderMouse(x, y, 3);
        }

        /// <summary>True when (x, y) is on the tick or its text, within tolerance pixels.</summary>
        public bool IsTickUnderMouse(int x, int y, int tolerance)
        {
            int tickX = this.GetXPosValue();
            int tickY = this.GetYPosValue();
            return Math.Abs(x - tickX - this.LabelDisplayXOffset) <= tolerance && y <= tickY + tolerance && y >= tickY - TickHeight - 2 * tolerance - this.LabelDisplayYOffset;
        }

        internal void Draw(Graphics graphics, Font font)
        {
            if (this.chart == null || graphics == null)
            {
                return;
            }

            Rectangle rect = this.chart.ChartRect;
            int x = this.GetXPosValue();
            if (x < rect.Left || x > rect.Right)
            {
                return;
            }

            int y = Math.Max(rect.Top + TickHeight, Math.Min(rect.Bottom, this.GetYPosValue()));
            using (Pen pen = new Pen(this.Color))
            {
                graphics.DrawLine(pen, x, y, x, y - TickHeight);
            }

            if (!String.IsNullOrEmpty(this.Text))
            {
                using (Brush brush = new SolidBrush(this.TextColor))
                {
                    SizeF size = graphics.MeasureString(this.Text, font);
                    graphics.DrawString(this.Text, font, brush, x - size.Width / 2 + this.LabelDisplayXOffset, y - TickHeight - size.Height - this.LabelDisplayYOffset);
                }
            }
        }
    }
}
