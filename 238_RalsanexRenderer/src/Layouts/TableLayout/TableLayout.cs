/*
 * Arranges child layers in a grid, placing each by its TableLayoutParameters (row, column, spans,
 * margin, alignment) and skipping children whose origin cell lies outside the grid. Measure fills
 * cellsCoordinates, one rectangle per [column, row]. With no container size, the grid is sized
 * from fixed styles and the children's measured sizes; otherwise the container is divided by the
 * styles. Children then get their cell sizes and are measured again. Layout, run after Measure,
 * moves each child within its origin cell. A column keeps one width and a row one height, so
 * widths are read from row 0 and heights from column 0.
 */
namespace Ralsanex.Renderer.Layouts.TableLayout
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using Ralsanex.Renderer.Canvas;
    using Ralsanex.Renderer.Interfaces;
    using Ralsanex.Renderer.Layers;
    using Ralsanex.Renderer.Layouts.LayoutParameters;

    using ContentAlignment = Ralsanex.Renderer.ContentAlignment;

    public abstract class TableLayout : Layer
    {
        private int rowCount;

        private int columnCount;

        /// <summary>
        /// Styles keyed by column index. A column with no entry is sized from content in the
        /// auto-sized Measure and uses a default-constructed style in DetermineColumnsSize.
        /// </summary>
        private Dictionary<int, TableLayoutColumnStyle> columnStyles;

        private Dictionary<int, TableLayoutRowStyle> rowStyles;

        /// <summary>
        /// Indexed [column, row]. It is rebuilt on each Measure with the current counts and stays
        /// null until the first Measure, in which case Layout places nothing.
        /// </summary>
        private Rectangle[,] cellsCoordinates;

        public TableLayout(IRenderer renderer)
            : base(renderer)
        {
            this.columnStyles = new Dictionary<int, TableLayoutColumnStyle>();
            this.rowStyles = new Dictionary<int, TableLayoutRowStyle>();
        }

        public int RowCount
        {
            get { return this.rowCount; }
            // Changing the count does not resize cellsCoordinates; the new count takes effect at
            // the next Measure.
            set { this.rowCount = value; }
        }

        public int ColumnCount
        {
            get { return this.columnCount; }
            set { this.columnCount = value; }
        }

        public Dictionary<int, TableLayoutColumnStyle> ColumnStyles
        {
            get { return this.columnStyles; }
        }

        public Dictionary<int, TableLayoutRowStyle> RowStyles
        {
            get { return this.rowStyles; }
        }

        protected internal override void Measure()
        {
            // Nothing is measured, and no cells are built, unless this layer's canvas is a
            // Canvas2D.
            Canvas2D parentCanvas = this.canvas as Canvas2D;
            if (parentCanvas != null)
            {
                // Fresh zeroed rectangles each time, so sizes from an earlier Measure never carry
                // over.
                this.cellsCoordinates = new Rectangle[this.columnCount, this.rowCount];
                for (int i = 0; i < this.columnCount; i++)
                {
                    for (int j = 0; j < this.rowCount; j++)
                    {
                        this.cellsCoordinates[i, j] = new Rectangle();
                    }
                }
                // An empty container size means the table takes the size of its content.
                if (this.containerSize.IsEmpty)
                {
                    // Layout as auto sized, we will adopt the size of the items of the table, and adopt the cell size of the items which are configured as such
                    List<Layer> layersAdoptingCellSize = new List<Layer>();
                    List<Layer> undeterminedSizeLayers = new List<Layer>();
                    foreach (Layer tableChildLayer in this.Layers)
                    {
                        TableLayoutParameters parameters = this.ValidateLayer(tableChildLayer);
                        if (parameters != null)
                        {
                            // Each valid child is measured at whatever container size it currently
                            // has, so its canvas gives a natural size. Children without a Canvas2D
                            // are then left out of all sizing.
                            tableChildLayer.Measure();
                            Canvas2D tableChildCanvas = tableChildLayer.Canvas as Canvas2D;
                            if (tableChildCanvas != null)
                            {
                                if (parameters.AdoptCellSize)
                                {
                                    layersAdoptingCellSize.Add(tableChildLayer);
                                }

                                // Children that adopt the cell size are counted for sizing too, at
                                // their natural size, and are resized once the grid is final.
                                undeterminedSizeLayers.Add(tableChildLayer);
                            }
                        }
                    }

                    for (int columnIndex = 0; columnIndex < this.columnCount; columnIndex++)
                    {
                        int maxWidth = 0;
                        // Only Fixed styles are honoured in this branch. Any other mode, or no
                        // style, takes the widest child that sits in this column alone, or 0 when
                        // there is none. Children spanning several columns are handled further on.
                        if (this.columnStyles.ContainsKey(columnIndex) && this.columnStyles[columnIndex].SizeMode == LayoutSizeMode.Fixed)
                        {
                            maxWidth = this.columnStyles[columnIndex].Width;
                        }
                        else
                        {
                            foreach (Layer tableChildLayer in undeterminedSizeLayers)
                            {
                                TableLayoutParameters parameters = GetLayoutParameter<TableLayoutParameters>(tableChildLayer);
                                if (parameters.Column == columnIndex && parameters.ColumnSpan == 1)
                                {
                                    // The margin is counted with each child's width, so the
                                    // column fits the widest child plus its margins.
                                    maxWidth = Math.Max(maxWidth, (tableChildLayer.Canvas as Canvas2D).WorldCoordinate.Width + parameters.Margin.Left + parameters.Margin.Right);
                                }
                            }
                        }

                        this.SetColumnWidth(columnIndex, maxWidth);
                    }

                    for (int rowIndex = 0; rowIndex < this.rowCount; rowIndex++)
                    {
                        int maxHeight = 0;
                        // Same rule for rows: a Fixed style wins, otherwise the tallest single-row
                        // child with its top and bottom margins, or 0.
                        if (this.rowStyles.ContainsKey(rowIndex) && this.rowStyles[rowIndex].SizeMode == LayoutSizeMode.Fixed)
                        {
                            maxHeight = this.rowStyles[rowIndex].Height;
                        }
                        else
                        {
                            foreach (Layer tableChildLayer in undeterminedSizeLayers)
                            {
                                TableLayoutParameters parameters = GetLayoutParameter<TableLayoutParameters>(tableChildLayer);
                                if (parameters.Row == rowIndex && parameters.RowSpan == 1)
                                {
                                    maxHeight = Math.Max(maxHeight, (tableChildLayer.Canvas as Canvas2D).WorldCoordinate.Height + parameters.Margin.Top + parameters.Margin.Bottom);
                                }
                            }
                        }

                        this.SetRowHeight(rowIndex, maxHeight);
                    }

                    // Widest row total. For each column the first child in that cell of the row
                    // decides the step, and a spanning child widens its columns in proportion to
                    // their widths.
                    int width = 0;
                    for (int rowIndex = 0; rowIndex < this.rowCount; rowIndex++)
                    {
                        // Rows are scanned in order, and widening done for a spanning child in one
                        // row changes the widths read for the rows after it.
                        int tmpWidth = 0;
                        for (int columnIndex = 0; columnIndex < this.columnCount; columnIndex++)
                        {
                            bool found = false;
                            foreach (Layer tableChildLayer in undeterminedSizeLayers)
                            {
                                TableLayoutParameters parameters = GetLayoutParameter<TableLayoutParameters>(tableChildLayer);
                                // Only the first child found at this cell counts; later children
                                // sharing the cell add nothing.
                                if (parameters.Column == columnIndex && parameters.Row == rowIndex)
                                {
                                    if (parameters.ColumnSpan == 1)
                                    {
                                        // Reading row 0 is enough because SetColumnWidth gives a
                                        // column one width in every row.
                                        tmpWidth += this.cellsCoordinates[columnIndex, 0].Width;
                                    }
                                    else
                                    {
                                        int cellWidth = 0;
                                        int column = columnIndex;
                                        // Sums the spanned widths, stopping at the last column if
                                        // the span runs past it.
                                        for (; column < columnIndex + parameters.ColumnSpan && column < this.columnCount; column++)
                                        {
                                            cellWidth += this.cellsCoordinates[column, 0].Width;
                                        }

                                        // Skips the spanned columns; the loop increment then moves
                                        // on to the column just after the span.
                                        columnIndex = column - 1;
                                        // The child's width with its left and right margins is
                                        // compared against the combined width of its columns.
                                        int layerWidth = (tableChildLayer.Canvas as Canvas2D).WorldCoordinate.Width + parameters.Margin.Left + parameters.Margin.Right;
                                        if (layerWidth > cellWidth)
                                        {
                                            int widthRemainder = layerWidth - cellWidth;                                           
                                            for (column = parameters.Column; column < parameters.Column + parameters.ColumnSpan && column < this.columnCount; column++)
                                            {
                                                // Shares the missing width in proportion to each
                                                // column's current width. Example: widths 30 and 10
                                                // (total 40) with a child needing 60 gives remainder
                                                // 20, so the columns become 45 and 15. Integer
                                                // division can leave the sum a little short, and a
                                                // total of zero shares the remainder equally.
                                                this.SetColumnWidth(column, cellWidth == 0 ? widthRemainder / (Math.Min(parameters.Column + parameters.ColumnSpan, this.columnCount) - parameters.Column) : (this.cellsCoordinates[column, 0].Width * widthRemainder / cellWidth) + this.cellsCoordinates[column, 0].Width);
                                            }

                                            // The row total takes the child's full width rather
                                            // than the sum of the new column widths, which integer
                                            // division can leave slightly smaller.
                                            tmpWidth += layerWidth;
                                        }
                                        else
                                        {
                                            // A spanning child that already fits adds just the
                                            // width of its columns.
                                            tmpWidth += cellWidth;
                                        }
                                    }

                                    found = true;
                                    break;
                                }
                            }

                            // A cell with no child still adds its column width, so empty cells
                            // keep their space.
                            if (!found)
                            {
                                tmpWidth += this.cellsCoordinates[columnIndex, 0].Width;
                            }
                        }

                        // The table width is the widest row total.
                        width = Math.Max(width, tmpWidth);
                    }

                    int height = 0;
                    // Heights are totalled per column in the same way, and the tallest column
                    // gives the table height. Example: rows of 30, 21 and 21 with no spanning
                    // children give 72 for every column.
                    for (int columnIndex = 0; columnIndex < this.columnCount; columnIndex++)
                    {
                        int tmpHeight = 0;
                        for (int rowIndex = 0; rowIndex < this.rowCount; rowIndex++)
                        {
                            bool found = false;
                            foreach (Layer tableChildLayer in undeterminedSizeLayers)
                            {
                                TableLayoutParameters parameters = GetLayoutParameter<TableLayoutParameters>(tableChildLayer);
                                if (parameters.Row == rowIndex && parameters.Column == columnIndex)
                                {
                                    if (parameters.RowSpan == 1)
                                    {
                                        tmpHeight += this.cellsCoordinates[0, rowIndex].Height;
                                    }
                                    else
                                    {
                                        int cellHeight = 0;
                                        int row = rowIndex;
                                        for (; row < rowIndex + parameters.RowSpan && row < this.rowCount; row++)
                                        {
                                            cellHeight += this.cellsCoordinates[0, row].Height;
                                        }

                                        // As with columns, the following increment moves on to
                                        // the row just after the span.
                                        rowIndex = row - 1;
                                        // The child's height with its top and bottom margins is
                                        // compared against the combined height of its rows.
                                        int layerHeight = (tableChildLayer.Canvas as Canvas2D).WorldCoordinate.Height + parameters.Margin.Top + parameters.Margin.Bottom;
                                        if (layerHeight > cellHeight)
                                        {
                                            int heightRemainder = layerHeight - cellHeight;
                                            
                                            for (row = parameters.Row; row < parameters.Row + parameters.RowSpan && row < this.rowCount; row++)
                                            {
                                                // Proportional share of the missing height; a zero
                                                // cellHeight shares it equally.
                                                this.SetRowHeight(row, cellHeight == 0 ? heightRemainder / (Math.Min(parameters.Row + parameters.RowSpan, this.rowCount) - parameters.Row) : (this.cellsCoordinates[0, row].Height * heightRemainder / cellHeight) + this.cellsCoordinates[0, row].Height);
                                            }
                                            tmpHeight += layerHeight;
                                        }
                                        else
                                        {
                                            tmpHeight += cellHeight;
                                        }
                                    }

                                    found = true;
                                    break;
                                }
                            }

                            if (!found)
                            {
                                // An empty cell still adds its row height.
                                tmpHeight += this.cellsCoordinates[0, rowIndex].Height;
                            }
                        }

                        height = Math.Max(height, tmpHeight);
                    }

                    // With all rows and columns final, adopting children get the size of the cells
                    // they span minus their margins and are measured again at that size.
                    foreach (Layer tableChildLayer in layersAdoptingCellSize)
                    {
                        TableLayoutParameters parameters = GetLayoutParameter<TableLayoutParameters>(tableChildLayer);
                        if (parameters != null)
                        {
                            Size newSize = new Size(0, 0);
                            for (int columnIndex = parameters.Column; columnIndex < parameters.Column + parameters.ColumnSpan && columnIndex < this.columnCount; columnIndex++)
                            {
                                newSize.Width += this.cellsCoordinates[columnIndex, 0].Width;
                            }

                            // A zero sum, such as a column with no content and no fixed width,
                            // falls back to the child's own measured width; height does the same
                            // below.
                            if (newSize.Width == 0)
                            {
                                newSize.Width = (tableChildLayer.Canvas as Canvas2D).WorldCoordinate.Width;
                            }

                            for (int rowIndex = parameters.Row; rowIndex < parameters.Row + parameters.RowSpan && rowIndex < this.rowCount; rowIndex++)
                            {
                                newSize.Height += this.cellsCoordinates[0, rowIndex].Height;
                            }
                            if (newSize.Height == 0)
                            {
                                newSize.Height = (tableChildLayer.Canvas as Canvas2D).WorldCoordinate.Height;
                            }

                            // Margins are taken off and the result is never negative. Example: two
                            // columns of 40 and 30 with margins 2 and 2 give a width of 66.
                            newSize.Width = Math.Max(newSize.Width - (parameters.Margin.Left + parameters.Margin.Right), 0);
                            newSize.Height = Math.Max(newSize.Height - (parameters.Margin.Top + parameters.Margin.Bottom), 0);
                            tableChildLayer.ContainerSize = newSize;
                            tableChildLayer.Measure();
                        }
                    }

                    // The table's own padding shifts every cell inward and is added to the totals,
                    // so the border fits around the cells.
                    LayoutParameter<Padding> padding = GetLayoutParameter<LayoutParameter<Padding>>(this);
                    if (padding != null)
                    {
                        this.PositionCells(padding.Value.Left, padding.Value.Top);
                        width += padding.Value.Left + padding.Value.Right;
                        height += padding.Value.Top + padding.Value.Bottom;
                    }
                    else
                    {
                        this.PositionCells(0, 0);
                    }

                    // The canvas never shrinks below its current world size; it only grows to fit
                    // the content.
                    this.CreateFlattenedCanvas(Math.Max(parentCanvas.WorldCoordinate.Width, width), Math.Max(parentCanvas.WorldCoordinate.Height, height));
                }
                else
                {
                    // With a container size, the table divides the container instead of fitting
                    // its content.
                    TableLayoutParameters tableParameters = GetLayoutParameter<TableLayoutParameters>(this);
                    if (tableParameters != null && tableParameters.AdoptCellSize)
                    {
                        // A table that adopts its cell size fills the whole container, whatever
                        // its styles spend.
                        this.CreateFlattenedCanvas(this.containerSize.Width, this.containerSize.Height);
                        this.DetermineColumnsSize(this.containerSize.Width);
                        this.DetermineRowsSize(this.containerSize.Height);
                    }
                    else
                    {
                        var colsWidth = this.DetermineColumnsSize(this.containerSize.Width);
                        var rowsHeight = this.DetermineRowsSize(this.containerSize.Height);
                        // Otherwise the canvas is the space the styles spend, capped at the
                        // container. AdoptCellWidth keeps the full container width instead.
                        // Example: columns spending 225 in a 300-wide container give a 225-wide
                        // canvas.
                        this.CreateFlattenedCanvas(tableParameters != null && tableParameters.AdoptCellWidth ? containerSize.Width : Math.Min(colsWidth, this.containerSize.Width), Math.Min(rowsHeight, this.containerSize.Height));
                    }

                    LayoutParameter<Padding> paddingLayoutParameters = GetLayoutParameter<LayoutParameter<Padding>>(this);
                    if (paddingLayoutParameters != null)
                    {
                        // Cells are positioned only after both sizing passes, since X and Y are
                        // running sums of widths and heights.
                        this.PositionCells(paddingLayoutParameters.Value.Left, paddingLayoutParameters.Value.Top);
                    }
                    else
                    {
                        this.PositionCells(0, 0);
                    }

                    // Every valid child gets the size of the cells it spans, minus margins, as its
                    // container size, and is measured at it.
                    foreach (Layer tableChildLayer in this.Layers)
                    {
                        TableLayoutParameters parameters = this.ValidateLayer(tableChildLayer);
                        if (parameters != null)
                        {
                            int columnSpan;
                            // columnSpan here counts the extra columns after the origin. When the
                            // span runs past the last column it becomes columnCount - 1, and the
                            // loop below still stops at the last column. Example: column 1 with
                            // span 3 in three columns gives 2, so columns 1 and 2 are summed.
                            if ((parameters.Column + parameters.ColumnSpan) - 1 > (this.columnCount - 1))
                            {
                                columnSpan = this.columnCount - 1;
                            }
                            else
                            {
                                columnSpan = parameters.ColumnSpan - 1;
                            }

                            int rowSpan;
                            // Rows follow the same clamping as columns.
                            if ((parameters.Row + parameters.RowSpan) - 1 > (this.rowCount - 1))
                            {
                                rowSpan = this.rowCount - 1;
                            }
                            else
                            {
                                rowSpan = parameters.RowSpan - 1;
                            }

                            int layerWidth = 0;
                            int layerHeight = 0;

                            int tmpCol2span = parameters.Column + columnSpan;
                            for (int l = parameters.Column; l <= tmpCol2span && l < this.columnCount; l++)
                            {
                                layerWidth += this.cellsCoordinates[l, 0].Width;
                            }
                            
                            for (int l = parameters.Row; l <= (parameters.Row + rowSpan) && l < this.rowCount; l++)
                            {
                                layerHeight += this.cellsCoordinates[0, l].Height;
                            }

                            // Margins are subtracted and the size never drops below zero; Layout
                            // adds the margins back when aligning.
                            layerWidth = Math.Max(layerWidth - (parameters.Margin.Left + parameters.Margin.Right), 0);
                            layerHeight = Math.Max(layerHeight - (parameters.Margin.Top + parameters.Margin.Bottom), 0);
                            tableChildLayer.ContainerSize = new Size(layerWidth, layerHeight);
                            tableChildLayer.Measure();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Places one child. The rectangle of its origin cell is moved in by the margins and
        /// alignment and left in layoutCoordinates for base.Layout. Children without valid
        /// parameters get an empty rectangle.
        /// </summary>
        protected override void Layout(Layer childLayer)
        {
            TableLayoutParameters parameters = this.ValidateLayer(childLayer);
            if (parameters != null)
            {
                ContentAlignment alignment = parameters.Alignment;
                Canvas2D childLayerCanvas = childLayer.Canvas as Canvas2D;
                if (childLayerCanvas == null)
                {
                    // Without a Canvas2D the child cannot report its size, so it is forced to
                    // top-left, the one case that does not read the canvas.
                    alignment = ContentAlignment.TopLeft;
                }

                if (this.cellsCoordinates == null)
                {
                    // Before the first Measure there are no cells, and the method returns without
                    // calling base.Layout.
                    return;
                }

                // Only the origin cell is used; a spanning child reaches over the other cells
                // through its container size below.
                this.layoutCoordinates = this.cellsCoordinates[parameters.Column, parameters.Row];
                // A child given a container size uses that size plus its margins as the alignment
                // area, since Measure subtracted the margins from it.
                if (!childLayer.ContainerSize.IsEmpty)
                {
                    this.layoutCoordinates.Width = childLayer.ContainerSize.Width + parameters.Margin.Left + parameters.Margin.Right;
                    this.layoutCoordinates.Height = childLayer.ContainerSize.Height + parameters.Margin.Top + parameters.Margin.Bottom;
                }

                // Centred, right and bottom alignments place the child within the area between the
                // margins. Example: MiddleRight in a cell at X 148, width 79, right margin 2, with
                // a 50-wide child, sets X to 148 + 79 - 2 - 50 = 175.
                switch (alignment)
                {
                    case ContentAlignment.TopLeft:
                        this.layoutCoordinates.X += parameters.Margin.Left;
                        this.layoutCoordinates.Y += parameters.Margin.Top;
                        break;
                    case ContentAlignment.TopCenter:
                        this.layoutCoordinates.X += parameters.Margin.Left + ((this.layoutCoordinates.Width - (parameters.Margin.Left + parameters.Margin.Right) - childLayerCanvas.WorldCoordinate.Width) / 2);
                        this.layoutCoordinates.Y += parameters.Margin.Top;
                        break;
                    case ContentAlignment.TopRight:
                        this.layoutCoordinates.X += this.layoutCoordinates.Width - parameters.Margin.Right - childLayerCanvas.WorldCoordinate.Width;
                        this.layoutCoordinates.Y += parameters.Margin.Top;
                        break;
                    case ContentAlignment.MiddleLeft:
                        this.layoutCoordinates.X += parameters.Margin.Left;
                        this.layoutCoordinates.Y += parameters.Margin.Top + ((this.layoutCoordinates.Height - (parameters.Margin.Top + parameters.Margin.Bottom) - childLayerCanvas.WorldCoordinate.Height) / 2);
                        break;
                    case ContentAlignment.MiddleCenter:
                        this.layoutCoordinates.X += parameters.Margin.Left + ((this.layoutCoordinates.Width - (parameters.Margin.Left + parameters.Margin.Right) - childLayerCanvas.WorldCoordinate.Width) / 2);
                        this.layoutCoordinates.Y += parameters.Margin.Top + ((this.layoutCoordinates.Height - (parameters.Margin.Top + parameters.Margin.Bottom) - childLayerCanvas.WorldCoordinate.Height) / 2);
                        break;
                    case ContentAlignment.MiddleRight:
                        this.layoutCoordinates.X += this.layoutCoordinates.Width - parameters.Margin.Right - childLayerCanvas.WorldCoordinate.Width;
                        this.layoutCoordinates.Y += parameters.Margin.Top + ((this.layoutCoordinates.Height - (parameters.Margin.Top + parameters.Margin.Bottom) - childLayerCanvas.WorldCoordinate.Height) / 2);
                        break;
                    case ContentAlignment.BottomLeft:
                        this.layoutCoordinates.X += parameters.Margin.Left;
                        this.layoutCoordinates.Y += this.layoutCoordinates.Height - parameters.Margin.Bottom - childLayerCanvas.WorldCoordinate.Height;
                        break;
                    case ContentAlignment.BottomCenter:
                        this.layoutCoordinates.X += parameters.Margin.Left + ((this.layoutCoordinates.Width - (parameters.Margin.Left + parameters.Margin.Right) - childLayerCanvas.WorldCoordinate.Width) / 2);
                        this.layoutCoordinates.Y += this.layoutCoordinates.Height - parameters.Margin.Bottom - childLayerCanvas.WorldCoordinate.Height;
                        break;
                    case ContentAlignment.BottomRight:
                        this.layoutCoordinates.X += this.layoutCoordinates.Width - parameters.Margin.Right - childLayerCanvas.WorldCoordinate.Width;
                        this.layoutCoordinates.Y += this.layoutCoordinates.Height - parameters.Margin.Bottom - childLayerCanvas.WorldCoordinate.Height;
                        break;
                }
            }
            else
            {
                // Children that fail validation still reach base.Layout, with an empty rectangle.
                this.layoutCoordinates = Rectangle.Empty;
            }

            base.Layout(childLayer);
        }

        /// <summary>
        /// Validates the specified layer.
        /// </summary>
        /// <param name="layer">The layer.</param>
        /// <returns>
        /// if the parameters exists and are valid returns the <see cref="TableLayoutParameters"/> otherwise returns <c>null</c>
        /// </returns>
        private TableLayoutParameters ValidateLayer(Layer layer)
        {
            // Only the origin cell is checked; spans may run past the grid, and the loops that use
            // them stop at the last row or column.
            TableLayoutParameters parameters = Layer.GetLayoutParameter<TableLayoutParameters>(layer);
            if (parameters != null && parameters.Column >= 0 && parameters.Column < this.columnCount && parameters.Row >= 0 && parameters.Row < this.rowCount)
            {
                return parameters;
            }

            return null;
        }

        /// <summary>
        /// Gets the size.
        /// </summary>
        /// <param name="sizeMode">The size mode.</param>
        /// <param name="valueA">The value A.</param>
        /// <param name="valueB">The value B.</param>
        /// <param name="size">Receives the size depending on the size mode.</param>
        private void GetSize(LayoutSizeMode sizeMode, int valueA, int valueB, out int size)
        {
            // Fixed returns valueA unchanged; Percent takes valueA percent of valueB, truncated,
            // so 25 percent of 400 is 100; any other mode gives 0.
            switch (sizeMode)
            {
                case LayoutSizeMode.Fixed:
                    size = valueA;
                    break;
                case LayoutSizeMode.Percent:
                    size = (int)((double)valueB * ((double)valueA / 100));
                    break;
                default:
                    size = 0;
                    break;
            }
        }

        /// <summary>
        /// Sets the width for all the cells in the specified cell index.
        /// </summary>
        /// <param name="colIndex">Index of the col.</param>
        /// <param name="width">The width.</param>
        private void SetColumnWidth(int colIndex, int width)
        {
            // Writes the width into every row, which keeps all cells in a column the same width so
            // callers can read it from row 0.
            for (int row = 0; row < this.rowCount; row++)
            {
                this.cellsCoordinates[colIndex, row].Width = width;
            }
        }

        /// <summary>
        /// Sets the height for all the cells in the specified row index.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="height">The height.</param>
        private void SetRowHeight(int rowIndex, int height)
        {
            // Writes the height into every column, so callers can read a row's height from column
            // 0.
            for (int col = 0; col < this.columnCount; col++)
            {
                this.cellsCoordinates[col, rowIndex].Height = height;
            }
        }

        /// <summary>
        /// Determines the columns size.
        /// </summary>
        /// <param name="containerWidth">Width of the container.</param>
        /// <returns>Returns the spent width.</returns>
        private int DetermineColumnsSize(int containerWidth)
        {
            int size;
            int spentWidth = 0;
            // freeWidth tracks what is left of the container after fixed and percent columns have
            // taken their share.
            int freeWidth = containerWidth;
            List<int> autoSizedCols = new List<int>();

            for (int i = 0; i < this.columnCount; i++)
            {
                TableLayoutColumnStyle colStyle;

                if (this.columnStyles.ContainsKey(i))
                {
                    colStyle = this.columnStyles[i];
                }
                else
                {
                    colStyle = new TableLayoutColumnStyle();
                }

                // A share of 0 percent is how the OLM and OTDR views ask for the space left, like Auto.
                if (colStyle.SizeMode == LayoutSizeMode.Auto || (colStyle.SizeMode == LayoutSizeMode.Percent && colStyle.Width == 0))
                {
                    autoSizedCols.Add(i);
                }
                else
                {
                    // Percent columns are measured against the full container width, not against
                    // what remains.
                    this.GetSize(colStyle.SizeMode, colStyle.Width, containerWidth, out size);
                    this.SetColumnWidth(i, size);
                    freeWidth -= size;
                    spentWidth += size;
                }
            }

            // Set the width of the auto sized columns.
            if (autoSizedCols.Count > 0)
            {
                // Auto columns share what is left equally, truncated. Example: 100 left over three
                // auto columns gives 33 each, while spentWidth grows by the full 100.
                size = freeWidth / autoSizedCols.Count;
                spentWidth += freeWidth;
                foreach (int autoSizedCol in autoSizedCols)
                {
                    for (int row = 0; row < this.rowCount; row++)
                    {
                        this.cellsCoordinates[autoSizedCol, row].Width = size;
                    }
                }
            }

            return spentWidth;
        }

        /// <summary>
        /// Determines the rows size.
        /// </summary>
        /// <param name="containerHeight">Height of the container.</param>
        /// <returns>Returns the spent height.</returns>
        private int DetermineRowsSize(int containerHeight)
        {
            int size;
            int spentHeight = 0;
            // Rows follow the same rules as DetermineColumnsSize, with heights in place of widths.
            int freeHeight = containerHeight;
            List<int> autoSizedRow = new List<int>();

            for (int i = 0; i < this.rowCount; i++)
            {
                TableLayoutRowStyle rowStyle;

                if (this.rowStyles.ContainsKey(i))
                {
                    rowStyle = this.rowStyles[i];
                }
                else
                {
                    rowStyle = new TableLayoutRowStyle();
                }

                if (rowStyle.SizeMode == LayoutSizeMode.Auto || (rowStyle.SizeMode == LayoutSizeMode.Percent && rowStyle.Height == 0))
                {
                    autoSizedRow.Add(i);
                }
                else
                {
                    // Percent rows are taken from the full container height.
                    this.GetSize(rowStyle.SizeMode, rowStyle.Height, containerHeight, out size);
                    this.SetRowHeight(i, size);
                    freeHeight -= size;
                    spentHeight += size;
                }
            }

            // Set the height of the auto sized rows.
            if (autoSizedRow.Count > 0)
            {
                // Example: 50 left over two auto rows gives 25 each; an odd remainder loses its
                // last pixel to truncation.
                size = freeHeight / autoSizedRow.Count;
                spentHeight += freeHeight;
                foreach (int autoSizedRowIndex in autoSizedRow)
                {
                    for (int col = 0; col < this.columnCount; col++)
                    {
                        this.cellsCoordinates[col, autoSizedRowIndex].Height = size;
                    }
                }
            }

            return spentHeight;
        }

        /// <summary>
        /// Positions the cells.
        /// </summary>
        private void PositionCells(int leftPadding, int topPadding)
        {
            // Columns are laid left to right from the left padding, each X the sum of earlier
            // widths. Example: padding 2 and widths 80, 66 and 79 give X values 2, 82 and 148.
            int positionX = leftPadding;
            for (int columnIndex = 0; columnIndex < this.columnCount; columnIndex++)
            {
                for (int rowIndex = 0; rowIndex < this.rowCount; rowIndex++)
                {
                    this.cellsCoordinates[columnIndex, rowIndex].X = positionX;
                }

                positionX += this.cellsCoordinates[columnIndex, 0].Width;
            }

            // Rows are stacked downward from the top padding, using the heights stored in column
            // 0.
            int positionY = topPadding;
            for (int rowIndex = 0; rowIndex < this.rowCount; rowIndex++)
            {
                for (int columnIndex = 0; columnIndex < this.columnCount; columnIndex++)
                {
                    this.cellsCoordinates[columnIndex, rowIndex].Y = positionY;
                }

                positionY += this.cellsCoordinates[0, rowIndex].Height;
            }
        }
    }
}
