/*
 * Draws a small chart in the top-right corner of a parent chart, with a blue rectangle marking the
 * part of the mini chart's range that the parent axes currently show, and optionally a colored
 * label box above it. Each call to Draw sizes the mini chart from the parent's chart rectangle and
 * places it. It renders the mini chart into a cached bitmap only when there is no cache or a
 * refresh is requested, then paints the label box, the bitmap, a border and the zoom indicator, in
 * that order. Property setters and ApplyColors do not paint; they go through Invalidate, which
 * asks the owning Graph to redraw its layers.
 */
using System;
using System.Drawing;
using Steema.TeeChart;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>
    /// Represents the miniGraph class.
    /// </summary>
    public class MiniGraph
    {
        /// <summary>
        /// Top-left corner of the mini chart on the parent surface, recomputed at the start of each
        /// Draw; the label box and the zoom indicator read it later in the same call.
        /// </summary>
        private Point position;
        private bool isEnable;

        private ChartCustom miniChart;

        /// <summary>
        /// Divisor for the parent's chart rectangle, so an 800 by 400 rectangle gives a 160 by 80
        /// mini chart.
        /// </summary>
        private readonly int ratio = 5;
        private readonly int borderPixelThick = 1;
        private Color borderColor = Color.Black;
        /// <summary>
        /// Applied only while the label box is shown, so the box text has room even when the parent
        /// chart is narrow.
        /// </summary>
        private readonly int miniGraphMinimumWidth = 130;
        private Chart parentChart;
        /// <summary>
        /// Cached rendering of the mini chart, disposed by this class whenever it is replaced; null
        /// means Draw must render it again.
        /// </summary>
        private Bitmap lastMiniChart;

        /// <summary>
        /// Vertical space reserved above the mini chart for the label box; it is 0 until the box is
        /// first shown, then 36, and nothing in this class sets it back to 0.
        /// </summary>
        private int miniGraphTitleHeight;
        private bool showColoredWavelengthBox;
        private string wavelengthBoxText = string.Empty;
        private Color wavelengthBoxBackgroundColor = Color.HotPink;
        /// <summary>
        /// Set once a caller assigns WavelengthBoxBackgroundColor, after which ApplyColors no
        /// longer replaces the box color with the parent's wall color; nothing here clears it.
        /// </summary>
        private bool wavelengthColorIsLocked;

        /// <summary>
        /// Initializes a new instance of the MiniGraph class.
        /// </summary>
        [CLSCompliant(false)]
        public MiniGraph(Graph graph, Chart chart)
        {
            miniChart = new ChartCustom(graph);
            miniChart.ZoomCustom = null;

            this.parentChart = chart;
            // Runs after miniChart is assigned, because every setting it makes is applied to that
            // chart.
            this.InitializeMiniGraph();
        }

        #region Properties

        /// <summary>
        /// Gets or sets a value that tells if the miniGraph is enabled.
        /// </summary>
        /// <value><b>True</b> if the miniGraph is enabled; otherwise, <b>false</b>.</value>
        public bool Enabled
        {
            get
            {
                return this.isEnable;
            }

            set
            {
                // Only a real change asks for a repaint, so assigning the same value again costs
                // nothing.
                if (this.isEnable != value)
                {
                    this.isEnable = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets the width of the miniGraph.
        /// </summary>
        /// <value>The width of the miniGraph.</value>
        public int Width
        {
            get { return this.miniChart.Width; }
        }

        /// <summary>
        /// Gets the height of the miniGraph.
        /// </summary>
        /// <value>The height of the miniGraph.</value>
        public int Height
        {
            get { return this.miniChart.Height; }
        }

        /// <summary>
        /// Gets the position of the miniGraph.
        /// </summary>
        /// <value>The position of the miniGraph.</value>
        public Point Position
        {
            get { return this.position; }
        }

        internal ChartCustom MiniChart
        {
            get { return this.miniChart; }
            set { this.miniChart = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the wavelength indicator is visible on the miniGraph or not.
        /// </summary>
        /// <value>
        /// <b>True</b> to display the wavelength indicator on the miniGraph; otherwise, <b>false</b>.
        /// </value>
        public bool ShowColoredWavelengthBox
        {
            get { return this.showColoredWavelengthBox; }
            set
            {
                if (this.showColoredWavelengthBox != value)
                {
                    this.showColoredWavelengthBox = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Sets the text to display in the wavelength box.
        /// </summary>
        /// <value>
        /// A <see cref="string"/> representing the label to display in the wavelength box.
        /// </value>
        public string WavelengthBoxText
        {
            set
            {
                // String inequality compares by value, so setting identical text does not trigger
                // a repaint.
                if (this.wavelengthBoxText != value)
                {
                    this.wavelengthBoxText = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Sets the background color of the wavelength box.
        /// </summary>
        /// <value>
        /// A <see cref="Color"/> object representing the background color of the wavelength box.
        /// </value>
        public Color WavelengthBoxBackgroundColor
        {
            set
            {
                if (this.wavelengthBoxBackgroundColor != value)
                {
                    // The lock is taken before the color is stored, so a later ApplyColors keeps
                    // this caller's color.
                    this.wavelengthColorIsLocked = true;
                    this.wavelengthBoxBackgroundColor = value;
                    this.Invalidate();
                }
            }
        }

        #endregion

        #region Methods

        internal void Draw(Graphics graphics, bool needToRefreshMiniChart)
        {
            // Integer division truncates, e.g. a width of 803 gives 160.
            int widthMiniGraph = ((ChartCustom)this.parentChart).CorrectChartRect.Width / this.ratio;
            int heightMiniGraph = ((ChartCustom)this.parentChart).CorrectChartRect.Height / this.ratio;

            if (this.showColoredWavelengthBox)
            {
                // With the box shown a computed width of 100 becomes 130, while 200 stays 200; the
                // height keeps its ratio-based value.
                widthMiniGraph = (widthMiniGraph > this.miniGraphMinimumWidth) ? widthMiniGraph : this.miniGraphMinimumWidth;
                this.miniGraphTitleHeight = 36;
            }

            // The position uses the title height, which is set above as soon as the box is shown,
            // so the mini chart sits below the box from the first draw.
            this.position = new Point(this.parentChart.ChartBounds.Width - widthMiniGraph - 1, 1 + this.miniGraphTitleHeight);

            // With the one-pixel border this evaluates to X = position.X - 1 + 2 - 0 - 1 =
            // position.X, Y = position.Y, and a size one pixel smaller than the mini chart in each
            // direction.
            Rectangle rectangle = new Rectangle(
                this.position.X - this.borderPixelThick + 2 - this.borderPixelThick / 2 - (this.borderPixelThick % 2),
                this.position.Y + this.borderPixelThick / 2,
                widthMiniGraph + this.borderPixelThick - 2,
                heightMiniGraph + this.borderPixelThick - 2);

            this.miniChart.Width = widthMiniGraph;
            this.miniChart.Height = heightMiniGraph;

            // Reusing the bitmap avoids re-rendering the series on every paint; callers pass true
            // when the mini chart's data or size must show up.
            if (this.lastMiniChart == null || needToRefreshMiniChart)
            {
                if (this.lastMiniChart != null)
                {
                    this.lastMiniChart.Dispose();
                }

                // The mini chart is rendered at exactly the computed size, so the bitmap matches
                // the border rectangle.
                this.lastMiniChart = this.miniChart.Bitmap(widthMiniGraph, heightMiniGraph);
            }

            // The label box is painted before the Enabled check below, so it still appears while
            // the mini chart itself is disabled.
            if (this.ShowColoredWavelengthBox)
            {
                this.miniGraphTitleHeight = 36;
                this.DrawCurrentWavelengthIndicator(graphics);
            }

            // Even when nothing is drawn, size, position and the cached bitmap have already been
            // updated above.
            if (!this.Enabled || graphics == null)
            {
                return;
            }

            // With the one-pixel border the image lands at ChartBounds.Width - width - 1, the same
            // X as position, and just below the label box.
            graphics.DrawImage(
                this.lastMiniChart,
                this.parentChart.ChartBounds.Width - widthMiniGraph - this.borderPixelThick,
                this.borderPixelThick + this.miniGraphTitleHeight);

            using (Pen pen = new Pen(this.borderColor, this.borderPixelThick))
            {
                graphics.DrawRectangle(pen, rectangle);
            }

            // Drawn last so the blue rectangle sits on top of both the image and the border.
            this.DrawZoomIndicator(graphics);
        }

        /// <summary>
        /// Applies the colors from the Graph to the mini graph.
        /// </summary>
        public void ApplyColors()
        {
            // Without either chart there is nothing to copy colors from or to, so the call does
            // nothing.
            if (this.miniChart == null || this.parentChart == null)
            {
                return;
            }

            this.miniChart.Axes.Left.Grid.Color = this.parentChart.Axes.Left.Grid.Color;
            this.miniChart.Axes.Bottom.Grid.Color = this.parentChart.Axes.Bottom.Grid.Color;

            this.miniChart.Walls.Back.Pen.Color = this.parentChart.Walls.Back.Pen.Color;
            this.miniChart.Walls.Back.Brush.Color = this.parentChart.Walls.Back.Brush.Color;

            // The panel takes the parent's back-wall color so the mini chart blends with the
            // parent's plot area.
            this.miniChart.Panel.Brush.Color = this.parentChart.Walls.Back.Brush.Color;
            this.miniChart.Panel.Pen.Color = this.parentChart.Zoom.Pen.Color;

            // The border therefore follows the parent's zoom pen color, copied onto the panel pen
            // just above.
            this.borderColor = this.miniChart.Panel.Pen.Color;

            if (!wavelengthColorIsLocked) {
                this.wavelengthBoxBackgroundColor = this.parentChart.Walls.Back.Brush.Color;
            }

            if (this.lastMiniChart != null)
            {
                this.lastMiniChart.Dispose();
            }

            // Clearing the cache makes the next Draw re-render the mini chart with the new colors,
            // whatever needToRefreshMiniChart says.
            this.lastMiniChart = null;
            this.Invalidate();
        }

        /// <summary>
        /// Hides header, footer, legend, walls, all four axes and 3D, and zeroes margins and
        /// offsets, so the series fill the whole bitmap.
        /// </summary>
        private void InitializeMiniGraph()
        {
            this.miniChart.Header.Visible = false;
            this.miniChart.Aspect.View3D = false;
            this.miniChart.Aspect.Chart3DPercent = 0;
            this.miniChart.Series.AllActive = true;
            this.miniChart.Header.Visible = false;
            this.miniChart.Panel.Gradient.Visible = false;
            this.miniChart.Zoom.Active = false;
            this.miniChart.Walls.View3D = false;
            this.miniChart.Walls.Visible = false;
            this.miniChart.Walls.Back.Transparent = false;
            this.miniChart.Legend.Title.Pen.Visible = false;
            this.miniChart.Legend.Visible = false;
            this.miniChart.Axes.Right.Visible = false;
            this.miniChart.Axes.Top.Visible = false;
            this.miniChart.Axes.Bottom.Visible = false;
            this.miniChart.Axes.Left.Visible = false;

            this.miniChart.Panel.Gradient.Visible = false;
            this.miniChart.Panel.Brush.Color = Color.White;
            this.miniChart.Panel.Transparent = false;
            this.miniChart.Panel.Transparency = 0;
            this.miniChart.Panel.MarginBottom = 0;
            this.miniChart.Panel.MarginLeft = 0;
            this.miniChart.Panel.MarginRight = 0;
            this.miniChart.Panel.MarginTop = 0;
            this.miniChart.Walls.Back.Visible = false;
            this.miniChart.Aspect.HorizOffset = 0;
            this.miniChart.Aspect.VertOffset = 0;

            this.miniChart.Footer.Visible = false;
        }

        private void DrawZoomIndicator(Graphics graphics)
        {
            // Ratio of the mini chart's bottom range to the parent's bottom range, forced to 1
            // when both ends match within 1e-12; e.g. mini range 0 to 10000 and parent range 2000
            // to 4500 give 4.
            double horizFactor = ((Math.Abs(this.miniChart.DisplayRange.MaxBottom - this.parentChart.Axes.Bottom.Maximum) < 1e-12) && (Math.Abs(this.miniChart.DisplayRange.MinBottom - this.parentChart.Axes.Bottom.Minimum) < 1e-12)) ? 1 : Math.Abs(this.miniChart.DisplayRange.MaxBottom - this.miniChart.DisplayRange.MinBottom) / Math.Abs(this.parentChart.Axes.Bottom.Maximum - this.parentChart.Axes.Bottom.Minimum);
            double vertFactor = ((Math.Abs(this.miniChart.DisplayRange.MaxLeft - this.parentChart.Axes.Left.Maximum) < 1e-12) && (Math.Abs(this.miniChart.DisplayRange.MinLeft - this.parentChart.Axes.Left.Minimum) < 1e-12)) ? 1 : Math.Abs(this.miniChart.DisplayRange.MaxLeft - this.miniChart.DisplayRange.MinLeft) / Math.Abs(this.parentChart.Axes.Left.Maximum - this.parentChart.Axes.Left.Minimum);

            // Dividing by the factor shrinks the indicator to the visible share, e.g. 160 / 4 = 40
            // pixels wide.
            int zoomIndicatorWidth = (int)(this.miniChart.Width / horizFactor);
            int zoomIndicatorHeight = (int)(this.miniChart.Height / vertFactor);

            Point zoomIndicatorTopLeftCorner = new Point();
            // Without a known display range on the parent the offsets cannot be placed, so no
            // indicator is drawn.
            if (double.IsNaN(((ChartCustom)this.parentChart).DisplayRange.MinBottom) || double.IsNaN(((ChartCustom)this.parentChart).DisplayRange.MaxBottom))
            {
                return;
            }

            // Left offset is the parent minimum's share of the mini range times the width, e.g.
            // (2000 - 0) / 10000 * 160 = 32, added to position.X + 1.
            zoomIndicatorTopLeftCorner.X = this.position.X - this.borderPixelThick + 2 + (int)((((this.parentChart.Axes.Bottom.Minimum - this.miniChart.DisplayRange.MinBottom) / Math.Abs(this.miniChart.DisplayRange.MaxBottom - this.miniChart.DisplayRange.MinBottom)) * this.miniChart.Width));
            // Measured from the top because screen Y grows downward: the gap between the mini
            // chart's top value and the parent's top value, scaled to the height.
            zoomIndicatorTopLeftCorner.Y = this.position.Y + this.borderPixelThick + 2 + (int)((((this.miniChart.DisplayRange.MaxLeft - this.parentChart.Axes.Left.Maximum) / Math.Abs(this.miniChart.DisplayRange.MaxLeft - this.miniChart.DisplayRange.MinLeft)) * this.miniChart.Height));

            // When the indicator is full size and sits at the mini chart's origin the parent shows
            // the whole range, so the else branch returns without drawing.
            if (zoomIndicatorWidth < this.Width || zoomIndicatorHeight < this.Height || zoomIndicatorTopLeftCorner.X != this.Position.X - this.borderPixelThick + 2 || zoomIndicatorTopLeftCorner.Y != this.Position.Y + this.borderPixelThick + 2)
            {
                // Correct the border case for the X
                if (zoomIndicatorTopLeftCorner.X < (this.position.X - this.borderPixelThick) + 2)
                {
                    // If the whole indicator lies left of the mini chart it collapses to zero
                    // width; otherwise only the part that overhangs the left edge is cut off.
                    if (zoomIndicatorTopLeftCorner.X + zoomIndicatorWidth < (this.position.X - this.borderPixelThick) + 2)
                    {
                        zoomIndicatorWidth = 0;
                    }
                    else
                    {
                        zoomIndicatorWidth = zoomIndicatorWidth - ((this.position.X - this.borderPixelThick) + 2 - zoomIndicatorTopLeftCorner.X);
                    }

                    zoomIndicatorTopLeftCorner.X = (this.position.X - this.borderPixelThick) + 2;
                }

                // Correct the upper border case for the X
                if (zoomIndicatorTopLeftCorner.X + zoomIndicatorWidth > (this.position.X - this.borderPixelThick) - 1 + this.MiniChart.Width)
                {
                    zoomIndicatorWidth = ((this.position.X - this.borderPixelThick) - 1 + this.miniChart.Width) - zoomIndicatorTopLeftCorner.X;
                    if (zoomIndicatorTopLeftCorner.X > (this.position.X - this.borderPixelThick) - 2 + this.MiniChart.Width)
                    {
                        zoomIndicatorWidth = 0;
                        zoomIndicatorTopLeftCorner.X = (this.position.X - this.borderPixelThick) - 2 + this.MiniChart.Width;
                    }
                }

                // Correct the border case for the Y
                if (zoomIndicatorTopLeftCorner.Y < this.position.Y + this.borderPixelThick)
                {
                    if (zoomIndicatorTopLeftCorner.Y + zoomIndicatorHeight < this.position.Y + this.borderPixelThick)
                    {
                        zoomIndicatorHeight = 0;
                    }
                    else
                    {
                        zoomIndicatorHeight = zoomIndicatorHeight + ((zoomIndicatorTopLeftCorner.Y - this.borderPixelThick) - (this.miniGraphTitleHeight));
                    }

                    zoomIndicatorTopLeftCorner.Y = this.position.Y + this.borderPixelThick;
                }

                // Correct the lower border case for the Y
                if (zoomIndicatorHeight + zoomIndicatorTopLeftCorner.Y > this.miniChart.Height + this.borderPixelThick - 3 + this.miniGraphTitleHeight)
                {
                    zoomIndicatorHeight = (this.position.Y - zoomIndicatorTopLeftCorner.Y) + this.miniChart.Height + this.borderPixelThick - 3;
                    if (zoomIndicatorTopLeftCorner.Y > this.miniChart.Height + this.borderPixelThick - 3 + this.miniGraphTitleHeight)
                    {
                        zoomIndicatorHeight = 0;
                        zoomIndicatorTopLeftCorner.Y = this.miniChart.Height + this.borderPixelThick - 3 + this.miniGraphTitleHeight;
                    }
                }
            }
            else
            {
                return;
            }

            // A clipped zero size becomes 1 so a thin line still shows where the parent view sits.
            if (zoomIndicatorHeight == 0)
            {
                zoomIndicatorHeight = 1;
            }

            if (zoomIndicatorWidth == 0)
            {
                zoomIndicatorWidth = 1;
            }

            Rectangle zoomIndicatorRectangle = new Rectangle(zoomIndicatorTopLeftCorner.X, zoomIndicatorTopLeftCorner.Y, zoomIndicatorWidth, zoomIndicatorHeight);

            // The indicator color is fixed and does not follow ApplyColors.
            using (Pen pen = new Pen(Color.FromArgb(49, 154, 255), this.borderPixelThick))
            {
                graphics.DrawRectangle(pen, zoomIndicatorRectangle);
            }
        }

        private void DrawCurrentWavelengthIndicator(Graphics graphics)
        {
            // Same width as Draw computes while the box is shown, so the box lines up with the
            // mini chart below it.
            int widthMiniGraph = ((ChartCustom)this.parentChart).CorrectChartRect.Width / this.ratio;

            widthMiniGraph = (widthMiniGraph > this.miniGraphMinimumWidth) ? widthMiniGraph : this.miniGraphMinimumWidth;

            // The box sits directly above the mini chart: with a title height of 36, position.Y is
            // 37, so the box starts at Y 1 and is 35 pixels tall.
            Rectangle rectangleCurrentWavelength = new Rectangle(
                this.position.X - this.borderPixelThick + 2 - this.borderPixelThick / 2 - (this.borderPixelThick % 2),
                this.position.Y + this.borderPixelThick / 2 - this.miniGraphTitleHeight,
                widthMiniGraph + this.borderPixelThick - 2,
                this.miniGraphTitleHeight - this.borderPixelThick);

            using (SolidBrush brush = new SolidBrush(this.wavelengthBoxBackgroundColor))
            {
                using (Pen pen = new Pen(this.wavelengthBoxBackgroundColor, this.borderPixelThick))
                {
                    graphics.FillRectangle(brush, rectangleCurrentWavelength);
                    graphics.DrawRectangle(pen, rectangleCurrentWavelength);
                }
            }

            // NoClip lets text larger than the box spill past it instead of being cut; the text is
            // centered both ways.
            StringFormat stringFormatCurrentWavelength = new StringFormat(StringFormatFlags.NoClip);
            stringFormatCurrentWavelength.Alignment = StringAlignment.Center;
            stringFormatCurrentWavelength.LineAlignment = StringAlignment.Center;

            using (SolidBrush brush =
                new SolidBrush(Color.Black))
            {
                using (Font font = new Font(FontFamily.GenericSansSerif, 19, FontStyle.Bold))
                {
                    graphics.DrawString(this.wavelengthBoxText, font, brush, rectangleCurrentWavelength, stringFormatCurrentWavelength);
                }
            }

            stringFormatCurrentWavelength.Dispose();

            // Drawn after the text in borderColor, so the box outline matches the mini chart's
            // border rather than its fill color.
            using (Pen pen = new Pen(this.borderColor, this.borderPixelThick))
            {
                graphics.DrawRectangle(pen, rectangleCurrentWavelength);
            }
        }

        /// <summary>
        /// Repaints only when the parent chart's Parent is a Graph; otherwise changes stay unseen
        /// until something else redraws.
        /// </summary>
        private void Invalidate()
        {
            if (this.parentChart != null)
            {
                Graph graph = this.parentChart.Parent as Graph;
                if (graph != null)
                {
                    graph.InvalidateLayers();
                }
            }
        }

        #endregion
    }
}
