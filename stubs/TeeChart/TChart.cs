// Stand-in for the Steema TeeChart library (not served): TChart, the WinForms control that shows a chart,
// painting it with GDI+ and zooming with a dragged rectangle.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart
{
    public class TChart : Control
    {
        private Point? dragStart;
        private Rectangle dragRect;

        public TChart() : this(c => new Chart(c)) { }

        /// <summary>A control showing the chart that createChart makes for it (a derived chart).</summary>
        protected TChart(Func<TChart, Chart> createChart)
        {
            Chart = createChart(this);
            Export = new Export.Exports(Chart);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            Chart.AfterDraw += (s, g) => AfterDraw?.Invoke(this, g);
        }

        [Browsable(false)] public Chart Chart { get; }
        [Browsable(false)] public Export.Exports Export { get; }
        public Axes Axes => Chart.Axes;
        public SeriesCollection Series => Chart.Series;
        public Legend Legend => Chart.Legend;
        public Title Header => Chart.Header;
        public Title Footer => Chart.Footer;
        public Title SubHeader => Chart.SubHeader;
        public Title SubFooter => Chart.SubFooter;
        public Panel Panel => Chart.Panel;
        public Walls Walls => Chart.Walls;
        public Aspect Aspect => Chart.Aspect;
        public Zoom Zoom => Chart.Zoom;
        public Scroll Panning => Chart.Panning;
        public Tools.ToolsCollection Tools => Chart.Tools;
        public Graphics3D Graphics3D => Chart.Graphics3D;
        public bool AutoRepaint { get => Chart.AutoRepaint; set => Chart.AutoRepaint = value; }
        public new string Text { get => Header.Text; set => Header.Text = value; }

        public event PaintChartEventHandler AfterDraw;
        public event EventHandler Zoomed;
        public event EventHandler Scroll;

        protected override void OnPaint(PaintEventArgs e)
        {
            Chart.Draw(e.Graphics, ClientRectangle);
            if (dragStart.HasValue && !dragRect.IsEmpty) using (var p = Chart.Zoom.Pen.ToPen()) e.Graphics.DrawRectangle(p, dragRect);
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (Chart.Zoom.Allow && e.Button == Chart.Zoom.MouseButton && Chart.ChartRect.Contains(e.Location)) { dragStart = e.Location; dragRect = Rectangle.Empty; }
            else if (Chart.Panning.Allow != ScrollModes.None && e.Button == Chart.Panning.MouseButton && Chart.ChartRect.Contains(e.Location)) Chart.Panning.Activate(e.X, e.Y);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (Chart.Panning.Active && (e.Button & Chart.Panning.MouseButton) != 0) { Chart.Panning.MoveTo(e.X, e.Y); Scroll?.Invoke(this, EventArgs.Empty); return; }
            if (!dragStart.HasValue) return;
            var s = dragStart.Value;
            dragRect = Rectangle.FromLTRB(Math.Min(s.X, e.X), Math.Min(s.Y, e.Y), Math.Max(s.X, e.X), Math.Max(s.Y, e.Y));
            Invalidate();
        }

        /// <summary>A rectangle dragged right-down zooms on it; dragged left-up undoes the zoom.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Chart.Panning.Active = false;
            if (!dragStart.HasValue) return;
            var s = dragStart.Value; dragStart = null; Invalidate();
            if (Math.Abs(e.X - s.X) < Chart.Zoom.MinPixels && Math.Abs(e.Y - s.Y) < Chart.Zoom.MinPixels) return;
            if (e.X < s.X || e.Y < s.Y) { Chart.Zoom.Undo(); return; }
            ZoomRect(dragRect);
        }

        /// <summary>Sets the axes' range to the values under rect (in pixels), in the zoom's direction.</summary>
        private void ZoomRect(Rectangle rect)
        {
            var d = Chart.Zoom.Direction;
            foreach (var a in new[] { Axes.Bottom, Axes.Top })
                if (d != ZoomDirections.Vertical) a.SetMinMax(a.CalcPosPoint(rect.Left), a.CalcPosPoint(rect.Right));
            foreach (var a in new[] { Axes.Left, Axes.Right })
                if (d != ZoomDirections.Horizontal) a.SetMinMax(a.CalcPosPoint(rect.Bottom), a.CalcPosPoint(rect.Top));
            Chart.Zoom.Active = true;
            Zoomed?.Invoke(this, EventArgs.Empty);
        }

        public Series this[int index] => Chart.Series[index];
    }
}
