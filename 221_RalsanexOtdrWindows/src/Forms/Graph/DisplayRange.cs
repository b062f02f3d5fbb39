using System;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>
    /// The values a series (or all the series of a chart) spans on each axis: the range a zoom to
    /// full extent shows. A bound nobody set is NaN.
    /// </summary>
    public class DisplayRange
    {
        /// <summary>Initializes an empty range: every bound NaN.</summary>
        public DisplayRange()
        {
            this.MinLeft = this.MaxLeft = this.MinRight = this.MaxRight = Double.NaN;
            this.MinTop = this.MaxTop = this.MinBottom = this.MaxBottom = Double.NaN;
        }

        /// <summary>
        /// Initializes a range from its vertical (left) and horizontal (bottom) bounds; the right axis
        /// follows the left one and the top axis the bottom one.
        /// </summary>
        public DisplayRange(double minLeft, double maxLeft, double minBottom, double maxBottom)
        {
            this.MinLeft = this.MinRight = minLeft;
            this.MaxLeft = this.MaxRight = maxLeft;
            this.MinBottom = this.MinTop = minBottom;
            this.MaxBottom = this.MaxTop = maxBottom;
        }

        /// <summary>Initializes a range of the vertical (left and right) axes alone; the horizontal bounds stay NaN.</summary>
        public DisplayRange(double minLeft, double maxLeft)
            : this()
        {
            this.MinLeft = this.MinRight = minLeft;
            this.MaxLeft = this.MaxRight = maxLeft;
        }

        public double MinLeft { get; set; }
        public double MaxLeft { get; set; }
        public double MinRight { get; set; }
        public double MaxRight { get; set; }
        public double MinTop { get; set; }
        public double MaxTop { get; set; }
        public double MinBottom { get; set; }
        public double MaxBottom { get; set; }

        /// <summary>True while the left or bottom range is not known.</summary>
        public bool IsEmpty
        {
            get
            {
                return Double.IsNaN(this.MinLeft) || Double.IsNaN(this.MaxLeft) ||
                       Double.IsNaN(this.MinBottom) || Double.IsNaN(this.MaxBottom);
            }
        }

        /// <summary>
        /// The largest range the view may reach: the display range, widened by the panning range
        /// when the graph lets the view scroll outside the traces.
        /// </summary>
        public static DisplayRange CalculMaxDisplayRange(bool allowScrollOutside, DisplayRange displayRange, DisplayRange displayRangePanning)
        {
            DisplayRange result = new DisplayRange();
            if (displayRange != null)
            {
                result.Widen(displayRange);
            }

            if (allowScrollOutside && displayRangePanning != null)
            {
                result.Widen(displayRangePanning);
            }

            return result;
        }

        private void Widen(DisplayRange other)
        {
            this.MinLeft = Min(this.MinLeft, other.MinLeft);
            this.MaxLeft = Max(this.MaxLeft, other.MaxLeft);
            this.MinRight = Min(this.MinRight, other.MinRight);
            this.MaxRight = Max(this.MaxRight, other.MaxRight);
            this.MinTop = Min(this.MinTop, other.MinTop);
            this.MaxTop = Max(this.MaxTop, other.MaxTop);
            this.MinBottom = Min(this.MinBottom, other.MinBottom);
            this.MaxBottom = Max(this.MaxBottom, other.MaxBottom);
        }

        private static double Min(double a, double b)
        {
            return Double.IsNaN(a) ? b : (Double.IsNaN(b) ? a : Math.Min(a, b));
        }

        private static double Max(double a, double b)
        {
            return Double.IsNaN(a) ? b : (Double.IsNaN(b) ? a : Math.Max(a, b));
        }
    }
}
