using System;
using System.Drawing;
using Steema.TeeChart;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>
    /// The zooms of a graph's chart: to full extent (its display range), to a pixel rectangle, to
    /// values, and by a percentage around a point; and the rectangle dragged with the mouse.
    /// </summary>
    [CLSCompliant(false)]
    public class ZoomCustom
    {
        private readonly ChartCustom chart;

        public ZoomCustom(ChartCustom chart)
        {
            this.chart = chart;
        }

        /// <summary>Raised with the rectangle dragged, before the zoom applies.</summary>
        public event EventHandler<ZoomingWithMouseEventArgs> ZoomingWithMouse;

        /// <summary>Raised after each zoom.</summary>
        public event EventHandler Zoomed;

        /// <summary>When true, a rectangle dragged on the graph zooms on it.</summary>
        public bool AllowCustomMouseZoom { get; set; }

        /// <summary>Shows the whole display range (the automatic axes when the range is empty).</summary>
        public void ZoomFullExtent()
        {
            DisplayRange range = this.chart.DisplayRange;
            if (range == null || range.IsEmpty)
            {
                this.chart.Axes.Left.Automatic = true;
                this.chart.Axes.Bottom.Automatic = true;
                this.chart.Invalidate();
            }
            else
            {
                this.SetAxes(range.MinBottom, range.MaxBottom, range.MinLeft, range.MaxLeft);
            }

            this.chart.Zoom.Active = false;
            this.OnZoomed();
        }

        /// <summary>Shows the values under rectangle (pixels of the chart).</summary>
        public void ZoomWithPixel(Rectangle rectangle)
        {
            Axis bottom = this.chart.Axes.Bottom;
            Axis left = this.chart.Axes.Left;
            this.SetAxes(bottom.CalcPosPoint(rectangle.Left), bottom.CalcPosPoint(rectangle.Right), left.CalcPosPoint(rectangle.Bottom), left.CalcPosPoint(rectangle.Top));
            this.chart.Zoom.Active = true;
            this.OnZoomed();
        }

        /// <summary>Shows [minX, maxX] x [minY, maxY].</summary>
        public void ZoomWithValue(double minX, double maxX, double minY, double maxY)
        {
            this.SetAxes(minX, maxX, minY, maxY);
            this.chart.Zoom.Active = true;
            this.OnZoomed();
        }

        /// <summary>
        /// Zooms by percentX on the bottom axis and percentY on the left one (200 halves the range,
        /// 50 doubles it, 100 keeps it), the values under center staying in place.
        /// </summary>
        public void ZoomPercent(double percentX, double percentY, Point center, ZoomDirections direction)
        {
            if (percentX <= 0 || percentY <= 0)
            {
                throw new ArgumentOutOfRangeException(percentX <= 0 ? "percentX" : "percentY");
            }

            Axis bottom = this.chart.Axes.Bottom;
            Axis left = this.chart.Axes.Left;
            double minX = bottom.Minimum, maxX = bottom.Maximum, minY = left.Minimum, maxY = left.Maximum;
            if (direction != ZoomDirections.Vertical)
            {
                double x = bottom.CalcPosPoint(center.X);
                minX = x - (x - bottom.Minimum) * 100.0 / percentX;
                maxX = x + (bottom.Maximum - x) * 100.0 / percentX;
            }

            if (direction != ZoomDirections.Horizontal)
            {
                double y = left.CalcPosPoint(center.Y);
                minY = y - (y - left.Minimum) * 100.0 / percentY;
                maxY = y + (left.Maximum - y) * 100.0 / percentY;
            }

            this.SetAxes(minX, maxX, minY, maxY);
            this.chart.Zoom.Active = !this.chart.IsFullExtent;
            this.OnZoomed();
        }

        /// <summary>The end of a rectangle dragged with the mouse: ZoomingWithMouse, then the zoom on the rectangle it leaves.</summary>
        public void ZoomWithMouse(Rectangle rectangle)
        {
            if (!this.AllowCustomMouseZoom)
            {
                return;
            }

            ZoomingWithMouseEventArgs e = new ZoomingWithMouseEventArgs(rectangle);
            if (this.ZoomingWithMouse != null)
            {
                this.ZoomingWithMouse(this, e);
            }

            if (e.TargetRectangle.Width > 0 && e.TargetRectangle.Height > 0)
            {
                this.ZoomWithPixel(e.TargetRectangle);
            }
        }

        /// <summary>Redraws the chart with its current zoom.</summary>
        public void Invalidate()
        {
            this.chart.Invalidate();
        }

        private void SetAxes(double minX, double maxX, double minY, double maxY)
        {
            this.chart.Axes.Bottom.SetMinMax(minX, maxX);
            this.chart.Axes.Top.SetMinMax(minX, maxX);
            this.chart.Axes.Left.SetMinMax(minY, maxY);
            this.chart.Axes.Right.SetMinMax(minY, maxY);
        }

        private void OnZoomed()
        {
            if (this.Zoomed != null)
            {
                this.Zoomed(this, EventArgs.Empty);
            }
        }
    }
}
