/*
 * Fills an Excel template with OLTS result tables from a DataSet. Each table is placed on the
 * worksheet named after the table once any east or west suffix is removed. The constructor clones
 * the template sheet "sheet_OLTSTable" so there are enough sheets, and it reads the average-length
 * switch from the "tables" sheet. Fill walks every DataTable: tables with rows are written column
 * by column, and empty ones go to Util.CleanBlankTables. Both paths claim a template copy by
 * renaming it, so an east table and a west table with the same stem share one sheet. Fill then
 * activates the first matching sheet, removes marker rows and saves.
 */
using System;
using System.Linq;
using Aspose.Cells;
using System.Data;
using Ralsanex.FastReporter.AsposeReports.Classes;

namespace Ralsanex.FastReporter.AsposeReports.FTTH
{
    internal sealed class FtthReport : IFillExcelSheets
    {
        private readonly DataSet ftthDataBase;
        private readonly Workbook excelWorkBook;
        /// <summary>
        /// Set only by SetAverageLengthFlag; when true, length columns get one merged average cell
        /// instead of one value per row.
        /// </summary>
        private bool showAverageLength = false;
        public FtthReport(DataSet ds, Workbook excelWorkBook)
        {
            ftthDataBase = ds;
            this.excelWorkBook = excelWorkBook;
            Worksheet reportSheet = this.excelWorkBook.Worksheets["sheet_OLTSTable"];
            // An exception anywhere in this setup ends it early and is discarded, and the finally
            // block still saves the workbook.
            try
            {
                // Make copies of report page for different result tables, 
                // in a template it has predefined content for one table.
                int sheetCount = ftthDataBase.Tables.Count / 2 - 1;
                for (int i = 0; i < sheetCount; i++)
                {
                    int newSheetNum = excelWorkBook.Worksheets.AddCopy(reportSheet.Index);
                    // Each copy keeps "sheet_OLTSTable" in its name, which is how SetSheetName
                    // finds an unclaimed sheet later; appending the returned index keeps the names
                    // distinct, e.g. "sheet_OLTSTable3".
                    excelWorkBook.Worksheets[newSheetNum].Name = "sheet_OLTSTable" + newSheetNum;
                }
                SetAverageLengthFlag();
            }
            catch (Exception)
            {
            }
            finally
            {
                // The workbook is written back to its own FileName here and again after most later
                // steps, so each stage leaves a saved file.
                this.excelWorkBook.Save(this.excelWorkBook.FileName);
            }
        }

        private bool IsSheetExist(string tableName)
        {
            // Compares names exactly, so the comparison is case-sensitive.
            return excelWorkBook.Worksheets.Any(excelSheet => excelSheet.Name == tableName);
        }

        /// <summary>
        /// Visits tables in DataSet order, and the row count alone picks the branch: a table with
        /// rows is never cleaned here, and an empty one is never filled.
        /// </summary>
        private void FillFtthSheets()
        {
            foreach (DataTable ftthTable in ftthDataBase.Tables)
            {
                // Check if the default sheet is already filled or not, if 
                // row count is 0 then this branch is for deleting unused worksheet
                if (ftthTable.Rows.Count > 0)
                {
                    FillTableData(ftthTable);
                }
                else
                {
                    CleanBlankTables(ftthTable);
                }
            }
        }

        /// <summary>
        /// Claims or reuses the sheet for the stripped table name before calling
        /// Util.CleanBlankTables, so an empty table still takes a template copy if its stem has no
        /// sheet yet.
        /// </summary>
        private void CleanBlankTables(DataTable ftthTable)
        {
            string tableName = GetTableName(ftthTable);
            SetSheetName(tableName);
            Worksheet excelSheet = excelWorkBook.Worksheets[tableName];
            Util.CleanBlankTables(ftthTable, excelSheet);
        }

        /// <summary>
        /// Activates the sheet of the first DataTable, in DataSet order, whose derived name matches
        /// a worksheet. The flag carries the inner break out of the outer loop; if nothing matches,
        /// the active sheet is left unchanged.
        /// </summary>
        private void ActivateFirstReportSheet()
        {
            bool isSheetActivated = false;
            foreach (DataTable table in ftthDataBase.Tables)
            {
                string tableName = GetTableName(table);
                foreach (Worksheet excelSheet in excelWorkBook.Worksheets)
                {
                    if (excelSheet.Name != tableName) continue;
                    excelWorkBook.Worksheets.ActiveSheetIndex = excelSheet.Index;
                    isSheetActivated = true;
                    break;
                }
                if (isSheetActivated) break;
            }
        }

        /// <summary>
        /// Renames the first sheet, in workbook order, whose name contains "sheet_OLTSTable",
        /// unless a sheet with this name already exists. If no such sheet remains unclaimed,
        /// nothing is renamed.
        /// </summary>
        private void SetSheetName(string name)
        {
            if (IsSheetExist(name)) return;
            foreach (Worksheet excelSheet in excelWorkBook.Worksheets)
            {
                if (!excelSheet.Name.Contains("sheet_OLTSTable")) continue;
                excelSheet.Name = name;
                break;
            }
        }

        private void FillTableData(DataTable table)
        {
            string tableName = GetTableName(table);
            SetSheetName(tableName);
            Worksheet excelSheet = excelWorkBook.Worksheets[tableName];
            // An exception in any column stops the remaining columns of this table; it is
            // discarded and the workbook is still saved.
            try
            {
                // Each column goes to exactly one writer: the fiber-length writer, the
                // single-value writer fed from row 0 (the caller guarantees at least one row), or
                // the per-row writer.
                foreach (var column in table.Columns)
                {
                    string columnString = ((DataColumn)column).ColumnName;
                    if (columnString == 
                        FtthTableEastColumns.OLTSEastFiberLength.ToString() ||
                        columnString == 
                        FtthTableWestColumns.OLTSWestFiberLength.ToString())
                    {
                        FillLengthRow(table, columnString);
                    }
                    else if (IsSingleEntryConditionMet(columnString))
                    {
                        Util.FillExcelSingleEntry(table.Rows[0][columnString], excelSheet, columnString);
                    }
                    else
                    {
                        Util.FillMultipleExcelRow(table, excelSheet, columnString);
                    }
                }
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
        /// Matches the file-name and cable-ID column names exactly, and the threshold, wavelength
        /// and distance-unit names as substrings. So a column such as "OLTSEastWavelength2" also
        /// counts as single-entry.
        /// </summary>
        private static bool IsSingleEntryConditionMet(string columnString)
        {
            string[] equalityConditionString = new[]
            {
                FtthTableEastColumns.OLTSEastFileName.ToString(),
                FtthTableWestColumns.OLTSWestFileName.ToString(),
                FtthTableEastColumns.OLTSEastCableID.ToString(),
                FtthTableWestColumns.OLTSWestCableID.ToString(),
                FtthTableWestColumns.OLTSWestFileName.ToString()
            };
            string[] containConditionString = new[]
            {
                FtthTableEastColumns.OLTSEastLossThreshold_Wavelength.ToString(),
                FtthTableEastColumns.OLTSEastORLThreshold_Wavelength.ToString(),
                FtthTableEastColumns.OLTSEastWavelength.ToString(),
                FtthTableEastColumns.OLTSEastDistanceUnit.ToString(),
                FtthTableWestColumns.OLTSWestLossThreshold_Wavelength.ToString(),
                FtthTableWestColumns.OLTSWestORLThreshold_Wavelength.ToString(),
                FtthTableWestColumns.OLTSWestWavelength.ToString(),
                FtthTableWestColumns.OLTSWestDistanceUnit.ToString()
            };
            return equalityConditionString.Any(s => s.Equals(columnString)) || containConditionString.Any(columnString.Contains);
        }

        /// <summary>
        /// Looks for the "showaveragefiberlength" label on the "tables" sheet and reads the cell to
        /// its right. Only the text "yes", in any case, turns averaging on; a missing label, an
        /// empty cell or an exception leaves it off.
        /// </summary>
        private void SetAverageLengthFlag()
        {
            Worksheet tablesSheet = excelWorkBook.Worksheets["tables"];

            try
            {
                Cell cell = tablesSheet.Cells.Find("showaveragefiberlength", null, Util.Fo);
                if (cell == null) return;
                cell = tablesSheet.Cells[cell.Row, cell.Column + 1];
                if (cell.Value == null) return;
                if (cell.Value.ToString().ToLower() == "yes") showAverageLength = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Strips the suffix, checking "_EAST" before "_WEST" and ignoring case. A match uppercases
        /// the whole name, so "Link1_East" gives "LINK1"; a name with neither suffix keeps its
        /// original case.
        /// </summary>
        private static string GetTableName(DataTable table)
        {
            string tableName = table.TableName;
            if (tableName.ToUpper().Contains("_" + "east".ToUpper()))
            {
                tableName = tableName.ToUpper().Replace("_" + "east".ToUpper(), string.Empty);
            }
            else if (tableName.ToUpper().Contains("_" + "west".ToUpper()))
            {
                tableName = tableName.ToUpper().Replace("_" + "west".ToUpper(), string.Empty);
            }
            return tableName;
        }

        /// <summary>
        /// On every sheet, deletes each "$$multirowfield$$" marker row together with the row above
        /// it, and searches again from the top after each pair. Afterwards the "tables" settings
        /// sheet is hidden.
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
        /// Writes a fiber-length column under every occurrence of its tag. In average mode no
        /// per-row values are written; instead the sum of the finite doubles goes into the tag
        /// cell, which is then merged down over the data rows.
        /// </summary>
        private void FillLengthRow(DataTable dataTable, string columnString)
        {
            try
            {
                string tableName = GetTableName(dataTable);
                Worksheet excelSheet = excelWorkBook.Worksheets[tableName];
                if (excelSheet == null) return;
                string tag = Util.GetTag(columnString);
                Cell cell = excelSheet.Cells.Find(tag, null, Util.Fo);
                // In average mode the average overwrites the tag cell, so the next Find does not
                // return that cell again.
                while (cell != null)
                {
                    int rowStartIndex = cell.Row;
                    int rowAverage = cell.Row;
                    double length = 0;
                    int count = 0;
                    foreach (DataRow dataRow in dataTable.Rows)
                    {
                        Cell excelCell = excelSheet.Cells[rowStartIndex, cell.Column];
                        Util.CheckForNewRow(excelSheet, excelCell);
                        DataInformation dataTypeInformation = Util.GetDataTypeInformation(dataRow[columnString]);
                        if (showAverageLength)
                        {
                            // Only finite doubles add to the sum, and only they are counted.
                            // For example, the values 10, NaN and 20 give 30 / 2 = 15.
                            if (dataRow[columnString] is double && !Double.IsNaN((double)dataRow[columnString]) && !Double.IsInfinity((double)dataRow[columnString])) { length += (double)dataRow[columnString]; count++; }
                        }
                        else
                        {
                            Util.FillValueInCell(excelCell, dataTypeInformation, tag);
                        }
                        rowStartIndex++;
                    }
                    if (showAverageLength)
                    {
                        Cell avgCell = excelSheet.Cells[rowAverage, cell.Column];
                        // If there is no finite double at all, the cell shows
                        // ReportsConstantStrings.NAN rather than dividing by a zero count.
                        if (count > 0)
                            avgCell.Value = length / count;
                        else
                            avgCell.Value = ReportsConstantStrings.NAN;
                        // The merge covers Rows.Count cells from the tag row downward, so one
                        // average shows beside all the rows.
                        Range range = excelSheet.Cells.CreateRange(excelSheet.Cells[rowAverage, cell.Column].Name, excelSheet.Cells[rowAverage + dataTable.Rows.Count - 1, cell.Column].Name);
                        range.Merge();
                        Util.SetCellStyle(range, cell, FormatType.Double);
                    }
                    cell = excelSheet.Cells.Find(tag, null, Util.Fo);
                }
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
        /// Fill fields and tables in Excel template with FTH OLTS data
        /// </summary>
        public void Fill()
        {
            // Filling, activation and cleanup run in this order. The workbook is saved even when a
            // step throws, and the exception then reaches the caller.
            try
            {
                FillFtthSheets();
                ActivateFirstReportSheet();
                CleanReport();
            }
            catch
            {
                throw;
            }
            finally
            {
                if (excelWorkBook != null)
                {
                    excelWorkBook.Save(excelWorkBook.FileName);
                }
            }
        }
    }
}
