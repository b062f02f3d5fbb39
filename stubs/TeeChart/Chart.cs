// Stand-in for the Steema TeeChart library (not served): the chart model (axes, series, legend, header, footer,
// panel, walls, zoom, scroll, tools) and its GDI+ drawing: panel, titles, grid and labels, each series, legend.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart
{
    public enum LegendStyles { Auto, Series, Values, LastValues }
    public enum PanelMarginUnits { Percent, Pixels }
    public enum ZoomDirections { Horizontal, Vertical, Both }
    public enum ScrollModes { None, Horizontal, Vertical, Both }

    public delegate void PaintChartEventHandler(object sender, Graphics3D g);

    public class Title : TextShape { }

    public class Legend : TextShape
    {
        public LegendStyles LegendStyle { get; set; } = LegendStyles.Auto;
        public bool FontSeriesColor { get; set; }
        public bool ResizeChart { get; set; } = true;
        public int HorizMargin { get; set; }
        public int TopLeftPos { get; set; }
        public ChartPen DividingLines { get; } = new ChartPen { Visible = false };
        public Title Title { get; } = new Title { Visible = false };
        internal Chart Chart { get; set; }

        /// <summary>Draws one line per series shown in the legend: a colour box and the series title.</summary>
        public void Paint(Graphics3D g, Rectangle rect)
        {
            if (Chart == null || g?.Graphics == null) return;
            if (!Transparent) g.Graphics.FillRectangle(Brushes.White, rect);
            if (Pen.Visible) using (var p = Pen.ToPen()) g.Graphics.DrawRectangle(p, rect);
            int y = rect.Top + 2, h = (int)Math.Ceiling(Font.DrawingFont.GetHeight());
            foreach (Series s in Chart.Series)
            {
                if (!s.Active || !s.ShowInLegend) continue;
                using (var b = new SolidBrush(s.Color)) g.Graphics.FillRectangle(b, rect.Left + 3, y + h / 4, h / 2, h / 2);
                using (var b = new SolidBrush(FontSeriesColor ? s.Color : Font.Color)) g.Graphics.DrawString(s.Title, Font.DrawingFont, b, rect.Left + 6 + h / 2, y);
                y += h;
            }
        }

        internal Size Measure(Graphics g)
        {
            int w = 0, n = 0;
            foreach (Series s in Chart.Series)
                if (s.Active && s.ShowInLegend) { n++; w = Math.Max(w, (int)g.MeasureString(s.Title ?? "", Font.DrawingFont).Width); }
            return n == 0 ? Size.Empty : new Size(w + 12 + (int)Font.DrawingFont.GetHeight() / 2, n * (int)Math.Ceiling(Font.DrawingFont.GetHeight()) + 4);
        }
    }

    public class Panel : Shape
    {
        public Panel() { Pen.Visible = false; Color = SystemColors.Control; }
        public Bevel Bevel { get; } = new Bevel();
        public int BorderRound { get; set; }
        public double MarginLeft { get; set; } = 3;
        public double MarginTop { get; set; } = 4;
        public double MarginRight { get; set; } = 3;
        public double MarginBottom { get; set; } = 4;
        public PanelMarginUnits MarginUnits { get; set; } = PanelMarginUnits.Percent;
        public Drawing.ImageMode ImageMode { get; set; }
        public Chart Chart { get; internal set; }
    }

    public class Wall : Shape
    {
        public bool AutoHide { get; set; }
        public bool ApplyDark { get; set; } = true;
        public int Size { get; set; }
    }

    public class Walls
    {
        public Wall Back { get; } = new Wall { Visible = false };
        public Wall Bottom { get; } = new Wall { Visible = false };
        public Wall Left { get; } = new Wall { Visible = false };
        public Wall Right { get; } = new Wall { Visible = false };
        public bool Visible { get; set; }
        public bool View { get; set; }
        public bool View3D { get; set; }
        public void Dispose() { }
    }

    public class Aspect
    {
        public bool View3D { get; set; }
        public int Chart3DPercent { get; set; }
        public int Elevation { get; set; }
        public double ElevationFloat { get; set; }
        public int Rotation { get; set; }
        public double RotationFloat { get; set; }
        public int Perspective { get; set; }
        public int HorizOffset { get; set; }
        public int VertOffset { get; set; }
        public double ZOffset { get; set; }
        public int ColorPaletteIndex { get; set; }
        public SmoothingMode SmoothingMode { get; set; }
        public System.Drawing.Text.TextRenderingHint TextRenderingHint { get; set; }
        public int Zoom { get; set; } = 100;
    }

    /// <summary>Mouse zoom: a dragged rectangle sets the axes' range; dragging back undoes it.</summary>
    public class Zoom
    {
        private readonly Chart chart;
        public Zoom(Chart chart) { this.chart = chart; }
        public bool Active { get; set; }
        public bool Allow { get; set; } = true;
        public ZoomDirections Direction { get; set; } = ZoomDirections.Both;
        public int MinPixels { get; set; } = 16;
        public MouseButtons MouseButton { get; set; } = MouseButtons.Left;
        public ChartPen Pen { get; } = new ChartPen();
        public ChartBrush Brush { get; } = new ChartBrush { Visible = false };
        public void Undo() { Active = false; foreach (var a in chart.AllAxes()) { a.Automatic = true; } chart.Invalidate(); }
    }

    /// <summary>Mouse panning: dragging with MouseButton moves the axes' range by the dragged distance.</summary>
    public class Scroll
    {
        public Scroll(Chart chart) { Chart = chart; }
        public Chart Chart { get; }
        public ScrollModes Allow { get; set; } = ScrollModes.Both;
        public MouseButtons MouseButton { get; set; } = MouseButtons.Right;
        public bool Active { get; set; }
        /// <summary>Start (x0, y0) and current (x1, y1) mouse positions of the drag.</summary>
        public int x0, y0, x1, y1;

        public void Activate(int x, int y) { x0 = x1 = x; y0 = y1 = y; Active = true; }

        /// <summary>Moves the axes from the last mouse position to (x, y).</summary>
        internal void MoveTo(int x, int y)
        {
            if (Allow == ScrollModes.Horizontal || Allow == ScrollModes.Both)
                foreach (var a in new[] { Chart.Axes.Bottom, Chart.Axes.Top }) Shift(a, x1, x);
            if (Allow == ScrollModes.Vertical || Allow == ScrollModes.Both)
                foreach (var a in new[] { Chart.Axes.Left, Chart.Axes.Right }) Shift(a, y1, y);
            x1 = x; y1 = y;
        }
        private static void Shift(Axis a, int from, int to)
        {
            if (from == to) return;
            double d = a.CalcPosPoint(from) - a.CalcPosPoint(to);
            a.SetMinMax(a.Minimum + d, a.Maximum + d);
        }
    }

    /// <summary>The chart itself, shared by the TChart control and the series and tools.</summary>
    public class Chart
    {
        private static readonly Color[] palette = { Color.Red, Color.Green, Color.Yellow, Color.Blue, Color.White, Color.Gray, Color.Fuchsia, Color.Teal, Color.Navy, Color.Maroon, Color.Lime, Color.Olive, Color.Purple, Color.Silver, Color.Aqua, Color.Black };

        public Chart() : this(null) { }
        public Chart(TChart parent)
        {
            Parent = parent;
            Axes = new Axes(this);
            Series = new SeriesCollection(this);
            Legend = new Legend { Chart = this };
            Panel = new Panel { Chart = this };
            Header = new Title { Text = "TeeChart" };
            Footer = new Title { Visible = false };
            SubHeader = new Title { Visible = false };
            SubFooter = new Title { Visible = false };
            Zoom = new Zoom(this);
            Panning = new Scroll(this);
            Tools = new Tools.ToolsCollection(this);
        }

        public TChart Parent { get; set; }
        public Axes Axes { get; }
        public SeriesCollection Series { get; }
        public Legend Legend { get; }
        public Panel Panel { get; }
        public Title Header { get; }
        public Title Footer { get; }
        public Title SubHeader { get; }
        public Title SubFooter { get; }
        public Walls Walls { get; } = new Walls();
        public Aspect Aspect { get; } = new Aspect();
        public Zoom Zoom { get; }
        public Scroll Panning { get; }
        public Tools.ToolsCollection Tools { get; }
        public Graphics3D Graphics3D { get; set; } = new Graphics3DGdiPlus();
        public Rectangle ChartRect { get; set; }
        public Rectangle ChartBounds { get; set; }
        public bool AutoRepaint { get; set; } = true;
        public int Width => ChartBounds.Width;
        public int Height => ChartBounds.Height;

        public event PaintChartEventHandler AfterDraw;

        public void Invalidate() { if (AutoRepaint) Parent?.Invalidate(); }
        public void Refresh() => Parent?.Refresh();

        internal Axis[] AllAxes() => new[] { Axes.Left, Axes.Right, Axes.Top, Axes.Bottom };
        internal Color DefaultColor(Series s) => palette[Math.Max(0, Series.IndexOf(s)) % palette.Length];

        /// <summary>The first palette colour no series uses (nor the panel's, if checkBackground); the first one if all are used.</summary>
        public Color FreeSeriesColor(bool checkBackground)
        {
            foreach (Color c in palette)
            {
                bool used = checkBackground && c.ToArgb() == Panel.Color.ToArgb();
                foreach (Series s in Series) used |= s.Color.ToArgb() == c.ToArgb();
                if (!used) return c;
            }
            return palette[0];
        }

        private static string Format(double v, string format) { try { return v.ToString(format); } catch (FormatException) { return v.ToString("G4"); } }

        private void DrawText(Graphics g, Title t, ref int y, Rectangle bounds, bool fromBottom)
        {
            if (!t.Visible || t.Lines.Length == 0) return;
            using (var b = new SolidBrush(t.Font.Color))
                foreach (var line in t.Lines)
                {
                    var size = g.MeasureString(line, t.Font.DrawingFont);
                    float yy = fromBottom ? y - size.Height : y;
                    g.DrawString(line, t.Font.DrawingFont, b, bounds.Left + (bounds.Width - size.Width) / 2, yy);
                    y += (int)Math.Ceiling(size.Height) * (fromBottom ? -1 : 1);
                }
        }

        /// <summary>Draws the whole chart into bounds on g.</summary>
        public void Draw(Graphics g, Rectangle bounds)
        {
            ChartBounds = bounds;
            Graphics3D.Graphics = g;
            g.SmoothingMode = Aspect.SmoothingMode == SmoothingMode.Invalid ? SmoothingMode.Default : Aspect.SmoothingMode;
            if (!Panel.Transparent) using (var b = new SolidBrush(Panel.Color)) g.FillRectangle(b, bounds);

            int mx(double m, int size) => Panel.MarginUnits == PanelMarginUnits.Pixels ? (int)m : (int)(m * size / 100);
            int top = bounds.Top + mx(Panel.MarginTop, bounds.Height), bottom = bounds.Bottom - mx(Panel.MarginBottom, bounds.Height);
            int left = bounds.Left + mx(Panel.MarginLeft, bounds.Width), right = bounds.Right - mx(Panel.MarginRight, bounds.Width);
            DrawText(g, Header, ref top, bounds, false);
            DrawText(g, SubHeader, ref top, bounds, false);
            DrawText(g, Footer, ref bottom, bounds, true);
            DrawText(g, SubFooter, ref bottom, bounds, true);

            Size legendSize = Legend.Visible ? Legend.Measure(g) : Size.Empty;
            Rectangle legendRect = Rectangle.Empty;
            if (!legendSize.IsEmpty)
            {
                if (Legend.CustomPosition) legendRect = new Rectangle(Legend.Left, Legend.Top, legendSize.Width, legendSize.Height);
                else { right -= legendSize.Width + 4; legendRect = new Rectangle(right + 4, top, legendSize.Width, legendSize.Height); }
            }

            foreach (var a in AllAxes()) a.AdjustRange();
            var lf = Axes.Left.Labels.Font.DrawingFont; var bf = Axes.Bottom.Labels.Font.DrawingFont;
            int labelH = (int)Math.Ceiling(bf.GetHeight(g));
            int leftSpace = 0;
            foreach (var a in new[] { Axes.Left, Axes.Right })
                if (a.Visible)
                {
                    int w = a.Labels.Visible ? (int)Math.Max(g.MeasureString(Format(a.Minimum, a.Labels.ValueFormat), lf).Width, g.MeasureString(Format(a.Maximum, a.Labels.ValueFormat), lf).Width) + 6 : 0;
                    if (a.Title.Visible && a.Title.Lines.Length > 0) w += (int)a.Title.Font.DrawingFont.GetHeight(g) + 2;
                    if (a.OtherSide) right -= w; else leftSpace = w;
                }
            left += leftSpace;
            if (Axes.Bottom.Visible) bottom -= (Axes.Bottom.Labels.Visible ? labelH + 4 : 0) + (Axes.Bottom.Title.Visible && Axes.Bottom.Title.Lines.Length > 0 ? labelH + 2 : 0);
            if (Axes.Top.Visible) top += labelH + 4;
            ChartRect = Rectangle.FromLTRB(left, top, Math.Max(left + 1, right), Math.Max(top + 1, bottom));

            if (Walls.Back.Visible && !Walls.Back.Transparent) using (var b = new SolidBrush(Walls.Back.Color)) g.FillRectangle(b, ChartRect);
            foreach (var a in AllAxes()) if (a.Visible) DrawAxis(g, a);
            using (var p = new Pen(Color.Gray)) g.DrawRectangle(p, ChartRect);

            foreach (Series s in Series) if (s.Active) s.Draw();
            if (!legendRect.IsEmpty) { Legend.ShapeBounds = legendRect; Legend.Paint(Graphics3D, legendRect); }
            foreach (Tools.Tool t in Tools) if (t.Active) t.Draw(Graphics3D);
            AfterDraw?.Invoke(this, Graphics3D);
        }

        private void DrawAxis(Graphics g, Axis a)
        {
            var font = a.Labels.Font.DrawingFont;
            int labelSize = a.Horizontal ? (int)g.MeasureString(Format(a.Maximum, a.Labels.ValueFormat), font).Width : (int)font.GetHeight(g);
            double step = a.LabelStep(labelSize), lo = Math.Min(a.Minimum, a.Maximum), hi = Math.Max(a.Minimum, a.Maximum);
            using (var grid = a.Grid.ToPen()) using (var tick = a.Ticks.ToPen()) using (var text = new SolidBrush(a.Labels.Font.Color))
            {
                var labels = new System.Collections.Generic.List<AxisLabelItem>();
                if (a.Labels.Items.Count > 0)
                    labels.AddRange(a.Labels.Items.FindAll(item => item.Visible));
                else if (step > 0 && (hi - lo) / step < 1000)
                    for (double v = Math.Ceiling(lo / step) * step; v <= hi + step * 1e-9; v += step)
                        labels.Add(new AxisLabelItem { Value = v, Text = Format(Math.Abs(v) < step * 1e-9 ? 0 : v, a.Labels.ValueFormat) });
                foreach (var label in labels)
                    {
                        int p = a.CalcPosValue(label.Value);
                        string s = label.Text;
                        var size = g.MeasureString(s, font);
                        if (a.Horizontal)
                        {
                            if (a.Grid.Visible) g.DrawLine(grid, p, ChartRect.Top, p, ChartRect.Bottom);
                            int y = a.OtherSide ? ChartRect.Top : ChartRect.Bottom;
                            if (a.Ticks.Visible) g.DrawLine(tick, p, y, p, y + (a.OtherSide ? -a.Ticks.Length : a.Ticks.Length));
                            if (a.Labels.Visible) g.DrawString(s, font, text, p - size.Width / 2, a.OtherSide ? y - size.Height - 2 : y + 2);
                        }
                        else
                        {
                            if (a.Grid.Visible) g.DrawLine(grid, ChartRect.Left, p, ChartRect.Right, p);
                            int x = a.OtherSide ? ChartRect.Right : ChartRect.Left;
                            if (a.Ticks.Visible) g.DrawLine(tick, x, p, x + (a.OtherSide ? a.Ticks.Length : -a.Ticks.Length), p);
                            if (a.Labels.Visible) g.DrawString(s, font, text, a.OtherSide ? x + 3 : x - size.Width - 3, p - size.Height / 2);
                        }
                    }
            }
            if (!a.Title.Visible || a.Title.Lines.Length == 0) return;
            using (var b = new SolidBrush(a.Title.Font.Color))
            {
                var tf = a.Title.Font.DrawingFont; var ts = g.MeasureString(a.Title.Text, tf);
                if (a.Horizontal) g.DrawString(a.Title.Text, tf, b, ChartRect.Left + (ChartRect.Width - ts.Width) / 2, ChartRect.Bottom + tf.GetHeight(g) + 4);
                else
                {
                    var state = g.Save();
                    g.TranslateTransform(a.OtherSide ? ChartBounds.Right - 2 : ChartBounds.Left + 2, ChartRect.Top + (ChartRect.Height + ts.Width) / 2);
                    g.RotateTransform(-90);
                    g.DrawString(a.Title.Text, tf, b, 0, 0);
                    g.Restore(state);
                }
            }
        }

        /// <summary>The chart drawn into a new bitmap of the control's size, or of the size given.</summary>
        public Bitmap Bitmap() => Bitmap(Parent?.Width ?? Math.Max(1, Width), Parent?.Height ?? Math.Max(1, Height));
        public Bitmap Bitmap(int width, int height) => Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        public Bitmap Bitmap(int width, int height, System.Drawing.Imaging.PixelFormat format)
        {
            var bmp = new Bitmap(Math.Max(1, width), Math.Max(1, height), format);
            var saved = ChartBounds;
            using (var g = Graphics.FromImage(bmp)) Draw(g, new Rectangle(0, 0, bmp.Width, bmp.Height));
            if (Parent != null) Parent.Invalidate();
            return bmp;
        }

        public void Dispose() { }
    }
}
