/*
 * Merges the OFM result tables of several measurements into one DataTable and shows it in an
 * owner-drawn C1FlexGrid with two fixed header rows. The constructor and UpdateTabPage both run
 * InitOfmTable, which gathers and orders the columns by group, copies the rows, either appends a
 * blank row or sorts, binds the view, and then styles the grid by caption. Verdict columns stay in
 * the data but are hidden, and the owner-draw handler reads them to colour the matching value
 * cells. Column widths are fitted to content and the spare grid width is shared out whenever the
 * grid changes size.
 */
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OfmPlug.Properties;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FRR = Ralsanex.FastReporter.Common.Properties.Resources;
using FRUR = Ralsanex.FastReporter.Common.UI.Controls.Properties.Resources;

namespace Ralsanex.FastReporter.OfmPlug.TabPages
{
    /// <summary>
    /// OfmResultTable displays OFM results in a tabular format
    /// </summary>
    internal sealed class OfmResultTable : TabPage, ITabPage
    {
        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Grid with two fixed header rows; cells past row 1 are painted by
        /// GrdOfmResultTable_OwnerDrawCell.
        /// </summary>
        private ExtendedGrid grdOfmResultTable;

        /// <summary>
        /// Intialize the OfmResultTable
        /// </summary>
        /// <param name="measurements">List of measurements</param>
        internal OfmResultTable(List<IMeasurement> measurements)
        {
            // Must run first, because the grid is created here and every following line uses it.
            this.InitializeComponent();
            this.Text     = Resources.OFMTable;
            this.Name     = "TablePage";
            // Every later size change of the grid recomputes the column widths through
            // ResizeColumn.
            this.grdOfmResultTable.SizeChanged  += this.GrdOfmResultTable_SizeChanged;
            // Gives the grid a BindingContext of its own for the DataView bound in InitOfmTable.
            this.grdOfmResultTable.BindingContext = new BindingContext();
            this.InitOfmTable(measurements);
        }

        /// <summary>
        /// Fixed identifier exposed through ITabPage.
        /// </summary>
        public string TabPageId
        {
            get;
        } = "OfmResultTable";

        /// <summary>
        /// Fixed position value 3 exposed through ITabPage.
        /// </summary>
        public int TabPagePosition
        {
            get;
        } = 0x3;

        /// <summary>
        /// Gets or sets whether the tab page needs to be updated
        /// </summary>
        public bool IsUpdateRequired
        {
            // UpdateTabPage clears this after a rebuild; nothing in this class sets it to true.
            get;
            set;
        }

        private void GrdOfmResultTable_SizeChanged(object sender, EventArgs e)
        {
            this.ResizeColumn();
        }

        /// <summary>
        /// Resizes columns in OfmResultTable
        /// </summary>
        private void ResizeColumn()
        {
            // The number of visible columns is the divisor used to share out the spare width
            // below.
            int visibleColumns = this.grdOfmResultTable.Cols.Cast<C1.Win.C1FlexGrid.Column>().Count<C1.Win.C1FlexGrid.Column>(c => c.Visible);
            // Width kept free at the right edge: 21 px when a vertical scroll bar shows, otherwise
            // 4 px.
            int scrollBarWidth = this.grdOfmResultTable.HasVerticalScrollbar() ? 0x15 : 4;
            // Starts as the usable width; each visible column's content width is subtracted,
            // leaving the spare width.
            int fixedColumnWidth = this.grdOfmResultTable.Width - scrollBarWidth;
            foreach (C1.Win.C1FlexGrid.Column column in this.grdOfmResultTable.Cols)
            {
                if (column.Visible)
                {
                    // A column is at least as wide as its caption plus 20 px of padding.
                    int columnWidth = TextRenderer.MeasureText(column.Caption, this.grdOfmResultTable.Font).Width + 20;
                    // Includes the two fixed header rows, so header text also widens the column.
                    foreach(C1.Win.C1FlexGrid.Row row in this.grdOfmResultTable.Rows)
                    {
                        int cellWidth;
                        // In image columns the data rows (index above 1) are measured by the image
                        // the ImageMap gives for the cell value; a value with no mapped image
                        // counts as 0 px.
                        if (row.Index > 1 && column.DataType == typeof(Image))
                        {
                            Image imageCell = column.Style.ImageMap[row[column.Index]] as Image;
                            cellWidth = imageCell == null ? 0 : imageCell.Width + 20;
                        }
                        else
                        {
                            // Any other cell is measured as text with the grid font plus 20 px; a
                            // null value converts to an empty string.
                            cellWidth = TextRenderer.MeasureText(Convert.ToString(row[column.Index]), this.grdOfmResultTable.Font).Width + 20;
                        }
                        if (columnWidth < cellWidth)
                        {
                            columnWidth = cellWidth;
                        }
                    }
                    // The content width is the widest of the caption and all cells in that column.
                    column.Width = columnWidth;
                    fixedColumnWidth -= columnWidth;
                }
            }
            // Worked case: a 1000 px grid with a scroll bar leaves 979 px; three columns of 300 px
            // leave 79 px spare, so each column gains 26 px and the first also gets the remainder
            // of 1.
            int perColumnResizeWidth = fixedColumnWidth / visibleColumns;
            // The remainder of the split goes to the first visible column only, so the widths add
            // up to the whole grid. With 1000 px and 3 columns the remainder is 1000 % 3 = 1.
            // When the share is zero or less, the whole figure is kept as the residue instead.
            int columnResidueWidth = (perColumnResizeWidth > 0) ? (fixedColumnWidth % visibleColumns) : fixedColumnWidth;
            // With no spare width the columns keep their content widths and nothing is added.
            if (fixedColumnWidth > 0)
            {
                foreach (C1.Win.C1FlexGrid.Column column in this.grdOfmResultTable.Cols.Cast<C1.Win.C1FlexGrid.Column>().Where<C1.Win.C1FlexGrid.Column>(col => col.Visible))
                {
                    column.Width += perColumnResizeWidth;
                    // The residue is added once, to the first visible column, then cleared.
                    if (columnResidueWidth > 0)
                    {
                        column.Width += columnResidueWidth;
                        columnResidueWidth = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Initialize the OfmResultTable
        /// </summary>
        /// <param name="measurements">List of measurements</param>
        private void InitOfmTable(List<IMeasurement> measurements)
        {
            // A fresh table is built on every call, so rebuilding replaces all earlier rows and
            // columns.
            ResultDataTable tempResultDataTable1 = new ResultDataTable("OfmResultTable");
            // Columns must exist before BuildOfmTable, which writes values by column name.
            CreateColumnHeader(measurements, tempResultDataTable1);
            this.BuildOfmTable(measurements, tempResultDataTable1);
            // The table's default view is bound, so that AppendBlankRow can set a sort on it.
            DataView defaultView = ((DataTable)tempResultDataTable1).DefaultView;
            // Runs after the rows are copied, because it tests the row count and the identifier
            // values.
            AppendBlankRow(tempResultDataTable1, defaultView);
            // With AutoGenerateColumns on, binding creates the grid columns; the three styling
            // calls after it find those columns by caption, so they must follow the binding.
            this.grdOfmResultTable.DataSource = defaultView;
            this.CreateDataMap();
            this.ApplyStyle();
            this.ControlVisibility();
        }

        /// <summary>
        /// Append blank row in OfmTable if required
        /// </summary>
        /// <param name="resultDataTable">Readonly result data table </param>
        /// <param name="oltsTableDataView">OfmTableDataView</param>
        private static void AppendBlankRow(ResultDataTable resultDataTable, DataView oltsTableDataView)
        {
            // ISNULL maps a null identifier to 'A', so a row with no identifier, or with the
            // literal identifier 'A', makes this return without a blank row or sort.
            if (((DataTable)resultDataTable).Select($"ISNULL([{FRR.Identifiers}],'A')='A'").Length != 0)
            {
                return;
            }
            // With zero or one row an empty row is appended at the end; with more rows the view is
            // sorted instead.
            if (((DataTable)resultDataTable).Rows.Count <= 1)
            {
                DataRow row = ((DataTable)resultDataTable).NewRow();
                ((DataTable)resultDataTable).Rows.InsertAt(row, ((DataTable)resultDataTable).Rows.Count);
            }
            else
            {
                // Sorts by whatever column sits at ordinal 1 after CreateColumnHeader has moved
                // the grouped columns.
                oltsTableDataView.Sort = resultDataTable.Columns[1].ColumnName;
            }
        }

        /// <summary>
        /// Create column header for measurements
        /// </summary>
        /// <param name="measurements">List of measurements</param>
        /// <param name="tempResultDataTable1">ResultDataTable</param>
        private static void CreateColumnHeader(List<IMeasurement> measurements, ResultDataTable tempResultDataTable1)
        {
            // Five groups whose columns are placed in the order the dictionary enumerates them;
            // the "@" key gathers any column name containing that character.
            Dictionary<string, List<string>> dictionary = new Dictionary<string, List<string>>
            {
                { FRR.Loss, new List<string>() },
                { FRR.ORL, new List<string>() },
                { "@", new List<string>() },
                { FRR.DemarcationLossTable, new List<string>() },
                { FRR.Power, new List<string>() }
            };
            foreach (IMeasurement measurement in measurements)
            {
                // Reads each measurement's own table stored under the same "OfmResultTable" key.
                foreach (DataColumn column in ((ResultDataTable)(object)measurement.MeasurementResultData["OfmResultTable"]).Columns)
                {
                    // The first three tests form an else-if chain, so a name lands in at most one
                    // of the "@", demarcation and loss groups, tested in that order.
                    if (column.ColumnName.Contains("@"))
                    {
                        if (!dictionary["@"].Contains(column.ColumnName))
                        {
                            dictionary["@"].Add(column.ColumnName);
                        }
                    }
                    else if (column.ColumnName.Contains(FRR.DemarcationLossTable))
                    {
                        if (!dictionary[FRR.DemarcationLossTable].Contains(column.ColumnName))
                        {
                            dictionary[FRR.DemarcationLossTable].Add(column.ColumnName);
                        }
                    }
                    else if (column.ColumnName.Contains(FRR.Loss) || column.ColumnName.Contains("VerdictLoss"))
                    {
                        if (!dictionary[FRR.Loss].Contains(column.ColumnName))
                        {
                            dictionary[FRR.Loss].Add(column.ColumnName);
                        }
                    }
                    // The ORL and power tests are separate ifs, so a name already filed above can
                    // also be filed here; it is then moved twice, and the later move decides its
                    // place.
                    if (column.ColumnName.Contains(FRR.ORL) || column.ColumnName.Contains("VerdictORL"))
                    {
                        if (!dictionary[FRR.ORL].Contains(column.ColumnName))
                        {
                            dictionary[FRR.ORL].Add(column.ColumnName);
                        }
                    }
                    if (column.ColumnName.Contains(FRR.Power) || column.ColumnName.Contains("VerdictPower"))
                    {
                        if (!dictionary[FRR.Power].Contains(column.ColumnName))
                        {
                            dictionary[FRR.Power].Add(column.ColumnName);
                        }
                    }
                    // The merged table holds the union of all measurements' column names; a name
                    // seen again is not added twice.
                    if (!tempResultDataTable1.Columns.Contains(column.ColumnName))
                    {
                        tempResultDataTable1.Columns.Add(column.ColumnName);
                    }
                }
            }
            int colOrder = 0;
            foreach (KeyValuePair<string, List<string>> category in dictionary)
            {
                // Each group is sorted by name before placement, e.g. "Loss 1310" ahead of "Loss
                // 1550".
                category.Value.Sort();
                foreach (string header in category.Value)
                {
                    colOrder++;
                    // Grouped columns are moved in turn to ordinal 2 plus a running count; with
                    // two loss and one ORL column they are moved to 3, 4 and then 5.
                    tempResultDataTable1.Columns[header].SetOrdinal(2 + colOrder);
                }
            }
        }

        /// <summary>
        /// Build OfmResultTable table in DataSource
        /// </summary>
        /// <param name="measurements">List of Measurements</param>
        /// <param name="tempResultDataTable1">ResultDataTable</param>
        private void BuildOfmTable(List<IMeasurement> measurements, ResultDataTable tempResultDataTable1)
        {
            foreach (IMeasurement measurement in measurements)
            {
                // Each source row becomes one new row in the merged table, measurement by
                // measurement.
                foreach (DataRow row in (InternalDataCollectionBase)measurement.MeasurementResultData["OfmResultTable"].Rows)
                {
                    DataRow newRow = ((DataTable)tempResultDataTable1).NewRow();
                    // Only non-empty values are copied, as strings; other cells stay DBNull. Each
                    // name exists in the target, since CreateColumnHeader added it from the same
                    // measurements.
                    foreach (DataColumn column in measurement.MeasurementResultData["OfmResultTable"].Columns.Cast<DataColumn>().Where<DataColumn>(col => row[col.ColumnName].ToString() != string.Empty))
                    {
                        newRow[column.ColumnName] = row[column.ColumnName].ToString();
                    }
                    ((DataTable)tempResultDataTable1).Rows.Add(newRow);
                }
            }
        }

        /// <summary>
        /// Maps status values to images in the status column
        /// </summary>
        private void CreateDataMap()
        {
            // Keys are the status texts and the strings "0" to "5" in half steps; lookups compare
            // whole strings, so a value such as "1.0" finds no image.
            ListDictionary imageMap = new ListDictionary
            {
                { FRR.StatusFail, FRUR.Fail1 },
                { FRR.StatusPass, FRUR.Success },
                { FRR.Warning, FRUR.Warning1 },
                { "0", FRUR.Zero },
                { "0.5", FRUR.half },
                { "1", FRUR.One },
                { "1.5", FRUR.OneHalf },
                { "2", FRUR.Two },
                { "2.5", FRUR.TwoAndHalf },
                { "3", FRUR.Three },
                { "3.5", FRUR.ThreeAndHalf },
                { "4", FRUR.Four },
                { "4.5", FRUR.FourAndHalf },
                { "5", FRUR.Five }
            };
            string statusCaption = FRR.Status;
            // Without a status column no image map is set and the column widths are measured from
            // text only.
            if (this.grdOfmResultTable.Cols.Contains(statusCaption))
            {
                // Marking the column as Image also makes ResizeColumn measure its data rows by
                // image width.
                this.grdOfmResultTable.Cols[statusCaption].DataType = typeof(Image);
                this.grdOfmResultTable.Cols[statusCaption].Style.ImageMap = imageMap;
                this.grdOfmResultTable.Cols[statusCaption].Style.Display = DisplayEnum.ImageOnly;
                // This runs only when the status column exists.
                this.grdOfmResultTable.Cols[statusCaption].AllowResizing = true;
            }
        }

        /// <summary>
        /// Hides the verdict columns
        /// </summary>
        private void ControlVisibility()
        {
            // Hides every column whose caption contains "Verdict"; the values stay in the grid for
            // DrawVerdict to read.
            foreach (C1.Win.C1FlexGrid.Column column in this.grdOfmResultTable.Cols.Cast<C1.Win.C1FlexGrid.Column>().Where<C1.Win.C1FlexGrid.Column>(col => col.Caption.Contains("Verdict")))
            {
                this.grdOfmResultTable.Cols[column.Caption].Visible = false;
            }
        }

        /// <summary>
        /// Applies alignment and merged wavelength headers to the OfmResultTable
        /// </summary>
        private void ApplyStyle()
        {
            // Both header rows may merge, and FixedOnly restricts merging to the fixed cells, so
            // data rows never merge.
            this.grdOfmResultTable.Rows[0].AllowMerging = this.grdOfmResultTable.Rows[1].AllowMerging = true;
            this.grdOfmResultTable.AllowMerging = AllowMergingEnum.FixedOnly;
            int lossStartColumn = -1;
            int lossEndColumn = -1;
            List<string> lossWavelengths = new List<string>();
            int orlStartColumn = -1;
            int orlEndColumn = -1;
            List<string> orlWavelengths = new List<string>();
            int demarcationStartColumn = -1;
            int demarcationEndColumn = -1;
            List<string> demarcationWavelengths = new List<string>();
            int powerStartColumn = -1;
            int powerEndColumn = -1;
            List<string> powerWavelengths = new List<string>();
            foreach (C1.Win.C1FlexGrid.Column column in this.grdOfmResultTable.Cols)
            {
                // The identifier column is left-aligned and every other column centred.
                column.TextAlign = column.Caption.Equals(FRR.Identifiers) ? TextAlignEnum.LeftCenter : TextAlignEnum.CenterCenter;
                column.AllowMerging = true;
                // Length columns get the distance unit appended, e.g. "Length" becomes "Length
                // (unit)"; the first word stays "Length", which the owner-draw handler relies on.
                if (column.Caption.Contains(FRR.Length) && !column.Caption.Contains("VerdictLength"))
                {
                    IApplicationSetting applicationSetting = ServiceRepository.ApplicationSetting;
                    column.Caption = string.Format("{0} ({1})", column.Caption, applicationSetting.DistanceUnit);
                }
                // Each group records its first and last column index; the range assumes the
                // group's columns are adjacent, as CreateColumnHeader places them.
                if (column.Caption.StartsWith(FRR.Loss, StringComparison.Ordinal))
                {
                    if (lossStartColumn == -1)
                    {
                        lossStartColumn = column.Index;
                    }
                    lossEndColumn = column.Index;
                    // The wavelength is the caption without the group word, so a caption "Loss
                    // 1550" gives "1550" for row 1.
                    lossWavelengths.Add(column.Caption.Replace(FRR.Loss, string.Empty).Trim());
                }
                else if (column.Caption.StartsWith(FRR.ORL, StringComparison.Ordinal))
                {
                    if (orlStartColumn == -1)
                    {
                        orlStartColumn = column.Index;
                    }
                    orlEndColumn = column.Index;
                    // Same scheme as loss: the ORL word is removed and the rest becomes the row 1
                    // caption.
                    orlWavelengths.Add(column.Caption.Replace(FRR.ORL, string.Empty).Trim());
                }
                else if (column.Caption.StartsWith(FRR.DemarcationLossTable, StringComparison.Ordinal))
                {
                    if (demarcationStartColumn == -1)
                    {
                        demarcationStartColumn = column.Index;
                    }
                    demarcationEndColumn = column.Index;
                    // Same scheme again for demarcation loss columns.
                    demarcationWavelengths.Add(column.Caption.Replace(FRR.DemarcationLossTable, string.Empty).Trim());
                }
                else if (column.Caption.StartsWith(FRR.Power, StringComparison.Ordinal))
                {
                    if (powerStartColumn == -1)
                    {
                        powerStartColumn = column.Index;
                    }
                    powerEndColumn = column.Index;
                    // Power captions are split on spaces and rebuilt from the words after the
                    // first.
                    string[] captionParts = column.Caption.Split(' ');
                    // Power captions carry the wavelength in one to three words after the group
                    // word (the number, then a PON standard if any). The parts are rebuilt so
                    // they match the caption in row 1.
                    string wavelength = captionParts.Length > 3 ? captionParts[1] + " " + captionParts[2] + " " + captionParts[3] : captionParts.Length > 2 ? captionParts[1] + " " + captionParts[2] : captionParts[1];
                    // Added in column order, so list position matches the offset from
                    // powerStartColumn.
                    powerWavelengths.Add(wavelength);
                }
                else
                {
                    // An ungrouped column gets its caption in both header rows, so the two cells
                    // merge into one tall header.
                    CellRange headerRange = this.grdOfmResultTable.GetCellRange(0, column.Index, 1, column.Index);
                    headerRange.Data = column.Caption;
                }
            }
            if (lossStartColumn != -1)
            {
                // Loss group header with its unit; the wavelength list supplies the row 1 texts.
                this.MergeCellsForWavelengths(lossStartColumn, lossEndColumn, lossWavelengths, FRR.Loss + " (dB)");
            }
            if (orlStartColumn != -1)
            {
                this.MergeCellsForWavelengths(orlStartColumn, orlEndColumn, orlWavelengths, FRR.ORL + " (dB)");
            }
            if (demarcationStartColumn != -1)
            {
                this.MergeCellsForWavelengths(demarcationStartColumn, demarcationEndColumn, demarcationWavelengths, FRR.DemarcationLossTable + " (dB)");
            }
            if (powerStartColumn != -1)
            {
                // The power group uses dBm as its unit, unlike the other three groups.
                this.MergeCellsForWavelengths(powerStartColumn, powerEndColumn, powerWavelengths, FRR.Power + " (dBm)");
            }
        }

        /// <summary>
        /// Merges the header cells of a column group and writes the wavelengths below
        /// </summary>
        /// <param name="startColumn">First column of the group</param>
        /// <param name="endColumn">Last column of the group</param>
        /// <param name="wavelengths">Wavelength captions</param>
        /// <param name="header">Group header</param>
        private void MergeCellsForWavelengths(int startColumn, int endColumn, List<string> wavelengths, string header)
        {
            // The same header text is written across row 0 of the group's range, so those cells
            // merge into one spanning header.
            CellRange cellRange = this.grdOfmResultTable.GetCellRange(0, startColumn, 0, endColumn);
            cellRange.Data = header;
            for (int columnIndex = startColumn; columnIndex <= endColumn; columnIndex++)
            {
                // Row 1 gets one wavelength per column; the list index is the offset from the
                // first column, e.g. column 5 in a group starting at 3 takes item 2.
                cellRange = this.grdOfmResultTable.GetCellRange(1, columnIndex);
                cellRange.Data = wavelengths[columnIndex - startColumn];
                cellRange.Style = GetHeaderStyle(this.grdOfmResultTable);
            }
        }

        /// <summary>
        /// Gets or creates the header style of the grid
        /// </summary>
        /// <param name="grid">Grid</param>
        /// <returns>Header cell style</returns>
        private static CellStyle GetHeaderStyle(C1FlexGrid grid)
        {
            CellStyle headerStyle;
            // The style is created once per grid and reused on later calls.
            if (grid.Styles.Contains("HeaderStyle"))
            {
                headerStyle = grid.Styles["HeaderStyle"];
            }
            else
            {
                headerStyle = grid.Styles.Add("HeaderStyle");
                headerStyle.WordWrap = true;
                headerStyle.TextAlign = TextAlignEnum.CenterCenter;
                // Bold version of the grid font for the wavelength captions.
                Font headerFont = new Font(grid.Font, FontStyle.Bold);
                headerStyle.Font = headerFont;
            }
            return headerStyle;
        }

        private void GrdOfmResultTable_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // The two header rows are left to the grid's default drawing.
            if (e.Row <= 1)
            {
                return;
            }
            // The cell is drawn in full first, so any cell that gets no verdict colour still looks
            // normal.
            e.DrawCell(DrawCellFlags.All);
            bool isSelected = this.grdOfmResultTable.IsCellSelected(e.Row, e.Col);
            string caption = this.grdOfmResultTable.Cols[e.Col].Caption;
            string[] captionParts = caption.Split(' ');
            // Status, identifier, a bare power caption and verdict columns are never coloured.
            if (caption.Equals(FRR.Status) || caption.Equals(FRR.Identifiers) || caption.Equals(FRR.Power) || caption.Equals("VerdictLength") || caption.Equals("Verdict") || caption.Contains("Verdict"))
            {
                return;
            }
            // Length cells are coloured by the single VerdictLength column.
            if (captionParts[0].Contains(FRR.Length) && !captionParts[0].Contains("VerdictLength"))
            {
                this.DrawVerdict(e, isSelected, "VerdictLength");
                return;
            }
            if (captionParts[0].Contains(FRR.Loss))
            {
                string wavelength;
                // The verdict column name is built from the caption's second and third words; with
                // fewer words the row 1 header text is used, e.g. "1550" gives "VerdictLoss1550".
                if (captionParts.Length > 2)
                {
                    wavelength = captionParts[1] + " " + captionParts[2];
                }
                else
                {
                    // Row 1 holds the wavelength written by MergeCellsForWavelengths.
                    wavelength = this.grdOfmResultTable.Rows[1][e.Col].ToString();
                }
                this.DrawVerdict(e, isSelected, "VerdictLoss" + wavelength);
                return;
            }
            if (captionParts[0].Contains(FRR.ORL))
            {
                string wavelength;
                if (captionParts.Length > 2)
                {
                    wavelength = captionParts[1] + " " + captionParts[2];
                }
                else
                {
                    // Same fallback to the row 1 wavelength as for loss.
                    wavelength = this.grdOfmResultTable.Rows[1][e.Col].ToString();
                }
                this.DrawVerdict(e, isSelected, "VerdictORL" + wavelength);
                return;
            }
            if (captionParts[0].Contains(FRR.Power))
            {
                string wavelength;
                // Up to three words after "Power" make the wavelength, matching what ApplyStyle
                // wrote in row 1.
                if (captionParts.Length > 3)
                {
                    wavelength = captionParts[1] + " " + captionParts[2] + " " + captionParts[3];
                }
                else if (captionParts.Length > 2)
                {
                    wavelength = captionParts[1] + " " + captionParts[2];
                }
                else
                {
                    wavelength = this.grdOfmResultTable.Rows[1][e.Col].ToString();
                }
                this.DrawVerdict(e, isSelected, "VerdictPower" + wavelength);
                return;
            }
            if (captionParts[0].Contains(FRR.Demarcation))
            {
                string wavelength;
                // Demarcation captions skip their second word and take the third and fourth.
                if (captionParts.Length > 3)
                {
                    wavelength = captionParts[2] + " " + captionParts[3];
                }
                else
                {
                    wavelength = this.grdOfmResultTable.Rows[1][e.Col].ToString();
                }
                // Wavelengths beginning with "@" get no verdict colour.
                if (!wavelength.StartsWith("@", StringComparison.Ordinal))
                {
                    this.DrawVerdict(e, isSelected, "VerdictDemarcation" + wavelength);
                }
            }
        }

        /// <summary>
        /// Draws a cell in the colour of its verdict
        /// </summary>
        /// <param name="e">Owner draw arguments</param>
        /// <param name="isSelected">Whether the cell is selected</param>
        /// <param name="columnName">Name of the verdict column</param>
        private void DrawVerdict(OwnerDrawCellEventArgs e, bool isSelected, string columnName)
        {
            // Stays Unknown when the text is empty; a failed parse sets the enum's default value
            // instead.
            Verdict verdict = Verdict.Unknown;
            // Reads the hidden verdict cell of the same row by column name.
            string verdictText = this.grdOfmResultTable[this.grdOfmResultTable.Rows[e.Row].Index, columnName].ToString();
            if (!string.IsNullOrEmpty(verdictText))
            {
                Enum.TryParse<Verdict>(verdictText, out verdict);
            }
            // Only Fail, Pass and Undetermined repaint the cell; any other value keeps the default
            // drawing.
            switch (verdict)
            {
                case Verdict.Fail:
                    // Selected failing cells are shown in a lighter red.
                    this.PaintVerdict(e, new SolidBrush(isSelected ? ControlPaint.LightLight(Color.Red) : Color.Red), new SolidBrush(Color.White));
                    break;
                case Verdict.Pass:
                    // Pass is always a light green with black text, slightly different when
                    // selected.
                    this.PaintVerdict(e, new SolidBrush(ControlPaint.LightLight(isSelected ? Color.ForestGreen : Color.Green)), new SolidBrush(Color.Black));
                    break;
                case Verdict.Undetermined:
                    // Undetermined is gray, lighter with black text when selected.
                    this.PaintVerdict(e, new SolidBrush(isSelected ? ControlPaint.LightLight(Color.Gray) : Color.Gray), new SolidBrush(isSelected ? Color.Black : Color.White));
                    break;
            }
        }

        /// <summary>
        /// Paints the cell background and centres its text
        /// </summary>
        /// <param name="e">Owner draw arguments</param>
        /// <param name="backColor">Background brush</param>
        /// <param name="foreColor">Text brush</param>
        private void PaintVerdict(OwnerDrawCellEventArgs e, SolidBrush backColor, SolidBrush foreColor)
        {
            Rectangle bounds = e.Bounds;
            Point origin = new Point(bounds.Left, bounds.Top);
            // Fills one pixel short of the bounds, so the right and bottom grid lines stay
            // visible.
            e.Graphics.FillRectangle(backColor, origin.X, origin.Y, bounds.Width - 1, bounds.Height - 1);
            SizeF textSize = e.Graphics.MeasureString(e.Text, this.grdOfmResultTable.Font);
            // Centred horizontally by a width measured with the grid font; the text is drawn with
            // the page's Font, 1 px below the top.
            e.Graphics.DrawString(e.Text, this.Font, foreColor, new Point(origin.X + (bounds.Width - (int)textSize.Width) / 2, origin.Y + 1));
            // The brushes come from DrawVerdict and are disposed here, so callers must not reuse
            // them.
            backColor.Dispose();
            foreColor.Dispose();
        }

        /// <summary>
        /// Updates the OfmResultTable with the given measurements
        /// </summary>
        /// <param name="measurements">List of measurements</param>
        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            // An empty list changes nothing, not even IsUpdateRequired.
            if (measurements.Count <= 0)
            {
                return;
            }
            // Repaints any invalid areas of the page before the table is rebuilt.
            this.Update();
            this.InitOfmTable(measurements);
            // Widths are recomputed explicitly, because a rebuild does not change the grid size
            // and so does not raise SizeChanged.
            this.ResizeColumn();
            this.IsUpdateRequired = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid: two fixed header rows, no fixed columns, columns generated from the
        /// data, owner drawing hooked up, and no editing, sorting, dragging or user resizing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.grdOfmResultTable = new ExtendedGrid();
            this.grdOfmResultTable.Name = "Ofm Grid";
            this.grdOfmResultTable.Rows.DefaultSize = 17;
            this.grdOfmResultTable.Location = new Point(21, 40);
            this.grdOfmResultTable.Dock = DockStyle.Fill;
            this.grdOfmResultTable.ShowCellLabels = true;
            this.grdOfmResultTable.AutoGenerateColumns = true;
            this.grdOfmResultTable.ShowSort = false;
            this.grdOfmResultTable.Parent = this;
            this.grdOfmResultTable.DrawMode = DrawModeEnum.OwnerDraw;
            this.grdOfmResultTable.FocusRect = FocusRectEnum.None;
            this.grdOfmResultTable.ExtendLastCol = false;
            this.grdOfmResultTable.AllowDragging = AllowDraggingEnum.None;
            this.grdOfmResultTable.AllowResizing = AllowResizingEnum.None;
            this.grdOfmResultTable.AllowSorting = AllowSortingEnum.None;
            this.grdOfmResultTable.SelectionMode = SelectionModeEnum.Row;
            this.grdOfmResultTable.Cols.Fixed = 0;
            this.grdOfmResultTable.AllowEditing = false;
            this.grdOfmResultTable.Rows.Count = 2;
            this.grdOfmResultTable.Rows.Fixed = 2;
            this.grdOfmResultTable.Rows[0].Height = 37;
            this.grdOfmResultTable.Rows[0].TextAlign = TextAlignEnum.CenterCenter;
            this.grdOfmResultTable.Rows[0].StyleDisplay.Font = new Font(this.grdOfmResultTable.Font, FontStyle.Bold);
            this.grdOfmResultTable.Width = 500;
            this.grdOfmResultTable.Styles.Highlight.BackColor = Color.FromArgb(0, 167, 237);
            this.grdOfmResultTable.OwnerDrawCell += this.GrdOfmResultTable_OwnerDrawCell;
            this.Controls.Add(this.grdOfmResultTable);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
