using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Styles;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>
    /// The OTDR graph control: a chart of traces (FastLineCustom) with its markers, tick marks and
    /// spans, a mini graph of the whole display range, a magnifying glass, the zooms of ZoomCustom
    /// and panning by pixels. Layers drawn over the chart (markers, ticks, spans, mini graph, glass)
    /// are painted after it.
    /// </summary>
    [CLSCompliant(false)]
    public class Graph : TChart
    {
        private readonly Markers markers;
        private readonly TickMarks tickMarks;
        private readonly Spans spansWhole;
        private readonly MiniGraph miniGraph;
        private readonly MagnifyingGlass magnifyingGlass;
        private readonly SeriesUtilities seriesUtilities;
        private readonly AnnotationCustom graphicTitle;
        private readonly AnnotationCustom leftAxisTitle;
        private readonly AnnotationCustom bottomAxisTitle;
        private readonly Steema.TeeChart.Drawing.TextShape titlePastille = new Steema.TeeChart.Drawing.TextShape();
        private readonly Dictionary<Axis, int> axisMaximumDecimals = new Dictionary<Axis, int>();
        private readonly Dictionary<Axis, bool> axisAutoAdjustValueFormat = new Dictionary<Axis, bool>();
        private Point? zoomStart;
        private Rectangle zoomRectangle;
        private bool mouseTaken;
        private int lastSeriesCount;

        public Graph()
            : base(parent => new ChartCustom((Graph)parent))
        {
            this.Chart.Legend.Visible = false;
            this.Chart.Header.Visible = false;
            this.Chart.Zoom.Allow = false;
            this.seriesUtilities = new SeriesUtilities(this);
            this.markers = new Markers(this);
            this.tickMarks = new TickMarks(this.Chart);
            this.spansWhole = new Spans(this.Chart);
            this.miniGraph = new MiniGraph(this, this.Chart);
            this.magnifyingGlass = new MagnifyingGlass(this);
            this.graphicTitle = new AnnotationCustom(this.Chart.Header);
            this.leftAxisTitle = new AnnotationCustom(this.Chart.Axes.Left.Title);
            this.bottomAxisTitle = new AnnotationCustom(this.Chart.Axes.Bottom.Title);
            this.IsMiniGraphNeedRefresh = true;
            this.RefreshDisplayRangeOnSeriesEvents = true;
            this.Chart.ZoomCustom.Zoomed += (sender, e) => this.OnZoomed(e);
        }

        /// <summary>Raised after each zoom of ZoomCustom (a rectangle dragged, a click, a zoom asked for by the page).</summary>
        public new event EventHandler Zoomed;

        public new ChartCustom Chart
        {
            get { return (ChartCustom)base.Chart; }
        }

        public ZoomCustom ZoomCustom
        {
            get { return this.Chart.ZoomCustom; }
        }

        public Markers Markers
        {
            get { return this.markers; }
        }

        /// <summary>The tick marks drawn on several traces at once (the bidirectional view).</summary>
        public TickMarks TickMarks
        {
            get { return this.tickMarks; }
        }

        /// <summary>The spans drawn on several traces at once (the bidirectional view).</summary>
        public Spans SpansWhole
        {
            get { return this.spansWhole; }
        }

        public MiniGraph MiniGraph
        {
            get { return this.miniGraph; }
        }

        public MagnifyingGlass MagnifyingGlass
        {
            get { return this.magnifyingGlass; }
        }

        public SeriesUtilities SeriesUtilities
        {
            get { return this.seriesUtilities; }
        }

        public AnnotationCustom GraphicTitle
        {
            get { return this.graphicTitle; }
        }

        public AnnotationCustom LeftAxisTitle
        {
            get { return this.leftAxisTitle; }
        }

        public AnnotationCustom BottomAxisTitle
        {
            get { return this.bottomAxisTitle; }
        }

        /// <summary>When true, panning may take the view beyond the display range (up to DisplayRangePanning).</summary>
        public bool AllowScrollOutside { get; set; }

        /// <summary>Whether a zoom may show less than the full scale (set by the OTDR pages, 152, and the report graph, 176).</summary>
        public bool AllowZoomSmallerThanFullScale { get; set; }

        /// <summary>Whether a marker is being dragged over the graph (the OTDR pages and the report graph clear it).</summary>
        public bool MarkerMoving { get; set; }

        /// <summary>When true, the display range is rebuilt at the next paint after traces were added or removed.</summary>
        public bool RefreshDisplayRangeOnSeriesEvents { get; set; }

        /// <summary>When true, the mini graph's picture is drawn again at the next paint.</summary>
        public bool IsMiniGraphNeedRefresh { get; set; }

        /// <summary>The mouse cursor shown over the graph.</summary>
        public Cursor DisplayedCursor
        {
            get { return this.Cursor; }
            set { this.Cursor = value ?? Cursors.Default; }
        }

        /// <summary>Keeps at most decimals decimals in the labels of axis.</summary>
        public void SetAxisMaximumDecimals(Axis axis, int decimals)
        {
            this.axisMaximumDecimals[axis] = Math.Max(0, decimals);
            this.AdjustValueFormat(axis);
        }

        /// <summary>When autoAdjust, the labels of axis show as many decimals as the visible range needs (up to the maximum).</summary>
        public void SetAxisAutoAdjustValueFormat(Axis axis, bool autoAdjust)
        {
            this.axisAutoAdjustValueFormat[axis] = autoAdjust;
            this.AdjustValueFormat(axis);
        }

        /// <summary>
        /// The decimals a label needs for a visible range about five labels wide: none from a step of
        /// 1 up, one more per decade below, at most maximumDecimals.
        /// </summary>
        public static int DecimalsForRange(double range, int maximumDecimals)
        {
            if (range <= 0 || Double.IsNaN(range) || Double.IsInfinity(range))
            {
                return 0;
            }

            int decimals = (int)Math.Ceiling(-Math.Log10(range / 5.0));
            return Math.Max(0, Math.Min(maximumDecimals, decimals));
        }

        private void AdjustValueFormat(Axis axis)
        {
            int maximum;
            if (!this.axisMaximumDecimals.TryGetValue(axis, out maximum))
            {
                maximum = 3;
            }

            bool autoAdjust;
            this.axisAutoAdjustValueFormat.TryGetValue(axis, out autoAdjust);
            int decimals = autoAdjust ? DecimalsForRange(Math.Abs(axis.Maximum - axis.Minimum), maximum) : maximum;
            axis.Labels.ValueFormat = decimals == 0 ? "0" : (autoAdjust ? "0." + new string('0', decimals) : "0." + new string('#', decimals));
        }

        /// <summary>Pans by pixels (content moves right and down for positive deltas), kept within the reachable range.</summary>
        public void Pan(int deltaX, int deltaY)
        {
            this.Pan(deltaX, deltaY, false);
        }

        /// <summary>Pans by pixels; with force, the view may leave the reachable range (to follow a marker).</summary>
        public void Pan(int deltaX, int deltaY, bool force)
        {
            DisplayRange range = DisplayRange.CalculMaxDisplayRange(this.AllowScrollOutside, this.Chart.DisplayRange, this.Chart.DisplayRangePanning);
            if (deltaX != 0)
            {
                PanAxis(this.Chart.Axes.Bottom, deltaX, force || range.IsEmpty ? Double.NaN : range.MinBottom, force || range.IsEmpty ? Double.NaN : range.MaxBottom);
                this.Chart.Axes.Top.SetMinMax(this.Chart.Axes.Bottom.Minimum, this.Chart.Axes.Bottom.Maximum);
            }

            if (deltaY != 0)
            {
                PanAxis(this.Chart.Axes.Left, deltaY, force || range.IsEmpty ? Double.NaN : range.MinLeft, force || range.IsEmpty ? Double.NaN : range.MaxLeft);
                this.Chart.Axes.Right.SetMinMax(this.Chart.Axes.Left.Minimum, this.Chart.Axes.Left.Maximum);
            }

            this.InvalidateLayers();
        }

        /// <summary>Shifts axis by delta pixels, then back inside [min, max] (when known) without changing its width.</summary>
        private static void PanAxis(Axis axis, int delta, double min, double max)
        {
            double shift = axis.CalcPosPoint(axis.IStartPos) - axis.CalcPosPoint(axis.IStartPos + delta);
            if (!axis.Horizontal)
            {
                shift = -shift;
            }

            double newMin = axis.Minimum + shift;
            double newMax = axis.Maximum + shift;
            if (!Double.IsNaN(min) && !Double.IsNaN(max) && max - min >= newMax - newMin)
            {
                double width = newMax - newMin;
                if (newMin < min)
                {
                    newMin = min;
                    newMax = min + width;
                }

                if (newMax > max)
                {
                    newMax = max;
                    newMin = max - width;
                }
            }

            axis.SetMinMax(newMin, newMax);
        }

        /// <summary>The chart without its layers, as a picture of the graph's size.</summary>
        public Bitmap Bitmap
        {
            get
            {
                Bitmap bitmap = new Bitmap(Math.Max(1, this.Width), Math.Max(1, this.Height));
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    base.Chart.Draw(graphics, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                }

                return bitmap;
            }
        }

        /// <summary>The layers (markers, ticks, spans) painted over <paramref name="bitmap"/>, which is returned.</summary>
        public Bitmap PaintLayers(Bitmap bitmap)
        {
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                this.DrawLayers(graphics);
            }

            return bitmap;
        }

        /// <summary>The badge shown beside the graph's title (hidden by the MXP exports' images).</summary>
        public Steema.TeeChart.Drawing.TextShape TitlePastille
        {
            get { return this.titlePastille; }
        }

        /// <summary>Shows <paramref name="title"/> as the graph's title.</summary>
        public void SetTitle(string title)
        {
            this.graphicTitle.Text = title;
            this.graphicTitle.Active = true;
        }

        /// <summary>The chart with its layers, as a picture (panning moves it).</summary>
        public Bitmap PaintLayers()
        {
            Bitmap bitmap = new Bitmap(Math.Max(1, this.Width), Math.Max(1, this.Height));
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                base.Chart.Draw(graphics, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                this.DrawLayers(graphics);
            }

            return bitmap;
        }

        /// <summary>Paints the graph again, with its layers.</summary>
        public void InvalidateLayers()
        {
            this.Invalidate();
        }

        /// <summary>Replays a mouse move at the pointer's place, so the cursor shape follows a change of what is under it.</summary>
        public void FeakMouseMove()
        {
            Point point = this.PointToClient(Control.MousePosition);
            this.OnMouseMove(new MouseEventArgs(Control.MouseButtons, 0, point.X, point.Y, 0));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            foreach (Axis axis in new[] { this.Chart.Axes.Left, this.Chart.Axes.Bottom })
            {
                if (this.axisMaximumDecimals.ContainsKey(axis) || this.axisAutoAdjustValueFormat.ContainsKey(axis))
                {
                    this.AdjustValueFormat(axis);
                }
            }

            if (this.RefreshDisplayRangeOnSeriesEvents && this.lastSeriesCount != this.Chart.Series.Count)
            {
                this.seriesUtilities.RefreshDisplayRange();
            }

            this.lastSeriesCount = this.Chart.Series.Count;

            // The traces keep the points of the visible range only: they follow the bottom axis.
            this.seriesUtilities.SetXMinMax(this.Chart.Axes.Bottom.Minimum, this.Chart.Axes.Bottom.Maximum);
            base.OnPaint(e);
            this.DrawLayers(e.Graphics);
            if (this.zoomStart.HasValue && !this.zoomRectangle.IsEmpty)
            {
                using (Pen pen = new Pen(this.Chart.Zoom.Pen.Color))
                {
                    e.Graphics.DrawRectangle(pen, this.zoomRectangle);
                }
            }
        }

        private void DrawLayers(Graphics graphics)
        {
            Region clip = graphics.Clip;
            graphics.SetClip(this.Chart.ChartRect);
            try
            {
                this.spansWhole.Draw(graphics);
                this.tickMarks.Draw(graphics);
                this.markers.Draw(graphics);
            }
            finally
            {
                graphics.Clip = clip;
            }

            this.magnifyingGlass.Draw(graphics);
            bool refresh = this.IsMiniGraphNeedRefresh;
            this.IsMiniGraphNeedRefresh = false;
            if (this.miniGraph.Enabled)
            {
                this.miniGraph.Draw(graphics, refresh);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.IsMiniGraphNeedRefresh = true;
            this.markers.ChartResized();
            this.magnifyingGlass.ChartResized();
        }

        /// <summary>A press goes to the markers first, then to the traces (offset drags), then starts a zoom rectangle.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.mouseTaken = this.markers.PerformGraphMouseDown(e);
            for (int i = 0; !this.mouseTaken && i < this.Chart.Series.Count; i++)
            {
                FastLineCustom fastLineCustom = this.Chart.Series[i] as FastLineCustom;
                this.mouseTaken = fastLineCustom != null && fastLineCustom.Visible && fastLineCustom.PerformGraphMouseDown(e);
            }

            if (!this.mouseTaken && this.ZoomCustom != null && this.ZoomCustom.AllowCustomMouseZoom &&
                e.Button == MouseButtons.Left && this.Chart.ChartRect.Contains(e.Location))
            {
                this.zoomStart = e.Location;
                this.zoomRectangle = Rectangle.Empty;
                this.mouseTaken = true;
            }

            base.OnMouseDown(e);
            if (this.mouseTaken)
            {
                this.Chart.Panning.Active = false;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this.zoomStart.HasValue)
            {
                Point start = this.zoomStart.Value;
                this.zoomRectangle = Rectangle.FromLTRB(Math.Min(start.X, e.X), Math.Min(start.Y, e.Y), Math.Max(start.X, e.X), Math.Max(start.Y, e.Y));
                this.Invalidate();
            }
            else if (!this.markers.PerformGraphMouseMove(e))
            {
                bool onTrace = false;
                for (int i = 0; !onTrace && i < this.Chart.Series.Count; i++)
                {
                    FastLineCustom fastLineCustom = this.Chart.Series[i] as FastLineCustom;
                    onTrace = fastLineCustom != null && fastLineCustom.Visible && fastLineCustom.PerformGraphMouseMove(e);
                }

                if (!onTrace && !this.Chart.Panning.Active)
                {
                    this.DisplayedCursor = Cursors.Default;
                }
            }

            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            Point? start = this.zoomStart;
            Rectangle rectangle = this.zoomRectangle;
            this.zoomStart = null;
            this.zoomRectangle = Rectangle.Empty;
            this.mouseTaken = false;
            // The zoom applies before the MouseUp handlers, which may end the page's zoom mode.
            if (start.HasValue && rectangle.Width > 2 && rectangle.Height > 2)
            {
                if (e.X < start.Value.X && !this.Chart.BlockZoomOutFromRightToLeft)
                {
                    this.ZoomCustom.ZoomFullExtent();
                }
                else
                {
                    // A zoom in one direction keeps the other axis's whole range.
                    Rectangle chartRect = this.Chart.ChartRect;
                    if (this.Chart.Zoom.Direction == ZoomDirections.Horizontal)
                    {
                        rectangle = Rectangle.FromLTRB(rectangle.Left, chartRect.Top, rectangle.Right, chartRect.Bottom);
                    }
                    else if (this.Chart.Zoom.Direction == ZoomDirections.Vertical)
                    {
                        rectangle = Rectangle.FromLTRB(chartRect.Left, rectangle.Top, chartRect.Right, rectangle.Bottom);
                    }

                    this.ZoomCustom.ZoomWithMouse(rectangle);
                }
            }

            base.OnMouseUp(e);
            this.Invalidate();
        }

        protected virtual void OnZoomed(EventArgs e)
        {
            this.IsMiniGraphNeedRefresh = true;
            if (this.Zoomed != null)
            {
                this.Zoomed(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.markers.Dispose();
                this.magnifyingGlass.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
