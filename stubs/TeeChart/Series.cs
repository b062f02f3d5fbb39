// Stand-in for the Steema TeeChart library (not served): series (a list of X/Y values drawn on the chart's axes
// as a line, points, bars or an area) and the chart's series collection, with the members the tree calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Styles
{
    public enum ValueListOrder { None, Ascending, Descending }
    public enum VerticalAxis { Left, Right, Both, Custom }
    public enum PointerStyles { Rectangle, Circle, Triangle, DownTriangle, Cross, DiagCross, Star, Diamond, SmallDot, Nothing }
    public enum ArrowHeadStyles { None, Line, Solid }
    public enum MultiAreas { None, Stacked, Stacked100 }
    public enum CustomStack { None, Overlap, Stack, Stack100 }

    /// <summary>A growable list of doubles: the X or Y values of a series.</summary>
    public class ValueList
    {
        private double[] values = new double[16];
        public ValueList(Series series, string name) { Series = series; Name = name; }
        public Series Series { get; }
        public string Name { get; set; }
        public string DataMember { get; set; }
        public ValueListOrder Order { get; set; } = ValueListOrder.None;
        public int Count { get; set; }
        public int Length => Count;
        /// <summary>The values' storage; setting it takes the array as it is (set Count after when fewer are used).</summary>
        public double[] Value { get => values; set { values = value ?? new double[0]; Count = values.Length; } }
        public double this[int index] { get => values[index]; set => values[index] = value; }
        public double First => values[0];
        public double Minimum { get { double m = double.MaxValue; for (int i = 0; i < Count; i++) m = Math.Min(m, values[i]); return m; } }
        public double Maximum { get { double m = double.MinValue; for (int i = 0; i < Count; i++) m = Math.Max(m, values[i]); return m; } }
        internal void Add(double v) { if (Count == values.Length) Array.Resize(ref values, Math.Max(16, Count * 2)); values[Count++] = v; }
        internal void RemoveAt(int i) { Array.Copy(values, i + 1, values, i, Count - i - 1); Count--; }
        public void Clear() { Count = 0; }
    }

    public class SeriesPointer
    {
        public PointerStyles Style { get; set; } = PointerStyles.Rectangle;
        public bool Visible { get; set; } = true;
        public int VertSize { get; set; } = 3;
        public ChartPen Pen { get; } = new ChartPen();
        public ChartBrush Brush { get; } = new ChartBrush();
        public Color Color { get => Brush.Color; set => Brush.Color = value; }
    }

    public class ColorList : List<Color> { }

    public class SeriesMarks : TextShape
    {
        public MarksCallout Callout { get; } = new MarksCallout();
    }

    /// <summary>The pointer and arrow that join a mark to its point (the stand-in draws marks without it).</summary>
    public class MarksCallout
    {
        public ArrowHeadStyles ArrowHead { get; set; } = ArrowHeadStyles.None;
        public int ArrowHeadSize { get; set; } = 8;
        public ChartBrush Brush { get; } = new ChartBrush();
        public int Distance { get; set; }
        public bool Draw3D { get; set; }
        public int Length { get; set; } = 10;
        public PointerStyles Style { get; set; } = PointerStyles.Rectangle;
    }

    /// <summary>Base of every series: X/Y values, title, colour, axes, and drawing onto the chart.</summary>
    public class Series
    {
        private Chart chart;
        private Color color = Color.Empty;
        private bool active = true;

        /// <summary>The X and Y value lists, for derived series.</summary>
        protected ValueList vxValues, vyValues;
        /// <summary>First and last point index drawn at the last paint, -1 when none.</summary>
        protected int firstVisible = -1, lastVisible = -1;
        /// <summary>Depth of the series (always 0: the chart is drawn in 2D).</summary>
        protected int MiddleZ => 0;

        public Series() { XValues = vxValues = new ValueList(this, "X"); YValues = vyValues = new ValueList(this, "Y"); XValues.Order = ValueListOrder.Ascending; }
        public Series(Chart chart) : this() { Chart = chart; }

        public Chart Chart { get => chart; set { if (chart != value) SetChart(value); } }
        protected virtual void SetChart(Chart value)
        {
            var old = chart; chart = value;
            if (old != null && old.Series.Contains(this)) old.Series.Remove(this);
            if (value != null && !value.Series.Contains(this)) value.Series.Add(this);
        }

        public ValueList XValues { get; private set; }
        public ValueList YValues { get; private set; }

        /// <summary>A copy of this series with its own copy of the values, on no chart.</summary>
        protected Series CloneSeries()
        {
            var c = (Series)MemberwiseClone();
            c.chart = null;
            c.nulls = new HashSet<int>(nulls);
            c.XValues = c.vxValues = new ValueList(c, XValues.Name) { Order = XValues.Order, DataMember = XValues.DataMember, Value = (double[])XValues.Value.Clone(), Count = XValues.Count };
            c.YValues = c.vyValues = new ValueList(c, YValues.Name) { Order = YValues.Order, DataMember = YValues.DataMember, Value = (double[])YValues.Value.Clone(), Count = YValues.Count };
            return c;
        }
        public string Title { get; set; } = "";
        public object Tag { get; set; }
        public int Count => YValues.Count;
        /// <summary>The X and Y values of the point at index.</summary>
        public PointDouble this[int index] => new PointDouble(XValues[index], YValues[index]);
        public bool Active { get => active; set { active = value; chart?.Invalidate(); } }
        public bool Visible { get => Active; set => Active = value; }
        public bool ShowInLegend { get; set; } = true;
        public bool ColorEach { get; set; }
        public VerticalAxis VertAxis { get; set; } = VerticalAxis.Left;
        public SeriesMarks Marks { get; } = new SeriesMarks { Visible = false };
        /// <summary>The Y value that marks a null point: such points are not drawn.</summary>
        public double DefaultNullValue { get; set; }
        public ColorList Colors { get; set; } = new ColorList();
        public bool AutoRepaint { get; set; } = true;
        private HashSet<int> nulls = new HashSet<int>();
        /// <summary>Marks the point at index as null: it is not drawn.</summary>
        public void SetNull(int index) { if (index >= 0 && index < Count) { YValues[index] = DefaultNullValue; nulls.Add(index); } chart?.Invalidate(); }
        /// <summary>A point is null when SetNull marked it or its Y value is the (non-zero) DefaultNullValue.</summary>
        internal bool IsNull(int index) => nulls.Contains(index) || (DefaultNullValue != 0 && YValues[index] == DefaultNullValue);
        public void Dispose() { Chart = null; }
        public PointDouble ScreenPointToValuePoint(int x, int y) => new PointDouble(XScreenToValue(x), YScreenToValue(y));
        public virtual Color Color { get => color.IsEmpty && chart != null ? chart.DefaultColor(this) : color; set { color = value; chart?.Invalidate(); } }

        public Axis GetHorizAxis => chart?.Axes.Bottom;
        public Axis GetVertAxis => chart == null ? null : (VertAxis == VerticalAxis.Right ? chart.Axes.Right : chart.Axes.Left);
        internal bool UsesAxis(Axis axis) => axis == GetHorizAxis || axis == GetVertAxis;

        /// <summary>Adds a point; with X ascending order the point is inserted where its X belongs.</summary>
        public int Add(double x, double y)
        {
            int index = Count;
            if (XValues.Order == ValueListOrder.Ascending) while (index > 0 && XValues[index - 1] > x) index--;
            XValues.Add(x); YValues.Add(y);
            for (int i = Count - 1; i > index; i--) { XValues[i] = XValues[i - 1]; YValues[i] = YValues[i - 1]; }
            XValues[index] = x; YValues[index] = y;
            chart?.Invalidate();
            return index;
        }
        public int Add(double x, double y, Color color) => Add(x, y);
        public int Add(double x, double y, string text) => Add(x, y);
        public int Add(double y) => Add(Count, y);
        public int Add(double y, string text) => Add(Count, y);
        public int Add(double y, string text, Color color) => Add(Count, y);
        public void Add(double[] x, double[] y) { for (int i = 0; i < Math.Min(x.Length, y.Length); i++) Add(x[i], y[i]); }
        public void Add(Array x, Array y) { for (int i = 0; i < Math.Min(x.Length, y.Length); i++) Add(Convert.ToDouble(x.GetValue(i)), Convert.ToDouble(y.GetValue(i))); }
        public void Delete(int index) { XValues.RemoveAt(index); YValues.RemoveAt(index); nulls.Clear(); chart?.Invalidate(); }
        public virtual void Clear() { XValues.Clear(); YValues.Clear(); nulls.Clear(); chart?.Invalidate(); }
        public void Repaint() { chart?.Invalidate(); }

        public virtual double MinXValue() => XValues.Count == 0 ? 0 : XValues.Minimum;
        public virtual double MaxXValue() => XValues.Count == 0 ? 0 : XValues.Maximum;
        public virtual double MinYValue() => YValues.Count == 0 ? 0 : YValues.Minimum;
        public virtual double MaxYValue() => YValues.Count == 0 ? 0 : YValues.Maximum;

        public int CalcXPos(int index) => GetHorizAxis.CalcXPosValue(XValues[index]);
        internal int CalcYPos(int index) => GetVertAxis.CalcYPosValue(YValues[index]);
        public int CalcXPosValue(double value) => GetHorizAxis.CalcXPosValue(value);
        public int CalcYPosValue(double value) => GetVertAxis.CalcYPosValue(value);
        public double XScreenToValue(int x) => GetHorizAxis.CalcPosPoint(x);
        private double YScreenToValue(int y) => GetVertAxis.CalcPosPoint(y);

        /// <summary>Index of the point drawn nearest to (x, y) within a few pixels, or -1.</summary>
        public virtual int Clicked(int x, int y)
        {
            if (chart == null) return -1;
            for (int i = 0; i < Count; i++)
                if (Math.Abs(CalcXPos(i) - x) <= 3 && Math.Abs(CalcYPos(i) - y) <= 3) return i;
            return -1;
        }
        public int Clicked(Point p) => Clicked(p.X, p.Y);

        /// <summary>Draws the series on its chart's canvas.</summary>
        public virtual void Draw()
        {
            if (chart?.Graphics3D?.Graphics == null || Count == 0) return;
            var g = chart.Graphics3D.Graphics;
            var clip = g.Clip; g.SetClip(chart.ChartRect);
            var h = GetHorizAxis; double lo = Math.Min(h.Minimum, h.Maximum), hi = Math.Max(h.Minimum, h.Maximum);
            firstVisible = lastVisible = -1;
            for (int i = 0; i < Count; i++) if (XValues[i] >= lo && XValues[i] <= hi) { if (firstVisible < 0) firstVisible = i; lastVisible = i; }
            try { DrawValues(g); } finally { g.Clip = clip; }
        }
        protected virtual void DrawValues(Graphics g) { }

        /// <summary>Screen positions of the points, null points left out.</summary>
        internal Point[] ScreenPoints()
        {
            var pts = new List<Point>(Count);
            for (int i = 0; i < Count; i++) if (!IsNull(i)) pts.Add(new Point(CalcXPos(i), CalcYPos(i)));
            return pts.ToArray();
        }
    }

    /// <summary>A line joining the points, fast: no pointers.</summary>
    public class FastLine : Series
    {
        public FastLine() { }
        public FastLine(Chart chart) : base(chart) { }
        /// <summary>The line's pen; its colour, when set, overrides the series colour.</summary>
        public ChartPen LinePen { get; } = new ChartPen { Color = Color.Empty };
        public bool DrawAllPoints { get; set; } = true;
        public override Color Color { get => base.Color; set { base.Color = value; LinePen.Color = value; } }
        protected override void DrawValues(Graphics g)
        {
            var pts = ScreenPoints();
            if (pts.Length < 2 || !LinePen.Visible) return;
            using (var pen = new Pen(LinePen.Color.IsEmpty ? Color : LinePen.Color, LinePen.Width) { DashStyle = LinePen.Style }) g.DrawLines(pen, pts);
        }
        public object Clone() => CloneSeries();
    }

    /// <summary>Points drawn with a pointer shape.</summary>
    public class Points : Series
    {
        public Points() { }
        public Points(Chart chart) : base(chart) { }
        public SeriesPointer Pointer { get; } = new SeriesPointer();
        protected override void DrawValues(Graphics g) => DrawPointers(g, this, Pointer, ScreenPoints());
        internal static void DrawPointers(Graphics g, Series s, SeriesPointer p, Point[] pts)
        {
            if (!p.Visible || p.Style == PointerStyles.Nothing) return;
            using (var b = new SolidBrush(s.Color)) using (var pen = p.Pen.Visible ? p.Pen.ToPen() : null)
                foreach (var pt in pts)
                {
                    var r = new Rectangle(pt.X - p.VertSize, pt.Y - p.VertSize, p.VertSize * 2, p.VertSize * 2);
                    if (p.Style == PointerStyles.Circle) { g.FillEllipse(b, r); if (pen != null) g.DrawEllipse(pen, r); }
                    else { g.FillRectangle(b, r); if (pen != null) g.DrawRectangle(pen, r); }
                }
        }
    }

    /// <summary>A line joining the points, with optional pointers.</summary>
    public class Line : FastLine
    {
        public Line() { Pointer.Visible = false; }
        public Line(Chart chart) : base(chart) { Pointer.Visible = false; }
        public SeriesPointer Pointer { get; } = new SeriesPointer();
        public bool Stairs { get; set; }
        public ChartBrush Brush { get; } = new ChartBrush();
        protected override void DrawValues(Graphics g)
        {
            base.DrawValues(g);
            Points.DrawPointers(g, this, Pointer, ScreenPoints());
        }
    }

    /// <summary>A line whose area down to the bottom axis is filled.</summary>
    public class Area : Line
    {
        public Area() { }
        public Area(Chart chart) : base(chart) { }
        public ChartPen AreaLines { get; } = new ChartPen();
        public ChartBrush AreaBrush { get; } = new ChartBrush();
        public MultiAreas MultiArea { get; set; }
        public CustomStack Stacked { get; set; }
        public int Transparency { get; set; }
        public Gradient Gradient => AreaBrush.Gradient;
        public Gradient TopGradient { get; } = new Gradient();
        protected override void DrawValues(Graphics g)
        {
            var pts = ScreenPoints();
            if (pts.Length > 1)
            {
                int y0 = GetVertAxis.CalcYPosValue(Math.Max(GetVertAxis.Minimum, Math.Min(0, GetVertAxis.Maximum)));
                var poly = new List<Point>(pts) { new Point(pts[pts.Length - 1].X, y0), new Point(pts[0].X, y0) };
                using (var b = new SolidBrush(ChartPen.Alpha(Color, Transparency))) g.FillPolygon(b, poly.ToArray());
            }
            base.DrawValues(g);
        }
    }

    /// <summary>Vertical bars from the bottom axis origin up to each value.</summary>
    public class Bar : Series
    {
        public Bar() { XValues.Order = ValueListOrder.None; }
        public Bar(Chart chart) : base(chart) { XValues.Order = ValueListOrder.None; }
        public ChartPen Pen { get; } = new ChartPen();
        public ChartBrush Brush { get; } = new ChartBrush();
        protected override void DrawValues(Graphics g)
        {
            var axis = GetVertAxis;
            int y0 = axis.CalcYPosValue(Math.Max(axis.Minimum, Math.Min(0, axis.Maximum)));
            int w = Math.Max(1, (chart.ChartRect.Width / Math.Max(1, Count + 1)) * 70 / 100);
            using (var b = new SolidBrush(Color))
                foreach (var pt in ScreenPoints())
                    g.FillRectangle(b, pt.X - w / 2, Math.Min(pt.Y, y0), w, Math.Abs(y0 - pt.Y));
        }
        private Chart chart => Chart;
    }

    /// <summary>The chart's list of series.</summary>
    public class SeriesCollection : CollectionBase
    {
        private readonly Chart chart;
        public SeriesCollection(Chart chart) { this.chart = chart; }
        public Series this[int index] { get => (Series)List[index]; set => List[index] = value; }
        /// <summary>Adds s; a list of no chart (a plain list of series) leaves the series' chart as it is.</summary>
        public Series Add(Series s) { if (!List.Contains(s)) { List.Add(s); if (chart == null) return s; s.Chart = chart; chart.Invalidate(); } return s; }
        public void Remove(Series s) { if (List.Contains(s)) { List.Remove(s); if (s.Chart == chart) s.Chart = null; chart?.Invalidate(); } }
        public bool Contains(Series s) => List.Contains(s);
        public int IndexOf(Series s) => List.IndexOf(s);
        public void MoveTo(Series s, int index) { if (List.Contains(s)) { List.Remove(s); List.Insert(Math.Min(index, List.Count), s); chart.Invalidate(); } }
        public void RemoveAllSeries() { foreach (Series s in new ArrayList(List)) Remove(s); }
        public bool AllActive { get { foreach (Series s in List) if (!s.Active) return false; return true; } set { foreach (Series s in List) s.Active = value; } }
    }
}
