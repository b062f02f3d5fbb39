namespace Ralsanex.Catalog
{
    /// <summary>
    /// Define a grid row.
    /// </summary>
    public class GridRowDefinition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridRowDefinition"/> class.
        /// </summary>
        public GridRowDefinition()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridRowDefinition"/> class.
        /// </summary>
        /// <param name="percentHeight">The percent height.</param>
        public GridRowDefinition(double percentHeight)
        {
            // Only the height is set here; PercentMinimumHeight stays null, so this row carries no
            // minimum unless one is assigned later.
            this.PercentHeight = percentHeight;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridRowDefinition"/> class.
        /// </summary>
        /// <param name="percentHeight">The percent height.</param>
        /// <param name="percentMinimumHeight">The percent minimum height.</param>
        public GridRowDefinition(double? percentHeight, double percentMinimumHeight)
        {
            // The height may be null while the minimum is set, which lets a caller state a lower
            // bound without fixing the row's height.
            this.PercentHeight = percentHeight;
            // The minimum is always non-null after this constructor, even when the height passed
            // in is null.
            this.PercentMinimumHeight = percentMinimumHeight;
        }

        /// <summary>
        /// Gets or sets the percent height.
        /// </summary>
        /// <value>The percent height.</value>
        public double? PercentHeight { get; set; }

        /// <summary>
        /// Gets or sets the percent minimum height.
        /// </summary>
        /// <value>The percent minimum height.</value>
        public double? PercentMinimumHeight { get; set; }
    }
}
