/*
 * Fills an Aspose.Cells worksheet from a DataSet by expanding tagged cells. "[[{{" cells start
 * blocks, and the "[[##" cells beneath them add more column details to each block. "$$" cells mark
 * a band of rows that is repeated once per data row. For the "$$" path, the code reads the band,
 * matches it to a sheet filter by cell range, and builds the data table. It then inserts and
 * copies the band rows, and writes the values cell by cell with optional merging, page breaks and
 * repeated headers. The methods share selectedSheet, filterDetailsList and dctEventRowAdded.
 * dctEventRowAdded maps the row where an insertion began to the number of rows inserted, so later
 * lookups can shift cell addresses written against the unexpanded sheet.
 */
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.Rendering;
using Ralsanex.FastReporter.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Ralsanex.FastReporter.AsposeReports
{
    /// <summary>
    /// Performs Excel Operation as per the Excel Tags provided in the Excel Template.
    /// </summary>
    internal sealed partial class ExcelOperations
    {
        #region $ (Vertical Fill) tag related

        /// <summary>
        /// Returns the filter, sort columns and header row count of the first sheet filter whose
        /// range equals the range spanned by the dollar-tag and block columns together. When no
        /// filter matches, the defaults are an empty filter, an empty sort list and zero header
        /// rows. Only filters with both Cell1 and Cell2 set are compared.
        /// </summary>
        private void GetFilterDetails(List<ColumnDetails> colsWithDollarTag, List<ColumnDetails> colsWithBlock, List<FilterDetails> sheetSpecificFilters, out string filter, out List<string> sortByColumns, out int headerRows)
        {
            filter = string.Empty;
            sortByColumns = new List<string>();
            headerRows = 0;

            // Tests the shared filterDetailsList rather than sheetSpecificFilters, so an empty
            // shared list skips the search even if sheet filters were passed in.
            if (filterDetailsList.Count <= 0)
            {
                return;
            }

            // The range covers the union of both column lists and is compared by its RefersTo text
            // against each filter's range.
            var primaryColumnRange = GetRangeFromColumnDetails(selectedSheet, colsWithDollarTag.Union(colsWithBlock).ToList());

            foreach (var fd in sheetSpecificFilters)
            {
                Range filterRange;

                if (!string.IsNullOrEmpty(fd.Cell1) && !string.IsNullOrEmpty(fd.Cell2))
                {
                    filterRange = selectedSheet.Cells.CreateRange(fd.Cell1, fd.Cell2);

                    if (dctEventRowAdded.Count > 0)
                    {
                        // Sums the rows recorded at insertion rows strictly above the filter's
                        // first row. For example, entries {3: 4, 10: 2} and a filter starting at
                        // row 8 give 4, because row 10 is not above it.
                        var addedRows =
                            dctEventRowAdded.Keys.Where(item => filterRange.FirstRow > item)
                                .Sum(item => dctEventRowAdded[item]);

                        if (addedRows > 0)
                        {
                            // Rebuilds the range from both corner cells passed through UpdatedCell
                            // with the summed count.
                            filterRange = selectedSheet.Cells.CreateRange(UpdatedCell(fd.Cell1, addedRows), UpdatedCell(fd.Cell2, addedRows));
                        }
                    }

                    // Ranges are equal only when their RefersTo strings match exactly, so a filter
                    // covering a larger or smaller area is skipped.
                    if (filterRange.RefersTo == primaryColumnRange.RefersTo)
                    {
                        filter = fd.Filter;
                        sortByColumns = fd.SortByColumns;
                        headerRows = fd.HeaderRows;
                        // The first matching filter wins; later filters with the same range are
                        // ignored.
                        break;
                    }
                }
            }
        }
        #endregion

        #region [[ and [[## tag related

        /// <summary>
        /// Runs the block scan, then reads the dollar-tag columns and checks the flattened block
        /// column details against the "[[" and "]]" tags. The widened increment from the scan
        /// reaches the caller through the ref parameter.
        /// </summary>
        private List<Range> GetMultiBlockRanges(ref int increment, out List<ColumnDetails> colsWithDollarTag, out List<ColumnDetails> colsWithBlock)
        {
            var rangeList = GetMultiBlockRanges(ref increment, out var blockColumnDetails);
            colsWithDollarTag = GetDollarTag(selectedSheet);

            colsWithBlock = VerifyBlockTagColumnDetails("[[", "]]", blockColumnDetails.SelectMany(d => d).ToList());
            return rangeList;
        }


        /// <summary>
        /// When the dollar-tag columns yield no primary columns but dollar-tag columns exist,
        /// AddUniqueIdIfRequired is called with the dataset and the block columns. That call does
        /// not receive the returned set, so the set is returned exactly as GetPrimaryColumns built
        /// it.
        /// </summary>
        private static HashSet<string> GetPrimaryColumns(DataSet dataSet, List<ColumnDetails> colsWithDollarTag, List<ColumnDetails> colsWithBlock)
        {
            var primaryColumnsForRowTable = GetPrimaryColumns(colsWithDollarTag);
            if (primaryColumnsForRowTable.Count == 0 && colsWithDollarTag.Count > 0)
            {
                AddUniqueIdIfRequired(colsWithDollarTag, dataSet, colsWithBlock);
            }

            return primaryColumnsForRowTable;
        }

        /// <summary>
        /// Fills blocks one per pass. Each pass rescans the sheet and takes the first block found
        /// at that moment (index 0) together with its column details.
        /// </summary>
        private void FillBlockData(DataSet dataSet, List<Range> blockRanges, List<ColumnDetails> colsWithDollarTag, Dictionary<int, Dictionary<string, object>> rowNumberUniqueIdList, int maxRowsCount, string filter, List<string> sortByColumns, ref int increment)
        {
            // The pass count is captured in index before the loop, so reassigning blockRanges
            // inside the loop does not change the number of passes.
            for (int index = blockRanges.Count, i = 0; i < index; i++)
            {
                blockRanges = GetMultiBlockRanges(ref increment, out var blockColumnDetails);

                var dataTableColDetail = blockColumnDetails[0];
                // GetBlockTable also hands back the order-by condition and the set of block table
                // columns, and both are passed on to the fill.
                var blockTable = GetBlockTable(dataSet, dataTableColDetail, colsWithDollarTag, filter, sortByColumns, out var orderByCondition, out HashSet<string> blockTableCols);

                // Passes the block start/end tags and the column start/end tags used by block
                // parsing, so this overload stays fixed to "[[{{ … }}]]" blocks.
                FillBlockData(
                    dataSet,
                    blockTable,
                    blockRanges[0],
                    dataTableColDetail,
                    rowNumberUniqueIdList,
                    orderByCondition,
                    blockTableCols,
                    maxRowsCount,
                    startTag: "[[{{",
                    endTag: "}}]]",
                    colStartTag: "[[",
                    colEndTag: "]]");
            }
        }

        #endregion    

        #region Re-Usable Code - Block And Row Identification Data Filling

        /// <summary>
        /// Fills the "$$" row identification data for a set of blocks and returns the highest row
        /// that data reached, or 0 with a null dictionary when there are no dollar-tag columns. The
        /// rows added by this call are recorded once in dctEventRowAdded, keyed by the shifted top
        /// row of the blocks.
        /// </summary>
        private int FillRowIdentificationData(DataSet dataSet, List<Range> blockRanges, List<ColumnDetails> colsWithDollarTag, HashSet<string> primaryColumnsForRowTable, string filter, List<string> sortByColumns, out Dictionary<int, Dictionary<string, object>> rowNumberUniqueIdList, ref int tempAddedCount, ref int addedRowCount)
        {
            var rowIdentifierTableMaxRow = 0;
            // Computes the last row covered by any block. For ranges over rows 5–7 and row 9 this
            // gives max(7, 9) = 9, which is passed to fillOnlyDollarTag.
            var maxRow = blockRanges.Max(range => range.FirstRow + range.RowCount - 1);

            rowNumberUniqueIdList = null;

            int insertRowNumber;
            if (colsWithDollarTag == null || colsWithDollarTag.Count <= 0)
            {
                return rowIdentifierTableMaxRow;
            }

            // Takes the topmost block row minus rows already counted; blocks starting at rows 10
            // and 14 with tempAddedCount 2 give 8.
            insertRowNumber = blockRanges.Min(range => range.FirstRow) - tempAddedCount;
            rowNumberUniqueIdList = fillOnlyDollarTag(dataSet, colsWithDollarTag, filter, sortByColumns, primaryColumnsForRowTable, maxRow, ref rowIdentifierTableMaxRow, ref addedRowCount);

            // After this line tempAddedCount holds the difference between the updated
            // addedRowCount and its own previous value; 7 and 2 give 5 rows to record.
            tempAddedCount = addedRowCount - tempAddedCount;
            if (tempAddedCount > 0)
            {
                // Only the first insertion at a given row is recorded; a later one at the same key
                // is ignored.
                if (!dctEventRowAdded.ContainsKey(insertRowNumber))
                    dctEventRowAdded.Add(insertRowNumber, tempAddedCount);
            }
            return rowIdentifierTableMaxRow;
        }

        #endregion

        #region Single Row Multi Cell Table

        /// <summary>
        /// Finds "[[{{" block starts and, for each one, collects its column details from the start
        /// cell plus the "[[##" cells below it. It stores each block's range and its own detail
        /// list. After the first start cell, the search is limited to that cell's row, so only
        /// block starts on the first row found are collected.
        /// </summary>
        private List<Range> GetMultiBlockRanges(ref int increment, out List<List<ColumnDetails>> blockColumnDetails)
        {
            blockColumnDetails = new List<List<ColumnDetails>>();

            var sheet = selectedSheet;
            var excelCell = sheet.Cells.Find("[[{{", null, fo);
            var rangeList = new List<Range>();

            while (excelCell != null)
            {
                var blockDetails = new List<ColumnDetails>();
                // An empty start cell adds no details of its own, but its "[[##" cells are still
                // gathered.
                if (excelCell.Value != null)
                {
                    blockDetails.AddRange(GetBlockDetailsList(excelCell, "[[{{", "}}]]"));
                }

                FindAllMultiRowCellsInBlock(excelCell, sheet, blockDetails, ref increment);
                rangeList.Add(GetRangeFromColumnDetails(sheet, blockDetails));
                // Adds a copy of the detail list, so each block's details stay separate in
                // blockColumnDetails.
                blockColumnDetails.Add(blockDetails.ToList());

                // The search continues after the current cell within the same row, from the
                // sheet's first to last used column.
                var findOption = CreateFindOptions(excelCell.Row, sheet.Cells.MinColumn, excelCell.Row, sheet.Cells.MaxColumn);
                excelCell = sheet.Cells.Find("[[{{", excelCell, findOption);
            }

            return rangeList;
        }

        /// <summary>
        /// Uses the merged extent of the block start cell to bound the search to that cell's
        /// columns, from its row to the sheet's last used row. Without any "[[##" cell there, the
        /// block keeps only the start cell's own details.
        /// </summary>
        private void FindAllMultiRowCellsInBlock(Cell excelCell, Worksheet sheet, List<ColumnDetails> blockDetails, ref int increment)
        {
            GetRowAndColumnForMergedCell(excelCell, out int searchRowNumber, out int mergedFirstColNumber, out _, out int mergedLastColNumber);
            FindOptions findOption = CreateFindOptions(searchRowNumber, mergedFirstColNumber, sheet.Cells.LastCell.Row, mergedLastColNumber);
            Cell tempCell = sheet.Cells.Find("[[##", null, findOption);
            if (tempCell == null)
            {
                return;
            }

            // Moves searchRowNumber down to the first row below the start row that holds a "[[##"
            // cell, then reads the markers band by band from there.
            tempCell = FindMultiRowCell(findOption, mergedFirstColNumber, mergedLastColNumber, sheet, ref searchRowNumber);
            FindMultiRowCellsRowByRow(tempCell, blockDetails, sheet, findOption, searchRowNumber, mergedFirstColNumber, mergedLastColNumber, ref increment);
        }

        /// <summary>
        /// Builds find options limited to one cell area. SearchNext makes Find continue forward
        /// from the start cell it is given.
        /// </summary>
        private FindOptions CreateFindOptions(int startRow, int startCol, int endRow, int endCol)
        {
            FindOptions findOption = new FindOptions();
            findOption.SetRange(new CellArea { StartRow = startRow, StartColumn = startCol, EndRow = endRow, EndColumn = endCol });
            findOption.LookAtType = fo.LookAtType;
            findOption.SearchNext = true;
            return findOption;
        }

        /// <summary>
        /// Reads "[[##" markers in bands of increment + 1 rows within the block's columns and adds
        /// their details to blockDetails. Afterwards, increment is raised to the distance from the
        /// first marker row to the row of the marker that began the last pass, and it is never
        /// lowered. For example, rows 6 and 8 with increment 0 give 2.
        /// </summary>
        private void FindMultiRowCellsRowByRow(Cell tempCell, List<ColumnDetails> blockDetails, Worksheet sheet, FindOptions findOption,
            int searchRowNumber, int mergedFirstColNumber, int mergedLastColNumber, ref int increment)
        {
            int afterBlockRow = tempCell.Row;
            int lastRow;
            do
            {
                lastRow = tempCell.Row;
                // The band runs from searchRowNumber to searchRowNumber + increment; with
                // increment 0 it is a single row.
                findOption.SetRange(new CellArea
                {
                    StartRow = searchRowNumber,
                    StartColumn = mergedFirstColNumber,
                    EndRow = searchRowNumber + increment,
                    EndColumn = mergedLastColNumber
                });

                FindAllMultiRowCellsInARow(tempCell, blockDetails, sheet, findOption);
                // Moves the band start past the rows just covered, so a band of 3 rows starting at
                // 6 leaves the start at 9.
                searchRowNumber += (increment + 1);
                // A null start cell makes Find begin at the top of the area currently set in
                // findOption.
                tempCell = sheet.Cells.Find("[[##", null, findOption);
            } while (tempCell != null);

            var diff = lastRow - afterBlockRow;
            increment = diff > increment ? diff : increment;
        }

        /// <summary>
        /// Adds the details of tempCell and then of each further "[[##" cell found after it in the
        /// find area. A cell can hold several tags, so each may add more than one detail. tempCell
        /// must not be null, because it is used before any check.
        /// </summary>
        private void FindAllMultiRowCellsInARow(Cell tempCell, List<ColumnDetails> blockDetails, Worksheet sheet, FindOptions findOption)
        {
            Cell nextCell = tempCell;
            do
            {
                if (nextCell.Value != null)
                {
                    blockDetails.AddRange(GetBlockDetailsList(nextCell, "[[##", "##]]"));
                }

                // Searching after nextCell visits each marker in the area once, in the find order.
                nextCell = sheet.Cells.Find("[[##", nextCell, findOption);
            } while (nextCell != null);
        }

        /// <summary>
        /// Steps down one row at a time from the row after searchRowNumber, searching only the
        /// given columns, until a row with a "[[##" cell is found. searchRowNumber is left on that
        /// row. The loop has no bound other than finding a marker.
        /// </summary>
        private static Cell FindMultiRowCell(FindOptions findOption, int mergedFirstColNumber, int mergedLastColNumber, Worksheet sheet, ref int searchRowNumber)
        {
            Cell tempCell;
            do
            {
                searchRowNumber = searchRowNumber + 1;
                findOption.SetRange(new CellArea
                {
                    StartRow = searchRowNumber,
                    StartColumn = mergedFirstColNumber,
                    EndRow = searchRowNumber,
                    EndColumn = mergedLastColNumber
                });
                tempCell = sheet.Cells.Find("[[##", null, findOption);
            } while (tempCell == null);

            return tempCell;
        }

        /// <summary>
        /// Parses every tag in a cell's text into a chain of ColumnDetails. Each parsed detail's
        /// Suffix is parsed again until a parse returns null or the suffix is empty. All the
        /// details get the cell's row and column, so a cell holding two tags yields two entries at
        /// the same position.
        /// </summary>
        private List<ColumnDetails> GetBlockDetailsList(Cell excelCell, string startTag, string endTag)
        {
            List<ColumnDetails> blockDetails = new List<ColumnDetails>();

            ColumnDetails cd = GetColumnDetails(excelCell.Value, excelCell.Row, excelCell.Column, startTag, endTag);

            while (cd != null)
            {
                blockDetails.Add(cd);
                cd = !string.IsNullOrEmpty(cd.Suffix) ? GetColumnDetails(cd.Suffix, excelCell.Row, excelCell.Column, startTag, endTag) : null;
            }
            return blockDetails;
        }
        #endregion
        #region $ (Vertical Fill) Cell By Cell tag related

        /// <summary>
        /// Expands each "$$" band in the sheet. The band is read row by row, each row gets a group
        /// number, and the tag text is cleared. The method looks up a filter for the band's range,
        /// builds the data table, inserts (dataRows − 1) × bandRows rows and copies the band into
        /// them. It then writes the values with ProcessDataVerticallyCellByCell. A band with no
        /// data is cleared and may be hidden. The out value accumulates every row inserted,
        /// including repeated header rows.
        /// </summary>
        private void FillDataVertically(DataSet dataSet, string sheetName, List<FilterDetails> sheetSpecificFilters, bool isPdf, out int noOfRowsToBeAddedFromVerticalData)
        {
            noOfRowsToBeAddedFromVerticalData = 0;

            // Any exception ends the scan of the sheet; the out count keeps the rows inserted up
            // to that point.
            try
            {
                Cell excelCell = selectedSheet.Cells.Find("$$", null, fo);
                while (excelCell != null)
                {
                    // rowNumber is compared with the next found cell at the end of the outer loop,
                    // so a search that wraps back to an earlier row stops processing.
                    int rowNumber = excelCell.Row;
                    int traversalStartRow = rowNumber;
                    int traversalEndRow = rowNumber;

                    List<ColumnDetails> colDetails = new List<ColumnDetails>();
                    List<ColumnDetails> colDetailsTemp = new List<ColumnDetails>();
                    string sheetIdentifier = excelCell.Name;
                    Row currentTableRow = selectedSheet.Cells.Rows[excelCell.Row];

                    // Group numbers start at 1 for the band's first row and increase by one for
                    // each following row that holds "$$".
                    int groupRowNumber = 1;
                    while (excelCell != null)
                    {
                        //Reading Column Details
                        ColumnDetails cd = GetColumnDetails(excelCell.Value, excelCell.Row, excelCell.Column, "$$", "$$");
                        cd.GroupRowNumber = groupRowNumber;

                        if (cd != null)
                        {
                            colDetails.Add(cd);
                            ColumnDetails tempCD = cd;
                            traversalEndRow = excelCell.Row;
                            // Follows the chain while the remaining text still contains "$$". Each
                            // chained detail takes the cell's row, column and group number, and
                            // also goes into colDetailsTemp so it can be removed from colDetails
                            // after the data table is built.
                            while (tempCD != null && tempCD.Suffix.Contains("$$"))
                            {
                                tempCD = GetColumnDetails(tempCD.Suffix, false, FillType.MultipleCellVertical);

                                if (tempCD != null)
                                {
                                    tempCD.RowNumber = excelCell.Row;
                                    tempCD.ColumnNumber = excelCell.Column;
                                    tempCD.GroupRowNumber = groupRowNumber;
                                }

                                colDetails.Add(tempCD);
                                colDetailsTemp.Add(tempCD);
                            }
                            // Clearing the value means later "$$" searches no longer match this
                            // cell.
                            excelCell.Value = null;
                        }
                        else
                        {
                            sheetIdentifier = excelCell.Name;
                            rowNumber = excelCell.Row;
                        }

                        // Limits the next search to the current band row, from its first to its
                        // last used cell.
                        FindOptions findOption = new FindOptions();
                        findOption.SetRange(new CellArea
                        {
                            StartRow = currentTableRow.FirstCell.Row,
                            EndRow = currentTableRow.FirstCell.Row,
                            StartColumn = currentTableRow.FirstCell.Column,
                            EndColumn = currentTableRow.LastCell.Column,
                        });
                        findOption.LookAtType = fo.LookAtType;
                        findOption.SearchNext = true;
                        excelCell = selectedSheet.Cells.Find("$$", excelCell, findOption);

                        if (excelCell != null)
                        {
                            string currentActiveSheetIdentifier = excelCell.Name;
                            // The inner loop moves on to the next "$$" cell in the row only when
                            // that cell's name equals sheetIdentifier; any other name ends the
                            // band.
                            if (sheetIdentifier == currentActiveSheetIdentifier)
                            {
                                continue;
                            }
                            break;
                        }

                        // No more tags in this row: the next band row is the one after the last
                        // row read. For example, tags in rows 5 then 6 give groups 1 and 2, and
                        // the search then looks at row 7.
                        groupRowNumber++;
                        currentTableRow = selectedSheet.Cells.Rows[traversalEndRow + 1];
                        FindOptions nextRowFindOption = new FindOptions();
                        nextRowFindOption.SetRange(new CellArea
                        {
                            StartRow = currentTableRow.Index,
                            StartColumn = currentTableRow.FirstCell != null
                                ? currentTableRow.FirstCell.Column
                                : 0,
                            EndRow = currentTableRow.Index,
                            EndColumn = currentTableRow.LastCell != null
                                ? currentTableRow.LastCell.Column
                                : 0
                        });
                        excelCell = selectedSheet.Cells.Find("$$", null, nextRowFindOption);
                    }

                    // Defaults apply when no filter matches: no filter, no sort, no merge columns
                    // and one header row. Headers repeat only for PDF output.
                    if (colDetails.Count > 0)
                    {
                        string filter = string.Empty;
                        List<string> sortByColumns = new List<string>();
                        Dictionary<string, List<string>> globalMergeByColumns = new Dictionary<string, List<string>>(); //{"Serial","WavelengthNm","Serial-WavelengthNm"}   
                        int headerRowsCount = 1;
                        bool shouldRepeatHeaders = isPdf;
                        if (filterDetailsList.Count > 0)
                        {
                            // The range from the first to the last collected cell is shifted up by
                            // the rows this method has already inserted, so earlier expansions
                            // above the band do not move it off the filter's cells.
                            var namedRange = selectedSheet.Cells.CreateRange(selectedSheet.Cells[colDetails[0].RowNumber - noOfRowsToBeAddedFromVerticalData, colDetails[0].ColumnNumber].Name,
                                selectedSheet.Cells[colDetails[colDetails.Count - 1].RowNumber - noOfRowsToBeAddedFromVerticalData, colDetails[colDetails.Count - 1].ColumnNumber].Name);
                            foreach (FilterDetails fd in sheetSpecificFilters)
                            {
                                if (selectedSheet.Cells.CreateRange(fd.Cell1, fd.Cell2).RefersTo == namedRange.RefersTo)
                                {
                                    filter = fd.Filter;
                                    sortByColumns = fd.SortByColumns;
                                    globalMergeByColumns = fd.MergeCells;
                                    // A filter header count of 0 becomes 1. A negative count is
                                    // kept as is and turns header repetition off on the next line.
                                    headerRowsCount = fd.HeaderRows != 0 ? fd.HeaderRows : 1;
                                    shouldRepeatHeaders &= headerRowsCount > 0;
                                    break;
                                }
                            }
                        }

                        // The table is built from all collected details, chained ones included,
                        // before those are removed below.
                        var mergedTable = ProcessDataSet.GetInstance().GetMergedData(colDetails, dataSet, filter, sortByColumns, true);

                        #region Clubbed the code of single Row Single Value and Row by Row for $$ Processing.

                        // Only the first detail of each cell stays in colDetails. The writer
                        // re-reads further tags from each cell's value after writing it.
                        foreach (ColumnDetails cd in colDetailsTemp.Where(cd => colDetails.Contains(cd)))
                        {
                            colDetails.Remove(cd);
                        }

                        if (mergedTable != null && mergedTable.Rows.Count > 0)
                        {
                            List<Row> rows = new List<Row>();
                            // The band rows, from traversalStartRow to traversalEndRow, form the
                            // block copied once per extra data row.
                            for (int i = traversalStartRow; i <= traversalEndRow; i++)
                            {
                                rows.Add(selectedSheet.Cells.Rows[i]);
                            }


                            var placeholderRange = selectedSheet.Cells.CreateRange(selectedSheet.Cells[traversalStartRow, 0].Name, selectedSheet.Cells[traversalEndRow, 0].Name);
                            var outputRange = selectedSheet.Cells.CreateRange(selectedSheet.Cells[traversalStartRow, 0].Name, selectedSheet.Cells[traversalEndRow, 0].Name);
                            // Both ranges span column A over the band rows, and insertRowNumber is
                            // the row just below the band. For example, a band in rows 5–6 gives
                            // 7.
                            var insertRowNumber = outputRange.FirstRow + outputRange.RowCount;


                            var insertRowCount = 0;
                            if (mergedTable.Rows.Count > 1)
                            {
                                // Four data rows and a two-row band insert (4 − 1) × 2 = 6 rows
                                // and need 3 copies of the band.
                                var newRowCount = (mergedTable.Rows.Count - 1) * rows.Count;
                                selectedSheet.Cells.InsertRows(insertRowNumber, newRowCount, true);
                                noOfRowsToBeAddedFromVerticalData = noOfRowsToBeAddedFromVerticalData + newRowCount;
                                insertRowCount += (mergedTable.Rows.Count - 1);
                            }

                            if (insertRowCount > 0)
                            {
                                // Records the inserted row count once, keyed by the band's first
                                // row, so later filter lookups for ranges below can be shifted.
                                if (!dctEventRowAdded.ContainsKey(placeholderRange.FirstRow))
                                {
                                    dctEventRowAdded.Add(placeholderRange.FirstRow, (insertRowCount + rows.Count) > 0 ? (mergedTable.Rows.Count - 1) * rows.Count : 0);
                                }
                            }

                            if (insertRowCount > 0)
                            {
                                for (int i = 0; i < insertRowCount; i++)
                                {
                                    foreach (Row row in rows)
                                    {
                                        // Copies the band rows in order into consecutive inserted
                                        // rows. Rows 5 and 6 copied three times fill rows 7
                                        // through 12.
                                        selectedSheet.Cells.CopyRow(selectedSheet.Cells, row.Index, insertRowNumber);
                                        insertRowNumber++;
                                    }
                                }
                            }

                            #region Clubbed the code of single Row Single Value and Row by Row for $$ Processing.

                            // The header rows are taken as the headerRowsCount rows directly above
                            // the band's first row.
                            ProcessDataVerticallyCellByCell(colDetails, mergedTable, sheetName, globalMergeByColumns, isPdf, shouldRepeatHeaders, outputRange.FirstRow - headerRowsCount, headerRowsCount, ref noOfRowsToBeAddedFromVerticalData);

                            #endregion
                        }
                        else
                        {
                            // With no data rows, only the contents of the band's first row are
                            // cleared, from its first to its last used cell.
                            selectedSheet.Cells.ClearContents(
                                selectedSheet.Cells.Rows[traversalStartRow].FirstCell.Row,
                                selectedSheet.Cells.Rows[traversalStartRow].FirstCell.Column,
                                selectedSheet.Cells.Rows[traversalStartRow].LastCell.Row,
                                selectedSheet.Cells.Rows[traversalStartRow].LastCell.Column);

                            // The row is hidden only when sheets are not merged into one and this
                            // dataset's name is not among the sheets merged by identifier.
                            if (!ExportExcelReports.GetInstance().MergeAllSheetsInSingleSheet)
                            {
                                if (!ExportExcelReports.GetInstance().MergeSheetsByIdentifier.Contains(dataSet.DataSetName))
                                {
                                    selectedSheet.Cells.GetRow(traversalStartRow).IsHidden = true;
                                }
                            }

                            #endregion
                        }
                    }

                    // Continues the sheet-wide search after the current cell for the next band.
                    excelCell = selectedSheet.Cells.Find("$$", excelCell, fo);

                    if (excelCell == null || rowNumber > excelCell.Row)
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /*
            * Process the Data Vertically and cell by cell and merge the cells if the condition is satisfied
            * mergeCellsDictionary is a dictionary. The dictionary has Merging column combo as key and corresponding columns as value
        */
        private void ProcessDataVerticallyCellByCell(List<ColumnDetails> colDetails, DataTable mergedTable, string sheetName,
            Dictionary<string, List<string>> mergeCellsDictionary, bool isPdf, bool shouldRepeatHeaders, int headerRowNumber, int headerRowsCount, ref int noOfRowsToBeAddedFromVerticalData)
        {
            // MatchID is optional. When it is present, it decides which consecutive rows count as
            // the same match for cell merging.
            var matchIDExists = mergedTable.Columns.Contains("MatchID");
            // minRowNumber..maxRowNumber is the band being written for the current data row, and
            // currentRowNumber is its height. A band in rows 5–6 has height 2.
            var minRowNumber = colDetails.Select(a => a.RowNumber).Min();
            var maxRowNumber = colDetails.Select(a => a.RowNumber).Max();
            var currentRowNumber = maxRowNumber - minRowNumber + 1;
            // Both ids stay -1 until a row with a non-null MatchID is read.
            var previousMatchID = -1;
            var currentMatchID = -1;

            //We need to store the values of the merged columns in the previous row. We will use this to check if we should merge cells
            //We need to keep in mind that we might have multiple combinations to check. Eg: Wavelength, {Serial-WL}
            Dictionary<string, string> previousMergeValue = new Dictionary<string, string>();
            // Each merge key maps to its value for the current row. previousMergeRowNumber holds,
            // per key, the first row of the current run of equal values, starting at the band's
            // first row.
            Dictionary<string, string> currentMergeValue = new Dictionary<string, string>();

            //Initialize previousMergeRow to a default value ( same as row number in excel template)
            Dictionary<string, int> previousMergeRowNumber = mergeCellsDictionary.Keys.ToDictionary(key => key, _ =>
                minRowNumber);
            // Printing page breaks are computed only for PDF. Otherwise the empty array means no
            // page-break check matches.
            var printingPageBreaks = isPdf ? selectedSheet.GetPrintingPageBreaks(new ImageOrPrintOptions()) : Array.Empty<CellArea>();
            for (int rowNumber = 0; rowNumber < mergedTable.Rows.Count; rowNumber++)
            {
                // The first row sets previousMatchID equal to its own id, so it counts as the same
                // match as itself.
                if (matchIDExists && mergedTable.Rows[rowNumber]["MatchID"] != DBNull.Value)
                {
                    currentMatchID = Convert.ToInt32(mergedTable.Rows[rowNumber]["MatchID"]);
                    if (rowNumber == 0)
                        previousMatchID = currentMatchID;
                }

                DataRow rowToBeProcessed = mergedTable.Rows[rowNumber];

                //Store the current Merging colums and Values inside a dictionary
                int previousRowNumber = colDetails[0].RowNumber;
                // Only merge keys that exist as table columns get a value. Any other key has no
                // entry and so never merges.
                foreach (string mergeByColumn in mergeCellsDictionary.Keys.Where(mergeByColumn => mergedTable.Columns.Contains(mergeByColumn)))
                {
                    currentMergeValue.Add(mergeByColumn, Convert.ToString(rowToBeProcessed[mergeByColumn]));
                }

                //Find out if the values in the previous row will be merged with values in the current row (e.g. Pre/Post Cal)
                var shouldMergeCells = currentMergeValue.Keys
                    .ToDictionary(key => key, key => previousMergeValue.ContainsKey(key)
                                                            && previousMergeValue[key] == currentMergeValue[key]);

                //Set the previous merge row to default row for keys which shouldn't be merged 
                foreach (var shouldntMergeKey in shouldMergeCells.Keys.Where(k => !shouldMergeCells[k]))
                {
                    // A key whose value changed starts a new run at the current band's first row.
                    previousMergeRowNumber[shouldntMergeKey] = minRowNumber;
                }

                //If no merging columns will be merged, and there is a existing page break ending in the current row, add a page break to the top row in the currentMerge
                if (shouldMergeCells.Values.All(x => x == false)
                    && ShouldAddPageBreak(mergedTable, currentRowNumber, rowNumber, currentMergeValue, printingPageBreaks, minRowNumber))
                {
                    // When no merge key continues a run and ShouldAddPageBreak agrees, a manual
                    // break is put above the band and the printing breaks are read again.
                    selectedSheet.HorizontalPageBreaks.Add(selectedSheet.Cells.GetCell(minRowNumber, 0).Name);
                    printingPageBreaks = selectedSheet.GetPrintingPageBreaks(new ImageOrPrintOptions());
                }

                var insertedHeaderRows = 0;
                //If a new page is going to begin and we need to repeat the headers, insert some new rows and copy the headers to the bottom!
                if (shouldRepeatHeaders)
                {
                    //Shift Headers and Block down by current row count setting a new page break above the current row
                    //Do this if the printing page breaks has a row that is in the current row
                    if (printingPageBreaks.Any(pb => pb.StartRow == minRowNumber))
                    {
                        // A printing break at the band top: any manual break there is removed,
                        // header rows are inserted at the band top and filled from
                        // headerRowNumber, and a break is added above the copied headers.
                        var existingBreakIndex = -1;
                        for (var breakIndex = 0; breakIndex < selectedSheet.HorizontalPageBreaks.Count; breakIndex++)
                        {
                            if (selectedSheet.HorizontalPageBreaks[breakIndex].Row == minRowNumber)
                            {
                                existingBreakIndex = breakIndex;
                                break;
                            }
                        }

                        if (existingBreakIndex > -1)
                        {
                            selectedSheet.HorizontalPageBreaks.RemoveAt(existingBreakIndex);
                        }

                        //Inserting Row and Copying Logic
                        selectedSheet.Cells.InsertRows(minRowNumber, headerRowsCount, true);
                        selectedSheet.Cells.CopyRows(selectedSheet.Cells, headerRowNumber, minRowNumber, headerRowsCount);

                        
                        selectedSheet.HorizontalPageBreaks.Add(selectedSheet.Cells.GetCell(minRowNumber, 0).Name);

                        // All rows at or below the band moved down by the header count, so run
                        // start rows, band bounds and the inserted-row total move with them.
                        previousMergeRowNumber = previousMergeRowNumber.Keys
                            .ToDictionary(key => key, key => previousMergeRowNumber[key] + headerRowsCount);
                        noOfRowsToBeAddedFromVerticalData = noOfRowsToBeAddedFromVerticalData + headerRowsCount;

                        minRowNumber += headerRowsCount;
                        maxRowNumber += headerRowsCount;
                        insertedHeaderRows += headerRowsCount;
                        printingPageBreaks = selectedSheet.GetPrintingPageBreaks(new ImageOrPrintOptions());
                    }
                }

                //Loop through the column details
                foreach (ColumnDetails cd in colDetails)
                {
                    // Moves the column detail down past any header rows just inserted for this
                    // band.
                    cd.RowNumber = cd.RowNumber + insertedHeaderRows;
                    
                    // Moving to a new band row, previousMatchID takes the current id.
                    if (cd.RowNumber != previousRowNumber)
                    {
                        previousMatchID = currentMatchID;
                        previousRowNumber = cd.RowNumber;
                    }

                    ColumnDetails tempCD = cd;

                    //If the column belongs to a merging combination whose value repeats the previous row, merge it with the cells above
                    var mergeByKey = shouldMergeCells
                        .Where(kvp => kvp.Value && mergeCellsDictionary[kvp.Key].Contains(cd.TableName + "." + cd.ColumnName))
                        .Select(kvp => kvp.Key)
                        .FirstOrDefault();

                    // mergeByKey is the first key whose value repeats and whose column list
                    // contains "Table.Column" for this detail.
                    if (!string.IsNullOrEmpty(mergeByKey))
                    {
                        // Merges the column from the run start to the band bottom. A run starting
                        // at row 5 with the band in rows 9–10 merges rows 5–10.
                        Cell mergeStartCell = selectedSheet.Cells[previousMergeRowNumber[mergeByKey], cd.ColumnNumber];
                        Cell mergeEndCell = selectedSheet.Cells[maxRowNumber, cd.ColumnNumber];
                        // The run's first cell and image index are read before merging. If it has
                        // content, AlignImageToMiddle is called with the band height.
                        object previousCellContent = GetPreviousCellContent(tempCD, mergeStartCell, out int imageIndex);
                        MergeCells(mergeStartCell, mergeEndCell);
                        if (previousCellContent != null)
                        {
                            AlignImageToMiddle(mergeStartCell, imageIndex, currentRowNumber);
                        }

                        // The merged cell is not written; the detail just advances by one band
                        // height.
                        cd.RowNumber = cd.RowNumber + currentRowNumber;
                        continue;
                    }

                    // Writes a cell, then re-reads that cell's value for further "$$" tags. The
                    // loop continues while a tag is found.
                    while (tempCD != null)
                    {
                        Cell mCell = selectedSheet.Cells[tempCD.RowNumber, tempCD.ColumnNumber];

                        // Columns missing from the table only get a number format, and their row
                        // is not advanced.
                        if (mergedTable.Columns.Contains(tempCD.TableName + "." + tempCD.ColumnName))
                        {
                            object cellValue;

                            //If the value of the column is not null, check if they are images
                            if (rowToBeProcessed[tempCD.TableName + "." + tempCD.ColumnName] != DBNull.Value)
                            {
                                if (CellContainsImageTag(tempCD))
                                {
                                    AddImage(mCell, rowToBeProcessed[tempCD.TableName + "." + tempCD.ColumnName], true);

                                    // Image cells are merged only with CellMerging on and the same
                                    // match id as before.
                                    if (ExportExcelReports.GetInstance().CellMerging && minRowNumber == maxRowNumber - currentRowNumber + 1 && previousMatchID == currentMatchID)
                                    {
                                        DeleteImageAndMergeCells(mCell, tempCD, currentRowNumber);
                                    }
                                }
                                else
                                {
                                    // Byte-array values are written as images, and all other
                                    // values are written as formatted text.
                                    if (rowToBeProcessed[tempCD.TableName + "." + tempCD.ColumnName] is byte[] columnTest)
                                    {
                                        AddImage(mCell, rowToBeProcessed[tempCD.TableName + "." + tempCD.ColumnName], true);
                                    }
                                    else
                                    {
                                        SetNumberFormat(tempCD, mCell, Convert.ToString(rowToBeProcessed[tempCD.TableName + "." + tempCD.ColumnName]));
                                    }

                                    // On sheets listed in DisplayOnlyMatchedMeasurements with
                                    // merging on, a value equal to the cell above (or to the
                                    // top-left value of its merged range) in the same match is
                                    // blanked and merged upward. This is skipped for wavelength
                                    // tables and the three pass/fail status columns.
                                    if (ExportExcelReports.GetInstance().DisplayOnlyMatchedMeasurements.Contains(sheetName) && ExportExcelReports.GetInstance().CellMerging &&
                                        minRowNumber == maxRowNumber - currentRowNumber + 1)

                                    {
                                        Cell previousCell = selectedSheet.Cells[tempCD.RowNumber - 1, tempCD.ColumnNumber];
                                        if (!ReportConstants.TablesWithWavelength.Contains(tempCD.TableName))
                                        {
                                            cellValue = previousCell.IsMerged ? ((object[,])previousCell.GetMergedRange().Value)[0, 0] : previousCell.Value;
                                            if (previousMatchID == currentMatchID && cellValue != null && mCell.Value != null && mCell.Value.Equals(cellValue)
                                                && !tempCD.ColumnName.Equals("LinkLengthPassFailStatus") && !tempCD.ColumnName.Equals("LinkLossPassFailStatus") && !tempCD.ColumnName.Equals("LinkORLPassFailStatus"))
                                            {
                                                mCell.Value = null;

                                                MergeCells(previousCell, mCell);
                                            }
                                        }

                                    }
                                }
                            }
                            //Handling Null values. For Eg: Asset Number might be null ( if user hasn't input any vals in FNTR)
                            else
                            {
                                // A null value still gets the column's number format.
                                SetNumberFormat(tempCD, mCell, null);

                                if (ExportExcelReports.GetInstance().DisplayOnlyMatchedMeasurements.Contains(sheetName) && ExportExcelReports.GetInstance().CellMerging &&
                                    minRowNumber == maxRowNumber - currentRowNumber + 1)
                                {
                                    // This compares with the row just above the band's first row,
                                    // not the row above the cell. Both cells empty in the same
                                    // match are merged.
                                    Cell previousCell = selectedSheet.Cells[minRowNumber - 1, tempCD.ColumnNumber];
                                    if (!ReportConstants.TablesWithWavelength.Contains(tempCD.TableName))
                                    {
                                        cellValue = previousCell.Value;
                                        if (previousMatchID == currentMatchID && cellValue == null && mCell.Value == null)
                                        {
                                            MergeCells(previousCell, mCell);
                                        }
                                    }
                                }

                            }

                            //Call the function which will check if hyperlink exists and if it does, perform any hyperlink calculations
                            UpdateHyperlinkDetails(mergedTable, tempCD, mCell, rowToBeProcessed);

                            // Advances the detail by one band height, so band rows 5–6 move it to
                            // rows 7–8.
                            tempCD.RowNumber = tempCD.RowNumber + (maxRowNumber - minRowNumber) + 1;
                        }
                        else
                        {
                            //Just Setting Number Format
                            SetNumberFormat(cd, mCell, null);
                        }

                        int rowGroupNumber = tempCD.GroupRowNumber;
                        // The group number from the previous detail is copied onto a newly parsed
                        // one, so chained tags keep their band row group.
                        tempCD = GetColumnDetails(mCell.Value, mCell.Row, mCell.Column, "$$", "$$");

                        if (tempCD != null)
                        {
                            tempCD.GroupRowNumber = rowGroupNumber;
                        }
                    }
                }

                // The current merge values become the previous ones for the next data row, and a
                // fresh dictionary collects the next row.
                previousMergeValue = currentMergeValue;
                currentMergeValue = new Dictionary<string, string>();
                previousMatchID = currentMatchID;
                // The next band starts right after this one with the same height: rows 5–6 are
                // followed by rows 7–8.
                minRowNumber = (maxRowNumber + 1);
                maxRowNumber = minRowNumber + (currentRowNumber - 1);
            }
        }

        #endregion
    }
}
