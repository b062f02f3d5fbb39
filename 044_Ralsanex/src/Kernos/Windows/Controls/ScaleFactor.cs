using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Represents a Scale factor used for control scalinging. A ScaleFactor of 100% is number 1.
    /// Logical - How many logical coordinates on the monitor map from a physical coordinate.
    /// For instance, when the monitor Scale Factor is 150%, 100 pixels renders the same size as
    /// 150 pixels would on a 100% monitor.
    /// Physical - Actual number of pixels in a monitor resolution
    /// </summary>
    public sealed class ScaleFactor
    {
        /// <summary>
        /// BoundsSpecified.All by default, so every Scale method applies the factor on both axes
        /// unless a narrower flag is passed in.
        /// </summary>
        private BoundsSpecified m_boundsSpecified = BoundsSpecified.All;
        private SizeF m_value = new SizeF(1, 1);
        private SizeF m_relativeValue = new SizeF(1, 1);

        // By default values are scaled 1:1.
        /// <summary>
        /// Initializes a default ScaleFactor instance
        /// </summary>
        public ScaleFactor() : this(new SizeF(1, 1)) { }

        /// <summary>
        /// Initializes a new instance of ScaleFactor
        /// </summary>
        /// <param name="absoluteScaleFactor">Scale factor</param>
        public ScaleFactor(SizeF absoluteScaleFactor)
        {
            // The relative value is computed against the default 1:1 field before it is
            // overwritten, so for a fresh instance it equals the absolute value; e.g. 1.5 gives a
            // relative factor of 1.5.
            m_relativeValue = ComputeRelativeFromValue(absoluteScaleFactor);
            // Assigned only after the relative value is computed, because ComputeRelativeFromValue
            // divides by m_value; reversing the order would always yield a relative factor of 1.
            m_value = absoluteScaleFactor;
            m_boundsSpecified = BoundsSpecified.All;
        }

        /// <summary>
        /// Initializes a new instance of ScaleFactor
        /// </summary>
        /// <param name="absoluteScaleFactor">Scale factor</param>
        /// <param name="boundsSpecified">Scale factor applied flag</param>
        public ScaleFactor(SizeF absoluteScaleFactor, BoundsSpecified boundsSpecified)
            : this(absoluteScaleFactor)
        {
            // Overrides the All set by the chained constructor; only the flag differs from the
            // one-argument form.
            m_boundsSpecified = boundsSpecified;
        }

        /// <summary>
        /// Gets the absolute scale factor value
        /// </summary>
        public SizeF Value
        {
            get { return m_value; }
        }

        /// <summary>
        /// Creates a new ScaleFator from an existing with relative scale factors
        /// </summary>
        /// <remarks>Use GenericScaleTransform to calculate relative scale factors</remarks>
        /// <param name="relativeScaleFactor">Relative scale factor</param>
        /// <returns>Creates a new ScaleFator from an existing with relative scale factors</returns>
        public ScaleFactor FromRelative(SizeF relativeScaleFactor)
        {
            // The new absolute value is this instance's value times the relative factor, e.g. 1.25
            // * 1.2 = 1.5; the initializer then replaces the relative value the constructor
            // computed against 1:1.
            ScaleFactor result = 
                new ScaleFactor(ComputeValueFromRelative(relativeScaleFactor), m_boundsSpecified)
                {
                    m_relativeValue = relativeScaleFactor
                };

            return result;
        }

        /// <summary>
        /// Creates a new ScaleFator from an existing with relative scale factors
        /// </summary>
        /// <remarks>Use GenericScaleTransform to calculate relative scale factors</remarks>
        /// <param name="relativeScaleFactor">GenericScaleTransform calculated scale factors</param>
        /// <param name="specified">Scale factor applied flag</param>
        /// <returns>Creates a new ScaleFator from an existing with relative scale factors</returns>
        public ScaleFactor FromRelative(SizeF relativeScaleFactor, BoundsSpecified specified)
        {
            // Axes not named in the flag get a relative factor of 1, so they keep this instance's
            // absolute value; e.g. Width only with (1.2, 1.2) on (1.25, 1.25) gives (1.5, 1.25).
            var sizeFator = new SizeF(
                (specified & BoundsSpecified.Width) != 0 ? relativeScaleFactor.Width : 1,
                (specified & BoundsSpecified.Height) != 0 ? relativeScaleFactor.Height : 1);

            // The constructor receives the old flag, but the initializer then replaces it with the
            // one passed in, so the result carries the new flag.
            var result =
                new ScaleFactor(ComputeValueFromRelative(sizeFator), m_boundsSpecified)
                {
                    m_relativeValue = sizeFator,
                    m_boundsSpecified = specified
                };

            return result;
        }

        /// <summary>
        /// Creates a new ScaleFactor with a new scale factor
        /// </summary>
        /// <param name="dpi">A new absolute scale factor to be used</param>
        /// <returns>Creates a new ScaleFactor with a new scale factor</returns>
        public ScaleFactor FromDpi(float dpi)
        {
            // Absolute value is dpi / 96; e.g. 144 dpi gives 1.5, 120 dpi gives 1.25.
            var result = new ScaleFactor(
                    new SizeF((dpi / StandardDPI), (dpi / StandardDPI)), m_boundsSpecified);

            // The relative value is the step from this instance to the new one, e.g. moving from
            // 1.25 to 1.5 gives 1.2; a zero width or height here divides to infinity.
            result.m_relativeValue = new SizeF(
                result.Value.Width / this.Value.Width, result.Value.Height / this.Value.Height);

            return result;
        }

        /// <summary>
        /// Convinience method to scale an interger with a system scale factor
        /// </summary>
        /// <param name="value">Value to be scaled</param>
        /// <returns>Convinience method to scale an interger with a system scale factor</returns>
        public int ScaleWidth(int value)
        {
            return ScaleWidth(value, ScaleFactorType.FromAbsoluteValue);
        }

        /// <summary>
        /// Convinience method to scale a float with a system scale factor
        /// </summary>
        /// <param name="value">Value to be scaled</param>
        /// <returns>Convenience method to scale a float value with a system scale factor</returns>
        public float ScaleWidth(float value)
        {
            return ScaleWidth(value, ScaleFactorType.FromAbsoluteValue);
        }

        /// <summary>
        /// Convinience method to scale an interger with a system scale factor
        /// </summary>
        /// <param name="value">Value to be scaled</param>
        /// <param name="scaleFactorType">Type of the scale factor used to scale the value</param>
        /// <returns>Convinience method to scale an interger with a system scale factor</returns>
        public float ScaleWidth(float value, ScaleFactorType scaleFactorType)
        {
            // Only the Width flag decides here; without it the value is returned unscaled whatever
            // the factor type.
            var factor = (m_boundsSpecified & BoundsSpecified.Width) == BoundsSpecified.Width
                ? (GetScaleFactor(scaleFactorType).Width)
                : 1;

            return factor*value;
        }

        /// <summary>
        /// Convinience method to scale an integer with a system scale factor
        /// </summary>
        /// <param name="value">Value to be scaled</param>
        /// <param name="scaleFactorType">Type of the scale factor used to scale the value</param>
        /// <returns>Convinience method to scale an interger with a system scale factor</returns>
        public int ScaleWidth(int value, ScaleFactorType scaleFactorType)
        {
            var factor = (m_boundsSpecified & BoundsSpecified.Width) == BoundsSpecified.Width
                ? (GetScaleFactor(scaleFactorType).Width)
                : 1;

            // Rounded with Math.Round's default banker's rounding, so 2.5 becomes 2 and 3.5
            // becomes 4.
            return (int)Math.Round(factor * value);
        }

        /// <summary>
        /// Convinience method to scale an interger with a system scale factor
        /// </summary>
        /// <param name="value">Value to be scaled</param>
        /// <returns>Convinience method to scale an interger with a system scale factor</returns>
        public int ScaleHeight(int value)
        {
            return ScaleHeight(value, ScaleFactorType.FromAbsoluteValue);
        }

        /// <summary>
        /// Convinience method to scale an integer with a system scale factor
        /// </summary>
        /// <param name="value">Value to be scaled</param>
        /// <param name="scaleFactorType">Type of the scale factor used to scale the value</param>
        /// <returns>Convinience method to scale an interger with a system scale factor</returns>
        public int ScaleHeight(int value, ScaleFactorType scaleFactorType)
        {
            var factor = (m_boundsSpecified & BoundsSpecified.Height) == BoundsSpecified.Height
                ? (GetScaleFactor(scaleFactorType).Height)
                : 1;

            return (int)Math.Round(factor * value);
        }

        /// <summary>
        /// Convenience method to scale a float value with a system scale factor
        /// </summary>
        /// <param name="value">Value to be scaled</param>
        /// <returns>Convenience method to scale a float value with a system scale factor</returns>
        public float ScaleHeight(float value)
        {
            return ScaleHeight(value, ScaleFactorType.FromAbsoluteValue);
        }

        /// <summary>
        /// Convenience method to scale a float value with a system scale factor
        /// </summary>
        /// <param name="value">Value to be scaled</param>
        /// <param name="scaleFactorType">Type of the scale factor used to scale the value</param>
        /// <returns>Convenience method to scale a float value with a system scale factor</returns>
        public float ScaleHeight(float value, ScaleFactorType scaleFactorType)
        {
            var factor = (m_boundsSpecified & BoundsSpecified.Height) == BoundsSpecified.Height
                ? (GetScaleFactor(scaleFactorType).Height)
                : 1;

            return factor * value;
        }

       /// <summary>
        /// Convinience method to scale an interger with a system scale factor
        /// </summary>
        /// <param name="value">Value to be scaled</param>
        /// <returns>Convinience method to scale an interger with a system scale factor</returns>
        public int ScaleX(int value)
        {
            return ScaleX(value, ScaleFactorType.FromAbsoluteValue);
        }

        /// <summary>
        /// Convinience method to scale an integer with a system scale factor
        /// </summary>
        /// <param name="value">Value to be scaled</param>
        /// <param name="scaleFactorType">Type of the scale factor used to scale the value</param>
        /// <returns>Convinience method to scale an interger with a system scale factor</returns>
        public int ScaleX(int value, ScaleFactorType scaleFactorType)
        {
            // X and Y scale with the Width and Height factors, but are gated by the X and Y flags
            // rather than Width and Height.
            var factor = (m_boundsSpecified & BoundsSpecified.X) == BoundsSpecified.X
                ? (GetScaleFactor(scaleFactorType).Width)
                : 1;

            return (int)Math.Round(factor * value);
        }

        /// <summary>
        /// Convinience method to scale an interger with a system scale factor
        /// </summary>
        /// <param name="value">Value to be scaled</param>
        /// <returns>Convinience method to scale an interger with a system scale factor</returns>
        public int ScaleY(int value)
        {
            return ScaleY(value, ScaleFactorType.FromAbsoluteValue);
        }

        /// <summary>
        /// Convinience method to scale an interger with a system scale factor
        /// </summary>
        /// <param name="value">Value to be scaled</param>
        /// <param name="scaleFactorType">Type of the scale factor used to scale the value</param>
        /// <returns>Convinience method to scale an interger with a system scale factor</returns>
        public int ScaleY(int value, ScaleFactorType scaleFactorType)
        {
            var factor = (m_boundsSpecified & BoundsSpecified.Y) == BoundsSpecified.Y
                ? (GetScaleFactor(scaleFactorType).Height)
                : 1;

            return (int)Math.Round(factor * value);
        }

        /// <summary>
        /// Convinience method to scale Printing Margins with a system scale factor
        /// </summary>
        /// <param name="value">Value to be scaled</param>
        /// <returns>Convinience method to scale Printing Margins with a system scale factor</returns>
        public Margins ScaleMargins(Margins value)
        {
            return ScaleMargins(value, ScaleFactorType.FromAbsoluteValue);
        }

        /// <summary>
        /// Convinience method to scale Printing Margins with a system scale factor
        /// </summary>
        /// <param name="value">Value to be scaled</param>
        /// <param name="scaleFactorType">Type of the scale factor used to scale the value</param>
        /// <returns>Convinience method to scale Printing Margins with a system scale factor</returns>
        public Margins ScaleMargins(Margins value, ScaleFactorType scaleFactorType)
        {
            // Margins follow the position flags X and Y, not Width and Height, so a Size-only
            // factor leaves margins unscaled.
            var widthFactor = (m_boundsSpecified & BoundsSpecified.X) == BoundsSpecified.X
                ? (GetScaleFactor(scaleFactorType).Width)
                : 1;

            var heightFactor = (m_boundsSpecified & BoundsSpecified.Y) == BoundsSpecified.Y
                ? (GetScaleFactor(scaleFactorType).Height)
                : 1;

            // Margins takes left, right, top, bottom in that order, unlike Padding which takes
            // left, top, right, bottom.
            return new Margins(
                (int)Math.Round(value.Left * widthFactor),
                (int)Math.Round(value.Right * widthFactor),
                (int)Math.Round(value.Top * heightFactor),
                (int)Math.Round(value.Bottom * heightFactor));
        }

        /// <summary>
        /// Convenience method to scale Size with a system scale factor
        /// </summary>
        /// <param name="value">Value to be scaled</param>
        /// <returns>Convenience method to scale Size with a system scale factor</returns>
        public Size ScaleSize(Size value)
        {
            // Both axes require the whole Size flag; Width alone is not enough, so a Width-only
            // factor leaves sizes unscaled. This overload always uses the absolute value.
            var widthFactor = (m_boundsSpecified & BoundsSpecified.Size) == BoundsSpecified.Size
                ? (m_value.Width)
                : 1;

            var heightFactor = (m_boundsSpecified & BoundsSpecified.Size) == BoundsSpecified.Size
                ? (m_value.Height)
                : 1;

            return new Size(
                (int)Math.Round(value.Width * widthFactor),
                (int)Math.Round(value.Height * heightFactor));
        }

        /// <summary>
        /// Convenience method to scale Size with a system scale factor
        /// </summary>
        /// <param name="value">Value to be scaled</param>
        /// <param name="scaleFactorType">Type of the scale factor used to scale the value</param>
        /// <returns>Convenience method to scale Size with a system scale factor</returns>
        public Size ScaleSize(Size value, ScaleFactorType scaleFactorType)
        {
            var widthFactor = (m_boundsSpecified & BoundsSpecified.Size) == BoundsSpecified.Size
                ? (GetScaleFactor(scaleFactorType).Width)
                : 1;

            var heightFactor = (m_boundsSpecified & BoundsSpecified.Size) == BoundsSpecified.Size
                ? (GetScaleFactor(scaleFactorType).Height)
                : 1;

            return new Size(
                (int)Math.Round(value.Width * widthFactor),
                (int)Math.Round(value.Height * heightFactor));
        }

        /// <summary>
        /// Convenience method to scale Point with a system scale factor
        /// </summary>
        /// <param name="value">Value to be scaled</param>
        /// <returns>Convenience method to scale Point with a system scale factor</returns>
        public Point ScaleLocation(Point value)
        {
            return ScaleLocation(value, ScaleFactorType.FromAbsoluteValue);
        }

        /// <summary>
        /// Convenience method to scale Point with a system scale factor
        /// </summary>
        /// <param name="value">Value to be scaled</param>
        /// <param name="scaleFactorType">Type of the scale factor used to scale the value</param>
        /// <returns>Convenience method to scale Point with a system scale factor</returns>
        public Point ScaleLocation(Point value, ScaleFactorType scaleFactorType)
        {
            // Both coordinates require the whole Location flag, so an X-only factor leaves points
            // unscaled.
            var widthFactor = (m_boundsSpecified & BoundsSpecified.Location) == BoundsSpecified.Location
                ? (GetScaleFactor(scaleFactorType).Width)
                : 1;

            var heightFactor = (m_boundsSpecified & BoundsSpecified.Location) == BoundsSpecified.Location
                ? (GetScaleFactor(scaleFactorType).Height)
                : 1;

            return new Point(
                (int)Math.Round(value.X * widthFactor),
                (int)Math.Round(value.Y * heightFactor));
        }

        /// <summary>
        /// Scales the bounds from the orginal resolution to the current system resolution
        /// </summary>
        /// <param name="bounds">Bounds to be scaled</param>
        /// <returns>Scaled bounds</returns>
        public Rectangle ScaleBounds(Rectangle bounds)
        {
            return ScaleBounds(bounds, ScaleFactorType.FromAbsoluteValue, BoundsSpecified.All);
        }

        /// <summary>
        /// Scales the bounds from the orginal resolution to the current system resolution
        /// </summary>
        /// <param name="bounds">Bounds to be scaled</param>
        /// <param name="scaleFactorType">Type of the scale factor used to scale the value</param>
        /// <returns>Scaled bounds</returns>
        public Rectangle ScaleBounds(Rectangle bounds, ScaleFactorType scaleFactorType)
        {
            return ScaleBounds(bounds, scaleFactorType, BoundsSpecified.All);
        }

        /// <summary>
        /// Scales the bounds from the orginal resolution to the current system resolution
        /// </summary>
        /// <param name="bounds">Bounds to be scaled</param>
        /// <param name="specified">Scale factor applied flag</param>
        /// <returns>Scaled bounds</returns>
        public Rectangle ScaleBounds(Rectangle bounds, BoundsSpecified specified)
        {
            return ScaleBounds(bounds, ScaleFactorType.FromAbsoluteValue, specified);
        }

        /// <summary>
        /// Scales the bounds from the orginal resolution to the current system resolution
        /// </summary>
        /// <param name="bounds">Bounds to be scaled</param>
        /// <param name="scaleFactorType">Type of the scale factor used to scale the value</param>
        /// <param name="specified">Scale factor applied flag</param>
        /// <returns>Scaled bounds</returns>
        public Rectangle ScaleBounds(Rectangle bounds, ScaleFactorType scaleFactorType, BoundsSpecified specified)
        {
            // Unlike the other Scale methods, this one ignores the instance flag and uses only the
            // flag passed in.
            SizeF runtimeScaleFactor = GetScaleFactor(scaleFactorType);

            float xFactor = runtimeScaleFactor.Width;
            float yFactor = GetScaleFactor(scaleFactorType).Height;

            int x = bounds.X;
            int y = bounds.Y;

            // Each part is scaled only when its flag is set, so BoundsSpecified.Size keeps the
            // location and scales only the extent.
            if ((specified & BoundsSpecified.X) != 0)
            {
                x = (int)Math.Round(bounds.X * xFactor);
            }

            if ((specified & BoundsSpecified.Y) != 0)
            {
                y = (int)Math.Round(bounds.Y * yFactor);
            }

            int width = bounds.Width;
            int height = bounds.Height;

            if ((specified & BoundsSpecified.Width) != 0)
            {
                width = (int)Math.Round(bounds.Width * xFactor);
            }

            if ((specified & BoundsSpecified.Height) != 0)
            {
                height = (int)Math.Round(bounds.Height * yFactor);
            }

            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Convenience method to scale Padding with a system scale factor
        /// </summary>
        /// <param name="value">Value to be scaled</param>
        /// <param name="scaleFactorType">Type of the scale factor used to scale the value</param>
        /// <returns>Convenience method to scale Padding with a system scale factor</returns>
        public Padding ScalePadding(Padding value, ScaleFactorType scaleFactorType)
        {
            // Padding uses the X and Y flags for its horizontal and vertical edges.
            var widthFactor = (m_boundsSpecified & BoundsSpecified.X) == BoundsSpecified.X
                ? (GetScaleFactor(scaleFactorType).Width)
                : 1;

            var heightFactor = (m_boundsSpecified & BoundsSpecified.Y) == BoundsSpecified.Y
                ? (GetScaleFactor(scaleFactorType).Height)
                : 1;

            // Padding takes left, top, right, bottom in that order.
            return new Padding(
                (int)Math.Round(value.Left * widthFactor),
                (int)Math.Round(value.Top * heightFactor),
                (int)Math.Round(value.Right * widthFactor),
                (int)Math.Round(value.Bottom * heightFactor));
        }

        /// <summary>
        /// Convenience method to scale Padding with a system scale factor
        /// </summary>
        /// <param name="value">Value to be scaled</param>
        /// <returns>Convenience method to scale Padding with a system scale factor</returns>
        public Padding ScalePadding(Padding value)
        {
            return ScalePadding(value, ScaleFactorType.FromAbsoluteValue);
        }

        /// <summary>
        /// Scales the control and it's children controls with the system scale factor which is defined to be 1
        /// </summary>
        /// <param name="control">A "root" control in a hierarchy of controls</param>
        public void Scale(Control control)
        {
            // scale the fonts first, so the new font will be
            // set before the control is resized
            ScaleFonts(control);
            // Control.Scale applies the absolute value to the control and its children; fonts must
            // already be set, because a font change can resize the control.
            control.Scale(Value);
        }

        /// <summary>
        /// Calculates a Font object with the font size modified to accommodate scaling and 
        /// image scaling
        /// </summary>
        /// <param name="originalFont">Font to be scaled</param>
        /// <returns>Scaled font</returns>
        public Font ScaleFont(Font originalFont)
        {
            // since a single scaleFactor is applied to a control, no way the controls resize independently 
            // in case of BoundsSpecified being only horizontal or only vertical
            var scaledSize =
                (float)Math.Round(originalFont.Size * Value.Width / FromSystemScaleFactor().Value.Width, 4);

            return CreateScaledFont(originalFont, scaledSize);
        }

        /// <summary>
        /// Gets flag indicating restrictions on image scaling
        /// </summary>
        public BoundsSpecified BoundsSpecified
        {
            get { return m_boundsSpecified; }
        }

        /// <summary>
        /// Divides the first scale factor with the second scale factor
        /// </summary>
        /// <param name="c1">Scale factor to divide</param>
        /// <param name="c2">Scale factor to divide by</param>
        /// <returns>A new scale factor where the first scale factor is divided with the second scale factor</returns>
        public static ScaleFactor operator /(ScaleFactor c1, ScaleFactor c2)
        {
            // Component-wise division, used to get the step between two factors, e.g. 2.0 / 1.25 =
            // 1.6. The result always has the flag All; a zero divisor gives infinity.
            return new ScaleFactor(new SizeF(
                c1.Value.Width / c2.Value.Width,
                c1.Value.Height / c2.Value.Height));
        }

        /// <summary>
        /// Multiply two scale factors
        /// </summary>
        /// <param name="c1">Scale factor to multiply</param>
        /// <param name="c2">Scale factor to multiply with</param>
        /// <returns>A new scale factor where Scale factors are multiplied</returns>
        public static ScaleFactor operator *(ScaleFactor c1, ScaleFactor c2)
        {
            // Component-wise product; the result always has the flag All.
            return new ScaleFactor(new SizeF(
                c1.Value.Width * c2.Value.Width,
                c1.Value.Height * c2.Value.Height));
        }

        /// <summary>
        /// Scales the control and it's children controls with the current scale factor
        /// </summary>
        /// <param name="control">A "root" control in a hierarchy of controls</param>
        /// <param name="scaleFactorType">Type of the scale factor used to scale the value</param>
        internal void Scale(Control control, ScaleFactorType scaleFactorType)
        {
            // In relative mode only the step since the last scaling is applied, so fonts and
            // bounds already scaled by an earlier factor are not scaled twice.
            if (scaleFactorType == ScaleFactorType.FromRelativeValue)
            {
                // the font sizes are precalculated relative to the this.Value setting 
                ScaleFontsFromRelative(control);
                control.Scale(m_relativeValue);
            }
            else
            {
                Scale(control);
            }
        }

        /// <summary>
        /// Calculates a Font object with the font size modified to accommodate scaling and
        /// image scaling
        /// </summary>
        /// <param name="originalFont">Original font to be scaled</param>
        /// <param name="scaleFactorType">Type of the scale factor used to scale the value</param>
        /// <returns>Scaled font</returns>
        internal Font ScaleFont(Font originalFont, ScaleFactorType scaleFactorType)
        {
            if (scaleFactorType == ScaleFactorType.FromAbsoluteValue)
            {
                return ScaleFont(originalFont);
            }

            // In relative mode the font grows by the relative width only, e.g. 9 pt with a
            // relative factor of 1.2 becomes 10.8 pt, with no division by the system factor.
            var scaledSize = (float)Math.Round(originalFont.Size * m_relativeValue.Width, 4);
            return CreateScaledFont(originalFont, scaledSize);
        }

        /// <summary>
        /// DPI Scalable only in windows 8.1 and above - By creating a scale factor based on the DPI of a monitor
        /// All controls are automatically scaled by monitor DPI and this should not be used while auto scaling the controls.
        /// This method can be used either in the constructor or event of the user control to resize accordingly.
        /// </summary>
        /// <param name="control">Control to get the monitor DPI scale factor from</param>
        /// <returns>A new scale factor with the monitor DPI scale factor</returns>
        internal ScaleFactor FromMonitorScaleFactor(Control control)
        {
            // Each axis is monitor DPI divided by 96, e.g. 120 dpi gives 1.25.
            var monitorDpi = GetMonitorDpi(control);

            return new ScaleFactor(new SizeF(monitorDpi.Width / StandardDPI,
                GetMonitorDpi(control).Height / StandardDPI));
        }

        /// <summary>
        /// Returns a new scale factor based on the system scale factor
        /// </summary>
        /// <returns>Returns a new scale factor based on the system scale factor</returns>
        internal ScaleFactor FromSystemScaleFactor()
        {
            var systemDpi = GetSystemDpi();
            // System DPI comes from the screen device context, so the factor is the same for every
            // monitor.
            return new ScaleFactor(new SizeF(systemDpi.Width / StandardDPI, GetSystemDpi().Height / StandardDPI));
        }

        /// <summary>
        /// Gets the scale factor type for which to scale
        /// </summary>
        /// <param name="scaleFactorType">Absolute or relative type of scale factor</param>
        /// <returns>Scale factor type</returns>
        private SizeF GetScaleFactor(ScaleFactorType scaleFactorType)
        {
            return scaleFactorType == ScaleFactorType.FromRelativeValue
                ? m_relativeValue
                : m_value;
        }

        /// <summary>
        /// Return Scale factor based on specified relative scale factor
        /// </summary>
        /// <param name="relative">Relative scale factor to calculate new value from</param>
        /// <returns>Scale Factor value</returns>
        private SizeF ComputeValueFromRelative(SizeF relative)
        {
            return new SizeF(
                relative.Width * m_value.Width,
                relative.Height * m_value.Height);
        }

        /// <summary>
        /// Return relative scale factor based on specified scale factor value
        /// </summary>
        /// <param name="newValue">New scale factor to calculate relative scale factor to</param>
        /// <returns>SizeF</returns>
        private SizeF ComputeRelativeFromValue(SizeF newValue)
        {
            // A zero axis in the current value would make the relative factor infinite, so it
            // throws instead.
            Guard.ThrowIfTrue(m_value.Width == 0 || m_value.Height == 0,
                new InvalidOperationException("Cannot calculate relative scale factor"));

            return new SizeF(newValue.Width / m_value.Width,
                newValue.Height / m_value.Height);
        }

        /// <summary>
        /// Creates the requested font and scales to specified size
        /// </summary>
        /// <param name="originalFont">Font to scale from</param>
        /// <param name="size">Font size to be applied</param>
        /// <returns>Scaled font</returns>
        private Font CreateScaledFont(Font originalFont, float size)
        {
            // Only family name, size and style are copied; the unit and other settings of the
            // original font are not kept.
            return new Font(originalFont.FontFamily.Name, size, originalFont.Style);
        }

        /// <summary>
        /// Scales the fonts of a control and its children from the relative size
        /// </summary>
        /// <param name="control">Control to be scaled</param>
        private void ScaleFontsFromRelative(Control control)
        {
            control.Font = ScaleFont(control.Font, ScaleFactorType.FromRelativeValue);

            // The set compares fonts by reference; children that share an already rescaled font
            // instance are skipped, so a shared font is not scaled twice.
            var rescaledFonts = new System.Collections.Generic.HashSet<Font>(new ReferenceComparer<Font>());
            rescaledFonts.Add(control.Font);
            ScaleFonts(control.Controls, rescaledFonts, false);
        }

        /// <summary>
        /// Scales the fonts of a control and its children controls, given a root control
        /// </summary>
        /// <param name="control">Root control where the scaling of the fonts shall start</param>
        private void ScaleFonts(Control control)
        {
            control.Font = ScaleFont(control.Font);

            var rescaledFonts = new System.Collections.Generic.HashSet<Font>(new ReferenceComparer<Font>());
            rescaledFonts.Add(control.Font);
            ScaleFonts(control.Controls, rescaledFonts, true);
        }

        /// <summary>
        /// Scales the fonts of the specified collection and the children of its children
        /// </summary>
        /// <param name="coll">Collection of controls to be scaled</param>
        /// <param name="rescaledFonts">Fonts that already were rescaled,to avoid double scaling of the same font</param>
        /// <param name="absolute">Determine if the font shall be scale absolute or relative</param>
        private void ScaleFonts(Control.ControlCollection coll, System.Collections.Generic.HashSet<Font> rescaledFonts, bool absolute)
        {
            foreach (Control c in coll)
            {
                // A child whose font is still inherited from the parent returns the parent's new
                // instance, which is in the set, so it is left alone.
                if (!rescaledFonts.Contains(c.Font))
                {
                    c.Font = absolute ? ScaleFont(c.Font, ScaleFactorType.FromAbsoluteValue) : ScaleFont(c.Font, ScaleFactorType.FromRelativeValue);
                    rescaledFonts.Add(c.Font);
                }

                if (c.HasChildren)
                {
                    // Recursion covers the whole tree, sharing one set so each font instance is
                    // scaled at most once.
                    ScaleFonts(c.Controls, rescaledFonts, absolute);
                }
            }
        }

        /// <summary>
        /// Determines if the current version of Windows is 8.1 or newer
        /// </summary>
        private static bool IsWindows8Dot1OrNewer
        {
            get
            {
                var win81 = new Version(6, 3, 0, 0);
                // Windows 8.1 reports version 6.3; GetDpiForMonitor is only called from that
                // version on.
                return (Environment.OSVersion.Platform == PlatformID.Win32NT) &&
                (Environment.OSVersion.Version >= win81);
            }
        }

        /// <summary>
        /// Get the Dpi of the monitor with its corresponding control. This API is supported only on Windows 8.1 OS else
        /// it will return the same value as that of GetSystemDpi.
        /// </summary>
        private static SizeF GetMonitorDpi(Control control)
        {
            if (IsWindows8Dot1OrNewer)
            {
                // Reading control.Handle creates the window handle if it does not exist yet.
                var monitor = SafeNativeMethods.MonitorFromWindow(control.Handle,
                    SafeNativeMethods.RetrieveMonitorFlag.MONITOR_DEFAULTTONEAREST);

                // get the DPI
                uint dpiX, dpiY;

                // get the effective desktop rectangle
                var hr = SafeNativeMethods.GetDpiForMonitor(
                    monitor, SafeNativeMethods.MonitorDpiType.MDT_Effective_DPI, out dpiX, out dpiY);
                
                // check status meaning there could be some leaks or the monitor is not present
                if (hr != SafeNativeMethods.HResult.S_OK)
                {
                    // On any failing HRESULT the system DPI is used, so the caller still gets a
                    // usable value.
                    return GetSystemDpi();
                }

                return new SizeF(dpiX, dpiY);
            }

            return GetSystemDpi();
        }

        /// <summary>
        /// Gets the dpi of the System
        /// </summary>
        private static Size GetSystemDpi()
        {
            var sizeF = new Size();

            var hDc = IntPtr.Zero;

            // finally call GetDeviceCaps to get the desired DPI information
            try
            {
                // get the system DC
                hDc = SafeNativeMethods.GetDC(IntPtr.Zero);

                // LOGPIXELSX and LOGPIXELSY give logical DPI, e.g. 96 at 100% and 144 at 150%.
                sizeF.Width = SafeNativeMethods.GetDeviceCaps(hDc, (int)SafeNativeMethods.DeviceCap.LOGPIXELSX);
                sizeF.Height = SafeNativeMethods.GetDeviceCaps(hDc, (int)SafeNativeMethods.DeviceCap.LOGPIXELSY);
            }
            finally
            {
                // The screen DC is released only if GetDC returned a handle, even when
                // GetDeviceCaps throws.
                if (hDc != IntPtr.Zero)
                    SafeNativeMethods.ReleaseDC(IntPtr.Zero, hDc);
            }

            return sizeF;
        }

        #region Constants

        /// <summary>
        /// A standard Dpi appears to be 96 which indicates a 100% Scale factor.
        /// </summary>
        public const float StandardDPI = 96;

        #endregion
    }

    /// <summary>
    /// Represents a Scale factor to be used in conjunction with font scaling
    /// </summary>
    public sealed class FontScaler
    {
        // stores whether the first scaling has already been called    
        private bool m_isFirstScaling = true;

        /// <summary>
        /// Initializes a new instance of FontScaler
        /// </summary>
        /// <param name="font">Initial font of the font instance.</param>
        public FontScaler(Font font)
        {
            this.Font = font;
        }

        /// <summary>
        /// Get/set scaled font
        /// </summary>
        public Font Font { get; set; }

        // Scale the font according to the provided scale factor

        /// <summary>
        /// Scale the font according to the provided scale factor
        /// </summary>
        /// <param name="scaleFactor">Scale factor</param>
        /// <returns>Scaled font</returns>
        public Font Scale(ScaleFactor scaleFactor)
        {
            // if it's the first scaling we need the absolute difference between the 
            // to be used because the fonts are originally designed to be rendered into 100 % DPI
            // setting of the display device
            //
            // if the scaling is called more than once we need the incremental difference between 
            // the original font and the last scaling
            Font = m_isFirstScaling ? scaleFactor.ScaleFont(Font, ScaleFactorType.FromAbsoluteValue) : scaleFactor.ScaleFont(Font, ScaleFactorType.FromRelativeValue);
            // Every later call scales relative to the previous one, so the same FontScaler must
            // not be handed an absolute factor twice.
            m_isFirstScaling = false;

            return Font;
        }      
    }
}
