/*
 * Fills Excel template worksheets with DataSet data through Aspose.Cells by finding "[[" block
 * tags and "##" value tags in selectedSheet, duplicating the template rows once per data row and
 * writing values into the copies. FillBlockData is the driver: it scans for the topmost block with
 * GetBlockTagRange, fills its "##" rows through fillOnlyDollarTag, fills each nested block tag
 * through a FillBlockData overload, clears leftover tags and then scans again until no block
 * remains. Row insertion is done by InsertRowsForBlock, and the sheet row counts it produces are
 * carried back through ref and out counters and through dctEventRowAdded, so that later filter
 * ranges can be shifted down. selectedSheet must be set before any of these methods run, because
 * they read and edit it directly.
 */
using Aspose.Cells;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Contracts;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Resources;
using Font = Aspose.Cells.Font;
using Path = System.IO.Path;


namespace Ralsanex.FastReporter.AsposeReports
{
    internal sealed partial class ExcelOperations
    {
        private Workbook excelWorkbook;
        private int totalSheetsToProcess;
        private bool stopProcessing;
        /// <summary>
        /// Worksheet that the block-tag scan, the fills, the row inserts and the tag clearing all
        /// work on; it must be assigned before FillBlockData is called.
        /// </summary>
        private Worksheet selectedSheet;
        private const int FILENAME_START_COUNTER = 2;
        /// <summary>
        /// 31 matches the Excel limit on the length of a worksheet name.
        /// </summary>
        private const int MAX_ALLOWED_IN_SHEET_NAME = 31;
        private const string TILDE = "~";
        private const int SPLIT_SHEET_NAME_INDEX = 27;
        private const string NOIDENTIFIER = "No Identifier";
        private const string LEFTBRACKET = "(";
        private const string RIGHTBRACKET = ")";

        /// <summary>
        /// Method to Get BlockTagRange from sheet
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="blockTagList"></param>
        /// <param name="blockDetails"></param>
        /// <returns></returns>
        private Range GetBlockTagRange(Worksheet sheet, out HashSet<string> blockTagList, out List<ColumnDetails> blockDetails)
        {
            // All three outputs start empty, so a sheet with no "[[" cell returns a null range
            // with an empty tag set and an empty detail list.
            blockTagList = new HashSet<string>();
            Range blockTags = null;
            blockDetails = new List<ColumnDetails>();
            bool isMultiRow = false;
            // Only this first search uses the sheet argument; every later search and row lookup in
            // this method goes through selectedSheet.
            var currCell = sheet.Cells.Find("[[", null, fo);
            Cell startCell = null;

            if (currCell != null) {
                // GroupRowNumber for the tags on the first tag row is 1 and goes up by one for
                // each later row the scan moves to.
                int rowCountIndex = 1;

                // The loop goes on while there is either a "[[" cell to parse or a "##" start cell
                // that marks a further row of a multi-row block.
                while (currCell != null || startCell != null)
                {
                    Row row = null;
                    int currCellRow;
                    string currCellName;

                    // When only a "##" start cell is in hand, the row is taken from it and nothing
                    // is parsed on this pass.
                    if (null != currCell)
                    {
                        row = selectedSheet.Cells.Rows[currCell.Row];
                        currCellName = currCell.Name;
                        currCellRow = currCell.Row;

                        if (null != currCell.Value)
                        {
                            // One cell can hold several tags: each parse returns the first one,
                            // and its Suffix text is parsed again at the bottom of the inner loop.
                            ColumnDetails columnDetails = GetColumnDetails(currCell.Value, currCell.Row, currCell.Column, "[[", "]]");
                            while (null != columnDetails)
                            {
                                columnDetails.GroupRowNumber = rowCountIndex;
                                var columnName = columnDetails.ExcelColumnName;
                                if (null != columnDetails.TableName)
                                {
                                    // The block tag is the part of the tag text before the first
                                    // place the table name appears, with any text before the tag
                                    // removed; the HashSet keeps each block tag once even when
                                    // many cells share it.
                                    string tableTag = columnName.Substring(0, columnName.IndexOf(columnDetails.TableName));
                                    if (!string.IsNullOrEmpty(columnDetails.Prefix))
                                    {
                                        tableTag = tableTag.Replace(columnDetails.Prefix, string.Empty);
                                    }
                                    blockTagList.Add(tableTag);
                                }

                                blockDetails.Add(columnDetails);
                                currCellRow = currCell.Row;
                                // A non-empty Suffix is parsed for another "[[" tag in the same
                                // cell; an empty Suffix ends the inner loop.
                                columnDetails = !string.IsNullOrEmpty(columnDetails.Suffix) ? GetColumnDetails(columnDetails.Suffix, currCell.Row, currCell.Column, "[[", "]]") : null;
                            }
                        }
                    }
                    else
                    {
                        row = selectedSheet.Cells.Rows[startCell.Row];
                        currCellName = startCell.Name;
                        currCellRow = startCell.Row;
                    }

                    // The next search is limited to the current row, from its first to its last
                    // cell, and SearchNext makes it continue after the cell just handled.
                    var blockFindOptions = new FindOptions();
                    blockFindOptions.SetRange(new CellArea() {StartRow = row.FirstCell.Row, EndRow = row.FirstCell.Row, StartColumn = row.FirstCell.Column, EndColumn = row.LastCell.Column});
                    blockFindOptions.LookAtType = fo.LookAtType;
                    blockFindOptions.SearchNext = true;

                    currCell = selectedSheet.Cells.Find("[[", currCell, blockFindOptions);
                    if (null == startCell)
                    {
                        // The row is checked for a "##" start cell only until one is found;
                        // finding one marks the block as multi-row for the rest of the scan.
                        startCell = selectedSheet.Cells.Find("##", row.FirstCell, blockFindOptions);
                        if (null != startCell)
                            isMultiRow = true;
                    }
                    
                    // A further "[[" in the same row is handled on the next pass; if the search
                    // returns the same cell it started from, the scan ends here so the loop cannot
                    // repeat forever.
                    if (null != currCell)
                    {
                        var currentBlockTagName = currCell.Name;
                        if (currCellName == currentBlockTagName)
                            break;
                        continue;
                    }
                    // No more tags in this row, so the scan moves down one row past the last tag
                    // row.
                    rowCountIndex++;
                    row = selectedSheet.Cells.Rows[currCellRow + 1];
                    var nextrowFindOptions = new FindOptions();
                    nextrowFindOptions.SetRange(new CellArea
                    {
                        StartRow = row.Index,
                        StartColumn = row.FirstCell?.Column ?? 0, EndRow = row.Index,
                        EndColumn = row.LastCell?.Column ?? 0
                    });
                    currCell = selectedSheet.Cells.Find("[[", null, nextrowFindOptions);
                    startCell = selectedSheet.Cells.Find("##", row.FirstCell, nextrowFindOptions);
                    if (null != startCell)
                        isMultiRow = true;
                    // The scan keeps going if the next row has a "[[" tag, if the block is already
                    // multi-row, or if the sheet holds no "[[##" text at all; otherwise it walks
                    // down to find a row holding "[[##".
                    if (null != currCell || isMultiRow || null == selectedSheet.Cells.Find("[[##", selectedSheet.Cells.FirstCell, fo)) 
                        continue;
                    // Each row without "[[##" moves the search one row further down; when such a
                    // row is found, its "[[" cell becomes the next cell to parse.
                    while (null == startCell)
                    {
                        startCell = selectedSheet.Cells.Find("[[##", row.FirstCell, nextrowFindOptions);
                        if (null == startCell)
                        {
                            currCellRow++;
                            row = selectedSheet.Cells.Rows[currCellRow + 1];
                            nextrowFindOptions.SetRange(new CellArea() { StartRow = row.Index,StartColumn = row.FirstCell?.Column ?? 0, EndRow = row.Index ,EndColumn = row.LastCell?.Column ?? 0});
                        }
                        else
                        {
                            isMultiRow = true;
                            currCell = selectedSheet.Cells.Find("[[", null, nextrowFindOptions);
                        }
                    }
                }
            }
            // The range is built only from the tags found, so it spans every tag row and column
            // collected above.
            if (blockDetails.Count > 0)
            {
                blockTags = GetRangeFromColumnDetails(selectedSheet, blockDetails);
            }
            return blockTags;
        }

        /// <summary>
        /// Method to verify Column Details
        /// </summary>
        /// <param name="startTag"></param>
        /// <param name="endTag"></param>
        /// <param name="inputList"></param>
        /// <returns></returns>
        private List<ColumnDetails> VerifyBlockTagColumnDetails(string startTag, string endTag, List<ColumnDetails> inputList)
        {
            // Runs the details through GetColumnDetailsInSheetAPerTag for the given start and end
            // tag pair.
            return GetColumnDetailsInSheetAPerTag(startTag, endTag, inputList);
        }

        /// <summary>
        /// Method to fill Dollar Tag
        /// </summary>
        /// <param name="dataset"></param>
        /// <param name="colDetails"></param>
        /// <param name="filter"></param>
        /// <param name="sheetSpecificFilters"></param>
        /// <param name="primaryColumnsList"></param>
        /// <param name="maxRowNumberForDollar"></param>
        /// <param name="maxRowNumber"></param>
        /// <param name="addedRowCount"></param>
        /// <returns></returns>
        private Dictionary<int, Dictionary<string, object>> fillOnlyDollarTag(DataSet dataset,
            List<ColumnDetails> colDetails, string filter, List<string> sheetSpecificFilters, HashSet<string> primaryColumnsList, int maxRowNumberForDollar, ref int maxRowNumber, ref int addedRowCount)
        {
            // Maps the sheet row where each filled copy of the block starts to the key column
            // values of the data row written there.
            var dctPrimaryColumns = new Dictionary<int, Dictionary<string, object>>();
            int diff = 0;
            try
            {
                // colDetailsNew receives the extra helper columns needed by the query, while
                // colDetails keeps the cells that are actually written; only the two
                // ElementSectionID cases below add to colDetails too.
                List<ColumnDetails> colDetailsNew = colDetails.ToList();
                var columnsNeeded = new List<string>();
                // columnsNeeded holds each lower-cased "Table.Column" once and skips tags with no
                // column name.
                foreach (var item in colDetails)
                {
                    if ((string.IsNullOrEmpty(item.ColumnName) || columnsNeeded.Contains(item.ColumnName, StringComparer.OrdinalIgnoreCase))) continue;
                    string combinedColumn = item.TableName + "." + item.ColumnName;
                    if (!columnsNeeded.Contains(combinedColumn.ToLower()))
                        columnsNeeded.Add(combinedColumn.ToLower());
                }

                // Each helper column goes first in columnsNeeded, so it also comes first in the
                // distinct table built below.
                if (columnsNeeded.Contains("OTDREventTable.EventNumber", StringComparer.OrdinalIgnoreCase))
                {
                    const string columnName = "OTDREventTable.EventID";
                    columnsNeeded.Insert(0, columnName);
                    colDetailsNew.Add(new ColumnDetails { TableName = "OTDREventTable", ColumnName = "EventID" });
                }

                if (columnsNeeded.Contains("OTDREventTable.SectionNumber", StringComparer.OrdinalIgnoreCase))
                {
                    const string columnName = "OTDREventTable.HiddenSectionNumber";
                    columnsNeeded.Insert(0, columnName);
                    colDetailsNew.Add(new ColumnDetails { TableName = "OTDREventTable", ColumnName = "HiddenSectionNumber" });
                }

                if (columnsNeeded.Contains("OTDRElementsTable.Type", StringComparer.OrdinalIgnoreCase))
                {
                    const string columnName = "OTDRElementsTable.ElementSectionID";
                    columnsNeeded.Insert(0, columnName);
                    // This helper column is placed at the front of colDetails with the first tag's
                    // row and column, so it becomes part of the key values recorded for each row
                    // while rowNumber below stays the same.
                    colDetails.Insert(0, new ColumnDetails { TableName = "OTDRElementsTable", ColumnName = "ElementSectionID", RowNumber = colDetails[0].RowNumber, ColumnNumber = colDetails[0].ColumnNumber });
                    colDetailsNew.Add(new ColumnDetails { TableName = "OTDRElementsTable", ColumnName = "ElementSectionID" });
                }

                if (columnsNeeded.Contains("iOLMElementsSectionDetails.Type", StringComparer.OrdinalIgnoreCase) || columnsNeeded.Contains("iOLMElementsSectionDetails.TypeForCableView", StringComparer.OrdinalIgnoreCase))
                {
                    const string columnName = "iOLMElementsSectionDetails.ElementSectionID";
                    columnsNeeded.Insert(0, columnName);
                    colDetails.Insert(0, new ColumnDetails { TableName = "iOLMElementsSectionDetails", ColumnName = "ElementSectionID", RowNumber = colDetails[0].RowNumber, ColumnNumber = colDetails[0].ColumnNumber });
                    colDetailsNew.Add(new ColumnDetails { TableName = "iOLMElementsSectionDetails", ColumnName = "ElementSectionID" });
                }


                if (columnsNeeded.Contains("DynamicElementThresholds.ThresholdName", StringComparer.OrdinalIgnoreCase))
                {
                    const string columnName = "DynamicElementThresholds.HiddenThresholdName";
                    columnsNeeded.Insert(0, columnName);
                    colDetailsNew.Add(new ColumnDetails { TableName = "DynamicElementThresholds", ColumnName = "HiddenThresholdName" });
                }
                string orderByClause = string.Empty;
                // Each key column not yet requested by column name is added to the query, and the
                // sort clause lists every key column in order; for keys "T.A" and "T.B" it becomes
                // "T.A , T.B".
                if (primaryColumnsList.Count > 0)
                {
                    foreach (var column in primaryColumnsList)
                    {
                        if (colDetailsNew.Count(a => a.ColumnName == column.Substring(column.IndexOf(".") + 1)) == 0)
                        {
                            colDetailsNew.Add(new ColumnDetails
                            {
                                TableName = column.Substring(0, column.IndexOf(".")),
                                ColumnName = column.Substring(column.IndexOf(".") + 1)
                            });
                            columnsNeeded.Add(column);
                        }
                        orderByClause = string.IsNullOrEmpty(orderByClause) ? column : $"{orderByClause} , {column}";
                    }
                }
                var dataTable = ProcessDataSet.GetInstance().GetMergedData(colDetailsNew, dataset, filter, sheetSpecificFilters, false);
                if (!string.IsNullOrEmpty(orderByClause))
                {
                    dataTable.DefaultView.Sort = orderByClause;
                }
                // ToTable with distinct set to true keeps only the needed columns and drops rows
                // that are equal in all of them.
                var filteredTable = dataTable.DefaultView.ToTable(true, columnsNeeded.ToArray());
                // With key columns present, the first row for each key combination is kept and
                // later rows with the same keys are dropped.
                if (primaryColumnsList.Count > 0)
                {
                    var updatedTable = filteredTable.Clone();
                    foreach (DataRow row in filteredTable.Rows)
                    {
                        var queryString = string.Empty;
                        foreach (var keyColumn in primaryColumnsList)
                        {
                            // A DBNull key is left out of the filter; if every key is null the
                            // filter stays empty, Select returns every row, and the row is kept
                            // only when updatedTable is still empty.
                            if (row[keyColumn] == DBNull.Value)
                                continue;
                            // Single quotes are doubled to escape them inside the filter text;
                            // keys 5 and O'Hara give "[T.A]='5' AND [T.B]='O''Hara'".
                            string keyValue = row[keyColumn].ToString().Replace("'", "''");
                            if (string.IsNullOrEmpty(queryString))
                            {
                                queryString = "[" + keyColumn + "]='" + keyValue + "'";
                            }
                            else
                            {
                                queryString = queryString + " AND [" + keyColumn + "]='" + keyValue + "'";
                            }
                        }

                        if (updatedTable.Select(queryString).Length == 0)
                        {
                            updatedTable.ImportRow(row);
                        }
                    }
                    filteredTable = updatedTable;
                }
                // diff is the block height minus one, from the larger of the lowest tag row and
                // maxRowNumberForDollar to the highest tag row that is not -1; tags on rows 10 and
                // 12 with a limit of 11 give 12 - 10 = 2, a three-row block.
                int rowNumber = colDetails[0].RowNumber;
                int maxMergedRowNumberBefore = Math.Max(colDetails.Max(x => x.RowNumber), maxRowNumberForDollar);
                int mergeRowNumberAfter = 0;
                var info = colDetails.OrderBy(p => p.RowNumber).Where(p => p.RowNumber != -1);
                if (info.ToList().Count > 0)
                {
                    mergeRowNumberAfter = info.ToList().ElementAt(0).RowNumber;
                }
                diff = (maxMergedRowNumberBefore - mergeRowNumberAfter);
                // Copies of the template block are inserted below it for every data row after the
                // first, and the number of sheet rows added goes into addedRowCount.
                addedRowCount += InsertRowsForBlock(filteredTable.Rows.Count, rowNumber, diff);
                for (var index = 0; index < filteredTable.Rows.Count; index++)
                {
                    var row = filteredTable.Rows[index];
                    var primaryColumns = new Dictionary<string, object>();
                    foreach (var column in colDetails)
                    {
                        int rowIndex = column.RowNumber;
                        // UniqueID and UniqueFiberID tags are not written to any cell, but they
                        // still take part in the key values recorded below.
                        if (column.ColumnName != "UniqueID" && column.ColumnName != "UniqueFiberID" && column.ColumnName != "UniqueFiberID")
                        {
                            var newCell = selectedSheet.Cells[column.RowNumber, column.ColumnNumber];
                            var colDetailsValue = GetColumnDetails(newCell.Value, column.RowNumber, newCell.Column, "##", "##");
                            while (colDetailsValue != null)
                            {
                                FillExcelCell(filteredTable, rowIndex, row, colDetailsValue);
                                column.RowNumber = colDetailsValue.RowNumber;
                                newCell = selectedSheet.Cells[rowIndex, colDetailsValue.ColumnNumber];
                                // The hyperlink is built from the full merged row matching this
                                // distinct row, since the distinct table holds only the needed
                                // columns.
                                UpdateHyperlinkDetails(dataTable, colDetailsValue, newCell, GetMergeTableRow(dataTable, row));
                                // Only the first "##" tag in the cell is replaced, so the loop
                                // body runs at most once.
                                colDetailsValue = null; //Restricting cell value to single tag replacement
                            }

                        }
                        // Key values are recorded once per "Table.Column" for each data row.
                        string uniqueKey = column.TableName + "." + column.ColumnName;
                        if (!primaryColumns.ContainsKey(uniqueKey))
                        {
                            // When key columns exist, only they are recorded, and an EventNumber
                            // tag is recorded under OTDREventTable.EventID when EventID or
                            // EventSectionID is a key.
                            if (primaryColumnsList.Count > 0)
                            {
                                if (!primaryColumnsList.Contains(uniqueKey, StringComparer.OrdinalIgnoreCase))
                                {
                                    if (uniqueKey == "OTDREventTable.EventNumber")
                                    {
                                        if (primaryColumnsList.Contains("OTDREventTable.EventID", StringComparer.OrdinalIgnoreCase))
                                        {
                                            primaryColumns.Add("OTDREventTable.EventID", row["OTDREventTable.EventID"]);
                                        }
                                        else if (primaryColumnsList.Contains("OTDREventTable.EventSectionID", StringComparer.OrdinalIgnoreCase))
                                        {
                                            primaryColumns.Add("OTDREventTable.EventID", row["OTDREventTable.EventID"]);
                                        }
                                    }
                                }
                                else
                                {
                                    primaryColumns.Add(uniqueKey, row[uniqueKey]);
                                }
                            }
                            else if (uniqueKey.Equals("DynamicElementThresholds.ThresholdName"))
                            {
                                primaryColumns.Add("DynamicElementThresholds.HiddenThresholdName", row["DynamicElementThresholds.HiddenThresholdName"]);
                            }
                            else
                            {
                                primaryColumns.Add(uniqueKey, row[uniqueKey]);
                            }
                        }
                        // After each data row, every tag position moves down by diff so that it
                        // points into the next copy of the block.
                        column.RowNumber = column.RowNumber + diff;
                    }

                    dctPrimaryColumns.Add(rowNumber, primaryColumns);
                    // rowNumber, the key of the result map, moves down by the full block height,
                    // diff + 1.
                    rowNumber = rowNumber + diff + 1;
                }
            }
            catch (Exception)
            {
            }
            // Any exception ends the fill, and the rows filled up to then stay in the returned
            // map; maxRowNumber is the lowest tag row after the moves, minus one diff.
            maxRowNumber = colDetails.Max(x => x.RowNumber) - diff;
            return dctPrimaryColumns;
        }

        /// <summary>
        /// Method to Get Merge Table Row
        /// </summary>
        /// <param name="mergedTable"></param>
        /// <param name="tableRow"></param>
        /// <returns></returns>
        private static DataRow GetMergeTableRow(DataTable mergedTable, DataRow tableRow)
        {
            // Returns the first merged row whose values match the given row in each of its table's
            // columns by object Equals, so DBNull matches DBNull; it returns null if no row
            // matches.
            return mergedTable.Rows.Cast<DataRow>().FirstOrDefault(mergedTableRow => tableRow.Table.Columns.Cast<DataColumn>().All(column => Equals(mergedTableRow[column.ColumnName], tableRow[column.ColumnName])));
        }

        /// <summary>
        /// Method to insert rows for Block data
        /// </summary>
        /// <param name="sourceRowCount"></param>
        /// <param name="rowNumber"></param>
        /// <param name="diff"></param>
        private int InsertRowsForBlock(int sourceRowCount, int rowNumber, int diff)
        {
            var rowsAdded = 0;
            var rows = new List<Row>();
            // The template block is the diff + 1 rows starting at rowNumber, kept in top-to-bottom
            // order.
            for (var index = rowNumber; index <= rowNumber + diff; index++)
            {
                rows.Add(selectedSheet.Cells.Rows[index]);
            }
            selectedSheet.Cells.CreateRange(selectedSheet.Cells[rowNumber, 1].Name, selectedSheet.Cells[rowNumber + diff, 1].Name);
            var range = selectedSheet.Cells.CreateRange(selectedSheet.Cells[rowNumber, 1].Name, selectedSheet.Cells[rowNumber + diff, 1].Name);
            // New rows go directly below the template, so the indexes of the template rows stay
            // valid while they are copied.
            var rowIndex = range.FirstRow + range.RowCount;
            // One data row needs no copies and zero rows need none either; for example 2 template
            // rows and 4 data rows give 2 * 3 = 6 inserted rows, filled by copying the pair three
            // times.
            if (sourceRowCount > 0)
            {
                rowsAdded = rows.Count * (sourceRowCount - 1);
                selectedSheet.Cells.InsertRows(rowIndex, rowsAdded);
                for (var index = 0; index < (sourceRowCount - 1); index++)
                {
                    foreach (var existingRow in rows)
                    {
                        selectedSheet.Cells.CopyRow(selectedSheet.Cells, existingRow.Index, rowIndex);
                        rowIndex++;
                    }
                }
            }
            return rowsAdded;
        }

        /// <summary>
        /// Method to Get the primary Columns
        /// </summary>
        /// <param name="colsWithDollarTag"></param>
        /// <returns></returns>
        private static HashSet<string> GetPrimaryColumns(List<ColumnDetails> colsWithDollarTag)
        {
            // Each table that is tagged and listed in WavelengthDependentTablesWithMultipleRow
            // contributes its mapped key column, a "Table.Column" string; the HashSet keeps each
            // one once.
            var primaryColumns = new HashSet<string>();
            foreach (ColumnDetails dollarTag in colsWithDollarTag)
            {
                if (ExportExcelReports.GetLocalInstance().WavelengthDependentTablesWithMultipleRow.ContainsKey(dollarTag.TableName))
                {
                    primaryColumns.Add(ExportExcelReports.GetLocalInstance().WavelengthDependentTablesWithMultipleRow[dollarTag.TableName]);
                }
            }
            return primaryColumns;
        }

        /// <summary>
        /// Method toAdd Unique Id if Required
        /// </summary>
        /// <param name="colsWithDollarTag"></param>
        /// <param name="dataSet"></param>
        /// <param name="blockTags"></param>
        private static void AddUniqueIdIfRequired(List<ColumnDetails> colsWithDollarTag, DataSet dataSet, List<ColumnDetails> blockTags)
        {
            // Only the first wavelength-dependent table that the tags use (compared
            // case-insensitively) is checked; its name decides by case-sensitive prefix whether
            // the OTDR or the iOLM UniqueID column is added.
            var tableList = colsWithDollarTag.Select(a => a.TableName).Distinct().ToList();
            foreach (string table in ExportExcelReports.GetLocalInstance().WavelengthDependentTables)
            {
                if (tableList.Contains(table, StringComparer.OrdinalIgnoreCase))
                {
                    if (table.StartsWith("OTDR", StringComparison.Ordinal))
                    {
                        colsWithDollarTag.Add(new ColumnDetails { TableName = "OTDREventTable", ColumnName = "UniqueID" });
                    }
                    if (table.StartsWith("iOLM", StringComparison.Ordinal))
                    {
                        colsWithDollarTag.Add(new ColumnDetails { TableName = "iOLMElementsSectionDetails", ColumnName = "UniqueID" });
                    }
                    break;
                }
            }
            // At most one more UniqueID column is added for the block tags, picked in the order
            // OTDREventTable, iOLMElementsSectionDetails, OLTSTable.
            if (blockTags.Count(c => c.TableName.Equals("OTDREventTable", StringComparison.OrdinalIgnoreCase)) > 0)
            {
                colsWithDollarTag.Add(new ColumnDetails { TableName = "OTDREventTable", ColumnName = "UniqueID" });
            }
            else if (blockTags.Count(c => c.TableName.Equals("iOLMElementsSectionDetails", StringComparison.OrdinalIgnoreCase)) > 0)
            {
                colsWithDollarTag.Add(new ColumnDetails { TableName = "iOLMElementsSectionDetails", ColumnName = "UniqueID" });
            }
            else if (blockTags.Count(c => c.TableName.Equals("OLTSTable", StringComparison.OrdinalIgnoreCase)) > 0)
            {
                colsWithDollarTag.Add(new ColumnDetails { TableName = "OLTSTable", ColumnName = "UniqueID" });
            }
        }

        /// <summary>
        /// Method to Fill BlockData
        /// </summary>
        /// <param name="dataSet"></param>
        /// <param name="sheetSpecificFilters"></param>
        /// <param name="isPdf"></param>
        /// <param name="addedRowCount"></param>
        private void FillBlockData(DataSet dataSet, List<FilterDetails> sheetSpecificFilters, bool isPdf, out int addedRowCount)
        {
            // addedRowCount totals the sheet rows inserted over every block handled in this call.
            addedRowCount = 0;
            try
            {
                // Holds the rows added by the first dollar fill, and after that the rows added by
                // the latest fill only.
                int primaryColMaxRowNumber = 0;
                List<ColumnDetails> colsWithDollarTag = GetDollarTag(selectedSheet);
                Range blockTags = GetBlockTagRange(selectedSheet, out var blockTagList, out List<ColumnDetails> blockDetails);
                List<ColumnDetails> details = VerifyBlockTagColumnDetails("[[", "]]", blockDetails);
                // Each pass handles the topmost block; its tags are filled or cleared, so the scan
                // at the bottom of the loop finds the next block or returns null to stop.
                while (blockTags != null && (details.Count > 0 || colsWithDollarTag.Count > 0))
                {
                    // rowNumber, the row after the topmost tag, is where repeated headers are
                    // placed for PDF output.
                    int rowNumber = details.Min(c => c.RowNumber) + 1;
                    var primaryColumnsList = GetPrimaryColumns(colsWithDollarTag);
                    // UniqueID columns are added only when none of the tagged tables defines a key
                    // column.
                    if (primaryColumnsList.Count == 0 && colsWithDollarTag.Count > 0)
                    {
                        AddUniqueIdIfRequired(colsWithDollarTag, dataSet, details);
                    }
                    Dictionary<int, Dictionary<string, object>> dctPrimaryColumns = null;
                    if (blockTags != null)
                    {
                        List<ColumnDetails> blockFormulaRange = GetBlockFormulaRange(blockTags);
                        int fromRowNumber = blockTags.FirstRow;
                        // The block range runs from fromRowNumber to toRowNumber, and cellNumber
                        // is its last column.
                        int toRowNumber = blockTags.FirstRow + blockTags.RowCount - 1;
                        int cellNumber = blockTags.FirstColumn + blockTags.ColumnCount - 1;
                        GetRowAndColumnForMergedCell(selectedSheet.Cells[fromRowNumber, cellNumber], out int tempRowNumber, out int mergedCellColumnNumber, out int mergedCellColumnCount, out int ignoreCellColumnNumber);
                        string filter = string.Empty;
                        var sortByColumns = new List<string>();
                        int headerRows = 0;
                        // With filters defined, the one whose cell range is exactly the block's
                        // tag range supplies the filter text, the sort columns and the header row
                        // count.
                        if (filterDetailsList.Count > 0)
                        {
                            var maxColumn = details.Max(a => a.ColumnNumber);
                            var minColumn = details.Min(a => a.ColumnNumber);
                            var tableRange = selectedSheet.Cells.CreateRange(selectedSheet.Cells[details[0].RowNumber, minColumn].Name, selectedSheet.Cells[details[details.Count - 1].RowNumber, maxColumn].Name);
                            foreach (FilterDetails sheetFilter in sheetSpecificFilters)
                            {
                                Range filterRange;
                                if (sheetFilter.Cell1 != null && sheetFilter.Cell2 != null)
                                {
                                    filterRange = selectedSheet.Cells.CreateRange(sheetFilter.Cell1, sheetFilter.Cell2);
                                    if (dctEventRowAdded.Count > 0)
                                    {
                                        // The filter range is moved down by the rows inserted at
                                        // template rows above it; records {5: 3, 40: 2} and a
                                        // filter starting at row 20 move it by 3.
                                        int sumOFRows = dctEventRowAdded.Keys.Where(item => filterRange.FirstRow > item).Sum(item => dctEventRowAdded[item]);
                                        if (sumOFRows > 0)
                                        {
                                            filterRange = selectedSheet.Cells.CreateRange(UpdatedCell(sheetFilter.Cell1, sumOFRows),
                                                UpdatedCell(sheetFilter.Cell2, sumOFRows));
                                        }
                                    }
                                    if (filterRange.RefersTo == tableRange.RefersTo)
                                    {
                                        filter = sheetFilter.Filter;
                                        sortByColumns = sheetFilter.SortByColumns;
                                        headerRows = sheetFilter.HeaderRows;
                                        break;
                                    }
                                }
                            }
                        }
                        // Fetches the block's rows together with the table key and key columns
                        // that the nested block fills need.
                        DataTable dataTable = GetBlockTable(dataSet, details, colsWithDollarTag, filter, sortByColumns, out string tableKey, out HashSet<string> primaryColumnList);

                        // With no data rows, the formula tags of the block are removed.
                        if (dataTable.Rows.Count == 0)
                        {
                            RemoveFormulaBlockTag(blockTags);
                        }
                        int maxRowNumber = 0;
                        if (colsWithDollarTag != null && colsWithDollarTag.Count > 0)
                        {
                            // Formula rows at the bottom of the block are left out of the rows
                            // copied for dollar tags; a block ending at row 14 with a two-row
                            // formula range gives 12.
                            int blockRowNumber = toRowNumber;
                            if (blockFormulaRange != null && blockFormulaRange.Count > 0)
                            {
                                var formulaRange = GetRangeFromColumnDetails(selectedSheet, blockFormulaRange);
                                if (formulaRange != null)
                                {
                                    blockRowNumber = toRowNumber - formulaRange.RowCount;
                                }
                            }
                            // oldRowNumber is the template row where rows are inserted, less the
                            // rows already added once a fill has been recorded.
                            int oldRowNumber = (primaryColMaxRowNumber == 0)
                                ? blockTags.FirstRow
                                : blockTags.FirstRow - addedRowCount;
                            int addedRowCountBefore = addedRowCount;
                            dctPrimaryColumns = fillOnlyDollarTag(dataSet, colsWithDollarTag, filter, sortByColumns,
                                primaryColumnsList, blockRowNumber, ref maxRowNumber, ref addedRowCount);
                            // The first pass stores the rows added. Later passes store what was
                            // added since, measured from the total before this fill.
                            primaryColMaxRowNumber = primaryColMaxRowNumber == 0
                                ? primaryColMaxRowNumber + addedRowCount
                                : addedRowCount - addedRowCountBefore;
                            // Inserted rows are recorded once per template row, and the first
                            // record for a row is kept.
                            if (primaryColMaxRowNumber > 0 && !dctEventRowAdded.ContainsKey(oldRowNumber))
                            {
                                dctEventRowAdded.Add(oldRowNumber, primaryColMaxRowNumber);
                            }
                        }
                        // An empty map means the dollar fill found no data, so every tag is
                        // replaced by its surrounding text; a null map, which means there were no
                        // dollar tags, goes to the block fill instead.
                        if (dctPrimaryColumns != null && dctPrimaryColumns.Count == 0)
                        {
                            ClearTags(colsWithDollarTag);
                            ClearTags(details);
                        }
                        else
                        {
                            // Block tags are handled in the reverse of the order blockTagList
                            // enumerates them.
                            var blockTagListReversed = new List<string>(blockTagList.Reverse());
                            int fromRowNumberAfterBlockTag = fromRowNumber;
                            int toRowNumberAfterBlockTag = 0;
                            int fromColumnNumberAfterBlockTag = blockTags.FirstColumn;
                            int toColumnNumberAfterBlockTag = 0;
                            foreach (string blockTag in blockTagListReversed)
                            {
                                string endBlockTag = blockTag.Replace("[[", string.Empty) + "]]";
                                // The sheet is scanned again for each tag because earlier fills
                                // have inserted rows and changed cells.
                                GetBlockTagRange(selectedSheet, out _, out List<ColumnDetails> blockTagDetails);
                                List<ColumnDetails> columnDetailsTemp = VerifyBlockTagColumnDetails(blockTag, endBlockTag, blockTagDetails);
                                if (columnDetailsTemp.Count > 0)
                                {
                                    int columnNumber = columnDetailsTemp.Min(a => a.ColumnNumber);
                                    cellNumber = columnDetailsTemp.Max(a => a.ColumnNumber);
                                    // Only the fourth value returned is used, as the right edge of
                                    // the range for this tag.
                                    GetRowAndColumnForMergedCell(selectedSheet.Cells[fromRowNumber, cellNumber],
                                        out mergedCellColumnCount, out mergedCellColumnNumber, out tempRowNumber,
                                        out ignoreCellColumnNumber);
                                    cellNumber = ignoreCellColumnNumber;
                                    Range resultRange = selectedSheet.Cells.CreateRange(selectedSheet.Cells[fromRowNumber, columnNumber].Name, selectedSheet.Cells[toRowNumber, cellNumber].Name);

                                    // The "from" bounds start at the block's first row and column
                                    // and the "to" bounds at 0. The clear step then works from the
                                    // smallest up to the largest row and column seen.
                                    if (fromRowNumber < fromRowNumberAfterBlockTag)
                                    {
                                        fromRowNumberAfterBlockTag = fromRowNumber;
                                    }
                                    if (columnNumber < fromColumnNumberAfterBlockTag)
                                    {
                                        fromColumnNumberAfterBlockTag = columnNumber;
                                    }
                                    if (toRowNumber > toRowNumberAfterBlockTag)
                                    {
                                        toRowNumberAfterBlockTag = toRowNumber;
                                    }
                                    if (cellNumber > toColumnNumberAfterBlockTag)
                                    {
                                        toColumnNumberAfterBlockTag = cellNumber;
                                    }
                                    // extraRow counts the formula rows, so formula tags on rows 20
                                    // and 21 give 2, and this is added to the last filled row
                                    // passed to the nested fill.
                                    if (blockTags != null && details != null && details.Count > 0)
                                    {
                                        int extraRow = 0;
                                        if (blockFormulaRange.Count > 0)
                                        {
                                            int tmpMinFromRowNumber = blockFormulaRange.Min(x => x.RowNumber);
                                            int tmpMaxToRowNumber = blockFormulaRange.Max(x => x.RowNumber);
                                            extraRow = (tmpMaxToRowNumber - tmpMinFromRowNumber) + 1;
                                        }
                                        FillBlockData(dataSet, dataTable, resultRange, columnDetailsTemp, dctPrimaryColumns, tableKey, primaryColumnList, maxRowNumber + extraRow, blockTag, endBlockTag);
                                    }
                                }
                            }
                            // Leftover "[[" tags are cleared inside the box that covers every
                            // block tag handled in this pass.
                            CreateInstance().ClearTags(selectedSheet, "[[",
                                fromRowNumberAfterBlockTag, toRowNumberAfterBlockTag, fromColumnNumberAfterBlockTag,
                                toColumnNumberAfterBlockTag);
                        }
                        // Headers are repeated for PDF output using the header row count from the
                        // matched filter, and any rows this adds go into addedRowCount.
                        AddRepeatedHeaders(isPdf, headerRows, rowNumber, maxRowNumber, ref addedRowCount);
                    }
                    // The sheet is scanned again after the fills, because the next block and its
                    // dollar tags have moved down.
                    blockTags = GetBlockTagRange(selectedSheet, out blockTagList, out List<ColumnDetails> blockDetails1);
                    details = VerifyBlockTagColumnDetails("[[", "]]", blockDetails1);
                    colsWithDollarTag = GetDollarTag(selectedSheet);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Method to Clear Tags
        /// </summary>
        /// <param name="colDetails"></param>
        private void ClearTags(List<ColumnDetails> colDetails)
        {
            foreach (var column in colDetails)
            {
                // Tags with a negative row or column are skipped; every other tag cell keeps only
                // the text before and after the tag.
                if (column.RowNumber >= 0 && column.ColumnNumber >= 0)
                {
                    selectedSheet.Cells[column.RowNumber, column.ColumnNumber].Value = column.Prefix + column.Suffix;
                }
            }
        }
    }
}
