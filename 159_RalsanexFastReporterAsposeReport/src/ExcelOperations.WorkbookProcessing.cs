/*
 * Builds an Excel report from a template workbook with Aspose.Cells. The entry
 * ProcessWorkBook(workbook, datasets, progressBar) reads sheet, filter and hyperlink settings from
 * the "Configurations" sheet and field positions from the "Tables" sheet into instance fields. It
 * then shows the progress dialog, whose shown-event runs the per-sheet loop. Each remaining sheet
 * with a DataSet of the same name goes through ProcessSheet to FillData, either per configured
 * sheet name or through multi-sheet insertion and merging. Afterwards hyperlinks are added, the
 * configuration sheet is hidden, the first data sheet is activated, formulas are recalculated and
 * the file is saved. The helpers share selectedSheet, excelWorkbook and stopProcessing, so they
 * depend on this call order on one instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using Aspose.Cells;
using Aspose.Cells.Tables;

using Ralsanex.FastReporter.AsposeReports.Classes;
using Ralsanex.FastReporter.AsposeReports.Properties;
using Ralsanex.FastReporter.Common.Contracts;
using Ralsanex.FastReporter.Common.Enums;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

namespace Ralsanex.FastReporter.AsposeReports
{
    internal sealed partial class ExcelOperations
    {
        /// <summary>
        /// Raised through OnReportException, with this instance as the sender.
        /// </summary>
        public event EventHandler<ExcelReportsEventArgs>? ReportException;

        /// <summary>
        /// Raised through OnReportGenerated once the worker loop has saved the workbook without
        /// throwing.
        /// </summary>
        public event EventHandler<ExcelReportsEventArgs>? ReportGenerated;

        /// <summary>
        /// Remove formulablock related tags from the cell
        /// </summary>
        /// <param name="currentRange"></param>
        private void RemoveFormulaBlockTag(Range currentRange)
        {
            // Takes only the look-at mode from the shared fo options, so the area restriction set
            // below never changes fo itself.
            FindOptions findOptions = new()
            {
                LookAtType = fo.LookAtType
            };

            // Converts the range's start and counts into inclusive end indices; a range starting
            // at row 4 with 3 rows covers rows 4 to 6.
            findOptions.SetRange(new CellArea
            {
                StartRow = currentRange.FirstRow,
                EndRow = currentRange.FirstRow + currentRange.RowCount - 1,
                StartColumn = currentRange.FirstColumn,
                EndColumn = currentRange.FirstColumn + currentRange.ColumnCount - 1
            });
            findOptions.SearchNext = true;

            // A null previous cell starts the search at the beginning of the area.
            Cell? tempCell = selectedSheet.Cells.Find("[[=", null, findOptions);

            if (tempCell != null)
            {
                // Find with SearchNext wraps around the area, so meeting this name again means
                // every marker has been visited.
                string firstCell = tempCell.Name;

                while (tempCell != null)
                {
                    string tempStr = tempCell.Value.ToString();
                    // Strips the brackets, so "[[=SUM(A1:A3)]]" becomes the formula "=SUM(A1:A3)";
                    // the same stripped text is also passed as the second argument. A converted
                    // cell no longer contains "[[=", so the loop usually ends when Find returns
                    // null.
                    tempCell.SetFormula(tempStr.Replace("[[", string.Empty).Replace("]]", string.Empty), tempStr.Replace("[[", string.Empty).Replace("]]", string.Empty));

                    tempCell = selectedSheet.Cells.Find("[[=", tempCell, findOptions);

                    if (tempCell == null)
                    {
                        break;
                    }
                    else
                    {
                        string tempName = tempCell.Name;

                        if (firstCell == tempName)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the list of columns need to be loop
        /// </summary>
        /// <param name="currentRange"></param>
        /// <returns></returns>
        private List<ColumnDetails> GetBlockFormulaRange(Range currentRange)
        {
            // Unlike RemoveFormulaBlockTag, this leaves the markers in place, so the search keeps
            // finding them. The loop stops when it wraps back to the first hit. With markers in B2
            // and D2, it visits B2, then D2, then B2 again, and returns two entries.
            FindOptions findOptions = new()
            {
                LookAtType = fo.LookAtType
            };
            findOptions.SetRange(new CellArea
            {
                StartRow = currentRange.FirstRow,
                EndRow = currentRange.FirstRow + currentRange.RowCount - 1,
                StartColumn = currentRange.FirstColumn,
                EndColumn = currentRange.FirstColumn + currentRange.ColumnCount - 1
            });
            findOptions.SearchNext = true;

            List<ColumnDetails> columnList = [];
            Cell? tempCell = selectedSheet.Cells.Find("[[=", null, findOptions);

            if (tempCell == null)
            {
                return columnList;
            }

            string? firstCell = tempCell.Name;

            while (tempCell != null)
            {
                // The ColumnDetails for the marker cell are added as returned, in search order.
                ColumnDetails? cellDetails = GetColumnDetails(tempCell);
                columnList.Add(cellDetails);
                tempCell = selectedSheet.Cells.Find("[[=", tempCell, findOptions);

                if (tempCell == null)
                {
                    break;
                }
                else
                {
                    string? tempName = tempCell.Name;

                    if (firstCell == tempName)
                    {
                        return columnList;
                    }
                }
            }

            return columnList;
        }

        /// <summary>
        /// Sets defaults first so the caller always gets defined out values, then discards any
        /// exception. Out arguments are passed by reference, so values the worker wrote before
        /// throwing are kept. The -1 picture index survives only if the worker fails before its own
        /// assignments, because the worker resets it to 0.
        /// </summary>
        private void FillSingleCellData(DataSet dataSet, string sheetName, List<FilterDetails> sheetSpecificFilters, out Cell? diagnosticCellDetails, out int diagnosticImagePicIndex, out int diagnosticCellRowNumber, out bool isDiagnosticValuePresent)
        {
            diagnosticCellDetails = null;
            diagnosticImagePicIndex = -1;
            diagnosticCellRowNumber = 0;
            isDiagnosticValuePresent = false;

            try
            {
                ProcessSingleCellDataCellByCell(dataSet, sheetName, sheetSpecificFilters, out diagnosticCellDetails, out diagnosticImagePicIndex, out diagnosticCellRowNumber, out isDiagnosticValuePresent);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Visits each cell that the Tables sheet lists for this sheet. For each one it repeatedly
        /// parses a "&lt;&lt;...&gt;&gt;" tag from the cell's current value, looks up the tag's
        /// table and column in the DataSet, applies any filter and sort whose area covers the cell,
        /// and hands the joined value (or null) to SetNumberFormat. Errors for one tag are
        /// discarded, and the loop moves on to the cell's next tag.
        /// </summary>
        private void ProcessSingleCellDataCellByCell(DataSet dataSet, string sheetName, List<FilterDetails> sheetSpecificFilters, out Cell? diagnosticCellDetails, out int diagnosticImagePicIndex, out int diagnosticCellRowNumber, out bool isDiagnosticValuePresent)
        {
            DataTable? dtTempTable = null;
            // A tag inside one of these ranges shows only the first matching row's value instead
            // of all rows.
            List<Range> lstRanges = GetCellForSingleValue();
            diagnosticCellDetails = null;
            diagnosticImagePicIndex = 0;
            diagnosticCellRowNumber = 0;
            isDiagnosticValuePresent = false;

            foreach (var nameColPos in fieldDetails.Where(fields => fields.SheetName == sheetName).Select(fields => new { fields.Address, fields.RowNumber, fields.ColumnNumber }))
            {
                // Row and column numbers in the field settings are 1-based, while the indexer is
                // 0-based; row 3, column 2 reads Cells[2,1], which is B3.
                Cell? currCell = selectedSheet.Cells[nameColPos.RowNumber - 1, nameColPos.ColumnNumber - 1];

                // Parses the next tag from the cell's current text. A null result ends this cell.
                ColumnDetails? columnDetails = GetColumnDetails(currCell.Value, currCell.Row, currCell.Column, "<<", ">>");
                // The loop ends only once the cell's current value yields no tag. The clearing
                // step after the try block handles a cell whose whole text is still the tag.
                while (columnDetails != null)
                {
                    try
                    {
                        if (dataSet.Tables.Contains(columnDetails.TableName))
                        {
                            // The table copy is reloaded only when the table name changes.
                            // Consecutive tags from the same table reuse it, together with any
                            // sort applied earlier.
                            if (dtTempTable == null || dtTempTable.TableName != columnDetails.TableName)
                            {
                                // ToTable copies only the rows visible through the view. When that
                                // copy is empty, the code falls back to the DataSet's own table,
                                // so the filter set below then acts on that table's default view.
                                dtTempTable = dataSet.Tables[columnDetails.TableName].DefaultView.ToTable();
                                if (dtTempTable.Rows.Count == 0)
                                {
                                    dtTempTable = dataSet.Tables[columnDetails.TableName].DefaultView.Table;
                                }
                            }

                            string tableFilter = string.Empty;
                            List<string> sortByColumns = [];
                            // The check uses the global filter list, but the search runs only over
                            // the sheet-specific one. The first filter whose Cell1:Cell2 area
                            // intersects the tag's cell wins.
                            if (filterDetailsList.Count > 0)
                            {
                                // Uses the tag's 0-based position, taken from currCell, to build a
                                // one-cell range.
                                Range currentRange = selectedSheet.Cells.CreateRange(selectedSheet.Cells[columnDetails.RowNumber, columnDetails.ColumnNumber].Name);
                                foreach (FilterDetails filterDetails in sheetSpecificFilters)
                                {
                                    if (selectedSheet.Cells.CreateRange(filterDetails.Cell1, filterDetails.Cell2).IsIntersect(currentRange))
                                    {
                                        tableFilter = filterDetails.Filter;
                                        sortByColumns = filterDetails.SortByColumns;
                                        break;
                                    }
                                }
                            }

                            if (!string.IsNullOrEmpty(tableFilter))
                            {
                                // Keeps only the filter's columns that exist in the current table.
                                // Both lists go to Util.ModifyFilters, whose result becomes the
                                // view's RowFilter.
                                List<string> filterColumns = Util.GetFilterColumnList(tableFilter);
                                if (filterColumns.Count > 0)
                                {
                                    List<string> updatedFilterColumns = [];
                                    foreach (string col in filterColumns)
                                    {
                                        if (dtTempTable.Columns.Contains(col))
                                        {
                                            updatedFilterColumns.Add(col);
                                        }
                                    }

                                    string updatedTableFilter = Util.ModifyFilters(tableFilter, filterColumns, updatedFilterColumns);

                                    dtTempTable.DefaultView.RowFilter = updatedTableFilter;
                                }
                            }

                            // Sorting goes through Util.SortTable and uses the filter entry's
                            // column list.
                            if (sortByColumns.Count > 0)
                            {
                                Util.SortTable(dtTempTable, sortByColumns);
                            }

                            if (dtTempTable.Columns.Contains(columnDetails.ColumnName))
                            {
                                // Marks whether the tag's cell lies inside one of the single-value
                                // ranges.
                                bool isFound = false;
                                foreach (Range range in lstRanges)
                                {
                                    Range tempRange = selectedSheet.Cells.CreateRange(columnDetails.RowNumber, columnDetails.ColumnNumber, 1, 1);
                                    if (range.Intersect(tempRange) != null)
                                    {
                                        isFound = true;
                                        break;
                                    }
                                }

                                // With no rows at all, the tag is formatted with a null value.
                                if (dtTempTable.Rows.Count == 0)
                                {
                                    SetNumberFormat(columnDetails, currCell, null);
                                }
                                else
                                {
                                    string strTagValue = string.Empty;
                                    // Snapshots the filtered, sorted rows and then clears the
                                    // filter, so the filter applies to this tag only and the
                                    // cached table starts unfiltered for the next tag.
                                    DataTable dtTableClone = dtTempTable.DefaultView.ToTable();
                                    dtTempTable.DefaultView.RowFilter = "";

                                    // Joins the value of every non-deleted row through
                                    // Util.AppendContentToColumn. With rows "A", "B" and "C", all
                                    // three are appended, but inside a single-value range only "A"
                                    // is.
                                    foreach (DataRow dataRow in dtTableClone.Rows.Cast<DataRow>().Where(row => !row.IsRowDeleted()))
                                    {
                                        strTagValue = Util.AppendContentToColumn(strTagValue, dataRow[columnDetails.ColumnName]);

                                        if (isFound)
                                        {
                                            break;
                                        }
                                    }

                                    SetNumberFormat(columnDetails, currCell, strTagValue);

                                    // For the diagnostics tag, the icon is placed at the image
                                    // cell of the first sheet-details entry, but only when the
                                    // value is non-empty. The cell and its row are recorded either
                                    // way, and isDiagnosticValuePresent reports whether there was
                                    // a value.
                                    if (columnDetails.ExcelColumnName.Contains("FIPDiagnostics.Diagnostics"))
                                    {
                                        if (!string.IsNullOrEmpty(strTagValue))
                                        {
                                            Cell diagnosticIconPosition = selectedSheet.Cells[sheetDetailsList[0].DiagnosticImageCell];
                                            int picIndex = AddImage(diagnosticIconPosition, Ralsanex.FastReporter.Common.Properties.Resources.Diagnostic_icon, true);
                                            diagnosticImagePicIndex = picIndex;
                                        }

                                        diagnosticCellDetails = currCell;
                                        // This is the 1-based row from the Tables sheet, not
                                        // currCell.Row, which is 0-based.
                                        diagnosticCellRowNumber = nameColPos.RowNumber;
                                        isDiagnosticValuePresent = !string.IsNullOrEmpty(strTagValue);
                                    }
                                }
                            }
                            else
                            {
                                // The column is missing from the table, so the tag is formatted
                                // with null.
                                SetNumberFormat(columnDetails, currCell, null);
                            }
                        }
                        else
                        {
                            // The DataSet has no table of this name, so the tag is formatted with
                            // null.
                            SetNumberFormat(columnDetails, currCell, null);
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // If the cell still holds exactly the tag text, it is cleared so the next
                    // parse cannot return the same tag again.
                    if (currCell.Value != null && currCell.Value.ToString() == columnDetails.ExcelColumnName)
                    {
                        currCell.Value = null;
                    }

                    columnDetails = GetColumnDetails(currCell.Value, currCell.Row, currCell.Column, "<<", ">>");
                }
            }
        }

        /// <summary>
        /// Reads the DisplaySingleValueRange setting from ExportExcelReports. Entries are separated
        /// by ';'. An entry with a ':' becomes a range from its first two parts, and any other
        /// entry is passed to CreateRange on its own. "A1:B2;D4" gives two ranges. Entries that
        /// CreateRange rejects are skipped, and an empty setting gives an empty list.
        /// </summary>
        private List<Range> GetCellForSingleValue()
        {
            List<Range> lstRanges = [];
            if (string.IsNullOrEmpty(ExportExcelReports.GetInstance().DisplaySingleValueRange))
            {
                return lstRanges;
            }

            foreach (string[] range in ExportExcelReports.GetInstance().DisplaySingleValueRange.Split(';').Select(x => x.Split(":".ToCharArray())))
            {
                if (range.Length > 1)
                {
                    Range newRange = null;

                    try
                    {
                        newRange = selectedSheet.Cells.CreateRange(range[0], range[1]);
                    }
                    catch
                    {
                    }

                    if (newRange != null)
                    {
                        lstRanges.Add(newRange);
                    }
                }
                else
                {
                    Range newRange = null;
                    try
                    {
                        newRange = selectedSheet.Cells.CreateRange(range[0]);
                    }
                    catch
                    {
                    }

                    if (newRange != null)
                    {
                        lstRanges.Add(newRange);
                    }
                }
            }

            return lstRanges;
        }

        /// <summary>
        /// Invokes the handlers only when at least one is attached.
        /// </summary>
        private void OnReportException(ExcelReportsEventArgs e)
        {
            if (ReportException is not null)
            {
                ReportException(this, e);
            }
        }

        /// <summary>
        /// Invokes the handlers only when at least one is attached.
        /// </summary>
        private void OnReportGenerated(ExcelReportsEventArgs e)
        {
            if (ReportGenerated != null)
            {
                ReportGenerated(this, e);
            }
        }

        public bool ApplyThreshold { get; set; }

        private Dictionary<int, int> dctEventRowAdded = [];

        /// <summary>
        /// Hands out Instance instead of constructing a new object. The constructor is private, so
        /// all callers share the state held in these fields.
        /// </summary>
        public static ExcelOperations CreateInstance()
        {
            return Instance;
        }

        /// <summary>
        /// Shared search options: the search string may appear anywhere in a cell, the search moves
        /// forward, and it looks in formula text. The two range searches copy only the look-at
        /// mode.
        /// </summary>
        private readonly FindOptions fo = new();

        /// <summary>
        /// Filled from the Configurations sheet by ProcessWorkBook. GetSheetDetails looks sheets up
        /// here by name.
        /// </summary>
        private List<SheetDetails> sheetDetailsList = [];
        private List<FilterDetails> filterDetailsList = [];
        /// <summary>
        /// Rows from the Tables sheet that give the 1-based cell position of each single-cell tag,
        /// per sheet.
        /// </summary>
        private List<FieldDetails> fieldDetails = [];

        private readonly Regex regex = new("\\d+", RegexOptions.Singleline);

        private ExcelOperations()
        {
            fo.LookAtType = LookAtType.Contains;
            fo.SearchNext = true;
            fo.LookInType = LookInType.Formulas;
        }

        /// <summary>
        /// Counts the sheets to report on the progress bar. The count starts at 0, drops by one for
        /// each configuration sheet present, then adds the total; five sheets including both
        /// configuration sheets give 3. Errors while reading either configuration sheet are
        /// discarded, so processing continues with whatever settings were read.
        /// </summary>
        internal void ProcessWorkBook(Workbook workBook, List<DataSet> dataSet, IBaseProgressBar progressBar)
        {
            totalSheetsToProcess = 0;
            sheetDetailsList.Clear();
            try
            {
                // process Configurations sheet
                Worksheet configurationSheet = workBook.Worksheets["Configurations"];
                if (configurationSheet != null)
                {
                    totalSheetsToProcess--;
                }

                sheetDetailsList = ExcelConfigurations.FetchTemplateSettings(configurationSheet);
                filterDetailsList = ExcelConfigurations.FetchFilterSettings(configurationSheet);
                hyperLinkDetails = ExcelConfigurations.FetchHyperlinkDetails(configurationSheet);
            }
            catch
            {
            }

            try
            {
                Worksheet tablesSheet = workBook.Worksheets["Tables"];
                if (tablesSheet != null)
                {
                    totalSheetsToProcess--;
                }

                // If the Tables sheet is missing, FetchFieldsSettings throws on the null sheet,
                // and the catch leaves fieldDetails as it was.
                fieldDetails = FetchFieldsSettings(tablesSheet);
                tablesSheet = null;
            }
            catch { }

            try
            {
                excelWorkbook = workBook;
                totalSheetsToProcess += workBook.Worksheets.Count;
                stopProcessing = false;

                // The datasets travel to the worker through the dialog's Properties, where the
                // worker reads them back as index 0.
                progressBar.Properties.Add(dataSet);
                progressBar.IsCancelSupported = true;
                progressBar.ProgressBarStyle = BaseProgressBarStyle.Blocks;
                // The real work runs from the dialog's shown-event, so it happens while ShowDialog
                // blocks. The cancel handler only sets a flag that the worker checks between
                // sheets.
                progressBar.ProgressBarShown += (_, _) =>
                {
                    ProcessWorkBook(progressBar);
                };

                progressBar.CancelButtonClick += (_, _) =>
                {
                    CancelProcessingWorkBook(progressBar);
                };

                progressBar.ShowDialog();
                // ClearEvents detaches the handlers after the dialog closes.
                progressBar.ClearEvents();
                // The worker appends an exception to Properties only for out-of-memory and
                // CellsException failures. Otherwise the last item is the dataset list, and the
                // as-cast gives null.
                Exception? exception = progressBar.Properties[progressBar.Properties.Count - 1] as Exception;
                if (exception != null)
                {
                    throw exception;
                }
            }
            catch (Exception ex)
            {
                // Only these two kinds leave this method, rethrown as a plain Exception carrying
                // the resource message. Any other exception ends here.
                if (ex is OutOfMemoryException || ex is CellsException)
                {
                    throw new Exception(Resources.Message_OutOfMemoryException);
                }
            }
        }

        /// <summary>
        /// The extension check is case-sensitive, so a name ending in ".PDF" takes the plain Save
        /// overload.
        /// </summary>
        private static void SaveWorkbook(Workbook workBook)
        {
            if (Path.GetExtension(workBook.FileName) == ".pdf")
            {
                workBook.Save(workBook.FileName, SaveFormat.Pdf);
            }
            else
            {
                workBook.Save(workBook.FileName);
            }
        }

        private void SelectFirstSheet(Workbook workBook)
        {
            // Picks the first sheet not named "Tables" or "Configurations", ignoring case, and
            // makes it both the active sheet and the first visible tab. It writes to the
            // excelWorkbook field, so it must run before that field is cleared.
            Worksheet? firstSheet = workBook.Worksheets.FirstOrDefault(sheet => !sheet.Name.Equals("Tables", StringComparison.OrdinalIgnoreCase) && !sheet.Name.Equals("Configurations", StringComparison.OrdinalIgnoreCase));
            if (firstSheet == null)
            {
                return;
            }

            excelWorkbook.Worksheets.ActiveSheetIndex = firstSheet.Index;
            excelWorkbook.Settings.FirstVisibleTab = firstSheet.Index;
        }

        private static void HideConfigurationSheet(Workbook workBook)
        {
            try
            {
                // A missing sheet ends in the catch, and the workbook is left unchanged.
                workBook.Worksheets["Configurations"].VisibilityType = VisibilityType.Hidden;
            }
            catch { }
        }

        private void CancelProcessingWorkBook(IBaseProgressBar progressBar)
        {
            // The current sheet finishes, and the worker loop breaks before starting the next one.
            stopProcessing = true;
        }

        /// <summary>
        /// Chooses one of three ways to fill a sheet. Without a configuration, the current
        /// selectedSheet is filled. A configuration without AddMultipleSheets selects, activates
        /// and fills each listed sheet with the same DataSet. With AddMultipleSheets, a usable
        /// primary table and columns lead to InsertMultipleSheetsByIdentifier, followed by
        /// MergeSheets when merging is enabled for all sheets or for this DataSet's name. Otherwise
        /// the current sheet is filled.
        /// </summary>
        private void ProcessSheet(DataSet dataSet, FillType type, SheetDetails sheetConfiguration, IBaseProgressBar progressBar, bool isPdf)
        {
            if (sheetConfiguration == null)
            {
                processDataBasedOnConfiguration(dataSet, type, selectedSheet.Name, isPdf);
            }
            else
            {
                if (!sheetConfiguration.AddMultipleSheets)
                {
                    foreach (string sheetName in sheetConfiguration.Name)
                    {
                        selectedSheet = excelWorkbook.Worksheets[sheetName];
                        excelWorkbook.Worksheets.ActiveSheetIndex = selectedSheet.Index;
                        processDataBasedOnConfiguration(dataSet, type, selectedSheet.Name, isPdf);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(sheetConfiguration.PrimaryTable) && sheetConfiguration.PrimaryColumns.Length > 0 && dataSet.Tables.Contains(sheetConfiguration.PrimaryTable))
                    {
                        // Merge all sheets based on identifier name
                        if (ExportExcelReports.GetInstance().MergeAllSheetsInSingleSheet || ExportExcelReports.GetInstance().MergeSheetsByIdentifier.Contains(dataSet.DataSetName))
                        {
                            Dictionary<int, List<string>> sheetRowIdentifierColDetails = InsertMultipleSheetsByIdentifier(dataSet, type, sheetConfiguration, progressBar, isPdf);
                            // Merging uses the rows collected during insertion together with the
                            // "MatchedFilesDetails" table.
                            MergeSheets(sheetRowIdentifierColDetails, dataSet.Tables["MatchedFilesDetails"], dataSet.DataSetName);
                        }
                        else
                        {
                            InsertMultipleSheetsByIdentifier(dataSet, type, sheetConfiguration, progressBar, isPdf);
                        }
                    }
                    else
                    {
                        excelWorkbook.Worksheets.ActiveSheetIndex = selectedSheet.Index;
                        processDataBasedOnConfiguration(dataSet, type, selectedSheet.Name, isPdf);
                    }
                }
            }
        }

        /// <summary>
        /// Prepares text for a DataTable LIKE expression: '*' is wrapped in brackets, and a single
        /// quote is doubled. "a*b's" becomes "a[*]b''s", and every other character is copied
        /// unchanged.
        /// </summary>
        private static string EscapeLikeValue(string valueWithoutWildcards)
        {
            StringBuilder sb = new();
            for (int i = 0; i < valueWithoutWildcards.Length; i++)
            {
                char c = valueWithoutWildcards[i];
                switch (c)
                {
                    case '*':
                        sb.Append("[").Append(c).Append("]");
                        break;
                    case '\'':
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Runs inside the progress dialog. customSheets is a snapshot taken at the start, so
        /// sheets added during processing are not visited. sheetNames collects the names already
        /// covered by a configuration that lists several sheets, so those sheets are skipped later.
        /// The finally block closes the dialog in every case, which lets ShowDialog return.
        /// </summary>
        private void ProcessWorkBook(IBaseProgressBar progressBar)
        {
            try
            {
                List<string> sheetNames = [];
                List<Worksheet> customSheets = excelWorkbook.Worksheets.Where(sheet => !sheet.Name.Equals("Tables", StringComparison.OrdinalIgnoreCase) && !sheet.Name.Equals("Configurations", StringComparison.OrdinalIgnoreCase)).ToList();
                int sheetCounter = 1;
                List<DataSet>? dataSet = progressBar.Properties[0] as List<DataSet>;

                AddBackToLinkText();

                foreach (Worksheet sheet in customSheets)
                {
                    if (stopProcessing)
                    {
                        break;
                    }

                    progressBar.Min = 0;
                    progressBar.Max = totalSheetsToProcess;

                    // The name test repeats the snapshot's filter. The sheetNames check is what
                    // skips sheets already handled under a shared configuration.
                    if (!sheet.Name.Equals("Tables", StringComparison.OrdinalIgnoreCase) && !sheet.Name.Equals("Configurations", StringComparison.OrdinalIgnoreCase) && !sheetNames.Contains(sheet.Name))
                    {
                        progressBar.SetMessageLine1 = Resources.ActivityBarProcessingSheet + sheet.Name;

                        progressBar.Refresh();
                        progressBar.Value = sheetCounter;
                        progressBar.Update();
                        selectedSheet = sheet;
                        SheetDetails? sheetDetails = GetSheetDetails(sheetDetailsList, sheet.Name);

                        // The DataSet is matched to the sheet by exact, case-sensitive name. A
                        // sheet without one still counts toward progress and is otherwise left as
                        // it is.
                        DataSet? test = dataSet != null ? dataSet.FirstOrDefault(ds => ds.DataSetName.Equals(sheet.Name)) : null;
                        if (test != null)
                        {
                            ProcessSheet(test, FillType.All, sheetDetails, progressBar, Path.GetExtension(excelWorkbook.FileName) == ".pdf");
                        }

                        if (sheetDetails != null)
                        {
                            // The configuration's names are recorded even when no DataSet matched.
                            sheetNames.AddRange(sheetDetails.Name);
                        }


                        selectedSheet = null;

                        sheetCounter++;
                    }
                }

                // Hyperlinks are added only after every sheet is filled, so the cells recorded by
                // UpdateHyperlinkDetails and the target sheets exist. Recalculation runs before
                // saving, so the saved file holds current formula results.
                AddHyperlinks();
                HideConfigurationSheet(excelWorkbook);
                SelectFirstSheet(excelWorkbook);
                excelWorkbook.CalculateFormula();
                SaveWorkbook(excelWorkbook);
                excelWorkbook = null;
                OnReportGenerated(new("Report is generated successfully."));
            }
            catch (Exception ex)
            {
                // Only these two kinds are handed back through Properties for the caller to
                // rethrow. Any other failure ends here, and the generated event is not raised.
                if (ex is OutOfMemoryException || ex is CellsException)
                {
                    progressBar.Properties.Add(ex);
                }
            }
            finally
            {
                progressBar.Close();
            }
        }

        private void AddHyperlinks()
        {
            // For each recorded cell with a non-empty key, links the cell to A1 of the mapped
            // sheet. The sheet name is quoted so names with spaces stay valid.
            foreach (HyperlinkDetails hyperlinkDetails in hyperLinkDetails)
            {
                foreach (Cell cell in hyperlinkDetails.HyperLinkCells.Keys)
                {
                    string backLinkValue = hyperlinkDetails.HyperLinkCells[cell];

                    if (!string.IsNullOrEmpty(backLinkValue))
                    {
                        _ = cell.Worksheet.Hyperlinks.Add(cell.Name, 1, 1, "'" + hyperlinkDetails.LinkedSheetsMapping[backLinkValue] + "'!A1");

                        Worksheet linkedWorkSheet = excelWorkbook.Worksheets[hyperlinkDetails.LinkedSheetsMapping[backLinkValue]];
                        if (linkedWorkSheet != null && !string.IsNullOrEmpty(hyperlinkDetails.BackLinkCell))
                        {
                            // Finds the back-link text that AddBackToLinkText wrote and links that
                            // cell to A1 of the source sheet.
                            Cell backLinkCell = linkedWorkSheet.Cells.Find(Resources.BackLinkText + " " + hyperlinkDetails.SheetName, null, new FindOptions());
                            linkedWorkSheet.Hyperlinks.Add(backLinkCell.Name, 1, 1, "'" + hyperlinkDetails.SheetName + "'!A1");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs before the sheets are filled. It writes the back-link label followed by the source
        /// sheet's name into each configured back-link cell, and AddHyperlinks later finds that
        /// exact text.
        /// </summary>
        private void AddBackToLinkText()
        {
            foreach (HyperlinkDetails hyperlinkDetails in hyperLinkDetails)
            {
                if (!string.IsNullOrEmpty(hyperlinkDetails.BackLinkCell))
                {
                    excelWorkbook.Worksheets[hyperlinkDetails.LinkedSheetName].Cells[hyperlinkDetails.BackLinkCell].Value = Resources.BackLinkText + " " + hyperlinkDetails.SheetName;
                }
            }
        }

        /// <summary>
        /// Returns early unless some hyperlink entry matches both this sheet and this tag. After
        /// that, every entry with this tag, on any sheet, records the cell together with the row's
        /// primary-column value. ContainsKey keeps the first value when a cell is revisited. A
        /// DBNull value becomes an empty string, which AddHyperlinks skips.
        /// </summary>
        private static void UpdateHyperlinkDetails(DataTable mergedTable, ColumnDetails currentCellDetails, Cell cell, DataRow tableRow)
        {
            if (!hyperLinkDetails.Any((hd) => hd.SheetName.Equals(cell.Worksheet.Name) && hd.TagName.Equals(currentCellDetails.ExcelColumnName)))
            {
                return;
            }

            foreach (HyperlinkDetails hyperlinkDetails in hyperLinkDetails.Where((hd) => hd.TagName.Equals(currentCellDetails.ExcelColumnName)))
            {
                if (mergedTable.Columns.Contains(hyperlinkDetails.PrimaryColumn) && !hyperlinkDetails.HyperLinkCells.ContainsKey(cell))
                {
                    hyperlinkDetails.HyperLinkCells.Add(cell, tableRow[hyperlinkDetails.PrimaryColumn].ToString());
                }
            }
        }

        /// <summary>
        /// Collects the distinct non-null Wavelength values from "MatchedFilesDetails" into a comma
        /// list and filters each threshold table's view to them. Values 10 and 20 give "Wavelength
        /// in(10,20)". The values are inserted as ToString renders them, with no quoting. If every
        /// value is null, no filter is set.
        /// </summary>
        private void ApplyFilterToThesholdTable(DataSet ds)
        {
            if (ds.Tables.Contains("OTDRThresholds"))
            {
                string waveLength = string.Empty;
                // ToTable(true, ...) returns distinct rows of just this column, taken from the
                // current view.
                DataTable dtMatchedFilesDetails = ds.Tables["MatchedFilesDetails"].DefaultView.ToTable(true, new string[] { "Wavelength" });
                if (dtMatchedFilesDetails.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtMatchedFilesDetails.Rows)
                    {
                        if (dr["Wavelength"] != DBNull.Value)
                        {
                            if (waveLength != string.Empty)
                            {
                                waveLength = waveLength + "," + dr["Wavelength"]?.ToString();
                            }
                            else
                            {
                                waveLength = dr["Wavelength"].ToString();
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(waveLength))
                    {
                        ds.Tables["OTDRThresholds"].DefaultView.RowFilter = "Wavelength in(" + waveLength + ")";
                    }
                }
            }

            // This block applies the same steps to the second threshold table.
            if (ds.Tables.Contains("OTDRBidirThresholds"))
            {
                string waveLength = string.Empty;
                DataTable dtMatchedFilesDetails = ds.Tables["MatchedFilesDetails"].DefaultView.ToTable(true, new string[] { "Wavelength" });
                if (dtMatchedFilesDetails.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtMatchedFilesDetails.Rows)
                    {
                        if (dr["Wavelength"] != DBNull.Value)
                        {
                            if (waveLength != string.Empty)
                            {
                                waveLength = waveLength + "," + dr["Wavelength"]?.ToString();
                            }
                            else
                            {
                                waveLength = dr["Wavelength"].ToString();
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(waveLength))
                    {
                        ds.Tables["OTDRBidirThresholds"].DefaultView.RowFilter = "Wavelength in(" + waveLength + ")";
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on a name containing "&lt;&lt;". It parses that tag, takes the first row of
        /// the table's current view, and sets the sheet name to prefix + value + suffix. If the
        /// value is null, the table is missing or the rows are empty, the name is left alone. If
        /// the assignment throws, the exception is written to the console and the old name stays.
        /// </summary>
        private void RenameSheet(Worksheet sheet, string? newSheetName, DataSet ds)
        {
            if (!string.IsNullOrEmpty(newSheetName) && newSheetName.Contains("<<"))
            {
                ColumnDetails? columnDetails = GetColumnDetails(newSheetName, true, FillType.SingleCell);

                if (columnDetails is not null && ds.Tables.Contains(columnDetails.TableName) && ds.Tables[columnDetails.TableName].Columns.Contains(columnDetails.ColumnName))
                {
                    DataTable dtFileDetails = ds.Tables[columnDetails.TableName].DefaultView.ToTable();
                    if (dtFileDetails.Rows.Count > 0 && dtFileDetails.Rows[0][columnDetails.ColumnName] != DBNull.Value)
                    {
                        string sheetName = columnDetails.Prefix + dtFileDetails.Rows[0][columnDetails.ColumnName]?.ToString() + columnDetails.Suffix;

                        try
                        {
                            sheet.Name = sheetName;
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex);
                        }
                    }
                }
            }
        }

        private void processDataBasedOnConfiguration(DataSet dataSet, FillType type, string sheetName, bool isPdf)
        {
            // Forwards to FillData with null as its second argument.
            FillData(type, null, dataSet, sheetName, isPdf);
        }

        /// <summary>
        /// Returns the first entry whose name list contains the sheet name, compared exactly and
        /// case-sensitively, or null when none does.
        /// </summary>
        internal static SheetDetails GetSheetDetails(List<SheetDetails> sheetDetailsList, string sheetName)
        {
            SheetDetails sheetDetails = null;
            foreach (SheetDetails currentSheetDetails in sheetDetailsList)
            {
                if (currentSheetDetails.Name.Contains(sheetName))
                {
                    sheetDetails = currentSheetDetails;
                    break;
                }
            }

            return sheetDetails;
        }

        /// <summary>
        /// Reads the first table object on the Tables sheet. Its columns are sheet name, optional
        /// tag type, tag name, address, 1-based row and 1-based column. Rows whose first column is
        /// empty are skipped. Because lstObject is assigned before UpdateColumnName, the table is
        /// still read if that call throws. Convert.ToInt32 turns an empty row or column cell into
        /// 0.
        /// </summary>
        internal List<FieldDetails> FetchFieldsSettings(Worksheet tablesSheet)
        {
            List<FieldDetails> tableDetails = [];

            if (tablesSheet.ListObjects.Count > 0)
            {
                ListObject lstObject = null;
                try
                {
                    if (tablesSheet.ListObjects.Count > 0)
                    {
                        lstObject = tablesSheet.ListObjects[0];
                        lstObject.UpdateColumnName();
                    }
                }
                catch
                {
                }

                if (lstObject != null)
                {
                    Range configDataRange = lstObject.DataRange;
                    int rows = configDataRange.RowCount;
                    _ = configDataRange.ColumnCount;
                    for (int row = 0; row < rows; row++)
                    {
                        if (configDataRange[row, 0].Value != null && configDataRange[row, 0].Value.ToString() != string.Empty)
                        {
                            FieldDetails fieldDetails = new();
                            fieldDetails.SheetName = Convert.ToString(configDataRange[row, 0].Value);
                            if (configDataRange[row, 1].Value != null && configDataRange[row, 1].Value.ToString() != string.Empty)
                                fieldDetails.TagType = Convert.ToString(configDataRange[row, 1].Value);
                            fieldDetails.TagName = Convert.ToString(configDataRange[row, 2].Value);
                            fieldDetails.Address = Convert.ToString(configDataRange[row, 3].Value);
                            fieldDetails.RowNumber = Convert.ToInt32(configDataRange[row, 4].Value);
                            fieldDetails.ColumnNumber = Convert.ToInt32(configDataRange[row, 5].Value);
                            tableDetails.Add(fieldDetails);
                        }
                    }
                }
            }

            return tableDetails;
        }

        /// <summary>
        /// Keeps only the requested columns that exist in the primary table and returns the
        /// distinct combinations of their values from the table's current view. With columns "A"
        /// and "X", where X is missing, it returns the distinct values of A. It returns null when
        /// none of the columns exist.
        /// </summary>
        private DataTable GetConditionTable(string[] columnList, DataTable primaryTable)
        {
            DataTable conditionTable = null;
            List<string> tempColumnNames = [];

            foreach (string column in columnList)
            {
                if (primaryTable.Columns.Contains(column))
                {
                    tempColumnNames.Add(column);
                }
            }

            if (tempColumnNames.Count > 0)
            {
                conditionTable = primaryTable.DefaultView.ToTable(true, tempColumnNames.ToArray());
            }

            return conditionTable;
        }

        private List<Range> GetGroupRanges()
        {
            return [];
        }

        private Dictionary<Range, List<FieldDetails>> GetGroupRanges1()
        {
            return [];
        }

        private bool IsRangeHasTag(Range groupRange, string tagToFind, string startTag, string endTag)
        {
            return false;
        }

        private bool IsGroupHasTags(Range groupRange)
        {
            return false;
        }
    }
}
