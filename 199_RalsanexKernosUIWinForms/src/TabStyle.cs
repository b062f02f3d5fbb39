namespace Ralsanex.Kernos.UI.WinForms
{
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;

    /// <summary>
    /// Features that define how a tab looks.
    /// </summary>
    public class TabStyle
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TabStyle" /> class.
        /// </summary>
        public TabStyle()
            : this(null, null, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TabStyle" /> class.
        /// </summary>
        /// <param name="tabColor">The tab color.</param>
        public TabStyle(Color? tabColor)
            : this(tabColor, null, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TabStyle" /> class.
        /// </summary>
        /// <param name="tabColor">The tab color.</param>
        /// <param name="invertTabGradientColors">Whether the gradient colors should be inverted for the tab.</param>
        public TabStyle(Color? tabColor, bool invertTabGradientColors)
            : this(tabColor, invertTabGradientColors, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TabStyle" /> class.
        /// </summary>
        /// <param name="tabColor">The tab color.</param>
        /// <param name="foreColor">The fore color.</param>
        public TabStyle(
            Color? tabColor,
            Color? foreColor)
            : this(tabColor, foreColor, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TabStyle" /> class.
        /// </summary>
        /// <param name="tabColor">The tab color.</param>
        /// <param name="invertTabGradientColors">Whether the gradient colors should be inverted for the tab.</param>
        /// <param name="foreColor">The fore color.</param>
        public TabStyle(
            Color? tabColor,
            bool invertTabGradientColors,
            Color? foreColor)
            : this(tabColor, invertTabGradientColors, foreColor, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TabStyle" /> class.
        /// </summary>
        /// <param name="tabColor">The tab color.</param>
        /// <param name="foreColor">The fore color.</param>
        /// <param name="selectorForeColor">The selector fore color.</param>
        public TabStyle(
            Color? tabColor,
            Color? foreColor,
            Color? selectorForeColor)
            : this(tabColor, foreColor, selectorForeColor, null)
        {
            // This chained call already sets these three colors, so the assignments below set the
            // same values again; InvertTabGradientColors stays false because this overload does
            // not take it.
            this.TabColor = tabColor;
            this.SelectedForeColor = selectorForeColor;
            this.ForeColor = foreColor;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TabStyle" /> class.
        /// </summary>
        /// <param name="tabColor">The tab color.</param>
        /// <param name="invertTabGradientColors">Whether the gradient colors should be inverted for the tab.</param>
        /// <param name="foreColor">The fore color.</param>
        /// <param name="selectorForeColor">The selector fore color.</param>
        public TabStyle(
            Color? tabColor,
            bool invertTabGradientColors,
            Color? foreColor,
            Color? selectorForeColor)
            : this(tabColor, invertTabGradientColors, foreColor, selectorForeColor, null)
        {
            // The chained five-argument constructor already assigns these values; repeating them
            // here changes nothing, and DisabledForeColor stays null.
            this.TabColor = tabColor;
            this.SelectedForeColor = selectorForeColor;
            this.ForeColor = foreColor;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TabStyle" /> class.
        /// </summary>
        /// <param name="tabColor">The tab color.</param>
        /// <param name="foreColor">The fore color.</param>
        /// <param name="selectorForeColor">The selector fore color.</param>
        /// <param name="disabledForeColor">The disabled fore color.</param>
        public TabStyle(
            Color? tabColor,
            Color? foreColor,
            Color? selectorForeColor,
            Color? disabledForeColor)
            : this(tabColor, false, foreColor, selectorForeColor, disabledForeColor)
        {
            // These repeat what the chained constructor has already set; the gradient inversion is
            // fixed to false for this overload.
            this.TabColor = tabColor;
            this.SelectedForeColor = selectorForeColor;
            this.DisabledForeColor = disabledForeColor;
            this.ForeColor = foreColor;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TabStyle" /> class.
        /// </summary>
        /// <param name="tabColor">The tab color.</param>
        /// <param name="invertTabGradientColors">Whether the gradient colors should be inverted for the tab.</param>
        /// <param name="foreColor">The fore color.</param>
        /// <param name="selectorForeColor">The selector fore color.</param>
        /// <param name="disabledForeColor">The disabled fore color.</param>
        public TabStyle(
            Color? tabColor,
            bool invertTabGradientColors,
            Color? foreColor,
            Color? selectorForeColor,
            Color? disabledForeColor)
        {
            // All other constructors end up here, so this is the single place where every settable
            // field from the arguments is assigned. Gradient arrays, square corners and border
            // colors are never set by any constructor and start as null or false.
            this.TabColor = tabColor;
            this.InvertTabGradientColors = invertTabGradientColors;
            this.SelectedForeColor = selectorForeColor;
            this.DisabledForeColor = disabledForeColor;
            this.ForeColor = foreColor;
        }

        /// <summary>
        /// Gets or sets the color of the tab.
        /// </summary>
        /// <value>
        /// The color of the tab.
        /// </value>
        public Color? TabColor { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether for a tab that has two tab colors defined to invert the tab gradient colors.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the tab gradient colors should be inverted; otherwise, <c>false</c>.
        /// </value>
        public bool InvertTabGradientColors { get; set; }

        /// <summary>
        /// Gets or sets the color of the selected tab fore.
        /// </summary>
        /// <value>
        /// The color of the fore.
        /// </value>
        public Color? SelectedForeColor { get; set; }

        /// <summary>
        /// Gets or sets the fore color of the unselected tab.
        /// </summary>
        /// <value>
        /// The color of the fore.
        /// </value>
        public Color? ForeColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the disabled fore.
        /// </summary>
        /// <value>
        /// The color of the disabled fore.
        /// </value>
        public Color? DisabledForeColor { get; set; }

        /// <summary>
        /// Gets or sets the tab color gradient positions.
        /// </summary>
        /// <value>
        /// The tab color gradient positions.
        /// </value>
        [SuppressMessage("Microsoft.Performance", "CA1819", Justification = "This is intended for simple data storage.")]
        public float[] TabColorGradientPositions { get; set; }

        /// <summary>
        /// Gets or sets the tab color gradient factors.
        /// </summary>
        /// <value>
        /// The tab color gradient factors.
        /// </value>
        [SuppressMessage("Microsoft.Performance", "CA1819", Justification = "This is intended for simple data storage.")]
        public float[] TabColorGradientFactors { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the control should draw the tab with the corners square.
        /// </summary>
        /// <value><c>true</c> if should draw the tab with the corners square; otherwise, <c>false</c>.</value>
        public bool DrawSquareCorners { get; set; }

        /// <summary>
        /// Gets or sets the color of the tab border.
        /// </summary>
        /// <value>
        /// The color of the tab border.
        /// </value>
        public Color? TabBorderColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the tab border on hover.
        /// </summary>
        /// <value>
        /// The color of the tab border on hover.
        /// </value>
        public Color? SelectedTabBorderColor { get; set; }

        /// <summary>
        /// Gets the tab color from the tab style.
        /// </summary>
        /// <param name="tabStyle">The tab style.</param>
        /// <returns>The specified tab color or <c>null</c> if none is specified.</returns>
        public static Color? GetSpecifiedTabColor(
            TabStyle tabStyle)
        {
            // Each of these static getters accepts a null style and then returns null, so callers
            // can pass an unset style without checking it first.
            return tabStyle == null || tabStyle.TabColor == null ? null : tabStyle.TabColor;
        }

        /// <summary>
        /// Gets the tab color from the tab style.
        /// </summary>
        /// <param name="tabStyle">The tab style.</param>
        /// <returns>The specified tab color or <c>null</c> if none is specified.</returns>
        public static Color? GetSpecifiedTabSelectedForeColor(
            TabStyle tabStyle)
        {
            return tabStyle == null || tabStyle.SelectedForeColor == null ? null : tabStyle.SelectedForeColor;
        }

        /// <summary>
        /// Gets the tab color from the tab style.
        /// </summary>
        /// <param name="tabStyle">The tab style.</param>
        /// <returns>The specified tab color or <c>null</c> if none is specified.</returns>
        public static Color? GetSpecifiedTabForeColor(
            TabStyle tabStyle)
        {
            return tabStyle == null || tabStyle.ForeColor == null ? null : tabStyle.ForeColor;
        }

        /// <summary>
        /// Gets the tab color from the tab style.
        /// </summary>
        /// <param name="tabStyle">The tab style.</param>
        /// <returns>The specified tab color or <c>null</c> if none is specified.</returns>
        public static Color? GetSpecifiedTabDisabledForeColor(
            TabStyle tabStyle)
        {
            return tabStyle == null || tabStyle.DisabledForeColor == null ? null : tabStyle.DisabledForeColor;
        }

        /// <summary>
        /// Gets the specified tab color gradient inversion from the tab style.
        /// </summary>
        /// <param name="tabStyle">The tab style.</param>
        /// <returns>The specified tab color gradient inversion or <c>false</c> if none is specified.</returns>
        public static bool GetInvertTabGradientColors(
            TabStyle tabStyle)
        {
            // A null style counts as no inversion.
            return tabStyle != null && tabStyle.InvertTabGradientColors;
        }

        /// <summary>
        /// Gets the specified value whether the tab should be drawn with square corners from the tab style.
        /// </summary>
        /// <param name="tabStyle">The tab style.</param>
        /// <returns><c>true</c> if should the tab should have square corners; otherwise, <c>false</c>.</returns>
        public static bool GetDrawSquareCorners(
            TabStyle tabStyle)
        {
            // A null style draws rounded corners, because false is returned.
            return tabStyle != null && tabStyle.DrawSquareCorners;
        }

        /// <summary>
        /// Gets the tab color gradient positions from the tab style.
        /// </summary>
        /// <param name="tabStyle">The tab style.</param>
        /// <returns>The specified tab color gradient positions or <c>null</c> if none are specified.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1819", Justification = "This is intended for simple data retrieval.")]
        public static float[] GetSpecifiedTabColorGradientPositions(
            TabStyle tabStyle)
        {
            // The array is returned as it is, not copied, so a caller that changes its elements
            // changes the style itself.
            if (tabStyle == null || tabStyle.TabColorGradientPositions == null)
            {
                return null;
            }

            return tabStyle.TabColorGradientPositions;
        }

        /// <summary>
        /// Gets the tab color gradient factors from the tab style.
        /// </summary>
        /// <param name="tabStyle">The tab style.</param>
        /// <returns>The specified tab color gradient factors or <c>null</c> if none are specified.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1819", Justification = "This is intended for simple data retrieval.")]
        public static float[] GetSpecifiedTabColorGradientFactors(
            TabStyle tabStyle)
        {
            // As with the positions, the stored array itself is returned, and a null style or a
            // null array both give null.
            if (tabStyle == null || tabStyle.TabColorGradientFactors == null)
            {
                return null;
            }

            return tabStyle.TabColorGradientFactors;
        }

        /// <summary>
        /// Gets the tab border color from the tab style.
        /// </summary>
        /// <param name="tabStyle">The tab style.</param>
        /// <returns>The specified tab border color or <c>null</c> if none is specified.</returns>
        public static Color? GetSpecifiedTabBorderColor(
            TabStyle tabStyle)
        {
            // A null style and an unset border color both give null, so callers fall back to their
            // own default.
            return tabStyle == null || tabStyle.TabBorderColor == null ? null : tabStyle.TabBorderColor;
        }

        /// <summary>
        /// Gets the specified selected tab border color from the tab style.
        /// </summary>
        /// <param name="tabStyle">The tab style.</param>
        /// <returns>The specified selected tab border color or <c>null</c> if none is specified.</returns>
        public static Color? GetSpecifiedSelectedTabBorderColor(
            TabStyle tabStyle)
        {
            // The selected border color falls back to null in the same way as the plain border
            // color.
            return tabStyle == null || tabStyle.SelectedTabBorderColor == null ? null : tabStyle.SelectedTabBorderColor;
        }
    }
}
