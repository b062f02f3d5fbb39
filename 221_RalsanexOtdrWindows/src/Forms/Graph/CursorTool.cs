using System;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Styles;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>
    /// One marker of a graph: a vertical line at XValue (SizeVertical percent of the chart's height,
    /// from its bottom) with its text on top, and a horizontal tick of SizeHorizontal pixels at the
    /// series value under it. It is selected, moved by steps along its series, or dragged with the
    /// mouse within [MinimumXValue, MaximumXValue]; the Markers that own it apply the lock rules.
    /// </summary>
    [CLSCompliant(false)]
    public class CursorTool : Steema.TeeChart.Tools.Tool, IDisposable
    {
        /// <summary>How the marker is drawn: a line with its text on top, or a line alone.</summary>
        public enum CursorDrawMode
        {
            LineAndText,
            Line,
        }

        /// <summary>The parts of the marker drawn and pressed: its vertical line, its horizontal tick on the trace, or both.</summary>
        public enum CursorToolStyles
        {
            Horizontal,
            Vertical,
            Both,
        }

        private readonly Graph graph;
        private Series series;
        private double xValue;
        private double yValue = Double.NaN;
        private double oldXValue;
        private double oldYValue = Double.NaN;
        private bool selected;
        private bool dragMoved;
        private readonly CursorContinuousMove increaseContinuousX;
        private readonly CursorContinuousMove decreaseContinuousX;

        public CursorTool(Graph graph)
            : base(graph.Chart)
        {
            this.graph = graph;
            this.Text = String.Empty;
            this.CursorColor = Color.Black;
            this.TextColor = Color.Black;
            this.SizeVertical = 100;
            this.MinimumXValue = Double.MinValue;
            this.MaximumXValue = Double.MaxValue;
            this.MinimumYValue = Double.MinValue;
            this.MaximumYValue = Double.MaxValue;
            this.EnabledForSelection = true;
            this.ClickToleranceValue = 20;
            this.ClickToleranceLeft = this.ClickToleranceRight = 20;
            this.Dragging = CursorClicked.None;
            this.increaseContinuousX = new CursorContinuousMove(CursorContinuousMove.MovingDirection.Increase);
            this.increaseContinuousX.IncreaseMarker += (s, e) => this.IncreaseX(e.Step);
            this.decreaseContinuousX = new CursorContinuousMove(CursorContinuousMove.MovingDirection.Decrease);
            this.decreaseContinuousX.DecreaseMarker += (s, e) => this.DecreaseX(e.Step);
        }

        public event EventHandler ActiveChanged;
        public event EventHandler<CursorSelectedEventArgs> SelectedChanged;
        public event EventHandler<CursorSelectedEventArgs> CursorSelectedByMouse;
        public event EventHandler MouseUpAfterDragging;
        /// <summary>Raised at the end of every press on the marker, moved or not.</summary>
        public event EventHandler MouseUp;
        public event EventHandler<CursorLockCheckEventArgs> LockModeChecking;
        public event EventHandler<CursorChangedEventArgs> Change;

        public new bool Active
        {
            get
            {
                return base.Active;
            }
            set
            {
                if (base.Active != value)
                {
                    base.Active = value;
                    if (!value && !this.KeepSelectedWhileInActive)
                    {
                        this.Selected = false;
                    }

                    if (this.ActiveChanged != null)
                    {
                        this.ActiveChanged(this, EventArgs.Empty);
                    }

                    this.graph.InvalidateLayers();
                }
            }
        }

        public bool Selected
        {
            get
            {
                return this.selected;
            }
            set
            {
                if (this.selected != value)
                {
                    this.selected = value;
                    if (this.SelectedChanged != null)
                    {
                        this.SelectedChanged(this, new CursorSelectedEventArgs(value));
                    }

                    this.graph.InvalidateLayers();
                }
            }
        }

        /// <summary>The series the marker moves along, whose value gives YValue.</summary>
        public Series Series
        {
            get { return this.series; }
            set { this.series = value; this.yValue = Double.NaN; }
        }

        /// <summary>Sets the position, without the limits or the lock rules; raises Change.</summary>
        public double XValue
        {
            get
            {
                return this.xValue;
            }
            set
            {
                this.SetValue(value, Double.NaN);
            }
        }

        /// <summary>The series value at XValue, or the value set by a vertical drag when there is no series.</summary>
        public double YValue
        {
            get
            {
                if (this.series != null && this.series.Count > 0)
                {
                    return SeriesUtilities.InterpolateLineSeries(this.series, this.xValue);
                }

                return Double.IsNaN(this.yValue) ? 0 : this.yValue;
            }
            set
            {
                // Kept for a marker with no series (the MXP exports, 203 and 205, place sub-markers by value).
                this.yValue = value;
            }
        }

        public string Text { get; set; }
        public Color TextColor { get; set; }
        public Color CursorColor { get; set; }
        public bool ShowMarkersTextInBold { get; set; }
        public CursorDrawMode DrawMode { get; set; }
        public CursorToolStyles CursorToolStyle { get; set; } = CursorToolStyles.Both;

        /// <summary>Height of the line, in percent of the chart's height.</summary>
        public int SizeVertical { get; set; }

        /// <summary>Width of the tick at the series value, in pixels (0: none).</summary>
        public int SizeHorizontal { get; set; }

        public double MinimumXValue { get; set; }
        public double MaximumXValue { get; set; }
        public double MinimumYValue { get; set; }
        public double MaximumYValue { get; set; }
        public bool EnabledForSelection { get; set; }
        public bool AllowMouseDraggingOutsideGraph { get; set; }
        public bool KeepSelectedWhileInActive { get; set; }
        public int AutoScrollHorizontalTolerance { get; set; }
        public int ClickToleranceValue { get; set; }
        public int ClickToleranceLeft { get; set; }
        public int ClickToleranceRight { get; set; }

        /// <summary>The part of the marker being dragged, None when the mouse does not hold it.</summary>
        public CursorClicked Dragging { get; private set; }

        public double OldXValue
        {
            get { return this.oldXValue; }
        }

        public CursorContinuousMove IncreaseContinuousX
        {
            get { return this.increaseContinuousX; }
        }

        public CursorContinuousMove DecreaseContinuousX
        {
            get { return this.decreaseContinuousX; }
        }

        public Axis GetHorizAxis
        {
            get { return this.series != null && this.series.GetHorizAxis != null ? this.series.GetHorizAxis : this.graph.Chart.Axes.Bottom; }
        }

        public Axis GetVertAxis
        {
            get { return this.series != null && this.series.GetVertAxis != null ? this.series.GetVertAxis : this.graph.Chart.Axes.Left; }
        }

        /// <summary>The marker's point on screen: its line's X, and the series value's Y.</summary>
        public Point ScreenPosition
        {
            get { return new Point(this.GetHorizAxis.CalcPosValue(this.xValue), this.GetVertAxis.CalcPosValue(this.YValue)); }
        }

        /// <summary>Sets X (unless NaN) and Y (unless NaN), without the limits; raises Change when X moved.</summary>
        public void SetValue(double x, double y)
        {
            bool moved = !Double.IsNaN(x) && x != this.xValue;
            if (!Double.IsNaN(x))
            {
                this.xValue = x;
            }

            if (!Double.IsNaN(y))
            {
                this.yValue = y;
            }

            if (moved)
            {
                this.dragMoved = this.Dragging != CursorClicked.None;
                if (this.Change != null)
                {
                    this.Change(this, new CursorChangedEventArgs(this.xValue, this.YValue));
                }
            }

            this.graph.InvalidateLayers();
        }

        /// <summary>
        /// Moves the marker to newValue (within its limits) as a drag does: through LockModeChecking, so that the markers
        /// locked to it follow.
        /// </summary>
        public void SetValueAndAffectLockedMarker(double newValue)
        {
            this.RequestMove(newValue);
        }

        /// <summary>Moves the marker by diff along X.</summary>
        public void MoveX(double diff)
        {
            this.XValue = this.xValue + diff;
        }

        public void SetOldValuesToCurrentValues()
        {
            this.oldXValue = this.xValue;
            this.oldYValue = this.yValue;
        }

        /// <summary>Moves one step forward, through the lock rules of the owning markers.</summary>
        public void IncreaseX()
        {
            this.IncreaseX(1);
        }

        public void IncreaseX(int steps)
        {
            this.RequestMove(this.CalcIncreasePosition(steps, true));
        }

        public void DecreaseX()
        {
            this.DecreaseX(1);
        }

        public void DecreaseX(int steps)
        {
            this.RequestMove(this.CalcDecreasePosition(steps, true));
        }

        /// <summary>The position steps further along X: series samples (snapped to one when snap), else pixels.</summary>
        public double CalcIncreasePosition(int steps, bool snap)
        {
            return this.CalcPosition(steps, snap);
        }

        public double CalcDecreasePosition(int steps, bool snap)
        {
            return this.CalcPosition(-steps, snap);
        }

        private double CalcPosition(int steps, bool snap)
        {
            FastLineCustom fastLineCustom = this.series as FastLineCustom;
            if (fastLineCustom != null && fastLineCustom.StepBetweenEachX > 0)
            {
                double start = snap ? fastLineCustom.NearestXValueLinear(this.xValue) : this.xValue;
                return start + steps * fastLineCustom.StepBetweenEachX;
            }

            if (this.series != null && this.series.Count > 1)
            {
                int nearest = 0;
                for (int i = 1; i < this.series.Count; i++)
                {
                    if (Math.Abs(this.series.XValues[i] - this.xValue) < Math.Abs(this.series.XValues[nearest] - this.xValue))
                    {
                        nearest = i;
                    }
                }

                int index = Math.Max(0, Math.Min(this.series.Count - 1, nearest + steps));
                return this.series.XValues[index];
            }

            Axis axis = this.GetHorizAxis;
            return this.xValue + steps * (axis.CalcPosPoint(1) - axis.CalcPosPoint(0));
        }

        private void RequestMove(double newValue)
        {
            newValue = Math.Max(this.MinimumXValue, Math.Min(this.MaximumXValue, newValue));
            if (this.LockModeChecking != null)
            {
                CursorLockCheckEventArgs e = new CursorLockCheckEventArgs();
                e.Cursor = this;
                e.NewValue = newValue;
                this.LockModeChecking(this, e);
            }
            else
            {
                this.XValue = newValue;
            }
        }

        /// <summary>The chart's axis rectangle, the area the marker is dragged in.</summary>
        public Rectangle GetAxisRect()
        {
            return this.graph.Chart.ChartRect;
        }

        /// <summary>
        /// The part of the marker at (x, y): its line (Vertical) within ClickToleranceLeft/Right
        /// pixels, its tick (Horizontal), or both where they cross.
        /// </summary>
        public CursorClicked GetCursorUnderMouse(int x, int y)
        {
            if (!this.Active)
            {
                return CursorClicked.None;
            }

            Rectangle rect = this.GetAxisRect();
            Point position = this.ScreenPosition;
            int top = rect.Bottom - rect.Height * this.SizeVertical / 100;
            bool onLine = this.CursorToolStyle != CursorToolStyles.Horizontal && x >= position.X - this.ClickToleranceLeft && x <= position.X + this.ClickToleranceRight && y >= top && y <= rect.Bottom;
            bool onTick = this.CursorToolStyle != CursorToolStyles.Vertical && this.SizeHorizontal > 0 && this.series != null && Math.Abs(x - position.X) <= this.SizeHorizontal / 2 && Math.Abs(y - position.Y) <= 3;
            if (onLine && onTick && Math.Abs(y - position.Y) <= 3)
            {
                return CursorClicked.Both;
            }

            return onLine ? CursorClicked.Vertical : (onTick ? CursorClicked.Horizontal : CursorClicked.None);
        }

        /// <summary>A press on the marker: it is dragged by the part pressed and selected by the mouse.</summary>
        public void PerformMouseDownOnCursorTool(MouseEventArgs e)
        {
            this.Dragging = this.GetCursorUnderMouse(e.X, e.Y);
            this.dragMoved = false;
            this.SetOldValuesToCurrentValues();
            if (this.CursorSelectedByMouse != null)
            {
                this.CursorSelectedByMouse(this, new CursorSelectedEventArgs(true));
            }
        }

        /// <summary>The end of a press: the drag stops; MouseUpAfterDragging when the marker moved.</summary>
        public void PerformMouseUpOnCursorTool()
        {
            bool moved = this.dragMoved;
            this.Dragging = CursorClicked.None;
            this.dragMoved = false;
            if (moved && this.MouseUpAfterDragging != null)
            {
                this.MouseUpAfterDragging(this, EventArgs.Empty);
            }

            if (this.MouseUp != null)
            {
                this.MouseUp(this, EventArgs.Empty);
            }
        }

        /// <summary>Keeps the marker within the limits after the chart changed its size.</summary>
        public void ChartResized()
        {
            if (this.xValue < this.MinimumXValue || this.xValue > this.MaximumXValue)
            {
                this.xValue = Math.Max(this.MinimumXValue, Math.Min(this.MaximumXValue, this.xValue));
            }
        }

        /// <summary>Draws the marker on graphics when it is active and within the bottom axis; its text stays inside the chart.</summary>
        public void Draw(Graphics graphics)
        {
            if (!this.Active || graphics == null)
            {
                return;
            }

            Axis axis = this.GetHorizAxis;
            if (this.xValue < Math.Min(axis.Minimum, axis.Maximum) || this.xValue > Math.Max(axis.Minimum, axis.Maximum))
            {
                return;
            }

            Rectangle rect = this.GetAxisRect();
            Point position = this.ScreenPosition;
            int top = rect.Bottom - rect.Height * this.SizeVertical / 100;
            using (Pen pen = new Pen(this.CursorColor, this.selected ? 2 : 1))
            {
                if (this.CursorToolStyle != CursorToolStyles.Horizontal)
                {
                    graphics.DrawLine(pen, position.X, top, position.X, rect.Bottom);
                }

                if (this.CursorToolStyle != CursorToolStyles.Vertical && this.SizeHorizontal > 0 && this.series != null && position.Y >= rect.Top && position.Y <= rect.Bottom)
                {
                    graphics.DrawLine(pen, position.X - this.SizeHorizontal / 2, position.Y, position.X + this.SizeHorizontal / 2, position.Y);
                }
            }

            if (this.DrawMode == CursorDrawMode.LineAndText && !String.IsNullOrEmpty(this.Text))
            {
                using (Font font = new Font(FontFamily.GenericSansSerif, 8, this.ShowMarkersTextInBold || this.selected ? FontStyle.Bold : FontStyle.Regular))
                using (Brush brush = new SolidBrush(this.TextColor))
                {
                    SizeF size = graphics.MeasureString(this.Text, font);
                    // "A " stands left of its line, " B" right of it, other texts centred on it.
                    float x = this.Text.EndsWith(" ") ? position.X - size.Width : (this.Text.StartsWith(" ") ? position.X : position.X - size.Width / 2);
                    graphics.DrawString(this.Text, font, brush, x, Math.Max(rect.Top, top - size.Height));
                }
            }
        }

        public void Dispose()
        {
            this.increaseContinuousX.Dispose();
            this.decreaseContinuousX.Dispose();
            this.Chart = null;
            GC.SuppressFinalize(this);
        }
    }
}
