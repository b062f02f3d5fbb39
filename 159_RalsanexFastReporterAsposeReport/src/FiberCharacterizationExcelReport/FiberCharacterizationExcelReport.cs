/*
 * Fills a fiber characterization Excel template from the single FiberCharacterizationReport table
 * of a DataSet. Fill visits sheets in workbook order: the "tables" sheet only supplies the
 * applythreshold switch, and every other sheet receives the data. Plain columns are written one
 * value per row under their tags, and any matching Status column is passed to Util.SetThreshold.
 * Power-loss and ORL columns are skipped there; instead each one expands a marker cell into one
 * inserted column, or one AB/BA column pair, per data column, each with its own header. After
 * Util.CleanBlankTables, CleanReport removes the marker rows, hides "tables" and the workbook is
 * saved.
 */
using Aspose.Cells;
using Ralsanex.FastReporter.AsposeReports.Classes;
using System;
using System.Data;

namespace Ralsanex.FastReporter.AsposeReports.FiberCharacterizationExcelReport
{
    internal sealed class FiberCharacterizationExcelReport : IFillExcelSheets
    {
        private readonly DataSet dataBase;
        private readonly Workbook excelWorkBook;
        /// <summary>
        /// Starts true, and Fill clears it when the "tables" sheet says "no". Because sheets are
        /// visited in order, the setting reaches only sheets placed after "tables"; earlier sheets
        /// are filled with thresholds applied.
        /// </summary>
        private bool applyThreshold = true;
        public FiberCharacterizationExcelReport(DataSet ds, Workbook excelWorkBook)
        {
            dataBase = ds;
            this.excelWorkBook = excelWorkBook;
        }

        /// <summary>
        /// Fill fields and tables in Excel template with OTDR data
        /// </summary>
        public void Fill()
        {
            // DataTableCollection returns null for a missing name, and Fill checks for null before
            // each use.
            DataTable fiberCharacterization = dataBase.Tables[FiberCharacterizationReportDataBase.FiberCharacterizationReport.ToString()];
            try
            {
                foreach (Worksheet excelSheet in excelWorkBook.Worksheets)
                {
                    if (excelSheet.Name == "tables")
                    {
                        // Reads the cell to the right of the "applythreshold" label. Only "no", in
                        // any case, disables thresholds; a missing label or an empty cell keeps
                        // them on.
                        Cell cell = excelSheet.Cells.Find("applythreshold", null, Util.Fo);
                        if (cell != null)
                        {
                            cell = excelSheet.Cells[cell.Row, cell.Column + 1];
                            if (cell.Value != null && cell.Value.ToString().ToLower() == "no")
                            {
                                applyThreshold = false;
                            }
                        }
                    }
                    else
                    {
                        if (fiberCharacterization != null && fiberCharacterization.Rows.Count > 0)
                        {
                            foreach (DataColumn column in fiberCharacterization.Columns)
                            {
                                // These columns are left to FillPowerLoss and FillOrl below, which
                                // insert columns of their own.
                                if (column.ColumnName.Contains("PowerLoss") || column.ColumnName.Contains("ORL"))
                                {
                                    continue;
                                }
                                // Any column whose name contains DistanceUnit is written once,
                                // always with the row-0 value of the exact DistanceUnit column, at
                                // that column's own tag.
                                if (column.ColumnName.Contains(FiberCharacterizationReport.DistanceUnit.ToString()))
                                {
                                    Util.FillExcelSingleEntry(fiberCharacterization.Rows[0][FiberCharacterizationReport.DistanceUnit.ToString()],
                                        excelSheet, column.ColumnName);
                                    continue;
                                }
                                string name = column.ColumnName;
                                FillMultipleExcelRow(fiberCharacterization, excelSheet, name);
                            }
                            // These calls run after the plain columns on the same sheet. Each
                            // FillPowerLoss call handles one power-loss group, and each FillOrl
                            // call handles one AB/BA ORL pair.
                            FillPowerLoss(fiberCharacterization, excelSheet, FiberCharacterizationReport.PowerLossOLTSWavelength.ToString());
                            FillPowerLoss(fiberCharacterization, excelSheet, FiberCharacterizationReport.PowerLossOTDRWavelength.ToString());

                            FillOrl(fiberCharacterization, excelSheet, FiberCharacterizationReport.ORLABOLTSWavelength.ToString(),
                                FiberCharacterizationReport.ORLBAOLTSWavelength.ToString());
                            FillOrl(fiberCharacterization, excelSheet, FiberCharacterizationReport.ORLABOTDRWavelength.ToString(),
                                FiberCharacterizationReport.ORLBAOTDRWavelength.ToString());
                        }

                        // Runs even when the table has no rows, so the sheet is still passed to
                        // Util.CleanBlankTables.
                        if (fiberCharacterization != null) Util.CleanBlankTables(fiberCharacterization, excelSheet);
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // CleanReport runs and the workbook is saved whether or not filling threw; any
                // exception is rethrown afterwards.
                CleanReport();
                if (excelWorkBook != null)
                {
                    excelWorkBook.Save(excelWorkBook.FileName);
                }
            }
        }

        /// <summary>
        /// Writes one column under every occurrence of its tag, one value per data row, from the
        /// tag row downward. If a column named with a "Status" suffix exists and its row value
        /// parses as an int, that value goes to Util.SetThreshold along with applyThreshold. For
        /// example, column "X" with "XStatus" = "2" passes 2, and a non-numeric status is skipped.
        /// </summary>
        private void FillMultipleExcelRow(DataTable dataTable, Worksheet excelSheet, string columnString)
        {
            // Any exception ends this column and is discarded, so Fill still attempts the
            // remaining columns.
            try
            {
                if (excelSheet == null) return;

                string tag = Util.GetTag(columnString);
                Cell cell = excelSheet.Cells.Find(tag, null, Util.Fo);
                while (cell != null)
                {
                    int rowStartIndex = cell.Row;
                    foreach (DataRow dataRow in dataTable.Rows)
                    {
                        Cell excelCell = excelSheet.Cells[rowStartIndex, cell.Column];
                        Util.CheckForNewRow(excelSheet, excelCell);
                        DataInformation dataTypeInformation = Util.GetDataTypeInformation(dataRow[columnString]);
                        Util.FillValueInCell(excelCell, dataTypeInformation, tag);
                        int threshold;
                        if (dataTable.Columns.Contains(columnString + "Status") &&
                            int.TryParse(dataRow[columnString + "Status"].ToString(), out threshold))
                            Util.SetThreshold(excelCell, threshold, applyThreshold);
                        rowStartIndex++;
                    }
                    cell = excelSheet.Cells.Find(tag, null, Util.Fo);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// On every sheet, deletes each "$$multirowfield$$" row together with the row above it,
        /// restarting the search from the top after each pair. It then hides the "tables" sheet and
        /// saves the workbook.
        /// </summary>
        private void CleanReport()
        {
            try
            {
                for (int n = 0; n < excelWorkBook.Worksheets.Count; ++n)
                {
                    Worksheet ws = excelWorkBook.Worksheets[n];
                    Cell startCell = ws.Cells.Find("$$multirowfield$$", null, Util.Fo);
                    while (startCell != null)
                    {
                        Cell removeCell = ws.Cells[startCell.Row - 1, startCell.Column];
                        ws.Cells.DeleteRow(removeCell.Row);
                        ws.Cells.DeleteRow(startCell.Row);
                        startCell = ws.Cells.Find("$$multirowfield$$", null, Util.Fo);
                    }
                }

                excelWorkBook.Worksheets["tables"].VisibilityType = VisibilityType.Hidden;
            }
            catch
            {
            }
            finally
            {
                excelWorkBook.Save(excelWorkBook.FileName);
            }
        }

        /// <summary>
        /// Expands the power-loss marker, the tag of tagName plus "N", into one inserted column per
        /// data column whose name contains tagName without "Wavelength" and does not contain
        /// "Status". With the marker in column 4 and two such columns, data lands in columns 4 and
        /// 5, a spare column at 6 is deleted, and the row above the wavelength cell is merged up to
        /// column 5.
        /// </summary>
        private void FillPowerLoss(DataTable fiberCharacterization, Worksheet excelSheet, string tagName)
        {
            string refWaveLengthTag =
                    Util.GetTag(FiberCharacterizationReport.PowerWavelength.ToString() + "N");
            string powerLossTag = Util.GetTag(tagName + "N");
            string tagNameString = tagName.Replace("Wavelength",
                string.Empty);

            // Find the wavelength tag
            Cell cell = excelSheet.Cells.Find(powerLossTag, null, Util.Fo);
            if (cell == null)
            {
                return;
            }
            try
            {
                // The marker text is cleared first, because the first data column is written over
                // this cell.
                cell.Value = null;

                // Find the reference wavelength tag
                Cell wavelengthCell = excelSheet.Cells.Find(refWaveLengthTag, null, Util.Fo);
                // The reference cell holds header text that contains its tag; each new column's
                // header is this text with the tag replaced by the column's name suffix.
                string wavelength = wavelengthCell.Value.ToString();
                int rowIndex = cell.Row;
                int columnStartIndex = cell.Column;
                bool tableExist = false;

                foreach (DataColumn column in fiberCharacterization.Columns)
                {
                    if (column.ColumnName.Contains(tagNameString) && !column.ColumnName.Contains("Status"))
                    {
                        tableExist = true;
                        // Each match inserts a blank column to the right of the column it fills,
                        // and the next match fills that blank. The last blank is deleted after the
                        // loop.
                        columnStartIndex++;
                        Cell excelCell = excelSheet.Cells[rowIndex, columnStartIndex];
                        excelSheet.Cells.InsertColumn(excelCell.Column);
                        excelCell = excelSheet.Cells[rowIndex, columnStartIndex - 1];

                        // Fill power loss in start of the new column just inserted
                        FillMultipleExcelRowForSpecificRange(fiberCharacterization, excelSheet, excelCell, column.ColumnName);
                        // For a data column named tagNameString plus " X", the header suffix
                        // becomes "X".
                        string columnString = column.ColumnName.Replace(tagNameString, string.Empty).Trim();
                        Cell wavelengthValueCell = excelSheet.Cells[wavelengthCell.Row, columnStartIndex - 1];
                        // Inserted columns start with an empty header cell, so they take the
                        // template text; the first column reuses whatever the reference row
                        // already holds there.
                        if (wavelengthValueCell.Value == null)
                        {
                            wavelengthValueCell.Value = wavelength;
                        }
                        wavelengthValueCell.Value = wavelengthValueCell.Value.ToString().Replace(refWaveLengthTag, columnString);
                        Style headerStyle = wavelengthValueCell.GetStyle();
                        headerStyle.IsTextWrapped = true;
                        wavelengthValueCell.SetStyle(headerStyle);
                    }
                }

                // A table exist to be filled
                if (tableExist)
                {
                    // columnStartIndex now points at the last inserted column, which is still
                    // blank.
                    excelSheet.Cells.DeleteColumn(columnStartIndex);

                    // Merge the header for multiple tables
                    excelSheet.Cells.CreateRange(excelSheet.Cells[wavelengthCell.Row - 1, wavelengthCell.Column].Name,
                        excelSheet.Cells[wavelengthCell.Row - 1, columnStartIndex - 1].Name).Merge();
                }
                else
                {
                    // Without matching data no column is added, and only the tag is stripped from
                    // the header text.
                    wavelengthCell.Value = wavelength.Replace(refWaveLengthTag, string.Empty);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Uses the same per-row writing and Status handling as FillMultipleExcelRow, but starts at
        /// a given cell instead of a tag and passes an empty tag to Util.FillValueInCell.
        /// </summary>
        private void FillMultipleExcelRowForSpecificRange(DataTable dataTable, Worksheet excelSheet, Cell excelCell,
            string columnString)
        {
            try
            {
                if (excelSheet == null || excelCell == null) return;

                int rowStartIndex = excelCell.Row;
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    Cell excelSheetCell = excelSheet.Cells[rowStartIndex, excelCell.Column];
                    Util.CheckForNewRow(excelSheet, excelSheetCell);
                    DataInformation dataTypeInformation = Util.GetDataTypeInformation(dataRow[columnString]);
                    Util.FillValueInCell(excelSheetCell, dataTypeInformation, string.Empty);
                    int threshold;
                    if (dataTable.Columns.Contains(columnString + "Status") &&
                        int.TryParse(dataRow[columnString + "Status"].ToString(), out threshold))
                        Util.SetThreshold(excelSheetCell, threshold, applyThreshold);
                    rowStartIndex++;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles an ORL group that has an AB and a BA direction. With both markers present, only
        /// AB-named data columns drive the loop; each writes its own values and those of the column
        /// named with every "AB" replaced by "BA", into a pair of adjacent columns. With only one
        /// marker, FillOrlSingleDirection handles that direction alone; with neither, nothing
        /// changes.
        /// </summary>
        private void FillOrl(DataTable fiberCharacterization, Worksheet excelSheet, string
            tagABName, string tagBAName)
        {
            // The wavelength header tags are built from their names plus "N", in the same way as
            // the data markers.
            string abWavelength = FiberCharacterizationReport.ORLABWavelength.ToString() + "N";
            string baWavelength = FiberCharacterizationReport.ORLBAWavelength.ToString() + "N";
            string refWaveLengthABTag = Util.GetTag(abWavelength);
            string refWaveLengthBATag = Util.GetTag(baWavelength);
            string tagNameString = tagABName.Replace("Wavelength", string.Empty);
            string abOrlTag = Util.GetTag(tagABName + "N");
            string baOrlTag = Util.GetTag(tagBAName + "N");

            // Find the wavelength tag
            Cell abOrlCell = excelSheet.Cells.Find(abOrlTag, null, Util.Fo);
            Cell baOrlCell = excelSheet.Cells.Find(baOrlTag, null, Util.Fo);

            try
            {
                if (abOrlCell != null && baOrlCell != null)
                {
                    int rowIndex = abOrlCell.Row;
                    // Both columns of each pair are placed from the AB marker's row and column;
                    // the BA marker is only cleared.
                    int columnStartIndex = abOrlCell.Column;
                    abOrlCell.Value = null;
                    baOrlCell.Value = null;

                    // Find the reference wavelength tag
                    Cell refAbWavelengthCell = excelSheet.Cells.Find(refWaveLengthABTag, null, Util.Fo);
                    string abWavelengthString = refAbWavelengthCell.Value.ToString();
                    Cell refBaWavelengthCell = excelSheet.Cells.Find(refWaveLengthBATag, null, Util.Fo);
                    string baWavelengthString = refBaWavelengthCell.Value.ToString();
                    bool tableExist = false;

                    foreach (DataColumn column in fiberCharacterization.Columns)
                    {
                        if (column.ColumnName.Contains(tagNameString) && !column.ColumnName.Contains("Status"))
                        {
                            tableExist = true;
                            // Pairs step by two. With the AB marker in column 4 and two AB data
                            // columns, data lands in columns 4–5 and 6–7, and the spare pair at
                            // 8–9 is deleted after the loop.
                            columnStartIndex += 2;
                            Range range = excelSheet.Cells.CreateRange(excelSheet.Cells[rowIndex, columnStartIndex].Name
                                , excelSheet.Cells[rowIndex, columnStartIndex + 1].Name);
                            excelSheet.Cells.InsertColumns(range.FirstColumn, 2);
                            Cell excelCell = excelSheet.Cells[rowIndex, columnStartIndex - 2];
                            Cell excelCell1 = excelSheet.Cells[rowIndex, columnStartIndex - 1];

                            // Fill ORL in start of the new columns just inserted
                            FillMultipleExcelRowForSpecificRange(fiberCharacterization, excelSheet, excelCell, column.ColumnName);
                            FillMultipleExcelRowForSpecificRange(fiberCharacterization, excelSheet, excelCell1,
                                column.ColumnName.Replace("AB", "BA"));
                            string columnString = column.ColumnName.Replace(tagNameString, string.Empty).Trim();
                            // The AB header goes in the AB reference row over the first column of
                            // the pair, and the BA header goes in the BA reference row over the
                            // second; each is built from its own template text.
                            Cell wavelengthValueCell = excelSheet.Cells[refAbWavelengthCell.Row, columnStartIndex - 2];
                            if (wavelengthValueCell.Value == null)
                            {
                                wavelengthValueCell.Value = abWavelengthString;
                            }
                            wavelengthValueCell.Value = wavelengthValueCell.Value.ToString().Replace(refWaveLengthABTag, columnString);
                            Style headerStyle = wavelengthValueCell.GetStyle();
                            headerStyle.IsTextWrapped = true;
                            wavelengthValueCell.SetStyle(headerStyle);
                            wavelengthValueCell = excelSheet.Cells[refBaWavelengthCell.Row, columnStartIndex - 1];
                            if (wavelengthValueCell.Value == null)
                            {
                                wavelengthValueCell.Value = baWavelengthString;
                            }
                            wavelengthValueCell.Value = wavelengthValueCell.Value.ToString().Replace(refWaveLengthBATag, columnString);
                            headerStyle = wavelengthValueCell.GetStyle();
                            headerStyle.IsTextWrapped = true;
                            wavelengthValueCell.SetStyle(headerStyle);
                        }
                    }

                    // A table exist to be filled
                    if (tableExist)
                    {
                        Range range = excelSheet.Cells.CreateRange(excelSheet.Cells[rowIndex, columnStartIndex].Name
                            , excelSheet.Cells[rowIndex, columnStartIndex + 1].Name);
                        // The range starts at the template column left after the loop. Both of
                        // its columns are deleted here.
                        excelSheet.Cells.DeleteColumns(range.FirstColumn, 2, true);

                        // Merge the header for multiple tables
                        excelSheet.Cells.CreateRange(excelSheet.Cells[refAbWavelengthCell.Row - 1, refAbWavelengthCell.Column].Name,
                            excelSheet.Cells[refAbWavelengthCell.Row - 1, columnStartIndex - 1].Name).Merge();
                    }
                    // No data exist
                    else
                    {
                        // Without matching data only the tags are stripped from both header texts.
                        refBaWavelengthCell.Value = baWavelengthString.Replace(refWaveLengthBATag, string.Empty);
                        refAbWavelengthCell.Value = abWavelengthString.Replace(refWaveLengthABTag, string.Empty);
                    }
                }
                // If only one of the two directions are there
                else if (abOrlCell != null)
                {
                    tagNameString = tagABName.Replace("Wavelength", string.Empty);
                    FillOrlSingleDirection(fiberCharacterization, excelSheet, tagABName, abWavelength, tagNameString);
                }
                else if (baOrlCell != null)
                {
                    // For BA alone, data columns are matched on tagBAName without "Wavelength",
                    // and the BA wavelength header tag is used.
                    tagNameString = tagBAName.Replace("Wavelength", string.Empty);
                    FillOrlSingleDirection(fiberCharacterization, excelSheet, tagBAName, baWavelength, tagNameString);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fill ORL table for a single direction
        /// </summary>
        private void FillOrlSingleDirection(DataTable fiberCharacterization, Worksheet excelSheet, string
            tagName, string wavelengthTagName, string reqColumn)
        {
            // Find the wavelength tag
            string wavelength = Util.GetTag(wavelengthTagName);
            // wavelengthTagName already ends in "N". reqColumn selects the data columns, one
            // inserted column each, which go through the same insert, fill, delete-spare and merge
            // steps as FillPowerLoss.
            string orlOrOrlafter = Util.GetTag(tagName + "N");
            try
            {
                Cell orlCell = excelSheet.Cells.Find(orlOrOrlafter, null, Util.Fo);
                if (orlCell == null) return;

                int rowIndex = orlCell.Row;
                int columnStartIndex = orlCell.Column;
                orlCell.Value = null;

                // Find the reference wavelength tag
                Cell wavelengthCell = excelSheet.Cells.Find(wavelength, null, Util.Fo);
                string wavelengthString = wavelengthCell.Value.ToString();
                bool tableExist = false;

                foreach (DataColumn column in fiberCharacterization.Columns)
                {
                    if (column.ColumnName.Contains(reqColumn) && !column.ColumnName.Contains("Status"))
                    {
                        tableExist = true;
                        columnStartIndex++;
                        Cell excelCell = excelSheet.Cells[rowIndex, columnStartIndex];
                        excelSheet.Cells.InsertColumn(excelCell.Column);
                        excelCell = excelSheet.Cells[rowIndex, columnStartIndex - 1];

                        // Fill ORL in start of the new column just inserted
                        FillMultipleExcelRowForSpecificRange(fiberCharacterization, excelSheet, excelCell, column.ColumnName);
                        // Removing reqColumn from the data column name leaves the suffix that
                        // replaces the wavelength tag in the header.
                        string columnString = column.ColumnName.Replace(reqColumn, string.Empty).Trim();
                        Cell wavelengthValueCell = excelSheet.Cells[wavelengthCell.Row, columnStartIndex - 1];
                        if (wavelengthValueCell.Value == null)
                        {
                            wavelengthValueCell.Value = wavelengthString;
                        }
                        wavelengthValueCell.Value = wavelengthValueCell.Value.ToString().Replace(wavelength, columnString);
                        Style headerStyle = wavelengthValueCell.GetStyle();
                        headerStyle.IsTextWrapped = true;
                        wavelengthValueCell.SetStyle(headerStyle);
                    }
                }

                // A table exist to be filled
                if (tableExist)
                {
                    // The last inserted column is still blank and is removed here.
                    Cell excelCell = excelSheet.Cells[rowIndex, columnStartIndex];
                    excelSheet.Cells.DeleteColumn(excelCell.Column);

                    // Merge the header for multiple tables
                    excelSheet.Cells.CreateRange(excelSheet.Cells[wavelengthCell.Row - 1, wavelengthCell.Column].Name,
                        excelSheet.Cells[wavelengthCell.Row - 1, columnStartIndex - 1].Name).Merge();
                }
                else
                {
                    // With no matching columns, only the tag is stripped from the header text.
                    wavelengthCell.Value = wavelengthString.Replace(wavelength, string.Empty);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
