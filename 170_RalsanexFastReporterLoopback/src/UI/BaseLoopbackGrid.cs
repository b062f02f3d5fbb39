/*
 * Displays a DataTable in a read-only grid control, one grid column for each table column and one
 * grid row for each table row, under a single bold header row. SetDataSource is the entry point.
 * It clears and restyles the grid, copies the values by column name, sets the captions, then locks
 * editing and colours the rows. The colouring depends on CreationType: bidirectional data with a
 * pair column gets white and gray bands two rows tall, and anything else gets plain alternating
 * colours. CreationType and MakeFirstColumnFixed are read inside SetDataSource, so set them before
 * calling it. Call CreateStatusDataMap after it, because SetDataSource rebuilds every column.
 */
namespace Ralsanex.FastReporter.Loopback.UI
{
    using C1.Win.C1FlexGrid;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.Loopback.Properties;
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.FastReporter.Loopback.Classes;

    public class BaseLoopbackGrid : System.Windows.Forms.UserControl
    {
        private C1.Win.C1FlexGrid.CellStyle graySecondRowsStyle;
        private C1.Win.C1FlexGrid.CellStyle grayFirstRowsStyle;
        private C1.Win.C1FlexGrid.CellStyle whiteSecondRowsStyle;
        private C1.Win.C1FlexGrid.CellStyle whiteFirstRowsStyle;
        private IContainer components = null;
        private C1.Win.C1FlexGrid.C1FlexGrid flexGrid;

        public BaseLoopbackGrid()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Read only by SetGridProperties during SetDataSource, so changing it afterwards has no
        /// effect until the next SetDataSource call.
        /// </summary>
        public LoopbackCreationType CreationType { get; set; }

        /// <summary>
        /// When true, SetDataSource allows merging in column 0 and row 0.
        /// </summary>
        public bool MakeFirstColumnFixed { get; set; }

        public void SetDataSource(DataTable dt)
        {
            // Clears every row and column, so a second call replaces the previous table instead of
            // appending to it.
            this.InitGridSettings();

            // add the columns in the flexgrid that contain the captions of the columns of the datatable as rows titles
            foreach (DataColumn dataColumn in dt.Columns)
            {
                var column = this.flexGrid.Cols.Add();
                column.Caption = dataColumn.Caption;
                // The grid column takes the DataTable column name, so the copy loop and
                // SetHeaderText can find it by name.
                column.Name = dataColumn.ColumnName;
            }

            if (this.MakeFirstColumnFixed)
            {
                this.flexGrid.Cols.Fixed = 1;
                this.flexGrid.Cols[0].AllowMerging = true;
                this.flexGrid.Rows[0].AllowMerging = true;
            }

            // iterate the datatable rows
            foreach (DataRow actualRow in dt.Rows)
            {
                var row = this.flexGrid.Rows.Add();

                // now match the current datatable row columns with the flexgrid rows 
                // so that they can be associated using the database
                foreach (DataColumn actualCol in dt.Columns)
                {
                    if (this.flexGrid.Cols.Contains(actualCol.ColumnName))
                    {
                        // Looking the column up by name means the value lands in the matching
                        // column whatever its position in the grid.
                        var columnIndex = this.flexGrid.Cols[actualCol.ColumnName].Index;
                        // The value goes to the grid column with the same name as the DataTable
                        // column, so the fixed column at index 0 does not shift the values.
                        row[columnIndex] = actualRow[actualCol];
                    }
                }
            }

            // Only non-empty captions are copied again, so a column whose Caption is empty keeps
            // whatever caption the first loop gave it.
            this.SetHeaderText(dt);

            this.SetGridProperties();

            // Row 0 merging is set here whether or not MakeFirstColumnFixed is true, so the header
            // row can always merge.
            this.flexGrid.Rows[0].AllowMerging = true;
        }

        /// <summary>
        /// Makes the named column show an image instead of the verdict value: the ImageMap turns
        /// Fail, Pass and Warning into the matching resource images. If the column does not exist,
        /// nothing happens.
        /// </summary>
        public void CreateStatusDataMap(string columnName)
        {
            ListDictionary mapping = new ListDictionary();
            mapping.Add(Verdict.Fail, Resources.Fail);
            mapping.Add(Verdict.Pass, Resources.Success);
            mapping.Add(Verdict.Warning, Resources.Warning);

            if (this.flexGrid.Cols.Contains(columnName))
            {
                this.flexGrid.Cols[columnName].DataType = typeof(System.Drawing.Image);
                this.flexGrid.Cols[columnName].Style.ImageMap = mapping;
                this.flexGrid.Cols[columnName].Style.Display = DisplayEnum.ImageOnly;
            }
        }

        private void InitGridSettings()
        {
            this.flexGrid.Cols.Count = 0;
            // Clearing to zero rows and columns drops earlier data and any per-column settings
            // such as a status image map.
            this.flexGrid.Rows.Count = 0;
            this.flexGrid.Cols.Fixed = 1;
            this.flexGrid.Rows.Fixed = 1;
            // Spill lets text run into empty neighbouring cells instead of being cut off.
            this.flexGrid.AllowMerging = AllowMergingEnum.Spill;
            this.flexGrid.AllowResizing = AllowResizingEnum.Columns;

            this.whiteFirstRowsStyle = this.flexGrid.Styles.Add("whiteRowsFirst");
            this.whiteFirstRowsStyle.BackColor = LoopbackHelper.FirstRowColor;
            // because of an Bug (version 3.1.0.578), the border style will not apply as soon as the cell is MergeRange
            // so, do NOT change something here to the border properties of this CellStyle! It will have no effect!        
            this.whiteSecondRowsStyle = this.flexGrid.Styles.Add("whiteRowsSecond");
            this.whiteSecondRowsStyle.BackColor = LoopbackHelper.FirstRowColor;
            // The black horizontal border on the second row of each pair is the line that
            // separates one pair from the next.
            this.whiteSecondRowsStyle.Border.Color = Color.Black;
            this.whiteSecondRowsStyle.Border.Direction = BorderDirEnum.Horizontal;

            this.grayFirstRowsStyle = this.flexGrid.Styles.Add("grayRowsFirst");
            this.grayFirstRowsStyle.BackColor = LoopbackHelper.AlternateRowColor;
            // because of an Bug (version 3.1.0.578), the border style will not apply as soon as the cell is MergeRange
            // so, do NOT change something here to the border properties of this CellStyle! It will have no effect!        
            this.graySecondRowsStyle = this.flexGrid.Styles.Add("grayRowsSecond");
            this.graySecondRowsStyle.BackColor = LoopbackHelper.AlternateRowColor;
            this.graySecondRowsStyle.Border.Color = Color.Black;
            this.graySecondRowsStyle.Border.Direction = BorderDirEnum.Horizontal;
        }

        private void SetHeaderText(DataTable dt)
        {
            // set the headertext of this grid
            foreach (DataColumn dataColumn in dt.Columns)
            {
                if (!string.IsNullOrEmpty(dataColumn.Caption))
                {
                    this.flexGrid.Cols[dataColumn.ColumnName].Caption = dataColumn.Caption;
                }
            }
        }

        private void SetGridProperties()
        {
            // Don't allow any changes with the grid
            this.flexGrid.AllowDragging = AllowDraggingEnum.None;
            this.flexGrid.AllowEditing = false;
            this.flexGrid.AllowSorting = AllowSortingEnum.None;
            // Clicking any cell selects the whole row.
            this.flexGrid.SelectionMode = SelectionModeEnum.Row;
            this.flexGrid.Font = new Font("Tahoma", 8.25f);

            // assign properties depending on the Grid creation type
            if (this.CreationType == LoopbackCreationType.Bidirectional &&
                this.flexGrid.Cols.Contains(Resources.Pair))
            {
                this.AssignPairNumberAndMergePairCells();
                this.flexGrid.Cols[Resources.Pair].AllowMerging = true;
            }
            else
            {
                // Normal covers the first data row and every second row after it, which comes out
                // gray, and Alternate makes the rows in between white.
                this.flexGrid.Styles.Normal.BackColor = LoopbackHelper.AlternateRowColor;
                this.flexGrid.Styles.Alternate.BackColor = LoopbackHelper.FirstRowColor;
            }

            // Set the Style for the Header
            this.flexGrid.Styles.Fixed.Font = new Font(this.flexGrid.Font, FontStyle.Bold);
            this.flexGrid.Styles.Fixed.BackColor = LoopbackHelper.HeaderColor;
            this.flexGrid.Styles.Fixed.TextAlign = TextAlignEnum.CenterCenter;
            // Restates the single header row after styling, so only row 0 takes the Fixed style.
            this.flexGrid.Rows.Fixed = 1;
            
            // Automatisch die Spaltenbreiten nach ihrem Inhalt anpassen
            this.flexGrid.AutoSizeCols(20);
        }

        private void AssignPairNumberAndMergePairCells()
        {
            // Gestreifte Zeilen als Zebra, immer eine weiße, eine graue Reihe..
            bool whiteRow = true;

            // Steps two rows at a time, so each pass styles one pair, and the colour flips between
            // white and gray on each pass. For example, with one header row and six rows in all
            // (five data rows): i=1 styles rows 1 and 2 white, i=3 styles rows 3 and 4 gray, and
            // i=5 is the last row, so it has no partner.
            for (int i = this.flexGrid.Rows.Fixed; i < this.flexGrid.Rows.Count; i += 2)
            {
                this.flexGrid.Rows[i].AllowDragging = true;

                if (whiteRow)
                {
                    this.flexGrid.Rows[i].Style = this.whiteFirstRowsStyle;
                    // Guards i + 1 so that an odd number of data rows does not index past the last
                    // row.
                    if (i < this.flexGrid.Rows.Count - 1)
                    {
                        this.flexGrid.Rows[i + 1].Style = this.whiteSecondRowsStyle;
                        this.flexGrid.Rows[i + 1].AllowDragging = true;
                    }
                    else
                    {
                        // A leftover single row also has its first cell styled directly, on top of
                        // the row style.
                        CellRange cr = this.flexGrid.GetCellRange(i, 0, i, 0);
                        cr.Style = this.whiteFirstRowsStyle;
                    }
                    
                    whiteRow = false;
                }
                else
                {
                    this.flexGrid.Rows[i].Style = this.grayFirstRowsStyle;
                    if (i < this.flexGrid.Rows.Count - 1)
                    {
                        this.flexGrid.Rows[i + 1].Style = this.graySecondRowsStyle;
                        this.flexGrid.Rows[i + 1].AllowDragging = true;
                    }
                    else
                    {
                        CellRange cr = this.flexGrid.GetCellRange(i, 0, i, 0);
                        cr.Style = this.grayFirstRowsStyle;
                    }

                    whiteRow = true;                    
                }
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            // components is null unless designer-added components created it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. InitGridSettings later overrides the row counts, fixed rows and
        /// resizing set here, and the grid instance is the ExtendedGrid control type.
        /// </summary>
        private void InitializeComponent()
        {
            this.flexGrid = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
            ((System.ComponentModel.ISupportInitialize)(this.flexGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // flexGrid
            // 
            this.flexGrid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.flexGrid.ColumnInfo = "10,0,0,0,0,85,Columns:";
            this.flexGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flexGrid.DropMode = C1.Win.C1FlexGrid.DropModeEnum.Automatic;
            this.flexGrid.ExtendLastCol = true;
            this.flexGrid.Location = new System.Drawing.Point(0, 0);
            this.flexGrid.Name = "flexGrid";
            this.flexGrid.Rows.Count = 1;
            this.flexGrid.Rows.DefaultSize = 17;
            this.flexGrid.Rows.Fixed = 2;
            this.flexGrid.ShowCellLabels = true;
            this.flexGrid.ShowThemedHeaders = C1.Win.C1FlexGrid.ShowThemedHeadersEnum.Columns;
            this.flexGrid.Size = new System.Drawing.Size(150, 150);
            this.flexGrid.TabIndex = 8;
            // 
            // BaseLoopbackGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flexGrid);
            this.Name = "BaseLoopbackGrid";
            ((System.ComponentModel.ISupportInitialize)(this.flexGrid)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
