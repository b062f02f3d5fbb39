/*
 * Shows PPM results from many measurements in one read-only grid on a tab page. UpdateTabPage
 * passes the measurement list to FillDataInTable, which merges each measurement's PPM table, when
 * it has one, into the shared resultDataTable. It then rebinds the grid, sorts by the identifiers
 * column, hides verdict columns and columns with no values, restores the selection, styles the
 * header and spreads the width over the visible columns. A column named X that has a companion
 * X_Verdict column is painted with its verdict look by the owner-draw handler. Resizing the grid
 * re-runs only the column sizing.
 */
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.PPMPlug350.Classes;
using Ralsanex.FastReporter.PPMPlug350.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.PPMPlug350
{
    internal class PpmResultTabPageAll : TabPage, ITabPage
    {
        private ExtendedGrid grdPpmResultData;
        /// <summary>
        /// Built once in InitializePpmTable and kept for the page's lifetime. Columns only ever
        /// grow across updates, while rows are cleared and refilled on every update.
        /// </summary>
        private ResultDataTable resultDataTable;
        private IContainer components;

        #region Constructors

        public PpmResultTabPageAll()
        {
            InitializeComponent();
            // Gives the grid its own binding context, so the DataSource assignment in
            // InitializePpmTable has one before the page sits on any form.
            grdPpmResultData.BindingContext = new BindingContext();
            InitializePpmTable();
            // Subscribed after the table is bound, so column widths follow every later width
            // change of the grid.
            grdPpmResultData.SizeChanged += new System.EventHandler(GrdPpmResultData_SizeChanged);
        }

        private void GrdPpmResultData_SizeChanged(Object sender, EventArgs e)
        {
            ResizeColumns();
        }

        #endregion
        #region Methods
        private void InitializePpmTable()
        {
            // The table name matches the first key FillPpmResultTable looks up in each
            // measurement's result data.
            resultDataTable = new ResultDataTable("PPMTablePage");
            // These five columns come first, so they lead the grid in this order. Columns brought
            // later by measurements are appended after them.
            resultDataTable.Columns.Add(BuildPpmTableColumn(Resources.Identifiers, typeof(string), 0, string.Empty));
            resultDataTable.Columns.Add(BuildPpmTableColumn(Resources.Wavelength, typeof(string), 3, null));
            resultDataTable.Columns.Add(BuildPpmTableColumn(Resource.Power, typeof(string), 2, string.Empty));
            resultDataTable.Columns.Add(BuildPpmTableColumn("Power_Verdict", typeof(string), (0), string.Empty));          
            resultDataTable.Columns.Add(BuildPpmTableColumn(Resources.Technology, typeof(string), 0, null));
            grdPpmResultData.DataSource = resultDataTable;
        }

        private static ResultDataColumn BuildPpmTableColumn(String columnName, System.Type dataType, ushort significantDigit, String unit, ThresholdItemCollection thresholdItems = null)
        {
            ResultDataColumn resultDataColumn = new ResultDataColumn(columnName, dataType, significantDigit, unit, thresholdItems);

            return resultDataColumn;
        }

        /// <summary>
        /// Measures the caption in the grid font and adds 15 pixels of padding, plus 35 more for
        /// the wavelength caption. A result at or below defaultValue returns defaultValue; anything
        /// wider gets a further 20. For example, a caption measuring 90 gives 105, which is above
        /// 100, so it returns 125.
        /// </summary>
        private int GetColumnWidthAccordingToCaptionLength(string columnCaption, int defaultValue)
        {
            int textWidth = TextRenderer.MeasureText(columnCaption, grdPpmResultData.Font).Width + 15;

            if (columnCaption.Equals(Resource.Wavelength))
            {
                textWidth += 35;
            }

            if (textWidth <= defaultValue)
                return defaultValue;

            return textWidth + 20;
        }

        private void FillPpmResultTable(List<IMeasurement> measurements)
        {
            // Clear removes rows only, so columns added by earlier updates stay in the table.
            resultDataTable.Clear();
            foreach (IMeasurement measurement in measurements)
            {
               
                DataTable ppmResultTable = measurement.MeasurementResultData["PPMTablePage"];
                if (ppmResultTable == null)
                {
                    // Falls back to the key equal to this page's TabPageId when the first key
                    // yields null.
                    ppmResultTable = measurement.MeasurementResultData["PPM Result Table Tab Page"];
                }
                if (ppmResultTable != null)
                {
                    foreach (DataColumn column in ppmResultTable.Columns)
                    {
                        // Columns are added the first time any measurement brings them, and their
                        // digits, unit and thresholds are kept. A column that is not a
                        // ResultDataColumn is added as a plain column with its name and type.
                        if (!resultDataTable.Columns.Contains(column.ColumnName))
                        {
                            ResultDataColumn resDataColumn = column as ResultDataColumn;
                            if (resDataColumn != null)
                            {
                                ResultDataColumn newColumn = BuildPpmTableColumn(column.ColumnName, column.DataType, resDataColumn.SignificantDigit,
                                    resDataColumn.Unit, resDataColumn.ThresholdItems);

                                resultDataTable.Columns.Add(newColumn);
                            }
                            else
                            {
                                resultDataTable.Columns.Add(column.ColumnName, column.DataType);
                            }
                        }
                    }

                    // Values are copied by column name. Columns of the merged table that this
                    // measurement lacks keep the new row's defaults.
                    foreach (DataRow dataRow in ppmResultTable.Rows)
                    {
                        DataRow newRow = resultDataTable.NewRow();
                        foreach (DataColumn column in ppmResultTable.Columns)
                        { 
                            newRow[column.ColumnName] = dataRow[column.ColumnName];
                       
                        }
                        resultDataTable.Rows.Add(newRow); 
                    }
                }
            }
        }


        /// <summary>
        /// Fill the data in table from PPM measurements.
        /// </summary>
        private void FillDataInTable(List<IMeasurement> measurements)
        {
            // The selection is saved before refilling so it can be restored if the same cell still
            // exists afterwards.
            CellRange cr = this.grdPpmResultData.Selection;
            this.FillPpmResultTable(measurements);
            //We need to rebind the table on every data updation, otherwise scrolling and row selection will be in a weird state
            this.grdPpmResultData.Redraw = false;
            this.grdPpmResultData.DataSource = null;
            this.grdPpmResultData.DataSource = resultDataTable;
            // Grid row 0 is the header, so the view is sorted by identifiers only when there are
            // at least two data rows.
            this.resultDataTable.DefaultView.Sort = this.grdPpmResultData.Rows.Count > (2) ? Resource.IDENTIFIERS : String.Empty;
            this.MenageColumnVisibility();
            this.grdPpmResultData.Redraw = true;

            // If the saved cell no longer exists, the first data cell is selected instead,
            // provided any data row exists.
            if (grdPpmResultData.IsCellValid(cr.r1, cr.c1))
            {
                grdPpmResultData.Select(cr);
            }
            else if (grdPpmResultData.Rows.Count > 1)
            {
                //Default Row First Data/
                this.grdPpmResultData.Select(1, 1);
            }
            // Styling and sizing come last, after the rebind and the visibility changes they
            // depend on.
            this.ApplyStyle();
            this.ResizeColumns();
        }


        /// <summary>
        /// Apply style on table.
        /// </summary>
        private void ApplyStyle()
        {
            this.grdPpmResultData.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Fixed3D;
            // Also aligns identifier text to the left and centers every other column. The header
            // row is set to 40 pixels high with the caption style.
            this.grdPpmResultData.Cols.Fixed = 0;
            this.grdPpmResultData.Styles[CellStyleEnum.SelectedColumnHeader].BackColor = Color.Blue;

            foreach (Column col in this.grdPpmResultData.Cols)
            {  
                col.TextAlign = (col.Caption.Equals(Resource.IDENTIFIERS) ? TextAlignEnum.LeftCenter : TextAlignEnum.CenterCenter);  
            }

            this.grdPpmResultData.Rows[0].Height = 40;
            this.grdPpmResultData.Rows[0].Style = FlexGridStyle.GetColumnCaptionStyle(this.grdPpmResultData);
        }

        /// <summary>
        /// For resizing columns.
        /// </summary>
        private void ResizeColumns()
        {
            int totalSignificantColumn = this.grdPpmResultData.Cols.Cast<Column>().Count(c => c.Visible);
            // Leaves 25 pixels for a vertical scrollbar, otherwise 4 for the border.
            int scrollWidth = (this.grdPpmResultData.HasVerticalScrollbar()) ? 25 : 4;
            int noOfRow = this.grdPpmResultData.Width - (scrollWidth);

            foreach (Column col in this.grdPpmResultData.Cols)
            {
                if (col.Visible == false)
                {
                    continue;
                }

                int totalColumnWidth = noOfRow / totalSignificantColumn;
               

                //Get column width accoding to column header caption
                int columnwidth = GetColumnWidthAccordingToCaptionLength(col.Caption, 100) + 10;

                if (col.Caption.Equals(Resource.IDENTIFIERS))
                {
                    col.Width = totalColumnWidth < 150 ? 150 : totalColumnWidth;
                }
                else
                {
                    col.Width = totalColumnWidth < columnwidth ? columnwidth : totalColumnWidth;
                }

                // For example, a width of 604 with no scrollbar and four visible columns gives
                // 600/4 = 150 for the first column, then 450/3 = 150 for the next. If the minimums
                // overrun the total, the remaining width can go negative and later columns just
                // get their minimum.
                noOfRow -= col.Width;
                totalSignificantColumn -= 1;

            }
        }

        /// <summary>
        /// Maps the style's name to the status text passed to the cell painter. Any name other than
        /// the three listed yields an empty string.
        /// </summary>
        private static string GetStyleType(CellStyle cellStyle)
        {
            string styleType = string.Empty;

            switch (cellStyle.Name)
            {
                case "PassStyle":
                    styleType = "Pass";
                    break;
                case "FailStyle":
                    styleType = "Fail";
                    break;
                case "WarningStyle":
                    styleType = "Warning";
                    break;
            }

            return styleType;
        }

        /// <summary>
        /// Get cell style.
        /// </summary>
        /// <param name="status">Status</param>
        private CellStyle GetCellStyle(Verdict status)
        {
            CellStyle style = null;

            switch (status)
            {
                case Verdict.Fail:
                    style = FlexGridStyle.GetFailStyle(grdPpmResultData);
                    break;
                case Verdict.Warning:
                    style = FlexGridStyle.GetWarningStyle(grdPpmResultData);
                    break;
                case Verdict.Pass:
                    style = FlexGridStyle.GetPassStyle(grdPpmResultData);
                    break;
                case Verdict.Unknown:
                    style = FlexGridStyle.GetUnknownStyle(grdPpmResultData);
                    break;
            }

            return style;
        }

        /// <summary>
        /// To manage the column visibility as per PPM table spec.
        /// </summary>

        private void MenageColumnVisibility()
        {            
            Dictionary<string, bool> columnVisibilitybase = new Dictionary<string, bool>();

            foreach (Row row in this.grdPpmResultData.Rows)
            {
                if (row.Index == 0)  //Header row
                    continue;
                else
                {
                    foreach (Column column in this.grdPpmResultData.Cols)
                    {
                        if (column.Name.Equals(Resource.IDENTIFIERS) == true)
                            continue;

                        if (column.Name.Contains("_Verdict"))
                        {
                            column.Visible = false;
                            continue;
                        }
                        if (!columnVisibilitybase.ContainsKey(column.Name))
                        {
                            columnVisibilitybase.Add(column.Name, false);
                        } 
                        if (columnVisibilitybase[column.Name] == false)
                        {
                            // A column is checked only until its first non-empty value is found.
                            // DBNull converts to an empty string, so it counts as empty.
                            string value = row[column.Name]?.ToString();
                            if (string.IsNullOrEmpty(value) == false)
                            {
                                columnVisibilitybase[column.Name] = true;
                            }
                        }

                    }
                }
            }

            foreach (string key in columnVisibilitybase.Keys)
            {
                this.grdPpmResultData.Cols[key].Visible = columnVisibilitybase[key];
            }

            // With exactly one data row, an empty row is appended to the grid.
            if (this.grdPpmResultData.Rows.Count == 2)
            {
                this.grdPpmResultData.Rows.Add();
            }
        }
        #endregion

        /// <summary>
        /// Cell labels are turned on only while the mouse is over a cell in the identifiers column
        /// and turned off everywhere else.
        /// </summary>
        private void grdPpmResultData_MouseHoverCell(object sender, EventArgs e)
        {
            HitTestInfo hitTestInfo = this.grdPpmResultData.HitTest();

            if (hitTestInfo.Type != HitTestTypeEnum.Cell || this.grdPpmResultData.Cols[hitTestInfo.Column].Caption != Resource.IDENTIFIERS)
            {
                this.grdPpmResultData.ShowCellLabels = false;
                return;
            }

            this.grdPpmResultData.ShowCellLabels = true;
        }

        /// <summary>
        /// The header row is left to default drawing. Data cells are drawn normally first, then
        /// overpainted when their column has a matching verdict column. Identifier and verdict
        /// columns keep the plain drawing.
        /// </summary>
        private void grdPpmResultData_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            if (e.Row <= 0)
                return;

            Rectangle rect = e.Bounds;
            Point location = new Point(rect.Left, rect.Top);

            e.DrawCell();

            if (this.grdPpmResultData.Cols[e.Col].Caption.Equals(Resource.IDENTIFIERS) ||
                this.grdPpmResultData.Cols[e.Col].Caption.Contains("_Verdict"))
                return;

            CellRange cellRange = this.grdPpmResultData.GetCellRange(e.Row, e.Col);
            // For example, a Power column is paired with the Power_Verdict column that
            // InitializePpmTable creates.
            string btnColumnName = this.grdPpmResultData.Cols[e.Col].Caption + "_Verdict";

            if (!this.grdPpmResultData.Cols.Contains(btnColumnName))
                return;

            Verdict cellStatus;
            // Enum.TryParse accepts a verdict name or a number. An empty or missing verdict leaves
            // the cell as already drawn.
            if (!Enum.TryParse(this.grdPpmResultData.Rows[e.Row][btnColumnName]?.ToString(), out cellStatus))
                return;

            cellRange.StyleDisplay.TextAlign = TextAlignEnum.CenterCenter;

            // The verdict picks a FlexGridStyle style, and that style's name gives the status text
            // handed to the shared painter.
            string status = GetStyleType(GetCellStyle(cellStatus));
            if (status == "NA" || status == null)
            {
                return;
            }
            OpmPpmOlmFileProcessing.DrawCell(e, ref rect, ref location, status, this.grdPpmResultData.IsCellSelected(e.Row,e.Col), this.Font);
        }

        /// <summary>
        /// Cleared after each UpdateTabPage call.
        /// </summary>
        public bool IsUpdateRequired { get; set; }

        public String TabPageId
        {
            // The same string is the fallback key FillPpmResultTable looks up in each
            // measurement's result data.
            get { return "PPM Result Table Tab Page"; }
        }

        public int TabPagePosition
        {
            get { return 3; }
        }

        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            FillDataInTable(measurements);
            this.IsUpdateRequired = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Owner-draw mode is required for OwnerDrawCell to fire. Editing, sorting, dragging and
        /// resizing are off, so ordering comes only from the table's view sort and widths only from
        /// ResizeColumns. Rows.DefaultSize is set twice, and the later value of 20 is the one that
        /// stays.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PpmResultTabPageAll));
            this.grdPpmResultData = new ExtendedGrid();
            ((ISupportInitialize)this.grdPpmResultData).BeginInit();
            // 
            // grdPpmResultData
            // 
            this.grdPpmResultData.Name = "grdPPMResultData";
            this.grdPpmResultData.Rows.DefaultSize = 17;
            this.grdPpmResultData.Location = new Point(21, 40);
            this.grdPpmResultData.Dock = DockStyle.Fill;
            this.grdPpmResultData.AutoGenerateColumns = true;
            this.grdPpmResultData.AutoResize = false;
            this.grdPpmResultData.DrawMode = DrawModeEnum.OwnerDraw;
            this.grdPpmResultData.ExtendLastCol = false;
            this.grdPpmResultData.ShowSort = false;
            this.grdPpmResultData.EditOptions = EditFlags.None;
            this.grdPpmResultData.Rows.DefaultSize = 20;
            this.grdPpmResultData.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.grdPpmResultData.AllowSorting = AllowSortingEnum.None;
            this.grdPpmResultData.AllowDragging = AllowDraggingEnum.None;
            this.grdPpmResultData.AllowResizing = AllowResizingEnum.None;
            this.grdPpmResultData.SelectionMode = SelectionModeEnum.Row;
            this.grdPpmResultData.AllowEditing = false;
            this.grdPpmResultData.FocusRect = FocusRectEnum.None;
            this.grdPpmResultData.OwnerDrawCell += new OwnerDrawCellEventHandler(this.grdPpmResultData_OwnerDrawCell);
            this.grdPpmResultData.MouseHoverCell += new System.EventHandler(this.grdPpmResultData_MouseHoverCell);
            // 
            // PpmResultTabPageAll
            // 
            this.Controls.Add(this.grdPpmResultData);
            this.Name = "TablePage";
            this.Text = Resource.PPMTablePage;
            this.UseVisualStyleBackColor = true;
            ((ISupportInitialize)this.grdPpmResultData).EndInit();
            this.ResumeLayout(false);
        }
    }
}
