/*
 * Draws a grid of numeric edit cells: a header band across the top, a header column on the left
 * with indented row captions, and one text box per value cell laid over a painted background.
 * Callers define the header column, the value columns (each optionally grouped under a shared span
 * caption) and the rows, then add cells by key; the grid keeps each cell twice, by key and per row
 * by column index. Layout and painting stay suspended until EndInit clears the updating flag. From
 * then on every change goes through QueryRefresh, which resizes the control, drops the cached
 * bitmap and repaints. Cell text passes through a per-cell validator when its box loses focus, and
 * then through the grid-wide validated callback.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
    public class EditGrid : Control, ISupportInitialize
    {
        #region Constants and Fields

        /// <summary>
        /// Header and span captions are split on this character, and each part is drawn on its own
        /// line, multiLineHeaderRowHeight pixels below the previous one.
        /// </summary>
        internal const char LineBreak = ';';

        private static Color gridColor = Color.FromArgb(105, 105, 105);
        private static Color columnHeaderBackColor = Color.FromArgb(163, 163, 163);
        private static Color columnHeaderForeColor = Color.White;
        private static Color rowHeaderBackColor = Color.LightGray;
        private static Color rowHeaderForeColor = Color.Black;
        private static Color readOnlyCellBackColor = RalsanexColors.WindowBackground;
        private static Color readOnlyCellForeColor = RalsanexColors.DisabledText;
        private static Color editCellBackColor = Color.White;
        private static Color editCellForeColor = Color.Black;
        /// <summary>
        /// Placeholder caption for the header column until DefineHeaderColumn replaces it.
        /// </summary>
        private const string DefaultText = "?";

        /// <summary>
        /// Pixel sizes are filled once by InitScaling through the DpiScaling helpers; everything in
        /// layout and painting is measured with these fields.
        /// </summary>
        private int horizontalLineThickness;
        private int verticalLineThickness;
        private int defaultColumnWidth;
        private int textMarginTop;
        private int textIndentOffset;
        private int columnHeaderHeight;
        private int columnValueHdrSpanHeight;
        private int rowHeight;
        private int multiLineHeaderRowHeight;
        private int textMarginLeft;

        /// <summary>
        /// The left column that holds the row captions; it has no cells and is always drawn first,
        /// before any value column.
        /// </summary>
        private readonly ColumnInfo headerColumnInfo;
        /// <summary>
        /// Value columns and rows are addressed by list index; cells refer to them by index, so
        /// entries are only ever appended, never removed or reordered.
        /// </summary>
        private readonly List<ColumnInfo> valueColumnInfos;
        private readonly List<RowInfo> valueRowInfos;
        /// <summary>
        /// Each cell is held in two indexes: here by caller key, and in RowInfo.CellInfos by column
        /// index. Add, replace and move operations update both so that painting, hit testing and
        /// validation see the same cells.
        /// </summary>
        private readonly Dictionary<string, CellInfo> valueCellInfosByKey;
        private ValidatedDelegate cellValidatedDelegate;

        private bool readOnly;
        /// <summary>
        /// Starts true so that nothing is laid out or painted until EndInit; calls made before then
        /// only record structure.
        /// </summary>
        private bool updating = true;

        private Font textFont;
        /// <summary>
        /// Rectangle covering all visible value cells, below the header band and right of the
        /// header column. QueryRefresh recomputes it; painting and mouse hit testing read it.
        /// </summary>
        private Rectangle valueCellsZoneBounds;
        /// <summary>
        /// Cached rendering of the whole grid background. OnPaint creates it only when it is null,
        /// and QueryRefresh disposes it so that the next paint rebuilds it.
        /// </summary>
        private Bitmap bufferBmp;
        /// <summary>
        /// scaleCount counts the ScaleControl calls passed to the base class; scaleMax, when set,
        /// caps that count.
        /// </summary>
        private int scaleCount;
        private int? scaleMax;

        #endregion Constants and Fields

        #region Constructors

        public EditGrid()
        {
            // Must run before the header column is built, because that column takes its width from
            // defaultColumnWidth.
            this.InitScaling();

            this.headerColumnInfo = new ColumnInfo(DefaultText, this.defaultColumnWidth, true);
            this.valueColumnInfos = new List<ColumnInfo>();
            this.valueRowInfos = new List<RowInfo>();
            this.valueCellInfosByKey = new Dictionary<string, EditGrid.CellInfo>();
        }

        private void InitScaling()
        {
            this.horizontalLineThickness = Ralsanex.Catalog.DpiScaling.ScaleX(1);
            this.verticalLineThickness = Ralsanex.Catalog.DpiScaling.ScaleY(1);
            this.defaultColumnWidth = Ralsanex.Catalog.DpiScaling.ScaleX(80);
            this.textMarginTop = Ralsanex.Catalog.DpiScaling.ScaleY(3);
            this.textIndentOffset = Ralsanex.Catalog.DpiScaling.ScaleX(8);
            this.textMarginLeft = Ralsanex.Catalog.DpiScaling.ScaleX(2);
            this.columnHeaderHeight = Ralsanex.Catalog.DpiScaling.ScaleY(54);
            this.columnValueHdrSpanHeight = Ralsanex.Catalog.DpiScaling.ScaleY(35);
            this.rowHeight = Ralsanex.Catalog.DpiScaling.ScaleY(19);
            this.multiLineHeaderRowHeight = Ralsanex.Catalog.DpiScaling.ScaleY(16);
            this.textFont = RalsanexFont.Tahoma9Regular;
        }

        #endregion Constructors

        #region Override Methods

        /// <summary>
        /// Releases the cached background bitmap along with the control; the cell text boxes are
        /// children in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.bufferBmp != null)
            {
                this.bufferBmp.Dispose();
                this.bufferBmp = null;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Changing the mode restyles every existing cell box. It also repaints, because the value
        /// zone's fill colour is chosen from readOnly when the buffer is rebuilt.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                if (value != this.readOnly)
                {
                    this.readOnly = value;
                    foreach (CellInfo cellInfo in this.valueCellInfosByKey.Values)
                    {
                        cellInfo.TextBox.ReadOnly = value;
                        // A read-only cell is also disabled, so it cannot take focus.
                        cellInfo.TextBox.Enabled = !value;
                        cellInfo.TextBox.BackColor = value ? EditGrid.readOnlyCellBackColor : EditGrid.editCellBackColor;
                        cellInfo.TextBox.ForeColor = value ? EditGrid.readOnlyCellForeColor : EditGrid.editCellForeColor;
                    }
                    this.QueryRefresh();
                }
            }
        }

        /// <summary>
        /// Moving the header height shifts every cell down or up, so the text box bounds are
        /// recomputed before the repaint.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ColumnHeaderHeight
        {
            get { return this.columnHeaderHeight; }
            set
            {
                if (value != this.columnHeaderHeight)
                {
                    this.columnHeaderHeight = value;
                    this.UpdateVisibleCellsBounds();
                    this.QueryRefresh();
                }
            }
        }

        /// <summary>
        /// Optional callback that receives a cell's key and final text after the cell passes
        /// validation.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        public ValidatedDelegate CellValidatedDelegate
        {
            get { return cellValidatedDelegate; }
            set { cellValidatedDelegate = value; }
        }

        #endregion Properties

        #region ISupportInitialize Methods

        /// <summary>
        /// Suspends layout and painting; pairs with EndInit, which performs one QueryRefresh for
        /// all the changes made in between.
        /// </summary>
        public void BeginInit()
        {
            this.SuspendLayout();
            this.updating = true;
        }

        public void EndInit()
        {
            this.updating = false;
            this.ResumeLayout(true);
            this.QueryRefresh();
        }

        #endregion ISupportInitialize Methods

        #region Public Methods

        /// <summary>
        /// Replaces the caption and width of the row-caption column; the value zone and every cell
        /// X offset move with the new width.
        /// </summary>
        public void DefineHeaderColumn(string header, int width)
        {
            this.headerColumnInfo.Header = header;
            this.headerColumnInfo.Width = width;
            this.QueryRefresh();
        }

        public void AddValueColumn(string header, int width, bool visible)
        {
            this.valueColumnInfos.Add(new ColumnInfo(header, width, visible));
            this.QueryRefresh();
        }

        /// <summary>
        /// Adds a column that belongs to a span group; the span caption is drawn once above the run
        /// of consecutive columns sharing the same caption text.
        /// </summary>
        public void AddValueColumn(string header, int width, bool visible, string spanHeader, int span)
        {
            this.valueColumnInfos.Add(new ColumnInfo(header, width, visible, new SpanHeaderInfo(spanHeader, span)));
            this.QueryRefresh();
        }

        public void SetValueColumnVisibility(int index, bool visible)
        {
            this.SetValueColumnVisibility(index, visible, false);
        }

        /// <summary>
        /// With forceRefresh set, the cell visibility, bounds and repaint are reapplied even when
        /// the visibility is unchanged. Showing a column also resets the RowSpan of its
        /// row-spanning cells, so forcing re-runs that reset.
        /// </summary>
        public void SetValueColumnVisibility(int index, bool visible, bool forceRefresh)
        {
            ColumnInfo info = this.valueColumnInfos[index];
            if (visible != info.Visible || forceRefresh)
            {
                info.Visible = visible;
                this.UpdateColumnCellsVisibility(index, visible);
                this.UpdateVisibleCellsBounds();
                this.QueryRefresh();
            }
        }

        public int GetValueColumnWidth(int index)
        {
            return this.valueColumnInfos[index].Width;
        }

        /// <summary>
        /// Rows get no cells here; cells are attached later with AddValueCell using this row's list
        /// index.
        /// </summary>
        public void AddValueRow(string header, int indentLevel, bool visible)
        {
            this.valueRowInfos.Add(new RowInfo(header, indentLevel, visible));
            this.QueryRefresh();
        }

        /// <summary>
        /// Hiding a row hides its cells and pulls every later visible row up by rowHeight, so all
        /// visible text boxes are repositioned.
        /// </summary>
        public void SetValueRowVisibility(int index, bool visible)
        {
            RowInfo info = this.valueRowInfos[index];
            if (visible != info.Visible)
            {
                info.Visible = visible;
                this.UpdateRowCellsVisibility(index, visible);
                this.UpdateVisibleCellsBounds();
                this.QueryRefresh();
            }
        }

        /// <summary>
        /// Only a visible row's caption is painted, so a hidden row changes silently and shows the
        /// new caption when it is made visible.
        /// </summary>
        public void SetValueRowHeader(int index, string header)
        {
            RowInfo info = this.valueRowInfos[index];
            if (header != info.Header)
            {
                info.Header = header;
                if (info.Visible)
                {
                    this.QueryRefresh();
                }
            }
        }

        /// <summary>
        /// Convenience overload with no cell data; the validator then receives null as its data
        /// argument.
        /// </summary>
        public void AddValueCell(int rowIndex, int colIndex, string key, int maxLength, NumberFormatInfo format, bool allowNegative, int rowSpan, bool isSupportRowSpan, string text, ValidatingDelegate validator, string valueName)
        {
            AddValueCell(rowIndex, colIndex, key, maxLength, format, allowNegative, rowSpan, isSupportRowSpan, text, validator, valueName, null);
        }

        /// <summary>
        /// Creates or replaces the cell stored under key. An existing cell with the same key has
        /// its box unhooked, removed and disposed, and is dropped from both indexes before the new
        /// one is added. Another key already at the same row and column makes Dictionary.Add throw.
        /// The cell is shown only when both its row and its column are visible. Its text box
        /// carries the key in Tag so the validation handlers can find the cell again.
        /// </summary>
        public void AddValueCell(int rowIndex, int colIndex, string key, int maxLength, NumberFormatInfo format, bool allowNegative, int rowSpan, bool isSupportRowSpan, string text, ValidatingDelegate validator, string valueName, object cellData)
        {
            RowInfo rowInfo = this.valueRowInfos[rowIndex];

            CellInfo currentCellInfo = null;
            if (this.valueCellInfosByKey.ContainsKey(key))
            {
                currentCellInfo = this.valueCellInfosByKey[key];
                if (currentCellInfo.TextBox != null)
                {
                    // Handlers are removed before disposal so the old box can no longer call back
                    // into the grid.
                    PD_DetachTextBox(currentCellInfo.TextBox);
                    Controls.Remove(currentCellInfo.TextBox);
                    currentCellInfo.TextBox.Dispose();
                }

                this.valueCellInfosByKey.Remove(key);
                // The old entry is removed from the row it currently sits in, which can differ
                // from rowIndex if SetValueCellRow moved it.
                this.valueRowInfos[currentCellInfo.RowIndex].CellInfos.Remove(currentCellInfo.ColumnIndex);
            }

            XNumericTextBox textBox = new XNumericTextBox();

            bool visible = ResolveCellVisibility(rowIndex, colIndex);

            CellInfo cellInfo = new CellInfo(rowIndex, colIndex, rowSpan, isSupportRowSpan, textBox, validator, valueName, visible, cellData);
            this.valueCellInfosByKey.Add(key, cellInfo);
            rowInfo.CellInfos.Add(colIndex, cellInfo);            

            textBox.Tag = key;
            textBox.ReadOnly = this.readOnly;            
            textBox.MaxLength = maxLength;
            textBox.NumberFormat = format;
            textBox.IsNegativeAllowed = allowNegative;
            textBox.Text = (text != null) ? text : string.Empty;
            if (visible)
            {
                // Hidden cells get no bounds yet; UpdateVisibleCellsBounds places them once they
                // become visible.
                textBox.Bounds = GetTextBoxBounds(rowIndex, colIndex);
            }

            textBox.Enabled = !this.readOnly;
            textBox.BackColor = this.readOnly ? EditGrid.readOnlyCellBackColor : EditGrid.editCellBackColor;
            textBox.ForeColor = this.readOnly ? EditGrid.readOnlyCellForeColor : EditGrid.editCellForeColor;            
            textBox.BorderStyle = BorderStyle.None;
            textBox.Font = RalsanexFont.Tahoma9Regular;
            textBox.TextAlign = HorizontalAlignment.Right;

            this.PD_AttachTextBox(textBox);

            this.Controls.Add(textBox);
        }

        /// <summary>
        /// Unknown keys are ignored; null text clears the box.
        /// </summary>
        public void SetValueCellText(string key, string text)
        {
            CellInfo info = null;
            if (this.valueCellInfosByKey.TryGetValue(key, out info))
            {
                info.TextBox.Text = (text != null) ? text : string.Empty;
            }
        }

        /// <summary>
        /// Moves an existing cell to another row and sets its span. The row's cell map is searched
        /// by reference rather than by column index, so the entry removed is the one holding this
        /// cell. In the target row, any entry already at the cell's column is overwritten.
        /// </summary>
        public void SetValueCellRow(string key, int rowIndex, int rowSpan, bool isSupportRowSpan)
        {
            CellInfo info = null;
            if (this.valueCellInfosByKey.TryGetValue(key, out info))
            {
                int currentRowIndex = info.RowIndex;
                info.RowIndex = rowIndex;
                info.RowSpan = rowSpan;
                info.IsSupportRowSpan = isSupportRowSpan;

                int cellInfoIndex = -1;
                foreach (int index in this.valueRowInfos[currentRowIndex].CellInfos.Keys)
                {
                    if (this.valueRowInfos[currentRowIndex].CellInfos[index] == info)
                    {
                        cellInfoIndex = index;
                        break;
                    }
                }

                if (cellInfoIndex > -1)
                {
                    this.valueRowInfos[currentRowIndex].CellInfos.Remove(cellInfoIndex);
                }

                if (this.valueRowInfos[info.RowIndex].CellInfos.ContainsKey(info.ColumnIndex))
                {
                    this.valueRowInfos[info.RowIndex].CellInfos[info.ColumnIndex] = info;
                }
                else
                {
                    this.valueRowInfos[info.RowIndex].CellInfos.Add(info.ColumnIndex, info);
                }

                // Every visible box is repositioned, since a changed span also changes the
                // vertical centring of the box.
                this.UpdateVisibleCellsBounds();
                this.QueryRefresh();
            }
        }

        /// <summary>
        /// Gives columns index to index + span - 1 the same span caption. Each column gets its own
        /// SpanHeaderInfo; painting groups them by caption text, not by object.
        /// </summary>
        public void DefineSpanValueColumnHeader(int index, string header, int span)
        {
            for (int i = 0; i < span; i++)
            {
                ColumnInfo info = this.valueColumnInfos[index + i];
                info.SpanHeader = new SpanHeaderInfo(header, span);
            }
            this.QueryRefresh();
        }

        /// <summary>
        /// Clicking grid lines or padding inside a cell's area focuses that cell's box; a
        /// row-spanning cell takes clicks from all the rows it covers.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            CellInfo cellInfo = this.GetCellInfoFromPoint(new Point(e.X, e.Y));
            if (cellInfo != null && cellInfo.TextBox != null)
            {
                cellInfo.TextBox.Focus();
            }
        }

        /// <summary>
        /// Leaving the background unpainted avoids flicker, because OnPaint covers the whole client
        /// area with the buffer.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // do not allow background to be drawn,
            // because we will overwrite it with an opaque buffer
            // in OnPaint
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            // generate cached buffer bitmap and perform all painting on it
            // and finally paint the buffer to the screen
            if (this.bufferBmp == null)
            {
                // The buffer matches the current control size; QueryRefresh sets that size before
                // it discards the old buffer.
                this.bufferBmp = new Bitmap(this.Width, this.Height);
                using (Graphics gx = Graphics.FromImage(this.bufferBmp))
                {
                    // Right and bottom pixel of the outer border, one line thickness inside the
                    // edge.
                    int lastPixelX = this.Width - this.horizontalLineThickness;
                    int lastPixelY = this.Height - this.verticalLineThickness;

                    using (Pen gridPen = new Pen(gridColor))
                    using (SolidBrush valueCellsZoneBrush = new SolidBrush(this.readOnly ? readOnlyCellBackColor : editCellBackColor))
                    {
                        using (SolidBrush columnHeaderBrush = new SolidBrush(columnHeaderBackColor))
                        {
                            // Fills the header band across the caption column and the visible
                            // value columns.
                            gx.FillRectangle(columnHeaderBrush,
                                this.horizontalLineThickness,
                                this.verticalLineThickness,
                                this.headerColumnInfo.Width + this.valueCellsZoneBounds.Width,
                                this.columnHeaderHeight);
                        }

                        using (SolidBrush rowHeaderBrush = new SolidBrush(rowHeaderBackColor))
                        {
                            gx.FillRectangle(rowHeaderBrush,
                                this.horizontalLineThickness,
                                this.valueCellsZoneBounds.Y,
                                this.headerColumnInfo.Width,
                                this.valueCellsZoneBounds.Height);
                        }

                        // The value zone is filled with the read-only or edit colour so that gaps
                        // around the text boxes match the boxes' own background.
                        gx.FillRectangle(valueCellsZoneBrush, this.valueCellsZoneBounds);

                        using (SolidBrush textBrush = new SolidBrush(columnHeaderForeColor))
                        {
                            // Draws the caption column's header text and its right-hand vertical
                            // line, which runs the full height of the control.
                            this.DrawColumn(gx, textBrush, this.textFont, gridPen, this.headerColumnInfo, 
                                this.horizontalLineThickness, this.verticalLineThickness);

                            // X walks right across the visible value columns; hidden columns add
                            // no width and draw nothing.
                            int X = this.valueCellsZoneBounds.X;
                            string lastSpanHeader = String.Empty;
                            bool isLastSpan = false;

                            for (int i = 0; i < this.valueColumnInfos.Count; i++)
                            {
                                // width for spanned cells
                                if (this.valueColumnInfos[i].Visible)
                                {
                                    if (valueColumnInfos[i].SpanHeader != null)
                                    {

                                        int spanWidth = 0;

                                        // A span caption is drawn only at the first visible column
                                        // of a run with new caption text; following columns with
                                        // the same text only contribute their width.
                                        if (lastSpanHeader != this.valueColumnInfos[i].SpanHeader.Header)
                                        {
                                            lastSpanHeader = this.valueColumnInfos[i].SpanHeader.Header;

                                            // ensure we dont span past use of number of muneric columns defined in this
                                            //  column data grid
                                            if (i + this.valueColumnInfos[i].SpanHeader.ColumnSpan <= this.valueColumnInfos.Count)
                                            {

                                                // Sum up the width of all columns spanned by the Column:Span
                                                //  attribute
                                                for (int n = i; n != i + this.valueColumnInfos[i].SpanHeader.ColumnSpan; n++)
                                                {
                                                    if (this.valueColumnInfos[n].Visible)
                                                    {
                                                        spanWidth += this.valueColumnInfos[n].Width;
                                                    }
                                                }

                                                // Horizontal rule under the span caption, separating
                                                // it from the individual column captions below.
                                                gx.DrawLine(gridPen, X, columnValueHdrSpanHeight, X + spanWidth - this.horizontalLineThickness, columnValueHdrSpanHeight);

                                                string[] headerParts = this.valueColumnInfos[i].SpanHeader.HeaderParts;
                                                int Y = this.verticalLineThickness + this.textMarginTop;

                                                Font spaningHeaderFont = this.textFont;
                                                for (int k = 0; k < headerParts.Length; k++)
                                                {

                                                    string headerPart = headerParts[k];
                                                    if (!string.IsNullOrEmpty(headerPart))
                                                    {
                                                        int textHorizontalMarginOffset = this.textMarginLeft;
                                                        SizeF textSize = gx.MeasureString(headerPart, spaningHeaderFont);
                                                        if (textSize.Width < spanWidth)
                                                        {
                                                            // Centres each caption line within the span and
                                                            // keeps at least the left margin. For example,
                                                            // spanWidth 150 and a text width of 60 give an
                                                            // offset of max(2, 45) = 45 at default scaling.
                                                            textHorizontalMarginOffset = Math.Max(this.textMarginLeft, ((spanWidth - (int)textSize.Width) / 2));
                                                        }
                                                        gx.DrawString(headerPart, spaningHeaderFont, textBrush, X + textHorizontalMarginOffset, Y);
                                                    }

                                                    Y += this.multiLineHeaderRowHeight;
                                                }
                                            }
                                        }

                                        // isLastSpan tells DrawColumn whether this column ends its
                                        // span group: true when the next column has no span
                                        // caption or a different caption text.
                                        if (i + 1 < this.valueColumnInfos.Count)
                                        {
                                            if (this.valueColumnInfos[i + 1].SpanHeader != null && this.valueColumnInfos[i + 1].SpanHeader.Header == lastSpanHeader)
                                                isLastSpan = false;
                                            else
                                                isLastSpan = true;
                                        }
                                    }

                                    bool isSpanned = valueColumnInfos[i].SpanHeader != null;

                                    // A spanned column's own caption is pushed down below the span
                                    // caption. Its right-hand line starts at the span rule inside
                                    // the group, but from the top at the group's last column.
                                    this.DrawColumn(gx, textBrush, this.textFont, gridPen, this.valueColumnInfos[i], X, verticalLineThickness, isSpanned, isLastSpan);
                                    X += this.valueColumnInfos[i].Width;
                                }
                            }
                        }

                        // Rule under the whole header band, drawn after the columns so it crosses
                        // their vertical lines.
                        gx.DrawLine(gridPen, this.horizontalLineThickness, this.columnHeaderHeight, lastPixelX, this.columnHeaderHeight);

                        using (SolidBrush textBrush = new SolidBrush(rowHeaderForeColor))
                        {
                            int Y = this.valueCellsZoneBounds.Y;
                            foreach (RowInfo rowInfo in this.valueRowInfos)
                            {
                                if (rowInfo.Visible)
                                {
                                    // Each visible row draws its caption and a horizontal line
                                    // across the full width, including through any row-spanning
                                    // cells.
                                    this.DrawRow(gx, textBrush, this.textFont, gridPen, rowInfo, this.horizontalLineThickness, Y);
                                    Y += this.rowHeight;
                                }
                            }

                            // paint over cells that are row-spanned
                            foreach (CellInfo info in this.valueCellInfosByKey.Values)
                            {
                                if (info.Visible && info.RowSpan > 1)
                                {
                                    Rectangle rect = this.GetCellInnerBounds(info);
                                    if (!rect.IsEmpty)
                                    {
                                        gx.FillRectangle(valueCellsZoneBrush, rect);
                                    }
                                }
                            }

                            // Outer border drawn last so nothing paints over it.
                            gx.DrawRectangle(gridPen, 0, 0, lastPixelX, lastPixelY);
                        }
                    }
                }
            }

            pe.Graphics.DrawImage(this.bufferBmp, 0, 0);
        }

        #endregion Public Methods

        #region Private Paint Methods

        /// <summary>
        /// Draws a column with no span group: text starts near the top and the right-hand line runs
        /// from the top edge.
        /// </summary>
        private void DrawColumn(Graphics gx, Brush textBrush, Font font, Pen gridPen, ColumnInfo info, int x, int y)
        {
            DrawColumn(gx, textBrush, font, gridPen, info, x, y, false, false);
        }
        
        /// <summary>
        /// Draws the caption lines of one column, each centred in the column width when it fits,
        /// then the column's right-hand grid line down to the bottom edge. lineHeight is the Y
        /// where that line starts, not a height.
        /// </summary>
        private void DrawColumn(Graphics gx, Brush textBrush, Font font, Pen gridPen, ColumnInfo info, int x, int y, bool isSpannedCol, bool isLastSpan)
        {
            string[] headerParts = info.HeaderParts;
            y += this.textMarginTop;
            int lineHeight = this.verticalLineThickness;

            // Check for spanning header and adj. line height          
            if (isSpannedCol)
            {
                if (!isLastSpan)
                    lineHeight = this.columnValueHdrSpanHeight;

                y += this.columnValueHdrSpanHeight;
            }


            foreach (string headerPart in headerParts)
            {
                if (!string.IsNullOrEmpty(headerPart))
                {
                    int textHorizontalMarginOffset = this.textMarginLeft;
                    SizeF textSize = gx.MeasureString(headerPart, font);
                    if (textSize.Width < info.Width)
                    {
                        // For example, a width of 80 and a text width of 40 give an offset of
                        // max(2, 20) = 20 at default scaling; text wider than the column keeps
                        // only the left margin.
                        textHorizontalMarginOffset = Math.Max(this.textMarginLeft, (int)((info.Width - textSize.Width) / 2));
                    }
                    gx.DrawString(headerPart, font, textBrush, x + textHorizontalMarginOffset, y);
                }

                y += this.multiLineHeaderRowHeight;
            }

            // The line is drawn on the last pixel of the column, so the next column begins right
            // after it.
            int lineX = x + (info.Width - this.horizontalLineThickness);
            gx.DrawLine(gridPen, lineX, lineHeight, lineX, Height - this.verticalLineThickness);
        }

        /// <summary>
        /// Indents the caption by textIndentOffset per level. For example, level 2 gives 2 + 8 * 2
        /// = 18 pixels at default scaling. It then draws the row's bottom line on its last pixel.
        /// </summary>
        private void DrawRow(Graphics gx, Brush textBrush, Font font, Pen gridPen, RowInfo info, int x, int y)
        {
            int textIndent = this.textMarginLeft + this.textIndentOffset * info.IndentLevel;
            gx.DrawString(info.Header, font, textBrush, x + textIndent, y + this.textMarginTop);

            int lineY = y + (this.rowHeight - this.verticalLineThickness);
            gx.DrawLine(gridPen, this.horizontalLineThickness, lineY, this.Width - this.horizontalLineThickness, lineY);
        }

        #endregion

        #region Private Layout Methods

        /// <summary>
        /// Does nothing while updating. Otherwise it sums visible column widths and visible row
        /// counts, places the value zone, resizes the control to fit it exactly, discards the
        /// cached bitmap and repaints synchronously. For example, at default scaling with a caption
        /// column of 80, visible columns of 80 and 60 and three visible rows: the zone starts at
        /// (81, 55), Width = 1 + 80 + 140 = 221 and Height = 1 + 54 + 57 = 112.
        /// </summary>
        private void QueryRefresh()
        {
            if (!this.updating)
            {
                int zoneWidth = 0;
                foreach (ColumnInfo valueColumnInfo in this.valueColumnInfos)
                {
                    if (valueColumnInfo.Visible)
                    {
                        zoneWidth += valueColumnInfo.Width;
                    }
                }
                int zoneHeight = 0;
                foreach (RowInfo valueRowInfo in this.valueRowInfos)
                {
                    if (valueRowInfo.Visible)
                    {
                        zoneHeight += this.rowHeight;
                    }
                }
                this.valueCellsZoneBounds = new Rectangle(
                    this.horizontalLineThickness + this.headerColumnInfo.Width,
                    this.verticalLineThickness + this.columnHeaderHeight,
                    zoneWidth,
                    zoneHeight);

                this.Width = this.horizontalLineThickness + this.headerColumnInfo.Width + zoneWidth;
                this.Height = this.horizontalLineThickness + this.columnHeaderHeight + zoneHeight;

                if (this.bufferBmp != null)
                {
                    this.bufferBmp.Dispose();
                    this.bufferBmp = null;
                }

                this.Refresh();
            }
        }

        /// <summary>
        /// Places a cell's text box inside its column, two pixels down from the cell top and two
        /// pixels narrower than the cell. A row-spanning cell gets a box centred vertically in its
        /// spanned height. For example, rowHeight 19, line thickness 1 and a span of 3 give a
        /// height of 56, so y moves down by (56 - 19) / 2 = 18.
        /// </summary>
        private Rectangle GetTextBoxBounds(int rowIndex, int colIndex)
        {
            ColumnInfo colInfo = this.valueColumnInfos[colIndex];
            RowInfo rowInfo = this.valueRowInfos[rowIndex];

            int width = colInfo.Width - this.horizontalLineThickness;
            int x = this.GetCellX(colIndex);
            int y = this.GetCellY(rowIndex);

            // The span is read from the cell registered at this row and column, so the row index
            // alone decides which cell's span applies.
            if (rowInfo.CellInfos.ContainsKey(colIndex))
            {
                CellInfo info = rowInfo.CellInfos[colIndex];
                int rowSpan = this.ResolveCellRowSpan(info);
                if (rowSpan > 1)
                {
                    int height = (this.rowHeight * rowSpan) - this.verticalLineThickness;
                    y += (height - this.rowHeight) / 2;
                }
            }

            Rectangle bounds = new Rectangle(
                 x, y + 2,
                width - 2, this.rowHeight - this.verticalLineThickness);
            return bounds;
        }

        /// <summary>
        /// Area of the cell inside its grid lines, tall enough for its visible span. It is empty
        /// when the row's map has no cell at that column, for example after the cell was moved
        /// away.
        /// </summary>
        private Rectangle GetCellInnerBounds(CellInfo cellInfo)
        {
            RowInfo rowInfo = this.valueRowInfos[cellInfo.RowIndex];
            if (rowInfo.CellInfos.ContainsKey(cellInfo.ColumnIndex))
            {
                ColumnInfo colInfo = this.valueColumnInfos[cellInfo.ColumnIndex];
                return new Rectangle(GetCellX(cellInfo.ColumnIndex), GetCellY(cellInfo.RowIndex),
                    colInfo.Width - this.horizontalLineThickness, this.rowHeight * this.ResolveCellRowSpan(cellInfo) - this.verticalLineThickness);
            }
            return Rectangle.Empty;
        }

        /// <summary>
        /// Inner bounds plus the right and bottom grid lines; hit testing uses this so clicks on
        /// those lines still select the cell.
        /// </summary>
        private Rectangle GetCellOuterBounds(CellInfo cellInfo)
        {
            Rectangle bounds = this.GetCellInnerBounds(cellInfo);
            if (!bounds.IsEmpty)
            {
                bounds.Width += this.horizontalLineThickness;
                bounds.Height += this.verticalLineThickness;
            }
            return bounds;
        }

        /// <summary>
        /// Left edge of a value column: the caption column plus the widths of all visible columns
        /// before it. For example, with a caption column of 80, column 0 of 80 visible, column 1
        /// hidden and line thickness 1, column 2 starts at 1 + 80 + 80 = 161. A hidden column gets
        /// the same X as the next visible one.
        /// </summary>
        private int GetCellX(int colIndex)
        {
            int result = this.horizontalLineThickness + this.headerColumnInfo.Width;
            for (int i = 0; i < colIndex; i++)
            {
                if (this.valueColumnInfos[i].Visible)
                {
                    result += this.valueColumnInfos[i].Width;
                }
            }
            return result;
        }

        /// <summary>
        /// Top edge of a value row: the header height plus rowHeight for each visible row above it.
        /// </summary>
        private int GetCellY(int rowIndex)
        {
            int result = this.verticalLineThickness + this.columnHeaderHeight;
            for (int i = 0; i < rowIndex; i++)
            {
                if (this.valueRowInfos[i].Visible)
                {
                    result += this.rowHeight;
                }
            }
            return result;
        }

        /// <summary>
        /// Clips a cell's span to the rows it can actually cover: it counts the cell's own row plus
        /// the visible rows below it until RowSpan is reached or the rows run out. For example, a
        /// span of 3 on row 2 with row 3 hidden and rows 4 and 5 visible resolves to 3 through rows
        /// 4 and 5. If only row 4 follows, it resolves to 2.
        /// </summary>
        private int ResolveCellRowSpan(CellInfo info)
        {
            if (info.RowSpan <= 1)
            {
                return 1;
            }
            int visibleRowsSpanned = 1;
            for (int i = info.RowIndex + 1; (i < this.valueRowInfos.Count) && (visibleRowsSpanned < info.RowSpan); i++)
            {
                if (this.valueRowInfos[i].Visible)
                {
                    visibleRowsSpanned++;
                }
            }
            return Math.Min(visibleRowsSpanned, info.RowSpan);
        }

        /// <summary>
        /// Finds the cell under a point. It first picks the visible column whose running right edge
        /// is past point.X, then takes the first row in that column whose cell outer bounds contain
        /// the point. Null is returned outside the value zone or when no cell covers the spot.
        /// </summary>
        private CellInfo GetCellInfoFromPoint(Point point)
        {
            CellInfo result = null;
            if (this.valueCellsZoneBounds.Contains(point))
            {
                // Starting one line thickness left of the zone makes each running position the X
                // just past that column's right grid line.
                int runningColPos = this.valueCellsZoneBounds.X - this.horizontalLineThickness;
                int mouseCol = -1;
                for (int i = 0; i < this.valueColumnInfos.Count; i++)
                {
                    if (this.valueColumnInfos[i].Visible)
                    {
                        runningColPos += this.valueColumnInfos[i].Width;
                        if (point.X < runningColPos)
                        {
                            mouseCol = i;
                            break;
                        }
                    }
                }
                if (mouseCol != -1)
                {
                    foreach (RowInfo rowInfo in this.valueRowInfos)
                    {
                        if (rowInfo.CellInfos.ContainsKey(mouseCol))
                        {
                            Rectangle bounds = this.GetCellOuterBounds(rowInfo.CellInfos[mouseCol]);
                            if (bounds.Contains(point))
                            {
                                result = rowInfo.CellInfos[mouseCol];
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }
        #endregion Private Layout Methods
        #region Private Visibility Methods

        /// <summary>
        /// Updates only the cells in this column. Showing the column makes each cell visible only
        /// if its row is also visible. Cells marked IsSupportRowSpan get a RowSpan of the total row
        /// count, which ResolveCellRowSpan then clips to the visible rows below them.
        /// </summary>
        private void UpdateColumnCellsVisibility(int colIndex, bool visible)
        {
            foreach (CellInfo cellInfo in this.valueCellInfosByKey.Values)
            {
                if (cellInfo.ColumnIndex == colIndex)
                {
                    if (visible)
                    {
                        cellInfo.Visible = this.valueRowInfos[cellInfo.RowIndex].Visible;
                        if (cellInfo.IsSupportRowSpan)
                            cellInfo.RowSpan = this.valueRowInfos.Count;
                    }
                    else
                    {
                        cellInfo.Visible = false;
                    }
                }
            }


        }
        /// <summary>
        /// Mirror of the column update for one row: a shown row's cells become visible only where
        /// their column is visible. Row spans are left unchanged.
        /// </summary>
        private void UpdateRowCellsVisibility(int rowIndex, bool visible)
        {
            foreach (CellInfo cellInfo in this.valueCellInfosByKey.Values)
            {
                if (cellInfo.RowIndex == rowIndex)
                {
                    if (visible)
                    {
                        cellInfo.Visible = this.valueColumnInfos[cellInfo.ColumnIndex].Visible;
                    }
                    else
                    {
                        cellInfo.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// A cell is visible only when both its row and its column are visible.
        /// </summary>
        private bool ResolveCellVisibility(int rowIndex, int colIndex)
        {
            return this.valueRowInfos[rowIndex].Visible && this.valueColumnInfos[colIndex].Visible;
        }

        /// <summary>
        /// Repositions every visible cell's box from the current column widths, row visibility and
        /// spans; hidden boxes keep their old bounds until shown again.
        /// </summary>
        private void UpdateVisibleCellsBounds()
        {
            foreach (CellInfo cellInfo in this.valueCellInfosByKey.Values)
            {
                if (cellInfo.Visible)
                {
                    cellInfo.TextBox.Bounds = GetTextBoxBounds(cellInfo.RowIndex, cellInfo.ColumnIndex);
                }
            }
        }
        #endregion Private Visibility Methods
        #region Text Box Data Validation 

        /// <summary>
        /// Raised after Validating succeeds, so the callback only ever sees text that the cell's
        /// validator accepted or rewrote.
        /// </summary>
        private void textBox_Validated(object sender, EventArgs e)
        {
            if (cellValidatedDelegate != null)
            {
                TextBox txtBox = sender as TextBox;
                if ((txtBox != null) && (txtBox.Tag != null))
                {
                    cellValidatedDelegate(txtBox.Tag.ToString(), txtBox.Text);
                }
            }
        }

        /// <summary>
        /// Looks up the cell through the key stored in the box's Tag and passes its value name,
        /// data and text to its validator. The validator may rewrite the text through the ref
        /// argument. When it returns false, focus stays in the box, the rewritten text is shown and
        /// fully selected for correction. When it passes, or the cell has no validator, the
        /// possibly rewritten text is written back.
        /// </summary>
        private void textBox_Validating(object sender, CancelEventArgs e)
        {
            TextBox txtBox = sender as TextBox;
            if (txtBox != null && txtBox.Tag != null)
            {
                string key = txtBox.Tag.ToString();
                if (this.valueCellInfosByKey.ContainsKey(key))
                {
                    CellInfo cellInfo = this.valueCellInfosByKey[key];
                    if (cellInfo != null)
                    {
                        string text = txtBox.Text;
                        if (cellInfo.Validator != null)
                        {
                            if (!cellInfo.Validator(cellInfo.ValueName, cellInfo.Data, ref text))
                            {
                                e.Cancel = true;
                                txtBox.Text = text;
                                txtBox.SelectAll();
                                return;
                            }
                        }
                        txtBox.Text = text;
                    }
                }
            }
        }

        /// <summary>
        /// Every cell box is hooked to the same three handlers; they tell cells apart by the key in
        /// Tag.
        /// </summary>
        private void PD_AttachTextBox(XTextBox textBox)
        {
            textBox.KeyDown += new KeyEventHandler(textBox_KeyDown);
            textBox.Validating += new CancelEventHandler(textBox_Validating);
            textBox.Validated += new EventHandler(textBox_Validated);
        }

        /// <summary>
        /// Removing new delegate instances works because delegates compare equal when they have the
        /// same target and method.
        /// </summary>
        private void PD_DetachTextBox(XTextBox textBox)
        {
            textBox.KeyDown -= new KeyEventHandler(textBox_KeyDown);
            textBox.Validating -= new CancelEventHandler(textBox_Validating);
            textBox.Validated -= new EventHandler(textBox_Validated);
        }

        /// <summary>
        /// Enter moves focus from the box to its parent, which makes the box validate as it loses
        /// focus. The key press is suppressed so the box gets no Enter character.
        /// </summary>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                TextBox txtBox = sender as TextBox;
                txtBox.Parent.Focus();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        #endregion Text Box Data Validation 

        /// <summary>
        /// Limits how many ScaleControl calls take effect; until this is called, scaling is
        /// unlimited.
        /// </summary>
        public void SetMaximumScaleCount(int scaleMax)
        {
            this.scaleMax = scaleMax;
        }
        /// <summary>
        /// Passes scaling to the base class only while the count of applied calls is below
        /// scaleMax. For example, with a maximum of 1, the first scaling is applied and every later
        /// call is ignored.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            if (this.scaleMax == null || this.scaleCount < scaleMax)
            {
                this.scaleCount++;
                base.ScaleControl(factor, specified);
            }
        }

        #region Nested Classes

        /// <summary>
        /// Width and visibility feed layout. SpanHeader is null for columns outside any span group.
        /// </summary>
        private class ColumnInfo
        {
            public string Header;
            public int Width;
            public SpanHeaderInfo SpanHeader;
            private bool visible;

            public ColumnInfo(string header, int width, bool visible)
            {
                this.Header = header;
                this.Width = width;
                this.visible = visible;
            }

            public ColumnInfo(string header, int width, bool visible, SpanHeaderInfo SpanHeader)
            {
                this.Header = header;
                this.Width = width;
                this.visible = visible;
                this.SpanHeader = SpanHeader;
            }

            public bool Visible
            {
                get { return visible; }
                set { visible = value; }
            }

            /// <summary>
            /// Caption split into the lines drawn by DrawColumn; a caption with no separator yields
            /// one part.
            /// </summary>
            public string[] HeaderParts
            {
                get
                {
                    return this.Header.Split(LineBreak);
                }
            }
        }

        /// <summary>
        /// Span caption shared by a run of columns. Painting reads ColumnSpan from the first
        /// visible column of the run to know how many columns to sum.
        /// </summary>
        private class SpanHeaderInfo
        {
            public string Header;
            public int ColumnSpan;

            public SpanHeaderInfo(string header, int colSpan)
            {
                this.Header = header;
                this.ColumnSpan = colSpan;
            }

            public string[] HeaderParts
            {
                get
                {
                    return this.Header.Split(LineBreak);
                }
            }
        }

        /// <summary>
        /// Caption, indent level and visibility of one value row. CellInfos maps a column index to
        /// the cell placed in this row.
        /// </summary>
        private class RowInfo
        {
            private readonly Dictionary<int, CellInfo> cellInfos = new Dictionary<int, EditGrid.CellInfo>();
            private string header;
            private int indentLevel;
            private bool visible;

            public RowInfo(string header, int indentLevel, bool visible)
            {
                // A null caption is stored as an empty string.
                this.header = (header != null) ? header : string.Empty;
                this.indentLevel = indentLevel;
                this.visible = visible;
            }

            public string Header
            {
                get { return this.header; }
                set { this.header = value; }
            }

            public int IndentLevel
            {
                get { return this.indentLevel; }
            }

            public bool Visible
            {
                get { return this.visible; }
                set { this.visible = value; }
            }

            public Dictionary<int, CellInfo> CellInfos
            {
                get
                {
                    return this.cellInfos;
                }
            }
        }

        /// <summary>
        /// One value cell: its row and column indexes, its row span, its text box and validation
        /// inputs. RowIndex and RowSpan can change through SetValueCellRow; the column is fixed for
        /// the cell's life.
        /// </summary>
        private class CellInfo
        {
            private int rowIndex;
            private readonly int colIndex;
            private bool isSupportRowSpan;
            private readonly XNumericTextBox textBox;
            private readonly ValidatingDelegate validator;
            private readonly string valueName;
            private int rowSpan;
            private bool visible;
            private object data;

            public CellInfo(int rowIndex, int colIndex, int rowSpan, bool isSupportRowSpan, XNumericTextBox textBox, ValidatingDelegate validator, string valueName, bool visible, object data)
            {
                this.rowIndex = rowIndex;
                this.colIndex = colIndex;
                this.textBox = textBox;
                this.rowSpan = rowSpan;
                this.isSupportRowSpan = isSupportRowSpan;
                this.validator = validator;
                this.valueName = valueName;
                this.visible = visible;
                // The box starts with the cell's visibility; from then on the Visible setter keeps
                // the two in step.
                this.textBox.Visible = visible;
                this.data = data;
            }

            public int RowIndex
            {
                get { return rowIndex; }
                set { this.rowIndex = value; }
            }

            public int ColumnIndex
            {
                get { return this.colIndex; }
            }

            public int RowSpan
            {
                get { return this.rowSpan; }
                set { this.rowSpan = value; }
            }
            
            public bool IsSupportRowSpan
            {
                get { return isSupportRowSpan; }
                set { isSupportRowSpan = value; }
            }

            public object Data
            {
                get { return this.data; }
            }

            public XNumericTextBox TextBox
            {
                get { return this.textBox; }
            }

            public ValidatingDelegate Validator
            {
                get { return this.validator; }
            }

            public string ValueName
            {
                get { return this.valueName; }
            }

            public bool Visible
            {
                get { return this.visible; }
                // The box's visibility changes only when the value actually changes.
                set
                {
                    if (value != this.visible)
                    {
                        this.visible = value;
                        this.textBox.Visible = value;
                    }
                }
            }
        }

        #endregion Nested Classes
        /// <summary>
        /// Receives the key a cell was added under and its validated text.
        /// </summary>
        public delegate void ValidatedDelegate(string key, string text);
        /// <summary>
        /// Returns false to reject the text; text is passed by reference so the validator can
        /// replace what the box shows, whether it accepts or rejects.
        /// </summary>
        public delegate bool ValidatingDelegate(string valueName, object data, ref string text);
    }
}
