/*
 * Holds where a child sits in a table layout and how it fills its cell: row, column, spans, two
 * cell-adoption flags, margin and content alignment. The constructors chain, so each one starts
 * from the defaults of the parameterless constructor, and both spans are kept at 1 or more.
 */
namespace Ralsanex.Renderer.Layouts.LayoutParameters
{
    public class TableLayoutParameters : LayoutParameter
    {
        private int rowSpan;
        private int columnSpan;

        public TableLayoutParameters()
        {
            this.Row = 0;
            this.Column = 0;
            // Spans start at 1 by writing the fields directly; the setters below apply the same
            // lower bound.
            this.columnSpan = 1;
            this.rowSpan = 1;
            this.AdoptCellSize = false;
            this.AdoptCellWidth = false;
            // Each instance gets its own Margin, with all four sides at 0.
            this.Margin = new Margin();
            this.Alignment = ContentAlignment.TopLeft;
        }

        public TableLayoutParameters(int row, int column) : this()
        {
            this.Row = row;
            this.Column = column;
        }
        
        public TableLayoutParameters(int row, int column, int rowSpan, int columnSpan) : this(row, column)
        {
            // These writes go through the setters, so a span of 0 or below is stored as 1.
            this.RowSpan = rowSpan;
            this.ColumnSpan = columnSpan;
        }
        
        public int Row { get; set; }

        public int Column { get; set; }

        public int RowSpan 
        { 
            get
            {
                return this.rowSpan;
            }
            set
            {
                this.rowSpan = value;
                // Any span below 1 is stored as 1, e.g. -3 gives 1; there is no upper bound.
                if (this.rowSpan < 1)
                {
                    this.rowSpan = 1;
                }
            }
        }

        public int ColumnSpan 
        { 
            get
            {
                return this.columnSpan;
            }

            set
            {
                this.columnSpan = value;
                if (this.columnSpan < 1)
                {
                    this.columnSpan = 1;
                }
            }
        }

        public bool AdoptCellSize { get; set; }

        public bool AdoptCellWidth { get; set; }

        public Margin Margin { get; set; }

        public ContentAlignment Alignment { get; set; }
    }
}
