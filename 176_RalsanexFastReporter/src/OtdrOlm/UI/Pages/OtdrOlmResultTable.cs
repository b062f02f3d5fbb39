/*
 * Builds a read-only tab page that merges the "OtdrOlmResultTable" data tables of all given
 * measurements into one FlexGrid with a two-row header. InitOtdrOlmTable runs the pipeline: it
 * unions and orders the columns, copies the row values, binds a DataView, maps status text to
 * icons, builds merged Loss/ORL/Power group headers with wavelength sub-headers, and hides the
 * Verdict columns. Those hidden columns still feed the owner-draw handler, which tints each
 * measurement cell by its matching verdict. ResizeColumn fits columns to their content and spreads
 * spare width whenever the grid is resized or refreshed.
 */
using C1.Win.C1FlexGrid;

using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ControlResources = Ralsanex.FastReporter.Common.UI.Controls.Properties.Resources;

namespace Ralsanex.FastReporter.OtdrOlm.UI.Pages
{
    /// <summary>
    /// Grid page that ITabPage hosts can rebuild from a new measurement list via UpdateTabPage.
    /// </summary>
    public sealed class OtdrOlmResultTable : TabPage, ITabPage
    {
        private readonly IApplicationSetting applicationSetting;
        private IContainer components;
        private ExtendedGrid grdOtdrOlmResultTable;

        public string TabPageId { get; } = "OlmResultTable";

        public int TabPagePosition { get; } = 3;

        /// <summary>
        /// Column widths are not set here directly; they are set by the SizeChanged handler once
        /// the grid is laid out.
        /// </summary>
        public OtdrOlmResultTable(string tabText, List<IMeasurement> measurements, IApplicationSetting applicationSetting)
        {
            InitializeComponent();
            this.applicationSetting = applicationSetting;
            Text = tabText;
            Name = "TablePage";

            grdOtdrOlmResultTable.SizeChanged += GrdOtdrOlmResultTable_SizeChanged;
            // Gives the grid its own binding context rather than sharing the one inherited from
            // its parent.
            grdOtdrOlmResultTable.BindingContext = new BindingContext();
            InitOtdrOlmTable(measurements);
        }

        public bool IsUpdateRequired { get; set; }

        /// <summary>
        /// An empty list leaves the current table and IsUpdateRequired unchanged. Otherwise the
        /// table is rebuilt, then resized, and only then is the flag cleared.
        /// </summary>
        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            if (measurements.Count <= 0)
            {
                return;
            }

            Update();
            InitOtdrOlmTable(measurements);
            ResizeColumn();
            IsUpdateRequired = false;
        }

        /// <summary>
        /// Rows 0 and 1 are the fixed two-level header and are left to the grid. Status,
        /// Identifiers and Verdict columns keep default drawing. For all other cells the default
        /// content is drawn first, and then it may be overpainted with a verdict colour.
        /// </summary>
        private void grdOtdrOlmResultTable_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            if (e.Row <= 1)
            {
                return;
            }

            string caption = grdOtdrOlmResultTable.Cols[e.Col].Caption;

            if (caption.Equals(Resources.Status) || caption.Equals(Resources.Identifiers) || caption.Contains("Verdict"))
            {
                return;
            }

            e.DrawCell();
            
            bool isSelected = grdOtdrOlmResultTable.IsCellSelected(e.Row, e.Col);

            // The first word of the caption decides the column group. The remaining words, if any,
            // identify which verdict column belongs to this cell.
            var colCaption = caption.Split(' ');

            if (colCaption[0].Contains(Resources.Length) && !colCaption[0].Contains("VerdictLength"))
            {
                DrawVerdict(e, isSelected, "VerdictLength");
            }
            else if (colCaption[0].Contains(Resources.Loss))
            {
                DrawVerdictForWavelengthColumns(colCaption, e, isSelected, "VerdictLoss");
            }
            else if (colCaption[0].Contains(Resources.ORL))
            {
                DrawVerdictForWavelengthColumns(colCaption, e, isSelected, "VerdictORL");
            }
            else if (colCaption[0].Contains(Resources.Power))
            {
                DrawVerdictForWavelengthColumns(colCaption, e, isSelected, "VerdictPower");
            }
        }

        private void GrdOtdrOlmResultTable_SizeChanged(object sender, EventArgs e)
        {
            ResizeColumn();
        }

        /// <summary>
        /// Builds the name of the verdict column that pairs with a wavelength column. With words W0
        /// W1 W2 W3 the suffix is "W1 W2 W3". With three words it is "W1 W2". With two or fewer,
        /// the wavelength text that MergeCellsForWavelengths placed in header row 1 is used
        /// instead. For example, "VerdictLoss" plus "W1 W2" gives "VerdictLossW1 W2".
        /// </summary>
        private void DrawVerdictForWavelengthColumns(string[] colCaption, OwnerDrawCellEventArgs e, bool isSelected, string columnName)
        {
            var colunmData = colCaption.Length switch
            {
                > 3 => colCaption[1] + " " + colCaption[2] + " " + colCaption[3],
                > 2 => colCaption[1] + " " + colCaption[2],
                _ => grdOtdrOlmResultTable.Rows[1][e.Col].ToString()
            };

            DrawVerdict(e, isSelected, columnName + colunmData);
        }

        /// <summary>
        /// Reads the hidden verdict for this row by column name. An empty value stays Undetermined.
        /// Only Fail (red), Pass (light green) and Measured (gray) are repainted, each with a
        /// lighter shade when the row is selected. Any other verdict keeps the default cell drawn
        /// earlier.
        /// </summary>
        private void DrawVerdict(OwnerDrawCellEventArgs e, bool isSelected, string columnName)
        {
            Verdict verdict = Verdict.Undetermined;
            string verdictValue = grdOtdrOlmResultTable[e.Row, columnName].ToString();

            if (!string.IsNullOrEmpty(verdictValue))
            {
                Enum.TryParse(verdictValue, out verdict);
            }

            switch (verdict)
            {
                case Verdict.Fail:
                    PaintVerdict(e, new SolidBrush(isSelected ? ControlPaint.LightLight(Color.Red) : Color.Red), new SolidBrush(Color.White));
                    break;
                case Verdict.Pass:
                    PaintVerdict(e, new SolidBrush(ControlPaint.LightLight(isSelected ? Color.ForestGreen : Color.Green)), new SolidBrush(Color.Black));
                    break;
                case Verdict.Measured:
                    PaintVerdict(e, new SolidBrush(isSelected ? ControlPaint.LightLight(Color.Gray) : Color.Gray), new SolidBrush(Color.White));
                    break;
            }
        }

        /// <summary>
        /// Takes ownership of both brushes and disposes them after drawing. The fill stops one
        /// pixel short of the right and bottom edges, and the text is centred horizontally one
        /// pixel below the top.
        /// </summary>
        private void PaintVerdict(OwnerDrawCellEventArgs e, SolidBrush backColor, SolidBrush foreColor)
        {
            var bounds = e.Bounds;
            var point = new Point(bounds.Left, bounds.Top);
            e.Graphics.FillRectangle(backColor, point.X, point.Y, bounds.Width - 1, bounds.Height - 1);
            SizeF textSize = e.Graphics.MeasureString(e.Text, grdOtdrOlmResultTable.Font);
            e.Graphics.DrawString(e.Text, Font, foreColor, new Point(point.X + (bounds.Width - (int)textSize.Width) / 2, point.Y + 1));
            backColor.Dispose();
            foreColor.Dispose();
        }

        /// <summary>
        /// Each visible column first gets the larger of its caption width and its widest cell, each
        /// plus 20. The width left over is then split evenly, and the division remainder goes to
        /// the first visible column. Example: 103 spare pixels and 4 columns give 25 each, plus 3
        /// more on the first. With 3 spare pixels and 4 columns the share is 0, so all 3 go to the
        /// first column.
        /// </summary>
        private void ResizeColumn()
        {
            int visibleColumnsCount = grdOtdrOlmResultTable.Cols.Cast<Column>().Count(c => c.Visible);
            int remainingWidth = grdOtdrOlmResultTable.HasVerticalScrollbar() ? grdOtdrOlmResultTable.Width - 21 : grdOtdrOlmResultTable.Width - 4;

            foreach (Column col in grdOtdrOlmResultTable.Cols)
            {
                if (col.Visible)
                {
                    int columnWidth = TextRenderer.MeasureText(col.Caption, grdOtdrOlmResultTable.Font).Width + 20;
                    UpdateColumnWidthBasedOnData(col, ref columnWidth);
                    col.Width = columnWidth;
                    remainingWidth -= columnWidth;
                }
            }

            int extraWidthPerColumn = remainingWidth / visibleColumnsCount;
            int extraWidthRemainder = extraWidthPerColumn > 0 ? remainingWidth % visibleColumnsCount : remainingWidth;

            // Once the columns already fill or overflow the grid, widths stay at their content
            // size and a horizontal overflow is left as is.
            if (remainingWidth <= 0)
            {
                return;
            }

            foreach (Column column in grdOtdrOlmResultTable.Cols.Cast<Column>().Where(col => col.Visible))
            {
                column.Width += extraWidthPerColumn;

                if (extraWidthRemainder > 0)
                {
                    column.Width += extraWidthRemainder;
                    extraWidthRemainder = 0;
                }
            }
        }

        /// <summary>
        /// Widens columnWidth to the widest entry in the column, so it only ever grows. In image
        /// columns the data rows are measured by the width of the mapped icon. An unmapped value
        /// counts as 0, because ListDictionary returns null for a missing key. Header rows and all
        /// other columns are measured as text.
        /// </summary>
        private void UpdateColumnWidthBasedOnData(Column col, ref int columnWidth)
        {
            foreach (Row row in grdOtdrOlmResultTable.Rows)
            {
                int textWidth;

                if (row.Index > 1 && col.DataType == typeof(Image))
                {
                    var img = col.Style.ImageMap[row[col.Index]] as Image;
                    textWidth = img == null ? 0 : img.Width + 20;
                }
                else
                {
                    textWidth = TextRenderer.MeasureText(Convert.ToString(row[col.Index]), grdOtdrOlmResultTable.Font).Width + 20;
                }

                if (columnWidth < textWidth)
                {
                    columnWidth = textWidth;
                }
            }
        }

        /// <summary>
        /// The order matters: the columns must exist before rows are copied, and the DataView must
        /// be bound before the styles, merges and visibility can be applied to the generated grid
        /// columns.
        /// </summary>
        private void InitOtdrOlmTable(List<IMeasurement> measurements)
        {
            var resultDataTable = new ResultDataTable("OtdrOlmResultTable");
            CreateColumnHeader(measurements, resultDataTable);
            BuildOtdrOlmTable(measurements, resultDataTable);
            DataView dataView = resultDataTable.DefaultView;
            AppendBlankRow(resultDataTable, dataView);
            grdOtdrOlmResultTable.DataSource = dataView;
            CreateDataMap();
            ApplyStyles();
            ControlVisibility();
        }

        private void ApplyStyles()
        {
            // Only the two fixed header rows may merge, so data cells with equal values stay
            // separate.
            grdOtdrOlmResultTable.Rows[0].AllowMerging = grdOtdrOlmResultTable.Rows[1].AllowMerging = true;
            grdOtdrOlmResultTable.AllowMerging = AllowMergingEnum.FixedOnly;

            GridMergeDetails gridMergeDetails = GetGridMergeDetails();

            // Merges the columns of a grid based on the provided data and styles them.
            MergeCellsForWavelengths(gridMergeDetails.LossDetails, $"{Resources.Loss} (dB)");
            MergeCellsForWavelengths(gridMergeDetails.OrlDetails, $"{Resources.ORL} (dB)");

            if (gridMergeDetails.PowerDetails.StartColumn != -1)
            {
                MergeCellsForWavelengths(gridMergeDetails.PowerDetails, $"{Resources.Power} (dBm)");
            }
        }

        /// <summary>
        /// Walks every grid column to set its alignment and merging, and appends the distance unit
        /// to Length captions. It sorts Loss, ORL and Power columns into their groups by ordinal
        /// caption prefix. For any other column, both header rows get the caption so that the two
        /// cells merge into one tall header.
        /// </summary>
        private GridMergeDetails GetGridMergeDetails()
        {
            var gridMergeDetails = new GridMergeDetails();

            foreach (Column col in grdOtdrOlmResultTable.Cols)
            {
                col.TextAlign = col.Caption.Equals(Resources.Identifiers) ? TextAlignEnum.LeftCenter : TextAlignEnum.CenterCenter;
                col.AllowMerging = true;

                if (col.Caption.Contains(Resources.Length) && !col.Caption.Contains("VerdictLength"))
                {
                    col.Caption = $"{col.Caption} ({applicationSetting.DistanceUnit})";
                }

                if (col.Caption.StartsWith(Resources.Loss, StringComparison.Ordinal))
                {
                    GetMergeDetailsForColumns(gridMergeDetails.LossDetails, col, Resources.Loss);
                }
                else if (col.Caption.StartsWith(Resources.ORL, StringComparison.Ordinal))
                {
                    GetMergeDetailsForColumns(gridMergeDetails.OrlDetails, col, Resources.ORL);
                }
                else if (col.Caption.StartsWith(Resources.Power, StringComparison.Ordinal))
                {
                    GetMergeDetailsForColumns(gridMergeDetails.PowerDetails, col, Resources.Power);
                }
                else
                {
                    CellRange cellRange = grdOtdrOlmResultTable.GetCellRange(0, col.Index, 1, col.Index);
                    cellRange.Data = col.Caption;
                }
            }

            return gridMergeDetails;
        }

        /// <summary>
        /// Records the first and last grid index of a group and its wavelength label, which is the
        /// caption with the group word removed and trimmed. This assumes the group's columns are
        /// adjacent, as CreateColumnHeader arranges them.
        /// </summary>
        private void GetMergeDetailsForColumns(MergeColumnDetails mergeColumnDetails, Column col, string columnType)
        {
            if (mergeColumnDetails.StartColumn == -1)
            {
                mergeColumnDetails.StartColumn = col.Index;
            }

            mergeColumnDetails.EndColumn = col.Index;
            mergeColumnDetails.Wavelengths.Add(col.Caption.Replace(columnType, string.Empty).Trim());
        }

        /// <summary>
        /// Writes the group header across row 0 of the whole range so that it merges horizontally.
        /// Then it writes each column's wavelength into row 1, using the wavelength whose position
        /// in the list matches the column's offset from StartColumn.
        /// </summary>
        private void MergeCellsForWavelengths(MergeColumnDetails mergeColumnDetails, string header)
        {
            CellRange cellRange = grdOtdrOlmResultTable.GetCellRange(0, mergeColumnDetails.StartColumn, 0, mergeColumnDetails.EndColumn);
            cellRange.Data = header;

            for (int col = mergeColumnDetails.StartColumn; col <= mergeColumnDetails.EndColumn; col++)
            {
                cellRange = grdOtdrOlmResultTable.GetCellRange(1, col);
                cellRange.Data = mergeColumnDetails.Wavelengths[col - mergeColumnDetails.StartColumn];
                cellRange.Style = GetHeaderStyle(grdOtdrOlmResultTable);
            }
        }

        /// <summary>
        /// The bold, centred, word-wrapped "HeaderStyle" is created once per grid and then reused
        /// on later calls.
        /// </summary>
        private static CellStyle GetHeaderStyle(C1FlexGrid grid)
        {
            CellStyle style;

            if (grid.Styles.Contains("HeaderStyle"))
            {
                style = grid.Styles["HeaderStyle"];
            }
            else
            {
                style = grid.Styles.Add("HeaderStyle");
                style.WordWrap = true;
                style.TextAlign = TextAlignEnum.CenterCenter;
                var font = new Font(grid.Font, FontStyle.Bold);
                style.Font = font;
            }

            return style;
        }

        /// <summary>
        /// Does nothing when there is no Status column. Otherwise the status strings are shown as
        /// icons only. A value that has no entry in the map has no image to show.
        /// </summary>
        private void CreateDataMap()
        {
            if (!grdOtdrOlmResultTable.Cols.Contains(Resources.Status))
            {
                return;
            }

            var imageMap = new ListDictionary
                           {
                               { Resources.StatusFail, ControlResources.Fail1 },
                               { Resources.StatusPass, ControlResources.Success },
                               { Resources.Warning, ControlResources.Warning1 }
                           };

            grdOtdrOlmResultTable.Cols[Resources.Status].DataType = typeof(Image);
            grdOtdrOlmResultTable.Cols[Resources.Status].Style.ImageMap = imageMap;
            grdOtdrOlmResultTable.Cols[Resources.Status].Style.Display = DisplayEnum.ImageOnly;
        }

        /// <summary>
        /// Hides the verdict columns but keeps them in the data, because DrawVerdict still reads
        /// them by name.
        /// </summary>
        private void ControlVisibility()
        {
            foreach (Column col in grdOtdrOlmResultTable.Cols.Cast<Column>().Where(col => col.Caption.Contains("Verdict")))
            {
                grdOtdrOlmResultTable.Cols[col.Caption].Visible = false;
            }
        }

        /// <summary>
        /// When the table holds zero or one row, a blank row is appended and no sort is applied.
        /// With two or more rows, the view is sorted by the second column.
        /// </summary>
        private static void AppendBlankRow(ResultDataTable resultDataTable, DataView oltsTableDataView)
        {
            if (resultDataTable.Rows.Count <= 1)
            {
                DataRow emptyRow = resultDataTable.NewRow();
                resultDataTable.Rows.InsertAt(emptyRow, resultDataTable.Rows.Count);
            }
            else
            {
                oltsTableDataView.Sort = resultDataTable.Columns[1].ColumnName;
            }
        }

        /// <summary>
        /// Copies every row of every measurement into the combined table. Empty strings are skipped
        /// so that those cells stay DBNull. Every column name used here already exists, because
        /// CreateColumnHeader adds the union of the same tables' columns.
        /// </summary>
        private static void BuildOtdrOlmTable(List<IMeasurement> measurements, ResultDataTable tempResultDataTable)
        {
            foreach (IMeasurement measurement in measurements)
            {
                DataTable data = measurement.MeasurementResultData["OtdrOlmResultTable"];

                foreach (DataRow dataRow in data.Rows)
                {
                    DataRow row = tempResultDataTable.NewRow();

                    foreach (DataColumn col in data.Columns)
                    {
                        string columnData = dataRow[col.ColumnName].ToString();

                        if (!string.IsNullOrEmpty(columnData))
                        {
                            row[col.ColumnName] = columnData;
                        }
                    }

                    tempResultDataTable.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Adds each distinct column name across all measurements, keeping the order in which they
        /// are first seen. It then moves the Loss, ORL and Power columns, together with their
        /// verdict columns, so that they follow one another from ordinal 3 onward. Each group is
        /// sorted and placed in dictionary order: Loss, then ORL, then Power.
        /// </summary>
        private static void CreateColumnHeader(List<IMeasurement> measurements, ResultDataTable tempResultDataTable)
        {
            var columnDictionary = new Dictionary<string, List<string>>
                                   {
                                       { Resources.Loss, new List<string>() },
                                       { Resources.ORL, new List<string>() },
                                       { Resources.Power, new List<string>() }
                                   };

            // Each measurement's result table must be a ResultDataTable, or the cast throws.
            foreach (DataColumn col in measurements.SelectMany(measurement => ((ResultDataTable)measurement.MeasurementResultData["OtdrOlmResultTable"]).Columns.Cast<DataColumn>()))
            {
                ParseColumn(col.ColumnName, Resources.Loss, "VerdictLoss", columnDictionary);
                ParseColumn(col.ColumnName, Resources.ORL, "VerdictORL", columnDictionary);
                ParseColumn(col.ColumnName, Resources.Power, "VerdictPower", columnDictionary);

                if (!tempResultDataTable.Columns.Contains(col.ColumnName))
                {
                    tempResultDataTable.Columns.Add(col.ColumnName);
                }
            }

            int position = 0;

            foreach (KeyValuePair<string, List<string>> item in columnDictionary)
            {
                item.Value.Sort();

                foreach (string val in item.Value)
                {
                    position++;
                    tempResultDataTable.Columns[val].SetOrdinal(2 + position);
                }
            }
        }

        /// <summary>
        /// Files a name under a group if it contains the group word or its verdict word. A name can
        /// therefore land in more than one group, but the same name is never added twice to one
        /// group.
        /// </summary>
        private static void ParseColumn(string columnName, string columnType, string verdictColumnType, Dictionary<string, List<string>> columnDictionary)
        {
            if (!columnName.Contains(columnType) && !columnName.Contains(verdictColumnType))
            {
                return;
            }

            if (!columnDictionary[columnType].Contains(columnName))
            {
                columnDictionary[columnType].Add(columnName);
            }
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
        /// Sets up two fixed header rows and no fixed columns, with owner drawing enabled.
        /// Selection works by whole row, and editing, sorting, dragging and resizing are all turned
        /// off.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            grdOtdrOlmResultTable = new ExtendedGrid();
            grdOtdrOlmResultTable.Name = "Otdr Olm Grid";
            grdOtdrOlmResultTable.Rows.DefaultSize = 17;
            grdOtdrOlmResultTable.Location = new Point(21, 40);
            grdOtdrOlmResultTable.Dock = DockStyle.Fill;
            grdOtdrOlmResultTable.ShowCellLabels = true;
            grdOtdrOlmResultTable.AutoGenerateColumns = true;
            grdOtdrOlmResultTable.ShowSort = false;
           grdOtdrOlmResultTable.Parent = this;
            grdOtdrOlmResultTable.DrawMode = DrawModeEnum.OwnerDraw;
            grdOtdrOlmResultTable.FocusRect = FocusRectEnum.None;
            grdOtdrOlmResultTable.OwnerDrawCell += grdOtdrOlmResultTable_OwnerDrawCell;
            grdOtdrOlmResultTable.ExtendLastCol = false;
            grdOtdrOlmResultTable.AllowDragging = AllowDraggingEnum.None;
            grdOtdrOlmResultTable.AllowResizing = AllowResizingEnum.None;
            grdOtdrOlmResultTable.AllowSorting = AllowSortingEnum.None;
            grdOtdrOlmResultTable.SelectionMode = SelectionModeEnum.Row;
            grdOtdrOlmResultTable.Cols.Fixed = 0;
            grdOtdrOlmResultTable.AllowEditing = false;
            grdOtdrOlmResultTable.Rows.Count = 2;
            grdOtdrOlmResultTable.Rows.Fixed = 2;
            grdOtdrOlmResultTable.Rows[0].Height = 37;
            grdOtdrOlmResultTable.Rows[0].TextAlign = TextAlignEnum.CenterCenter;
            grdOtdrOlmResultTable.Rows[0].StyleDisplay.Font = new Font(grdOtdrOlmResultTable.Font, FontStyle.Bold);
            grdOtdrOlmResultTable.Width = 500;
            grdOtdrOlmResultTable.Styles.Highlight.BackColor = Color.FromArgb(0, 167, 237);
            Controls.Add(grdOtdrOlmResultTable);
            ResumeLayout(false);
            PerformLayout();
        }
    }

    internal sealed class GridMergeDetails
    {
        /// <summary>
        /// Holds separate column ranges for the three merged header groups.
        /// </summary>
        public MergeColumnDetails LossDetails { get; } = new MergeColumnDetails();

        public MergeColumnDetails OrlDetails { get; } = new MergeColumnDetails();

        public MergeColumnDetails PowerDetails { get; } = new MergeColumnDetails();
    }

    internal sealed class MergeColumnDetails
    {
        /// <summary>
        /// Stays -1 until a column of the group is found. ApplyStyles relies on this value to skip
        /// the Power group when no Power column exists.
        /// </summary>
        public int StartColumn { get; set; } = -1;

        public int EndColumn { get; set; } = -1;

        public List<string> Wavelengths { get; } = new List<string>();
    }
}
