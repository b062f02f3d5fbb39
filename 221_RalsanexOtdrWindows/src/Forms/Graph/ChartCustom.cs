using System;
using System.Drawing;
using Steema.TeeChart;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>
    /// The chart of a graph (and of its mini graph): the display range its traces span, the range
    /// panning may reach, and its zooms.
    /// </summary>
    [CLSCompliant(false)]
    public class ChartCustom : Chart
    {
        private int width;
        private int height;

        public ChartCustom(Graph graph)
            : base(graph)
        {
            this.DisplayRange = new DisplayRange();
            this.DisplayRangePanning = new DisplayRange();
            this.ZoomFullExtentOnRefreshDisplayRange = true;
            this.ZoomCustom = new ZoomCustom(this);
        }

        /// <summary>The values the chart's traces span (full extent).</summary>
        public DisplayRange DisplayRange { get; set; }

        /// <summary>The values panning may reach beyond the display range, when the graph allows scrolling outside.</summary>
        public DisplayRange DisplayRangePanning { get; set; }

        /// <summary>When true, a view at full extent stays so when the display range is rebuilt.</summary>
        public bool ZoomFullExtentOnRefreshDisplayRange { get; set; }

        /// <summary>When false, a rectangle dragged from right to left shows the whole display range (zooms out).</summary>
        public bool BlockZoomOutFromRightToLeft { get; set; } = true;

        /// <summary>The zooms; null for a chart that never zooms (the mini graph's).</summary>
        public ZoomCustom ZoomCustom { get; set; }

        /// <summary>The rectangle the axes span, as last drawn.</summary>
        public Rectangle CorrectChartRect
        {
            get { return this.ChartRect; }
        }

        /// <summary>True when the bottom and left axes show the whole display range (or it is empty).</summary>
        public bool IsFullExtent
        {
            get
            {
                DisplayRange range = this.DisplayRange;
                if (range == null || range.IsEmpty)
                {
                    return true;
                }

                return Same(this.Axes.Bottom.Minimum, range.MinBottom) && Same(this.Axes.Bottom.Maximum, range.MaxBottom) &&
                       Same(this.Axes.Left.Minimum, range.MinLeft) && Same(this.Axes.Left.Maximum, range.MaxLeft);
            }
        }

        /// <summary>The size the chart is drawn at when no control shows it (the mini graph's bitmap).</summary>
        public new int Width
        {
            get { return this.width; }
            set { this.width = value; }
        }

        public new int Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        private static bool Same(double a, double b)
        {
            return Math.Abs(a - b) <= 1e-9 * Math.Max(1, Math.Max(Math.Abs(a), Math.Abs(b)));
        }
    }
}
