namespace Ralsanex.Catalog
{
    /// <summary>
    /// Defines a grid cell.
    /// </summary>
    public class GridCell
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridCell"/> class.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="column">The column.</param>
        /// <param name="contentFactory">The content factory.</param>
        public GridCell(int row, int column, IContentFactory contentFactory)
        {
            // Row and column are stored as given, with no range check; a negative or out-of-grid
            // index is accepted here.
            this.Row = row;
            this.Column = column;
            // A cell built without spans covers exactly one row and one column; the other
            // constructor lets spans be set explicitly.
            this.RowSpan = 1;
            this.ColumnSpan = 1;
            // The factory is stored as given and may be null; nothing here creates content, so
            // anything using the cell must cope with a missing factory.
            this.ContentFactory = contentFactory;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridCell"/> class.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="column">The column.</param>
        /// <param name="rowSpan">The row span.</param>
        /// <param name="columnSpan">The column span.</param>
        /// <param name="contentFactory">The content factory.</param>
        public GridCell(int row, int column, int rowSpan, int columnSpan, IContentFactory contentFactory)
        {
            this.Row = row;
            this.Column = column;
            // Spans are stored unchecked, so zero or negative values pass through to whatever lays
            // out the grid.
            this.RowSpan = rowSpan;
            this.ColumnSpan = columnSpan;
            this.ContentFactory = contentFactory;
        }

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        /// <value>The Id.</value>
        public object ID
        {
            // The Id is typed as object and starts as null; no constructor assigns it.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the row.
        /// </summary>
        /// <value>The row.</value>
        public int Row { get; set; }

        /// <summary>
        /// Gets or sets the column.
        /// </summary>
        /// <value>The column.</value>
        public int Column { get; set; }

        /// <summary>
        /// Gets or sets the row span.
        /// </summary>
        /// <value>The row span.</value>
        public int RowSpan { get; set; }

        /// <summary>
        /// Gets or sets the column span.
        /// </summary>
        /// <value>The column span.</value>
        public int ColumnSpan { get; set; }

        /// <summary>
        /// Gets or sets the content factory.
        /// </summary>
        /// <value>The content factory.</value>
        public IContentFactory ContentFactory { get; set; }
    }
}
