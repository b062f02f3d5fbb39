/*
 * A TeeChart FastLine series that can draw a large array of unsigned 16-bit samples by reducing it
 * to about one point per horizontal pixel of the chart. Add stores the samples with a start X, an
 * X step, a Y divisor and an offset. SetXMinMax, which SetChart also calls, records the visible X
 * range and marks the series for recalculation. RefreshFastLineCustom then groups the samples of
 * that range into buckets and writes one X and one Y per bucket into the base series' value lists,
 * which the base class draws. Without samples the series acts as an ordinary FastLine, with
 * lookups done on its own X list. Mouse calls from the parent Graph let the user drag the trace to
 * change its X or Y offset, and attached tick marks and spans are drawn after the line.
 */
using System;
using System.Linq;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>
    /// Specify line style, linking all points in series.
    /// </summary>
    [CLSCompliant(false)]
    public class FastLineCustom : FastLine, ICloneable
    {
        /// <summary>
        /// Raised through OnDisplayRangeChanged on every assignment of DisplayRange, even when the
        /// same object is assigned again.
        /// </summary>
        public event EventHandler DisplayRangeChanged;

        /// <summary>
        /// Two double numbers are considers identical if their difference is less than EpsilonDouble
        /// </summary>
        private const double EpsilonDouble = 1.0e-10;

        /// <summary>
        /// When you use the <see cref="Steema.TeeChart.Styles.FastLine.Clone"/> method on a <see cref="Ralsanex.Otdr.Windows.Forms.Graph.FastLineCustom"/>,
        /// not all properties are cloned. They are listed here
        /// </summary>
        protected class CommonCloneProperties
        {
            public ColorList Colors;

            /// <summary>
            /// The X of sample 0 before XOffset is added, so sample i sits at StartValueX + XOffset
            /// + i * StepBetweenEachX; Add sets it.
            /// </summary>
            public double StartValueX = Double.NaN;
        }

        /// <summary>
        /// Backing store for StartValueX, created by this field initializer for each series.
        /// </summary>
        protected CommonCloneProperties commonCloneProperties = new CommonCloneProperties();

        private DisplayRange displayRange;

        private bool flatNoise;

        /// <summary>
        /// Set when the display range, the offsets or the samples change, and cleared by
        /// UshortSamplesClipToPixel when it rebuilds the points; while it is false a refresh leaves
        /// the drawn points as they are.
        /// </summary>
        private bool forceToRecalculate;

        private string id;

        private InjectionLevel injectionLevel;

        /// <summary>
        /// True from a mouse-down on the trace until the next MouseUp of the parent Graph; while it
        /// is true, mouse moves shift the offsets.
        /// </summary>
        private bool isOffsetMoving;

        /// <summary>
        /// Visible X range last given to SetXMinMax, stored with minimum &lt;= maximum; both stay
        /// NaN until the first call, which keeps UshortSamplesClipToPixel from running.
        /// </summary>
        private double maxXDisplayValue;

        private double minXDisplayValue;

        /// <summary>
        /// Pixels taken off the chart rectangle width when working out how many samples share one
        /// pixel; the setter keeps it at 2 or more.
        /// </summary>
        private int nbPixelChartWidthOffset = 2;

        /// <summary>
        /// Last mouse pixel seen; each move adds only the value difference from this point and then
        /// replaces it.
        /// </summary>
        private Point originalLocationBeforeMouseMove;

        private SamplesYValueIndexMode samplesYValueIndexMode;

        private Spans spans;

        /// <summary>
        /// NaN until Add sets it; while NaN, the StepBetweenEachX getter derives the step from the
        /// first two points instead.
        /// </summary>
        private double stepBetweenEachX = Double.NaN;

        private TickMarks tickMarks;

        /// <summary>
        /// Null means the series is a plain FastLine; non-null switches limits, lookups and drawing
        /// to the sample array. An empty array already counts as sample mode for UseSamplesUshort,
        /// but the methods that test Length skip it.
        /// </summary>
        private ushort[] ushortSamples;

        private object tag;

        /// <summary>
        /// Divisor applied to every sample to get a Y value; with YFactor 100 a sample of 1500
        /// plots as 15 plus YOffset.
        /// </summary>
        private int yFactor = 1;

        private double yOffset = 0;

        private double xOffset = 0;

        /// <summary>
        /// Clicked uses it both as the number of points searched on each side of the nearest one
        /// and as the pixel distance allowed from a segment.
        /// </summary>
        private int clickedTolerance = 10;

        private bool allowYOffsetOnMouseDrag = false;

        private bool allowXOffsetOnMouseDrag = false;

        /// <summary>
        /// When true, turning off a drag permission also sets the matching offset back to 0.
        /// </summary>
        private bool resetOffsetOnUnactivatedMouseDrag = true;

        /// <summary>
        /// When true, graph_MouseUp asks the graph's SeriesUtilities to zero the offsets at the end
        /// of each drag.
        /// </summary>
        private bool zeroOffsetOnMouseUp = true;

        System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Magenta);

        /// <summary>
        /// Initializes a new instance of the FastLine class.
        /// </summary>
        public FastLineCustom()
        {
            // Initialize builds tick marks and spans with this.Chart, which is still null here;
            // SetChart hands them the chart later.
            Initialize();
        }

        public FastLineCustom(Steema.TeeChart.Chart chart) : base(chart)
        {
            Initialize();
        }

        /// <summary>
        /// Give the origin of the fast line
        /// </summary>
        public DisplayRange DisplayRange
        {
            get
            {
                return this.displayRange;
            }
            set
            {
                this.displayRange = value;
                // The event fires after the field is stored, so handlers read the new range.
                this.OnDisplayRangeChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Indicate if the Noise value must be consider has flat or transparent
        /// </summary>
        public bool FlatNoise
        {
            get
            {
                return this.flatNoise;
            }
            set
            {
                this.flatNoise = value;
            }
        }

        /// <summary>
        /// Define the unique element identifier
        /// </summary>
        public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Allow custom data to be link with this object
        /// </summary>
        public object Tag
        {
            get
            {
                return this.tag;
            }
            set
            {
                this.tag = value;
            }
        }

        /// <summary>
        /// Indicate the injection level of this otdrTrace
        /// </summary>
        public InjectionLevel InjectionLevel
        {
            get
            {
                return this.injectionLevel;
            }
            set
            {
                this.injectionLevel = value;
            }
        }

        public Spans Spans
        {
            get
            {
                return this.spans;
            }
            set
            {
                this.spans = value;
            }
        }

        public double StartValueX
        {
            get
            {
                return commonCloneProperties.StartValueX;
            }
            set
            {
                commonCloneProperties.StartValueX = value;
            }
        }

        /// <summary>
        /// Step between two consecutive X values
        /// </summary>
        public double StepBetweenEachX
        {
            get
            {
                // In sample mode the step given to Add is returned; otherwise it is read from the
                // first two points, so X values 10 and 10.5 give 0.5, and fewer than two points
                // give 0.
                if (Double.IsNaN(this.stepBetweenEachX))
                {
                    if (this.vxValues.Count > 1)
                    {
                        return this.vxValues[1] - this.vxValues[0];
                    }
                }
                else
                {
                    return this.stepBetweenEachX;
                }

                return 0;
            }
        }

        /// <summary>
        /// Define the marking point for this OtdrTrace(in order to band it along the OtdrTrace and its time to show them in the graph)
        /// </summary>
        public TickMarks TickMarks
        {
            get
            {
                return this.tickMarks;
            }
        }

        public FastLineCustom CloneCustom(Steema.TeeChart.Chart chart)
        {
            // The new series takes this series' settings and the same sample array object, since
            // only the reference is copied, so both series read the same samples.
            FastLineCustom result = new FastLineCustom(chart);
            result.Title = this.Title;
            // The UseSamplesUshort setter ignores its value and installs an empty array; the
            // ushortSamples assignment below then replaces it.
            result.UseSamplesUshort = this.UseSamplesUshort;
            result.DisplayRange = this.displayRange;
            result.FlatNoise = this.FlatNoise;
            result.forceToRecalculate = true; // The series calculation is forced
            result.InjectionLevel = this.InjectionLevel;
            result.StartValueX = this.StartValueX;
            result.stepBetweenEachX = this.stepBetweenEachX;
            result.ushortSamples = this.ushortSamples;
            result.yFactor = this.yFactor;
            result.yOffset = this.yOffset;
            result.xOffset = this.xOffset;
            result.SamplesYValuesIndexMode = this.SamplesYValuesIndexMode;
            result.NbPixelChartWidthOffset = this.NbPixelChartWidthOffset;
            result.Color = this.Color;
            result.Colors = this.Colors;
            result.AutoRepaint = this.AutoRepaint;
            result.DrawAllPoints = this.DrawAllPoints;
            result.FlatNoise = this.FlatNoise;
            result.Visible = true;
            // Spans and tick marks are not carried over, and Draw and SetChart skip them while
            // they are null, so the clone draws only the line.
            result.Spans = null;
            result.tickMarks = null;

            return result;
        }

        public override void Draw()
        {
            // The base class draws the line from the point lists; tick marks and spans are drawn
            // afterwards so they appear on top of it, and only when the series has a chart.
            base.Draw();

            if (this.Chart == null)
            {
                return;
            }

            if (this.TickMarks != null && this.TickMarks.Count > 0)
            {
                this.tickMarks.Draw();
            }

            if (this.Spans != null)
            {
                this.spans.Draw();
            }
        }

        public override double MaxXValue()
        {
            // In sample mode the maximum is the X of the last sample whatever the visible range:
            // 1000 samples with start 0 and step 0.5 give 0 + 999 * 0.5 = 499.5, plus XOffset.
            if (this.Chart != null && this.ushortSamples != null && this.ushortSamples.Length != 0)
            {
                unsafe
                {
                    // The array is pinned while the pointer-based helper runs so the garbage
                    // collector cannot move it.
                    fixed (ushort* ptrSamples = this.ushortSamples)
                    {
                        return this.UshortSamplesMaxXValue(ptrSamples);
                    }
                }
            }
            else
            {
                return base.MaxXValue();
            }
        }

        public override double MinXValue()
        {
            // In sample mode the minimum is the X of sample 0, that is StartValueX + XOffset.
            if (this.Chart != null && this.ushortSamples != null && this.ushortSamples.Length != 0)
            {
                unsafe
                {
                    fixed (ushort* ptrSamples = this.ushortSamples)
                    {
                        return this.UshortSamplesMinXValue(ptrSamples);
                    }
                }
            }
            else
            {
                return base.MinXValue();
            }
        }

        /// <summary>
        /// Apply calculation for the max Y value.
        /// </summary>
        public override double MaxYValue()
        {
            // The maximum covers every sample, not only the visible ones, and ignores
            // SamplesYValuesIndexMode; zero samples are skipped and the result is divided by
            // YFactor and shifted by YOffset.
            if (this.Chart != null && this.ushortSamples != null && this.ushortSamples.Length != 0)
            {
                unsafe
                {
                    fixed (ushort* ptrSamples = this.ushortSamples)
                    {
                        return this.UshortSamplesGetMaxYValue(ptrSamples, this.ushortSamples.Length, 0, this.ushortSamples.Length - 1);
                    }
                }
            }
            else
            {
                return base.MaxYValue();
            }
        }

        /// <summary>
        /// Apply calculation for the min Y value.
        /// </summary>
        public override double MinYValue()
        {
            // Same scan as MaxYValue for the smallest non-zero sample over the whole array.
            if (this.Chart != null && this.ushortSamples != null && this.ushortSamples.Length != 0)
            {
                unsafe
                {
                    fixed (ushort* ptrSamples = this.ushortSamples)
                    {
                        return this.UshortSamplesGetMinYValue(ptrSamples, this.ushortSamples.Length, 0, this.ushortSamples.Length - 1);
                    }
                }
            }
            else
            {
                return base.MinYValue();
            }
        }

        protected override void SetChart(Steema.TeeChart.Chart value)
        {
            // The chart is passed on to spans and tick marks so they draw on the same chart as the
            // line.
            base.SetChart(value);

            if (this.spans != null)
            {
                this.spans.SetChart(value);
            }

            if (this.tickMarks != null)
            {
                this.tickMarks.SetChart(value);
            }

            if (this.Chart != null)
            {
                // The visible range is synced to the bottom axis without forcing, so the points
                // are rebuilt only when the range differs from the stored one or a recalculation
                // is already pending.
                SetXMinMax(this.Chart.Axes.Bottom.Minimum, this.Chart.Axes.Bottom.Maximum);
            }
            
        }

        public double CalcYPos(double xValue)
        {
            // In sample mode this reads the single sample at the floor index of xValue, clamped to
            // the array, with no interpolation: start 0 and step 0.5 make x = 1.2 read sample 2.
            if (this.Chart != null && this.ushortSamples != null && this.ushortSamples.Length != 0)
            {
                unsafe
                {
                    fixed (ushort* ptrSamples = this.ushortSamples)
                    {
                        return this.UshortSamplesGetRealYValue(ptrSamples, xValue);
                    }
                }
            }
            else
            {
                return SeriesUtilities.InterpolateLineSeries(this, xValue);
            }
        }

        /// <summary>
        /// Initialize the object with some default values
        /// </summary>
        private void Initialize()
        {
            this.displayRange = new DisplayRange();
            // Tick marks and spans are created with this series in their associated series, tying
            // them to its points.
            this.tickMarks = new TickMarks(this.Chart);
            this.tickMarks.AssociatedSeries.Add(this);
            this.spans = new Spans(this.Chart);
            this.spans.AddAssociatedSeries(this);
            this.injectionLevel = new InjectionLevel();
            this.id = String.Empty;
            // Sentinel for null points; GetScreenPointByYValue compares drawn Y values against it.
            DefaultNullValue = -1234567890.987654d;
            // NaN bounds keep UshortSamplesClipToPixel from running until SetXMinMax supplies a
            // range.
            this.minXDisplayValue = Double.NaN;
            this.maxXDisplayValue = Double.NaN;
            this.forceToRecalculate = false;
        }

        public void InitializeTickMarkLabelDisplayOffsets(int newxOffset, int newyOffset)
        {
            // Every tick mark gets the same label offsets.
            foreach (TickMark tickMark in this.tickMarks)
            {
                tickMark.LabelDisplayXOffset = newxOffset;
                tickMark.LabelDisplayYOffset = newyOffset;
            }
        }

        public void InitializeTickMarkLabelDisplayOffsets(int[] newxOffset, int newyOffset)
        {
            // The array must hold one X offset per tick mark, matched in enumeration order; on a
            // length mismatch ArgumentException is thrown before any tick mark changes.
            if (newxOffset.Length != this.tickMarks.Count)
            {
                throw new ArgumentException("newxOffset");
            }

            int i = 0;
            foreach (TickMark tickMark in this.tickMarks)
            {
                tickMark.LabelDisplayXOffset = newxOffset[i];
                tickMark.LabelDisplayYOffset = newyOffset;
                i++;
            }
        }


        /// <summary>
        /// Get the y value of a specific X value all calculation will be based on line interpolation
        /// </summary>
        /// <param name="xValue">The specific X value to return the y value</param>
        /// <returns>Return the Y value at the specific X value </returns>
        public double InterpolateLineSeries(double xValue)
        {
            // This returns the value of the pixel bucket that holds xValue, using the same density
            // and SamplesYValuesIndexMode as the drawn line, so it gives the plotted value rather
            // than a value between two samples; without samples it returns NaN. It does not need a
            // chart: with none the density is 1 and the bucket is a single sample.
            if (ushortSamples != null)
            {
                unsafe
                {
                    fixed (ushort* ptrSamples = this.ushortSamples)
                    {
                        return this.UshortSamplesGetYValue(ptrSamples, this.ushortSamples.Length, xValue);
                    }
                }
            }
            else
            {
                return Double.NaN;
            }
        }

        public int GetScreenPointByXValue(double position)
        {
            // In sample mode XOffset is added so the position is read as an unshifted sample X; in
            // plain mode the position is used as it is.
            if (this.UseSamplesUshort)
            {
                return Chart.Axes.Bottom.CalcXPosValue(position + this.xOffset);
            }
            else
            {
                return Chart.Axes.Bottom.CalcXPosValue(position);
            }
        }

        public int GetScreenPointByYValue(double position)
        {
            // Stays -1 when the series has no points.
            int y = -1;

            if (this.UseSamplesUshort)
            {
                position += this.xOffset;
            }

            if (this.Count > 0)
            {
                int index = this.NearestXPointLinear(position, true);
                // Falls back to SeriesUtilities.InterpolateLineSeries when the position lies
                // outside the drawn X range, the nearest point holds DefaultNullValue, or the
                // series is not in sample mode; otherwise the Y of the nearest drawn bucket point
                // is used.
                if (index < 0 || index >= this.vxValues.Count || this.YValues[index] == this.DefaultNullValue || !this.UseSamplesUshort)
                {
                    y = this.GetVertAxis.CalcYPosValue(SeriesUtilities.InterpolateLineSeries(this, position));
                }
                else
                {
                    y = this.GetVertAxis.CalcYPosValue(this.YValues[index]);
                }
            }

            return y;
        }

        public int NearestXPointLinear(double xValue, bool respectLimit)
        {
            if (this.vxValues.Count > 0)
            {
                if (respectLimit)
                {
                    // Values within EpsilonDouble of either end still match that end; anything
                    // further outside gives -1.
                    if (xValue + EpsilonDouble < this.vxValues[0] || xValue - EpsilonDouble > this.vxValues[this.vxValues.Count - 1])
                    {
                        return -1;
                    }
                }

                return this.NearestXPointLinear(xValue);
            }
            else
            {
                return -1;
            }            
        }

        /// <summary>
        /// The scan assumes X values in ascending order.
        /// </summary>
        public int NearestXPointLinear(double xValue)
        {
            if(Double.IsNaN(xValue))
            {
                return -1;
            }

            // If no X is greater than xValue the last index is kept, and an empty list gives -1
            // since Count - 1 is then -1.
            int result = this.vxValues.Count - 1;

            for (int i = 0; i < this.vxValues.Count; i++)
            {
                if (this.vxValues[i] > xValue)
                {
                    // Picks the first X above xValue or the one before it, whichever is closer,
                    // with ties going to the greater: X values 0, 1, 2 give 1 for 1.4, 2 for 1.5
                    // and 2 for 5.
                    if (i > 0 && Math.Abs(this.vxValues[i - 1] - xValue) < Math.Abs(this.vxValues[i] - xValue))
                    {
                        result = i - 1;
                        break;
                    }
                    else
                    {
                        result = i;
                        break;
                    }
                }
            }

            return result;
        }

        public double NearestXValueLinear(double xValue)
        {
            // In sample mode xValue snaps to the nearest sample X, not to a drawn bucket.
            if (this.Chart != null && this.ushortSamples != null && this.ushortSamples.Length != 0)
            {
                unsafe
                {
                    fixed (ushort* ptrSamples = this.ushortSamples)
                    {
                        return this.UshortSamplesNearestXValueLinear(ptrSamples, xValue);
                    }
                }
            }
            else
            {
                int index = this.NearestXPointLinear(xValue);
                if (index >= 0 && index < this.vxValues.Count)
                {
                    return this.vxValues[index];
                }

                // With no point found, xValue comes back unchanged.
                return xValue;
            }
        }

        protected virtual void OnDisplayRangeChanged(EventArgs e)
        {
            // The handler is copied to a local first so a handler removed between the null test
            // and the call cannot leave a null reference to invoke.
            var handler = this.DisplayRangeChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// After making change do not forget to call this method to refresh your OtdrTrace
        /// </summary>
        public bool RefreshFastLineCustom()
        {
            // True only when UshortSamplesClipToPixel ran; false with no chart, no samples,
            // nothing pending, or an unknown step or range.
            bool result = false;

            if (this.Chart != null && this.ushortSamples != null && this.ushortSamples.Length != 0)
            {
                unsafe
                {
                    fixed (ushort* ptrSamples = this.ushortSamples)
                    {
                        result = this.UshortSamplesClipToPixel(ptrSamples, this.ushortSamples.Length);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Set the range on the X axis and recalculate if needed
        /// </summary>
        /// <param name="xMin">The minimum value of the display range for the X axis</param>
        /// <param name="xMax">The maximum value of the display range for the X axis</param>
        /// <returns>Return if an update has been done. If not, the need for update cannot be determined</returns>
        public bool SetXMinMax(double xMin, double xMax)
        {
            return SetXMinMax(xMin, xMax, false);
        }

        /// <summary>
        /// Set the range on the X axis and recalculate if needed
        /// </summary>
        /// <param name="xMin">The minimum value of the display range for the X axis</param>
        /// <param name="xMax">The maximum value of the display range for the X axis</param>
        /// <param name="forceRecalculate">True if the recalculation must happen even if the min and max are the same this is for performance improvement</param>
        /// <returns>Return if an update has been done. If not, the need for update cannot be determined</returns>
        public bool SetXMinMax(double xMin, double xMax, bool forceRecalculate)
        {
            // Reversed bounds are swapped, so SetXMinMax(500, 100) stores 100 to 500.
            if (xMin > xMax)
            {
                double tmp = xMin;
                xMin = xMax;
                xMax = tmp;
            }

            // Exact comparison: unchanged bounds start no recalculation unless forced, but the
            // refresh below still runs so a recalculation requested elsewhere goes through.
            if (forceRecalculate || xMin != this.minXDisplayValue || xMax != this.maxXDisplayValue)
            {
                this.minXDisplayValue = xMin;
                this.maxXDisplayValue = xMax;
                this.forceToRecalculate = true;
            }

            return this.RefreshFastLineCustom();
        }

        public bool AllowYOffsetOnMouseDrag
        {
            get
            {
                return this.allowYOffsetOnMouseDrag;
            }
            set
            {
                // The setter acts only on a real change.
                if (this.allowYOffsetOnMouseDrag != value)
                {
                    this.allowYOffsetOnMouseDrag = value;

                    // Turning the permission off with the reset option on returns YOffset to 0;
                    // RecalculateOffset then rebuilds the points with the new offset.
                    if (this.resetOffsetOnUnactivatedMouseDrag && !this.allowYOffsetOnMouseDrag)
                    {
                        this.yOffset = 0;
                    }

                    RecalculateOffset();

                    MouseCursorMayChange();
                }
            }
        }

        public bool AllowXOffsetOnMouseDrag
        {
            get
            {
                return this.allowXOffsetOnMouseDrag;
            }
            set
            {
                if (this.allowXOffsetOnMouseDrag != value)
                {
                    this.allowXOffsetOnMouseDrag = value;

                    // Same rule as the Y permission, applied to XOffset.
                    if (this.resetOffsetOnUnactivatedMouseDrag && !this.allowXOffsetOnMouseDrag)
                    {
                        this.xOffset = 0;
                    }

                    RecalculateOffset();

                    MouseCursorMayChange();
                }
            }
        }

        private void MouseCursorMayChange()
        {
            // Does nothing without a chart or when the chart's parent is not a Graph; otherwise it
            // calls FeakMouseMove on that Graph.
            Graph graph = this.Chart != null ? this.Chart.Parent as Graph : null;
            if (graph != null)
            {
                graph.FeakMouseMove();
            }
        }

        public bool ResetOffsetOnUnactivatedMouseDrag
        {
            set
            {
                this.resetOffsetOnUnactivatedMouseDrag = value;
            }
            get
            {
                return this.resetOffsetOnUnactivatedMouseDrag;
            }
        }

        internal bool PerformGraphMouseMove(MouseEventArgs e)
        {
            // Offsets are updated first so the cursor check sees the trace at its new place.
            this.PerformMouseMove(e.X, e.Y);

            return this.RefreshGraphCursor(e.X, e.Y);
        }

        private bool RefreshGraphCursor(int x, int y)
        { 
            // True when a drag is allowed, the parent is a Graph, and the pointer is over the
            // trace or a drag is running; the HSplit cursor is then assigned, only when the shown
            // cursor differs.
            bool result = false;

            if (this.allowYOffsetOnMouseDrag || this.allowXOffsetOnMouseDrag)
            {
                Graph graph = this.Chart.Parent as Graph;

                if (this.isOffsetMoving || this.IsTraceIsUnderThisPixel(x, y))
                {
                    if (graph != null)
                    {
                        result = true;
                        Cursor cursor = Cursors.HSplit;
                        if (graph.DisplayedCursor != null)
                        {
                            if (!graph.DisplayedCursor.Equals(cursor))
                            {
                                graph.DisplayedCursor = cursor;
                            }
                        }
                        else
                        {
                            graph.DisplayedCursor = cursor;
                        }
                    }
                }
            }

            return result;
        }

        private void PerformMouseMove(int x, int y)
        {
            if (this.isOffsetMoving)
            {
                // Both pixels are turned into axis values so the offset changes by the value
                // distance the mouse travelled: moving from Y 10 to Y 12 raises YOffset by 2.
                PointDouble oldOffsetPosition = this.ScreenPointToValuePoint(this.originalLocationBeforeMouseMove.X, this.originalLocationBeforeMouseMove.Y);
                PointDouble newOffsetPosition = this.ScreenPointToValuePoint(x, y);

                if (this.allowYOffsetOnMouseDrag)
                {
                    this.yOffset += newOffsetPosition.Y - oldOffsetPosition.Y;
                }

                if (this.allowXOffsetOnMouseDrag)
                {
                    this.xOffset += newOffsetPosition.X - oldOffsetPosition.X;
                }

                if (this.allowYOffsetOnMouseDrag || this.allowXOffsetOnMouseDrag)
                {
                    RecalculateOffset();
                }
            }

            // Stored on every move, dragging or not, so the next move measures only its own step.
            this.originalLocationBeforeMouseMove.X = x;
            this.originalLocationBeforeMouseMove.Y = y;
        }

        internal bool PerformGraphMouseDown(MouseEventArgs e)
        {
            // A drag starts only when a permission is on and Clicked finds the trace under the
            // pixel; true tells the caller the press was taken.
            if (this.allowYOffsetOnMouseDrag || this.allowXOffsetOnMouseDrag)
            {
                if (this.IsTraceIsUnderThisPixel(e.X, e.Y))
                {
                    Graph graph = this.Chart.Parent as Graph;
                    if (graph != null)
                    {
                        // graph_MouseUp stays attached after each drag, so removing it before
                        // adding keeps exactly one subscription.
                        graph.MouseUp -= new MouseEventHandler(this.graph_MouseUp);
                        graph.MouseUp += new MouseEventHandler(this.graph_MouseUp);
                    }

                    this.originalLocationBeforeMouseMove.X = e.X;
                    this.originalLocationBeforeMouseMove.Y = e.Y;
                    this.isOffsetMoving = true;
                    return true;
                }
            }

            return false;
        }

        internal bool IsOffsetMoving
        {
            get
            {
                return this.isOffsetMoving;
            }
        }

        public override int Clicked(int x, int y)
        {            
            // Returns -1 unless the base series has a visible point range.
            if (this.firstVisible > -1 && this.lastVisible > -1)
            {
                // The pixel is mapped from the 3D view to the series' 2D plane before the test.
                if (Chart != null)
                    Chart.Graphics3D.Calculate2DPosition(ref x, ref y, this.MiddleZ);

                int px = 0;
                int py = 0;

                Point point = new Point(x, y);

                // Only points within ClickedTolerance of the nearest one are tested: tolerance 10
                // and nearest point 50 check points 40 to 60, clamped to the point list.
                int nearestIndex = NearestXPointLinear(this.XScreenToValue(x));

                int minIndex = Math.Max((nearestIndex - ClickedTolerance), 0);
                int maxIndex = Math.Min((nearestIndex + ClickedTolerance), Count - 1);

                for (int iter = minIndex; iter <= maxIndex; iter++)
                {
                    int newX = this.CalcXPos(iter);
                    int newY = this.CalcYPosValue(YValues[iter]);
                    // A point drawn exactly on the pixel is returned before any segment is tested.
                    if (newX == x && newY == y)
                    {
                        return iter;
                    }

                    // Checks the segment from the previous point to this one and returns the index
                    // of its start point. The iter > minIndex test skips the first pass, where
                    // px and py are still 0.
                    if (iter > minIndex && Steema.TeeChart.Drawing.Graphics3D.PointInLineTolerance(point, newX, newY, px, py, this.ClickedTolerance))
                        return iter - 1;

                    px = newX;
                    py = newY;
                }
            }

            return -1;
        }

        public int ClickedTolerance
        {
            get
            {
                return this.clickedTolerance;
            }
            set
            {
                this.clickedTolerance = value;
            }
        }

        private bool IsTraceIsUnderThisPixel(int PixelX, int PixelY)
        {
            // The trace counts as under the pixel when Clicked finds a point or segment there.
            return this.Clicked(PixelX, PixelY) != -1;
        }

        private Rectangle ChartDrawingRect
        {
            get
            {
                // The chart rectangle is moved 1 pixel right and down, made 1 pixel shorter and 2
                // narrower: (10, 20, 500, 300) becomes (11, 21, 498, 299).
                Rectangle result = this.Chart.ChartRect;
                result.Location = new Point(result.Left + 1, result.Top + 1);
                result.Height = result.Height - 1;
                result.Width = result.Width - 2;
                return result;
            }
        }

        public bool ZeroOffsetOnMouseUp
        {
            get
            {
                return this.zeroOffsetOnMouseUp;
            }
            set
            {
                this.zeroOffsetOnMouseUp = value;
            }
        }

        private void graph_MouseUp(object sender, MouseEventArgs e)
        {
            // Offsets are zeroed only when this series was being dragged, but any mouse-up ends
            // the drag.
            if (this.isOffsetMoving && this.ZeroOffsetOnMouseUp)
            {
                Graph graph = this.Chart.Parent as Graph;
                if (graph != null)
                {
                    graph.SeriesUtilities.SetZeroOffset(this, true, true);
                }
            }

            this.isOffsetMoving = false;
        }

        public int NbPixelChartWidthOffset
        {
            get
            {
                return this.nbPixelChartWidthOffset;
            }
            set
            {
                // Values below 2 are stored as 2.
                if (value < 2)
                {
                    this.nbPixelChartWidthOffset = 2;
                }
                else
                {
                    this.nbPixelChartWidthOffset = value;
                }
            }
        }

        /// <summary>
        /// Picks how a bucket's Y is computed from its samples: mean, maximum or minimum, with any
        /// other value treated as mean.
        /// </summary>
        public SamplesYValueIndexMode SamplesYValuesIndexMode
        {
            get
            {
                return this.samplesYValueIndexMode;
            }
            set
            {
                this.samplesYValueIndexMode = value;
            }
        }

        public bool UseSamplesUshort
        {
            get
            {
                return this.ushortSamples != null;
            }
            // Any assignment, true or false, installs an empty array, which makes the getter
            // return true.
            set
            {
                this.ushortSamples = new ushort[0];
            }
        }

        public ushort[] Samples
        {
            get
            {
                // The stored array itself is returned, so element changes made through it are read
                // at the next rebuild.
                return ushortSamples;
            }
        }

        public int YFactor
        {
            get
            {
                return this.yFactor;
            }
            // Unlike the offsets, a new YFactor causes no rebuild; it applies at the next
            // recalculation.
            set
            {
                this.yFactor = value;
            }
        }

        public double YOffset
        {
            get
            {
                return this.yOffset;
            }
            set
            {
                // The points are rebuilt at once with the new offset.
                this.yOffset = value;
                RecalculateOffset();
            }
        }

        public double XOffset
        {
            get
            {
                return this.xOffset;
            }
            set
            {
                this.xOffset = value;
                RecalculateOffset();
            }
        }

        private void RecalculateOffset()
        {
            // Nothing happens without a chart; otherwise the Graph's mini graph is refreshed
            // through SeriesUtilities when the parent is a Graph, and a rebuild is forced.
            if (this.Chart != null)
            {
                Graph graph = this.Chart.Parent as Graph;
                if (graph != null)
                {
                    graph.SeriesUtilities.RefreshMiniGraphAccrordinglyToASpecificFastLineModified(this);
                }

                this.forceToRecalculate = true;
                this.RefreshFastLineCustom();
            }
        }

        /// <summary>
        /// Add some set of samples without X value adding a new point every time
        /// </summary>
        /// <param name="samples">Samples to add to the OtdrTrace</param>
        /// <param name="newStepBetweenEachX">value in meter to add to each X starting at 0</param>
        public void Add(ushort[] samples, double newStepBetweenEachX)
        {
            // The shorter Add overloads fill in start 0, YFactor 1 and YOffset 0.
            Add(samples, newStepBetweenEachX, 0);
        }

        /// <summary>
        /// Add some set of samples without X value adding a new point every time
        /// </summary>
        /// <param name="samples">Samples to add to the OtdrTrace</param>
        /// <param name="newStepBetweenEachX">value in meter to add to each X</param>
        /// <param name="newStartValueX">value in meter to be added to the first X starting at 0</param>
        public void Add(ushort[] samples, double newStepBetweenEachX, double newStartValueX)
        {
            Add(samples, newStepBetweenEachX, newStartValueX, 1);
        }

        /// <summary>
        /// Add some set of samples without X value adding a new point every time
        /// </summary>
        /// <param name="samples">Samples to add to the OtdrTrace</param>
        /// <param name="newStepBetweenEachX">value in meter to be added to each X</param>
        /// <param name="newStartValueX">value in meter to be added to the first X starting at 0</param>
        /// <param name="newYFactor">The yFactor value to be used for multipling all samples</param>
        public void Add(ushort[] samples, double newStepBetweenEachX, double newStartValueX, int newYFactor)
        {
            Add(samples, newStepBetweenEachX, newStartValueX, newYFactor, 0);
        }

        /// <summary>
        /// Add some set of samples without X value adding a new point every time
        /// </summary>
        /// <param name="samples">Samples to add to the OtdrTrace</param>
        /// <param name="newStepBetweenEachX">value in meter to be added to each X</param>
        /// <param name="newStartValueX">value in meter to be added to the first X starting at 0</param>
        /// <param name="newYFactor">The yFactor value to be used for multipling all samples</param>
        /// <param name="newYOffset">value in dB to be used for offsetting the position of the trace</param>
        public void Add(ushort[] samples, double newStepBetweenEachX, double newStartValueX, int newYFactor, double newYOffset)
        {
            // The caller's array is copied, so its later changes do not reach the series; XOffset
            // keeps its current value.
            ushortSamples = samples.Clone() as ushort[];
            this.stepBetweenEachX = newStepBetweenEachX;
            this.StartValueX = newStartValueX;
            this.yFactor = newYFactor;
            this.yOffset = newYOffset;

            // Without a chart no points are built here; a later SetXMinMax, such as the one in
            // SetChart, builds them when it finds a changed range.
            if (Chart != null)
            {
                SetXMinMax(Chart.Axes.Bottom.Minimum, Chart.Axes.Bottom.Maximum, true);
            }
        }

        private unsafe bool UshortSamplesClipToPixel(ushort* ptrSamples, int samplesLength)
        {
            // Rebuilding needs a pending recalculation, a known step and a known visible range
            // with minimum <= maximum.
            if (!this.forceToRecalculate || 
                Double.IsNaN(this.stepBetweenEachX) ||
                Double.IsNaN(this.minXDisplayValue) ||
                Double.IsNaN(this.maxXDisplayValue) ||
                this.minXDisplayValue > this.maxXDisplayValue)
            {
                return false;//can not refresh
            }

            // The flag is cleared before rebuilding so further refreshes do nothing until
            // something changes again.
            this.forceToRecalculate = false;//can refresh!...and we refresh so its stop to instantly turn around this if

            double density = this.UshortSamplesGetDensity();
            bool noElementFound = false;
            int lowerIndexLimit = 0;
            // Last bucket index: 1000 samples at density 2 give (int)(999 / 2) = 499.
            int higherIndexLimit = UshortSamplesGetAveragedIndexByUshortSamplesIndex(samplesLength - 1, density);
            // One bucket before the visible start is included so the line enters from the left
            // edge.
            int firstRenderedIndex = this.UshortSamplesGetAveragedIndexByXValue(this.minXDisplayValue, density) - 1;
            if (firstRenderedIndex < 0)
            {
                firstRenderedIndex = 0;
            }
            if (firstRenderedIndex > higherIndexLimit)
            {
                noElementFound = true;
            }

            // The end uses the ceiling index plus one bucket so the line reaches the right edge,
            // clamped to the last bucket.
            int lastRenderedIndex = this.UshortSamplesGetAveragedIndexByXValue(this.maxXDisplayValue, density, false) + 1;
            if (lastRenderedIndex > higherIndexLimit)
            {
                lastRenderedIndex = higherIndexLimit;
            }
            if (lastRenderedIndex < lowerIndexLimit)
            {
                noElementFound = true;
            }

            // When no bucket is in range the old points stay, yet the method still reports true.
            if (!noElementFound)
            {
                // Buckets 49 to 150 give 102 points.
                int averagedArraysLength = lastRenderedIndex - firstRenderedIndex + 1;
                double[] averagedXValues = new double[averagedArraysLength];
                double[] averagedYValues = new double[averagedArraysLength];

                int averageIndex = firstRenderedIndex;
                for (int i = 0; averageIndex <= lastRenderedIndex; averageIndex++, i++)
                {
                    // With density 2.5, bucket 0 covers samples 0 to 2 and bucket 1 covers samples
                    // 3 to 4.
                    int firstIndex1 = UshortSamplesGetFirstIndexByAveragedIndex(averageIndex, density);
                    int lastIndex1 = UshortSamplesGetLastIndexByAveragedIndex(averageIndex, density);

                    averagedYValues[i] = this.UshortSamplesGetYValue(ptrSamples, this.ushortSamples.Length, firstIndex1, lastIndex1);
                    // The X of a bucket is taken near its middle sample.
                    averagedXValues[i] = this.UshortSamplesGetXValue(ptrSamples, this.ushortSamples.Length, firstIndex1, lastIndex1);
                }

                // Replacing the base value arrays and counts makes the base FastLine draw the
                // buckets; spans then recompute their indexes against the new points and the chart
                // is repainted.
                this.vxValues.Value = averagedXValues;
                this.vxValues.Count = averagedXValues.Length;

                this.vyValues.Value = averagedYValues;
                this.vyValues.Count = averagedYValues.Length;

                if (this.spans != null)
                {
                    this.spans.RecalculateIndex();
                }

                if (this.Chart != null)
                {
                    this.Chart.Invalidate();
                }                
            }

            return true; //refreshed
        }

        private static int UshortSamplesGetAveragedIndexByUshortSamplesIndex(int ushortSamplesIndex, double density)
        {
            // EpsilonDouble keeps a quotient that should be whole, but lands just below it, from
            // being truncated one too low.
            return (int)(ushortSamplesIndex / density + EpsilonDouble);
        }

        private int UshortSamplesGetAveragedIndexByXValue(double xValue, double density)
        {
            return this.UshortSamplesGetAveragedIndexByXValue(xValue, density, true);
        }

        private int UshortSamplesGetAveragedIndexByXValue(double xValue, double density, bool floor)
        {
            return UshortSamplesGetAveragedIndexByUshortSamplesIndex(this.UshortSamplesGetIndexByXValue(xValue, floor), density);
        }

        private unsafe double UshortSamplesGetAveragedYValue(ushort* ptrSamples, int samplesLength, int firstIndex, int lastIndex)
        {
            int numberOfElement = 0;
            int noiseCount = 0;
            long sum = 0;
            // The loop also stops at samplesLength, so a bucket running past the end uses only the
            // samples that exist.
            for (int i = firstIndex; i <= lastIndex && i < samplesLength; i++)
            {
                ushort sample = ptrSamples[i];

                // Zero samples are noise: they count in the divisor but add nothing, so they pull
                // the mean down.
                if (sample == 0)
                {
                    noiseCount++;
                }
                else
                {
                    sum += (long)sample;
                }

                numberOfElement++;
            }

            // For samples 0, 0, 300 and YFactor 100, noise 2 exceeds 3 / 2 = 1, so FlatNoise gives
            // YOffset alone, and without it the result is 300 / (3 * 100) = 1 plus YOffset. With
            // no sample in range the division is 0 / 0 and gives NaN.
            if (!this.flatNoise || noiseCount <= numberOfElement / 2)
            {
                return ((double)sum / (double)((numberOfElement) * this.yFactor)) + this.yOffset;
            }
            else
            {
                return 0 + this.yOffset;
            }
        }

        private double UshortSamplesGetDensity()
        {
            if (this.Chart == null)
            {
                // Without a chart every bucket holds a single sample.
                return 1;
            }

            Rectangle drawingArea = this.Chart.ChartRect;
            int width = drawingArea.Width - this.nbPixelChartWidthOffset;

            // Samples in the visible range divided by usable pixels: range 0 to 999 with step 1 is
            // 1000 samples, and width 502 minus offset 2 leaves 500 pixels, so density is 2.
            double density = ((this.maxXDisplayValue - this.minXDisplayValue + this.stepBetweenEachX) / this.stepBetweenEachX) / (double)width;

            // With fewer samples than pixels, density 1 keeps one sample per bucket.
            if (density < 1)
            {
                density = 1;
            }

            return density;
        }

        private static int UshortSamplesGetFirstIndexByAveragedIndex(int averageIndex, double density)
        {
            // EpsilonDouble keeps a product just above a whole number from rounding up one too
            // far; density 2.5 and bucket 2 give Ceiling(5) = 5.
            return (int)Math.Ceiling(averageIndex * density - EpsilonDouble);
        }

        private int UshortSamplesGetIndexByXValue(double xValue)
        {
            return this.UshortSamplesGetIndexByXValue(xValue, true);
        }

        private int UshortSamplesGetIndexByXValue(double xValue, bool floor)
        {
            int result = -1;

            // An empty array gives -1.
            if (this.ushortSamples.Length != 0)
            {
                if (floor)
                {
                    // Start 0, no offset and step 0.5 put x = 1.2 at index 2 when flooring and 3
                    // when using the ceiling.
                    result = (int)Math.Floor((xValue - this.StartValueX - this.xOffset)/ this.stepBetweenEachX);
                }
                else
                {
                    result = (int)Math.Ceiling((xValue - this.StartValueX - this.xOffset) / this.stepBetweenEachX);
                }

                // Indices are clamped to the array, so X values outside the samples map to the
                // first or last one.
                if (result < 0)
                {
                    result = 0;
                }

                if (result > this.ushortSamples.Length - 1)
                {
                    result = this.ushortSamples.Length - 1;
                }
            }

            return result;
        }

        private static int UshortSamplesGetLastIndexByAveragedIndex(int averageIndex, double density)
        {
            // With density 2, bucket 3 ends one before bucket 4's first sample 8, so it covers
            // samples 6 to 7.
            return UshortSamplesGetFirstIndexByAveragedIndex(averageIndex + 1, density) - 1;
        }

        private unsafe double UshortSamplesGetMaxYValue(ushort* ptrSamples, int samplesLength, int firstIndex, int lastIndex)
        {
            int noiseCount = 0;
            long maxSample = 0;

            for (int i = firstIndex, j = 0; i <= lastIndex && i < samplesLength; i++, j++)
            {
                ushort sample = ptrSamples[i];

                if (sample == 0)
                {
                    noiseCount++;
                }
                else if (sample > maxSample || j == 0)
                {
                    maxSample = sample;
                }
            }

            return ((double)maxSample / (double)this.yFactor) + this.yOffset;
        }

        /// <summary>
        /// Noise samples (0) are skipped; the minSample == 0 test lets the first non-zero sample replace
        /// the starting 0, since otherwise no sample could be below it.
        /// </summary>
        private unsafe double UshortSamplesGetMinYValue(ushort* ptrSamples, int samplesLength, int firstIndex, int lastIndex)
        {
            int noiseCount = 0;
            long minSample = 0;

            for (int i = firstIndex, j = 0; i <= lastIndex && i < samplesLength; i++, j++)
            {
                ushort sample = ptrSamples[i];

                if (sample == 0)
                {
                    noiseCount++;
                }
                else if (sample < minSample || minSample == 0)
                {
                    minSample = sample;
                }
            }

            // A range of only zeros leaves minSample at 0 and gives YOffset alone.
            return ((double)minSample / (double)this.yFactor) + this.yOffset;
        }

        public unsafe double UshortSamplesGetRealYValue(ushort* ptrSamples, double xValue)
        {
            // One sample at the floor index of xValue is read through the current
            // SamplesYValuesIndexMode.
            int index = this.UshortSamplesGetIndexByXValue(xValue);
            return this.UshortSamplesGetYValue(ptrSamples, this.ushortSamples.Length, index, index);
        }

        private unsafe double UshortSamplesGetXValue(ushort* ptrSamples, int samplesLength, int averageIndex, double density)
        {
            int firstIndex = UshortSamplesGetFirstIndexByAveragedIndex(averageIndex, density);
            int lastIndex = UshortSamplesGetLastIndexByAveragedIndex(averageIndex, density);
            return this.UshortSamplesGetXValue(ptrSamples, samplesLength, firstIndex, lastIndex);
        }

        private unsafe double UshortSamplesGetXValue(ushort* ptrSamples, int samplesLength, int firstIndex, int lastIndex)
        {
            // A bucket that starts at sample 0 maps to the X of sample 0.
            if (firstIndex <= 0 || lastIndex == 0)
            {
                return this.StartValueX + this.xOffset;
            }

            // A bucket that reaches the last sample maps to the last sample's X.
            if (lastIndex >= samplesLength - 1)
            {
                return this.StartValueX + this.xOffset + (samplesLength - 1) * this.stepBetweenEachX;
            }

            // Middle of the bucket with integer division: samples 6 to 7 give 6 + 2 / 2 = 7, and
            // samples 3 to 5 give 3 + 3 / 2 = 4.
            return this.StartValueX + this.xOffset + (firstIndex + ((lastIndex - firstIndex + 1) / 2)) * this.stepBetweenEachX;
        }

        public unsafe double UshortSamplesGetYValue(double xValue)
        {
            fixed (ushort* ptrSamples = this.ushortSamples)
            {
                // Public entry that pins the samples and returns the drawn bucket value at xValue.
                return this.UshortSamplesGetYValue(ptrSamples, this.ushortSamples.Length, xValue);
            }
        }

        private unsafe double UshortSamplesGetYValue(ushort* ptrSamples, int samplesLength, double xValue)
        {
            double density = this.UshortSamplesGetDensity();
            // The bucket is found from the floor sample index of xValue.
            return this.UshortSamplesGetYValue(ptrSamples, samplesLength, this.UshortSamplesGetAveragedIndexByXValue(xValue, density), density);
        }

        private unsafe double UshortSamplesGetYValue(ushort* ptrSamples, int samplesLength, int averageIndex, double density)
        {
            int firstIndex = UshortSamplesGetFirstIndexByAveragedIndex(averageIndex, density);
            int lastIndex = UshortSamplesGetLastIndexByAveragedIndex(averageIndex, density);
            return this.UshortSamplesGetYValue(ptrSamples, samplesLength, firstIndex, lastIndex);
        }

        private unsafe double UshortSamplesGetYValue(ushort* ptrSamples, int samplesLength, int firstIndex, int lastIndex)
        {
            // The mode decides whether the bucket shows its mean, its highest or its lowest
            // non-zero sample.
            switch (this.samplesYValueIndexMode)
            {
                case SamplesYValueIndexMode.Mean:
                    return this.UshortSamplesGetAveragedYValue(ptrSamples, samplesLength, firstIndex, lastIndex);
                case SamplesYValueIndexMode.Maximum:
                    return this.UshortSamplesGetMaxYValue(ptrSamples, samplesLength, firstIndex, lastIndex);
                case SamplesYValueIndexMode.Minimum:
                    return this.UshortSamplesGetMinYValue(ptrSamples, samplesLength, firstIndex, lastIndex);
                default:
                    return this.UshortSamplesGetAveragedYValue(ptrSamples, samplesLength, firstIndex, lastIndex);
            }
        }

        private unsafe double UshortSamplesMaxXValue(ushort* ptrSamples)
        {
            return this.UshortSamplesGetXValue(ptrSamples, this.ushortSamples.Length, this.ushortSamples.Length - 1, this.ushortSamples.Length - 1);
        }

        private unsafe double UshortSamplesMinXValue(ushort* ptrSamples)
        {
            return this.UshortSamplesGetXValue(ptrSamples, this.ushortSamples.Length, 0, 0);
        }

        public unsafe double UshortSamplesNearestXValueLinear(ushort* ptrSamples, double xValue)
        {
            if (Double.IsNaN(xValue))
            {
                return Double.NaN;
            }

            // Math.Round rounds midpoints to the even number: start 0 and step 0.5 send x = 1.25
            // to index 2 (X 1.0) and x = 1.75 to index 4 (X 2.0).
            int result = Convert.ToInt32(Math.Round((double)(xValue - this.StartValueX - this.xOffset) / (double)this.stepBetweenEachX, 0));
            if (result < 0) 
            {
                result = 0;
            }
            else if (result >= this.ushortSamples.Length)
            { 
                result = this.ushortSamples.Length - 1;
            }

            // The result is the X of the chosen sample, clamped to the array's first and last
            // samples.
            return this.StartValueX + this.xOffset + result * this.stepBetweenEachX;
        }
    }
}
