// Stand-in for the Steema TeeChart library (not served): a chart axis (automatic or set range, labels, grid,
// title) and the chart's axes, with the conversions between values and pixels that the callers use.
using System;
using System.Drawing;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart
{
    public enum AxisLabelStyle { Auto, None, Value, Mark, Text, PointIndex }

    public class AxisTitle : TextShape
    {
        public string Caption { get => Text; set => Text = value; }
        public int CustomSize { get; set; }
        public int Angle { get; set; }
        public bool AutoSize { get; set; } = true;
    }

    public class AxisLabels : TextShape
    {
        public AxisLabelStyle Style { get; set; } = AxisLabelStyle.Auto;
        public string ValueFormat { get; set; } = "#,##0.###";
        public int Separation { get; set; } = 10;
        public bool OnAxis { get; set; } = true;
        public int CustomSize { get; set; }
        /// <summary>Custom labels: when any is set, the axis shows the visible ones instead of its automatic labels.</summary>
        public AxisLabelsItems Items { get; } = new AxisLabelsItems();
    }

    /// <summary>One custom axis label: its value on the axis and its text.</summary>
    public class AxisLabelItem
    {
        public double Value { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class AxisLabelsItems : System.Collections.Generic.List<AxisLabelItem>
    {
        public AxisLabelItem Add(double value, string text) { var item = new AxisLabelItem { Value = value, Text = text }; Add(item); return item; }
    }

    public class TicksPen : ChartPen
    {
        public int Length { get; set; } = 4;
    }

    public class Axis
    {
        private readonly Chart chart;
        private double minimum, maximum = 1;

        public Axis(bool horizontal, bool otherSide, Chart chart) { Horizontal = horizontal; OtherSide = otherSide; this.chart = chart; }

        public Chart Chart => chart;
        public bool Horizontal { get; }
        internal bool OtherSide { get; }
        public bool Visible { get; set; } = true;
        public bool Automatic { get; set; } = true;
        public bool AutomaticMinimum { get; set; } = true;
        public bool AutomaticMaximum { get; set; } = true;
        private double increment, step;
        /// <summary>The step between labels: set, the smallest one; read, the one the last drawing used (not below the one set).</summary>
        public double Increment { get => Math.Max(increment, step); set { increment = value; chart?.Invalidate(); } }
        public double MinimumOffset { get; set; }
        public double MaximumOffset { get; set; }
        public double Minimum { get => minimum; set { minimum = value; Automatic = AutomaticMinimum = false; chart?.Invalidate(); } }
        public double Maximum { get => maximum; set { maximum = value; Automatic = AutomaticMaximum = false; chart?.Invalidate(); } }
        public AxisTitle Title { get; set; } = new AxisTitle();
        public AxisLabels Labels { get; } = new AxisLabels();
        public ChartPen Grid { get; } = new ChartPen(Color.Silver) { Style = System.Drawing.Drawing2D.DashStyle.Dot };
        public ChartPen AxisPen { get; } = new ChartPen();
        public TicksPen Ticks { get; } = new TicksPen();
        public TicksPen MinorTicks { get; } = new TicksPen { Length = 2 };
        public TicksPen TicksInner { get; } = new TicksPen { Visible = false };
        public int MinorTickCount { get; set; }
        public double ZPosition { get; set; }
        /// <summary>Start of the axis, in percent of the chart rectangle.</summary>
        public double StartPosition { get; set; } = 0;
        /// <summary>Pixel position of the axis line: x of a vertical axis, y of a horizontal one.</summary>
        public int Position => Horizontal ? (OtherSide ? chart.ChartRect.Top : chart.ChartRect.Bottom) : (OtherSide ? chart.ChartRect.Right : chart.ChartRect.Left);
        /// <summary>Smallest and largest X and Y values of the active series on this axis.</summary>
        public double MinXValue => Extreme(s => s.MinXValue(), Math.Min);
        public double MaxXValue => Extreme(s => s.MaxXValue(), Math.Max);
        public double MinYValue => Extreme(s => s.MinYValue(), Math.Min);
        public double MaxYValue => Extreme(s => s.MaxYValue(), Math.Max);
        private double Extreme(Func<Styles.Series, double> value, Func<double, double, double> pick)
        {
            double? r = null;
            foreach (Styles.Series s in chart.Series)
                if (s.Active && s.Count > 0 && s.UsesAxis(this)) r = r.HasValue ? pick(r.Value, value(s)) : value(s);
            return r ?? 0;
        }

        /// <summary>First and last pixel of the axis on the chart rectangle.</summary>
        private int RectStart => Horizontal ? chart.ChartRect.Left : chart.ChartRect.Top;
        private int RectSize => Horizontal ? chart.ChartRect.Width : chart.ChartRect.Height;
        public int IStartPos => RectStart + (int)(RectSize * StartPosition / 100);
        public int IEndPos => RectStart + RectSize;
        public int IAxisSize => IEndPos - IStartPos;

        public void SetMinMax(double min, double max)
        {
            Automatic = AutomaticMinimum = AutomaticMaximum = false;
            minimum = Math.Min(min, max); maximum = Math.Max(min, max);
            chart?.Invalidate();
        }

        /// <summary>Sets the automatic range from the visible series that use this axis.</summary>
        internal void AdjustRange()
        {
            if (!(Automatic || AutomaticMinimum || AutomaticMaximum)) return;
            double lo = double.MaxValue, hi = double.MinValue;
            foreach (Styles.Series s in chart.Series)
            {
                if (!s.Active || s.Count == 0 || !s.UsesAxis(this)) continue;
                lo = Math.Min(lo, Horizontal ? s.MinXValue() : s.MinYValue());
                hi = Math.Max(hi, Horizontal ? s.MaxXValue() : s.MaxYValue());
            }
            if (lo > hi) return;
            if (lo == hi) { lo -= 1; hi += 1; }
            if (Automatic || AutomaticMinimum) minimum = lo;
            if (Automatic || AutomaticMaximum) maximum = hi;
        }

        /// <summary>Pixel position of a value along this axis.</summary>
        public int CalcPosValue(double value)
        {
            double range = maximum - minimum;
            double f = range == 0 ? 0 : (value - minimum) / range;
            if (!Horizontal) f = 1 - f;
            double pos = IStartPos + f * IAxisSize;
            return (int)Math.Round(Math.Max(-100000, Math.Min(100000, pos)));
        }
        public int CalcXPosValue(double value) => CalcPosValue(value);
        public int CalcYPosValue(double value) => CalcPosValue(value);

        /// <summary>Value at a pixel position along this axis.</summary>
        public double CalcPosPoint(int position)
        {
            if (IAxisSize == 0) return minimum;
            double f = (double)(position - IStartPos) / IAxisSize;
            if (!Horizontal) f = 1 - f;
            return minimum + f * (maximum - minimum);
        }

        /// <summary>The step between labels: a round value that keeps labels Separation apart.</summary>
        internal double LabelStep(int labelSize)
        {
            double range = Math.Abs(maximum - minimum);
            if (range == 0) return increment > 0 ? increment : 1;
            int count = Math.Max(1, IAxisSize / Math.Max(1, labelSize + Labels.Separation * 2));
            double raw = range / count, mag = Math.Pow(10, Math.Floor(Math.Log10(raw))), round = 10 * mag;
            foreach (double m in new[] { 1, 2, 5, 10 }) if (m * mag >= raw) { round = m * mag; break; }
            return step = Math.Max(increment, round);
        }
    }

    public class Axes
    {
        public Axes(Chart chart)
        {
            Left = new Axis(false, false, chart); Right = new Axis(false, true, chart) { Visible = false };
            Bottom = new Axis(true, false, chart); Top = new Axis(true, true, chart) { Visible = false };
            Depth = new Axis(true, false, chart) { Visible = false }; DepthTop = new Axis(true, true, chart) { Visible = false };
        }
        public Axis Left { get; }
        public Axis Right { get; }
        public Axis Top { get; }
        public Axis Bottom { get; }
        public Axis Depth { get; }
        public Axis DepthTop { get; }
        public bool Visible { get; set; } = true;
        public void Dispose() { }
    }
}
