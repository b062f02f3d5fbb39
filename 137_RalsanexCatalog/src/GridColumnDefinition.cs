namespace Ralsanex.Catalog
{
    /// <summary>
    /// Define a grid column.
    /// </summary>
    public class GridColumnDefinition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridColumnDefinition"/> class.
        /// </summary>
        public GridColumnDefinition()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridColumnDefinition"/> class.
        /// </summary>
        /// <param name="percentWidth">The percent width.</param>
        public GridColumnDefinition(double percentWidth)
        {
            // Only the width is set here; PercentMinimumWidth stays null, so this column carries
            // no minimum unless one is assigned later.
            this.PercentWidth = percentWidth;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridColumnDefinition"/> class.
        /// </summary>
        /// <param name="percentWidth">The percent width.</param>
        /// <param name="percentMinimumWidth">The percent minimum width.</param>
        public GridColumnDefinition(double? percentWidth, double percentMinimumWidth)
        {
            // The width may be null while the minimum is set, which lets a caller state a lower
            // bound without fixing the column's width.
            this.PercentWidth = percentWidth;
            // The minimum is always non-null after this constructor, even when the width passed in
            // is null.
            this.PercentMinimumWidth = percentMinimumWidth;
        }

        /// <summary>
        /// Gets or sets the percent width.
        /// </summary>
        /// <value>The percent width.</value>
        public double? PercentWidth { get; set; }

        /// <summary>
        /// Gets or sets the percent minimum width.
        /// </summary>
        /// <value>The percent minimum width.</value>
        public double? PercentMinimumWidth { get; set; }
    }
}
