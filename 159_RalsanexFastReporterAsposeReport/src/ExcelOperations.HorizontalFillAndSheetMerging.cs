/*
 * Fills a worksheet with placeholder tags in the form {{Table.Column}}, expanding each tag across
 * columns once per data row, and merges groups of worksheets into one sheet per identifier.
 * FillDataHorizontally works on the current selectedSheet. It collects tags row by row and groups
 * them by table and column. For each group it picks a matching filter, fetches rows through
 * ProcessDataSet, and writes each value with SetNumberFormat, or with AddImage for image columns.
 * The remaining helpers parse tag text into ColumnDetails, resolve merged-cell bounds and shift
 * cell addresses. MergeSheets first calls ChangeSheetNames to key sheet groups by a unique,
 * length-limited identifier, then copies every later sheet of a group onto the first one and
 * removes it.
 */
using Aspose.Cells;
using Ralsanex.FastReporter.AsposeReports.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Enums = Ralsanex.FastReporter.ContractLayer.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Ralsanex.FastReporter.AsposeReports
{
    internal sealed partial class ExcelOperations
    {
        #region[- Filling horizontall -]
        /// <summary>
        /// Repeats a whole-sheet search for "{{" until none is found. Each pass fills one block of
        /// tagged rows, and the next search starts over from the top of the sheet. Any exception
        /// ends filling silently, leaving whatever was already written.
        /// </summary>
        private void FillDataHorizontally(DataSet dataSet, string sheetName, List<FilterDetails> sheetSpecificFilters)
        {
            try
            {
                // The first search uses the shared options in fo over the whole sheet, starting
                // from the sheet's beginning.
                Cell cell = selectedSheet.Cells.Find("{{", null, fo);
                while (cell != null)
                {
                    // Holds the tags of the current block: one or more consecutive rows that each
                    // contain at least one "{{" cell.
                    List<ColumnDetails> colDetails = new List<ColumnDetails>();
                    //Searching Multiple cell horizontal filling                      
                    while (cell != null)
                    {
                        // The name and row of the cell where this step started are kept: the name
                        // detects when the in-row search wraps back to it, and the row picks the
                        // next row to scan.
                        string tempCell = cell.Name;
                        int tempRow = cell.Row;
                        Row tempRows = selectedSheet.Cells.Rows[cell.Row];
                        // GetColumnDetails returns null when the cell has a start tag but no "}}"
                        // after it, so such cells add nothing.
                        ColumnDetails temp1ColDetail = GetColumnDetails(cell.Value, cell.Row, cell.Column, "{{", "}}");
                        if (temp1ColDetail != null)                        
                            if (!colDetails.Contains(temp1ColDetail))                                                        
                                colDetails.Add(temp1ColDetail);
                                                
                        FindOptions tempFindOptions = new FindOptions();
                        // The search range is limited to the current row, from its first to its
                        // last cell, so the next match stays on the same row.
                        tempFindOptions.SetRange(new CellArea { StartRow = tempRows.FirstCell.Row, EndRow = tempRows.FirstCell.Row, StartColumn = tempRows.FirstCell.Column, EndColumn = tempRows.LastCell.Column });
                        tempFindOptions.LookAtType = fo.LookAtType;
                        tempFindOptions.SearchNext = true;
                        // With SearchNext the search continues after the given cell.
                        cell = selectedSheet.Cells.Find("{{", cell, tempFindOptions);
                        // No further tag on this row, so the scan moves to the row directly below.
                        // If that row has no tag either, the cell stays null and the block ends
                        // there.
                        if (cell == null)
                        {
                            tempRows = selectedSheet.Cells.Rows[tempRow + 1];
                            FindOptions tempFindOptions2 = new FindOptions();
                            CellArea tempValues = new CellArea { StartRow = tempRows.Index };
                            // An empty row can have no first or last cell, so the column bounds
                            // are set only when these exist.
                            if (tempRows.FirstCell != null) { tempValues.StartColumn = tempRows.FirstCell.Column; }
                            tempValues.EndRow = tempRows.Index;
                            if (tempRows.LastCell != null) { tempValues.EndColumn = tempRows.LastCell.Column; }
                            tempFindOptions2.SetRange(tempValues);
                            cell = selectedSheet.Cells.Find("{{", null, tempFindOptions2);
                        }
                        else
                        {
                            string col = cell.Name;
                            // Getting back to the cell that started this step means the search
                            // wrapped around the row, so collecting stops.
                            if (tempCell == col)
                                break;
                        }
                    }
                    // Tags of the same table in the same sheet column form one group, even when
                    // they sit on different rows. For example, {{Orders.Qty}} at B3 and
                    // {{Orders.Price}} at B4 are filled from one merged data table.
                    var colGroups = colDetails.GroupBy(cols => new { cols.TableName, cols.ColumnNumber });
                    // Counts the columns added so far by earlier groups in this block (rows minus
                    // one per group). It is used to shift later groups to the right.
                    int incrementOnGrouping = 0;
                    foreach (var colGroup in colGroups)
                    {
                        string conditionString = string.Empty;
                        List<string> SortByColumns = new List<string>();
                        // Filters are only checked when the class-level filterDetailsList has
                        // entries. Otherwise the data is fetched with an empty condition and no
                        // sort columns.
                        if (filterDetailsList.Count > 0)
                        {
                            int firstColumn = colGroup.Min(a => a.ColumnNumber);
                            int lastColumn = colGroup.Max(a => a.ColumnNumber);
                            int firstRow = colGroup.Min(a => a.RowNumber);
                            int lastRow = colGroup.Max(a => a.RowNumber);

                            // The bounding range of the group's tags; a filter applies when its
                            // own range overlaps this one.
                            Range fillingRange = selectedSheet.Cells.CreateRange(selectedSheet.Cells[firstRow, firstColumn].Name, selectedSheet.Cells[lastRow, lastColumn].Name);
                            foreach (FilterDetails filter in sheetSpecificFilters)
                            {
                                Range filterRange = selectedSheet.Cells.CreateRange(filter.Cell1, filter.Cell2);
                                // dctEventRowAdded maps a row index to the number of rows inserted
                                // there earlier. The filter's stored address is shifted down by
                                // all insertions above its first row. For example, entries {2:3,
                                // 10:5} with a filter starting on row 6 add 3, so "A7" becomes
                                // "A10".
                                if (dctEventRowAdded.Count > 0)
                                {
                                    int incrementer = 0;
                                    foreach (int key in dctEventRowAdded.Keys)
                                    {
                                        if (filterRange.FirstRow > key)
                                            incrementer += dctEventRowAdded[key];
                                    }
                                    if (incrementer > 0)
                                        filterRange = selectedSheet.Cells.CreateRange(UpdatedCell(filter.Cell1, incrementer), UpdatedCell(filter.Cell2, incrementer));
                                }
                                // The first overlapping filter wins, and its condition and sort
                                // columns are used for the whole group.
                                if (filterRange.IsIntersect(fillingRange))
                                {
                                    conditionString = filter.Filter;
                                    SortByColumns = filter.SortByColumns;
                                    break;
                                }
                            }
                        }
                        // The last argument is passed as true for this horizontal path. The
                        // returned columns are named "Table.Column", which the lookup below relies
                        // on.
                        DataTable filledData = ProcessDataSet.GetInstance().GetMergedData(colGroup.ToList(), dataSet, conditionString, SortByColumns, true);
                        foreach (ColumnDetails colDetail1 in colGroup)
                        {
                            // Moves the group right past columns inserted by earlier groups in the
                            // same block, so the stored positions match the sheet again.
                            colDetail1.ColumnNumber = colDetail1.ColumnNumber + incrementOnGrouping;
                        }
                        if (filledData != null && filledData.Rows.Count > 0)
                        {
                            for (int idx = 0; idx < filledData.Rows.Count; idx++)
                            {
                                DataRow row = filledData.Rows[idx];
                                foreach (ColumnDetails colDetail in colGroup)
                                {
                                    #region [- Insert and Copy column on cell -]
                                    // Two layouts. Without insertion, each value after the first
                                    // is written into existing cells to the right, which first
                                    // receive a copy of the previous cell. With insertion, cells
                                    // are pushed right before every value except the last, so
                                    // content to the right moves along.
                                    if (!ExportExcelReports.GetInstance().InsertCellsForHorizontalDataFilling)
                                    {
                                        if (idx != 0)
                                        {
                                            // The cell to the left is the one filled for the
                                            // previous data row, because ColumnNumber moves
                                            // forward after every write.
                                            Cell previousMergedCell = selectedSheet.Cells[colDetail.RowNumber, colDetail.ColumnNumber - 1];
                                            if (previousMergedCell.IsMerged)
                                            {
                                                int mergedFirstRowNumber, mergedFirstColNumber, mergedLastRowNumber, mergedLastColNumber;
                                                GetRowAndColumnForMergedCell(previousMergedCell, out mergedFirstRowNumber, out mergedFirstColNumber, out mergedLastRowNumber, out mergedLastColNumber);
                                                // A block of the same width as the previous merged
                                                // area, directly to its right. For example, a merge
                                                // over columns 1..2 gives columns 3..4, since 2 + (2
                                                // − 1) + 1 = 4.
                                                Range copyRange = selectedSheet.Cells.CreateRange(selectedSheet.Cells[mergedLastRowNumber, mergedLastColNumber + 1].Name, selectedSheet.Cells[mergedLastRowNumber, mergedLastColNumber + (mergedLastColNumber - mergedFirstColNumber) + 1].Name);
                                                Range pasteRange = selectedSheet.Cells.CreateRange(selectedSheet.Cells[mergedFirstRowNumber, mergedFirstColNumber].Name, selectedSheet.Cells[mergedLastRowNumber, mergedLastColNumber].Name);
                                                // Aspose copies the argument range into the range
                                                // the call is made on. Here the previous merged
                                                // block's content and style are copied into the
                                                // block to its right.
                                                copyRange.Copy(pasteRange);
                                                copyRange.CopyStyle(pasteRange);
                                            }
                                            else
                                            {
                                                Cell currentCell = selectedSheet.Cells[colDetail.RowNumber, colDetail.ColumnNumber];
                                                // Copies content and all style flags from the left
                                                // neighbour, offset by the group shift, so the new
                                                // cell looks like the first filled one.
                                                Cell sourceCell = selectedSheet.Cells[colDetail.RowNumber, colDetail.ColumnNumber - (incrementOnGrouping + 1)];
                                                currentCell.Copy(sourceCell);
                                                StyleFlag st = new StyleFlag { All = true };
                                                currentCell.SetStyle(sourceCell.GetStyle(), st);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The last data row needs no room after it, so nothing is
                                        // inserted for it.
                                        if (idx != filledData.Rows.Count - 1)
                                        {
                                            Cell currentCell = selectedSheet.Cells[colDetail.RowNumber, colDetail.ColumnNumber];
                                            if (currentCell.IsMerged)
                                            {
                                                int mergedFirstRowNumber, mergedFirstColNumber, mergedLastRowNumber, mergedLastColNumber;
                                                GetRowAndColumnForMergedCell(currentCell, out mergedFirstRowNumber, out mergedFirstColNumber, out mergedLastRowNumber, out mergedLastColNumber);
                                                // The block right of the merged area is captured
                                                // before the insertion, which pushes the cells of
                                                // this row right by the merged width.
                                                Range copyRange = selectedSheet.Cells.CreateRange(selectedSheet.Cells[mergedLastRowNumber, mergedLastColNumber + 1].Name, selectedSheet.Cells[mergedLastRowNumber, mergedLastColNumber + (mergedLastColNumber - mergedFirstColNumber) + 1].Name);
                                                selectedSheet.Cells.InsertRange(new CellArea { StartColumn = mergedLastColNumber, EndColumn = mergedLastColNumber + (mergedLastColNumber - mergedFirstColNumber), StartRow = colDetail.RowNumber, EndRow = colDetail.RowNumber }, ShiftType.Right);
                                                Range pasteRange = selectedSheet.Cells.CreateRange(selectedSheet.Cells[mergedFirstRowNumber, mergedLastColNumber + 1].Name, selectedSheet.Cells[mergedLastRowNumber, mergedLastColNumber + (mergedLastColNumber - mergedFirstColNumber) + 1].Name);
                                                copyRange.CopyStyle(pasteRange);
                                                // Other tags on the same row at or right of this
                                                // position moved with the insertion. Their stored
                                                // column numbers are raised by the merged width to
                                                // keep pointing at them.
                                                foreach (ColumnDetails tempColumnDetails in colDetails)
                                                {
                                                    if (!ReferenceEquals(tempColumnDetails, colDetail) && tempColumnDetails.RowNumber == colDetail.RowNumber && tempColumnDetails.ColumnNumber >= colDetail.ColumnNumber)
                                                        tempColumnDetails.ColumnNumber += (mergedLastColNumber - mergedFirstColNumber + 1);
                                                }
                                            }
                                            else
                                            {
                                                // Inserting one cell at the tag's column pushes the
                                                // placeholder to the next column. The new cell then
                                                // gets a copy of the placeholder's value and style,
                                                // so the current value is written here and the
                                                // placeholder waits one column to the right for the
                                                // next row.
                                                selectedSheet.Cells.InsertRange(new CellArea { StartColumn = colDetail.ColumnNumber, EndColumn = colDetail.ColumnNumber, StartRow = colDetail.RowNumber, EndRow = colDetail.RowNumber }, ShiftType.Right);
                                                currentCell = selectedSheet.Cells[colDetail.RowNumber, colDetail.ColumnNumber + 1];
                                                Cell tempCell = selectedSheet.Cells[colDetail.RowNumber, colDetail.ColumnNumber];
                                                tempCell.Copy(currentCell);
                                                StyleFlag st = new StyleFlag { All = true };
                                                tempCell.SetStyle(currentCell.GetStyle(), st);
                                            }
                                        }
                                    }
                                    #endregion

                                    Cell colCell = selectedSheet.Cells[colDetail.RowNumber, colDetail.ColumnNumber];
                                    // The data table names its columns "Table.Column", so the tag
                                    // is rebuilt in that form to find its value.
                                    string colCellHeader = colDetail.TableName + "." + colDetail.ColumnName;
                                    if (filledData.Columns.Contains(colCellHeader))
                                    {
                                        // A database null still goes through SetNumberFormat,
                                        // which keeps only the tag's prefix and suffix, or clears
                                        // the cell.
                                        if (row[colCellHeader] != DBNull.Value)
                                        {
                                            if (CellContainsImageTag(colDetail))
                                                AddImage(colCell, row[colCellHeader], false);
                                            else
                                                SetNumberFormat(colDetail, colCell, Convert.ToString(row[colCellHeader]));
                                        }
                                        else
                                        {
                                            SetNumberFormat(colDetail, colCell, null);
                                        }
                                        //Shifting the next placeholder cell tagging in case of merged cell.
                                        int mergedFirstRowNumber, mergedFirstColNumber, mergedLastRowNumber, mergedLastColNumber;
                                        // The tag advances past the whole merged area, or by one
                                        // column, so the next data row lands in the next free
                                        // cell.
                                        if (colCell.IsMerged)
                                        {
                                            GetRowAndColumnForMergedCell(colCell, out mergedFirstRowNumber, out mergedFirstColNumber, out mergedLastRowNumber, out mergedLastColNumber);
                                            colDetail.ColumnNumber = mergedLastColNumber + 1;
                                        }
                                        else
                                        {
                                            colDetail.ColumnNumber++;
                                        }
                                    }
                                    else
                                    {
                                        SetNumberFormat(colDetail, cell, null);
                                    }
                                }
                            }
                            // For example, a group filled with 4 rows added 3 columns, so later
                            // groups in this block are shifted 3 further.
                            incrementOnGrouping = incrementOnGrouping + filledData.Rows.Count - 1;
                        }
                        else
                        {
                            // With no rows returned the placeholders are blanked. This also keeps
                            // the next "{{" search from finding them again.
                            foreach (ColumnDetails colDetail in colGroup)
                            {
                                selectedSheet.Cells[colDetail.RowNumber, colDetail.ColumnNumber].Value = null;
                            }
                        }
                    }
                    // Filled and blanked placeholders no longer contain "{{", so the search finds
                    // the next unprocessed block.
                    cell = selectedSheet.Cells.Find("{{", null, fo);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Adds incr to the row part of an A1-style address and keeps the leading letters. For
        /// example, ("B12", 3) gives "B15". Convert.ToInt32 throws when no digits follow the
        /// letters.
        /// </summary>
        private static string UpdatedCell(string cellName, int incr)
        {
            StringBuilder sb = new StringBuilder();
            int digitIndex = 0;
            while (digitIndex < cellName.Length && char.IsLetter(cellName[digitIndex]))
                digitIndex++;
            sb.Append(cellName.Substring(0, digitIndex));
            sb.Append(Convert.ToInt32(cellName.Substring(digitIndex)) + incr);
            return sb.ToString();
        }

        /// <summary>
        /// Gives the first and last row and column covered by the cell's merged area, or the cell's
        /// own position when it is not merged.
        /// </summary>
        private void GetRowAndColumnForMergedCell(Cell cell, out int mergedFirstRowNumber, out int mergedFirstColNumber, out int mergedLastRowNumber, out int mergedLastColNumber)
        {
            if (cell.IsMerged)
            {
                Range mergedRange = cell.GetMergedRange();
                mergedFirstRowNumber = mergedLastRowNumber = mergedRange.FirstRow;
                mergedFirstColNumber = mergedLastColNumber = mergedRange.FirstColumn;
                int rowNumber = mergedRange.FirstRow;
                int colNumber = mergedRange.FirstColumn;
                int totalRows = mergedRange.RowCount;
                int totalCols = mergedRange.ColumnCount;
                //Checking for more than 1 row merged
                if (totalRows > 1)
                {
                    // Last index is first + count − 1. For example, a merge starting at row 4 over
                    // 2 rows and col 2 over 3 columns ends at row 5, col 4.
                    rowNumber = rowNumber + totalRows;
                    mergedLastRowNumber = rowNumber - 1;
                }
                //Checking for more than 1 column merged
                if (totalCols > 1)
                {
                    colNumber = colNumber + totalCols;
                    mergedLastColNumber = colNumber - 1;
                }
            }
            else
            {
                mergedFirstRowNumber = mergedLastRowNumber = cell.Row;
                mergedFirstColNumber = mergedLastColNumber = cell.Column;
            }
        }

        #endregion

        /// <summary>
        /// Maps a fill type to its start or end marker. The "$$" and "##" types use the same marker
        /// for both ends, and All or unknown types give an empty string.
        /// </summary>
        private string FindTagToMatch(FillType type, bool findStartTag)
        {
            string tagToMatch;

            switch (type)
            {
                case FillType.All:
                    tagToMatch = string.Empty;
                    break;

                case FillType.SingleCell:
                    tagToMatch = findStartTag ? "<<" : ">>";
                    break;

                case FillType.MultipleCellHorizontal:
                    tagToMatch = findStartTag ? "{{" : "}}";
                    break;

                case FillType.MultipleCellVertical:
                    tagToMatch = "$$";
                    break;

                case FillType.MultipleCellRangeVertical:
                    tagToMatch = findStartTag ? "[[" : "]]";
                    break;

                case FillType.Block:
                    tagToMatch = findStartTag ? "[[" : "]]";
                    break;

                case FillType.BlockWithMultiRowColumn:
                    tagToMatch = findStartTag ? "[[##" : "##]]";
                    break;

                case FillType.BlockWithMultiRow:
                    tagToMatch = "##";
                    break;
                default:
                    tagToMatch = string.Empty;
                    break;
            }

            return tagToMatch;
        }

        private string GetTableNameFromTag(string excelTag, string fillType)
        {
            string tableName = null;
            if (!string.IsNullOrEmpty(excelTag))
            {
                // Only the strings "SingleCell" and "MultiRow" choose other markers; any other
                // value uses the curly-brace tags.
                string startCellRegexToMatchStartTag = fillType == "SingleCell" ? "<<" : fillType == "MultiRow" ? "$$" : "{{";
                string startCellRegexToMatchEndTag = fillType == "SingleCell" ? ">>" : fillType == "MultiRow" ? "$$" : "}}";

                int indexOfSingleCell = excelTag.IndexOf(startCellRegexToMatchStartTag);
                // The end tag must appear at least two characters after the start position. If the
                // start tag is missing, IndexOf gives −1 and the end tag is searched from index 1.
                if (excelTag.IndexOf(startCellRegexToMatchEndTag, indexOfSingleCell + 2) >= 0)
                {
                    string tempStr = excelTag.Substring(indexOfSingleCell + startCellRegexToMatchStartTag.Length);
                    // Text after the end tag is treated as a suffix and removed with Replace. For
                    // example, "x{{Orders.Qty}}pcs" leaves "Orders.Qty}}", and the table name is
                    // "Orders".
                    string suffix = tempStr.Substring(tempStr.IndexOf(startCellRegexToMatchEndTag) + 2);
                    if (suffix != string.Empty)
                        tempStr = tempStr.Replace(suffix, string.Empty);
                    if (tempStr.Contains("."))
                    {
                        // Without a dot the result stays null.
                        tableName = tempStr.Substring(0, tempStr.IndexOf("."));
                    }
                }
            }
            else
            {
                return null;
            }
            return tableName;
        }

        /// <summary>
        /// Parses a tag cell into a ColumnDetails carrying the cell's position, the text before and
        /// after the tag, and the table and column names. For example, "Total: {{Sales.Amount}}
        /// USD" gives Prefix "Total: ", Suffix " USD", table "Sales" and column "Amount". It
        /// returns null for an empty cell or a missing end tag. Without a dot it returns an object
        /// with no names set.
        /// </summary>
        private ColumnDetails GetColumnDetails(object cellValue, int rowNumber, int columnNumber, string stringToMatchStartTag, string stringToMatchEndTag)
        {
            ColumnDetails colDetails = null;
            if (cellValue != null && cellValue.ToString() != string.Empty)
            {
                string excelTag = cellValue.ToString();
                int indexOfSingleCell = excelTag.IndexOf(stringToMatchStartTag);
                // The + 2 assumes a two-character start tag.
                if (excelTag.IndexOf(stringToMatchEndTag, indexOfSingleCell + 2) >= 0)
                {
                    colDetails = new ColumnDetails();
                    colDetails.ExcelColumnName = excelTag;
                    colDetails.ColumnNumber = columnNumber;
                    colDetails.RowNumber = rowNumber;
                    colDetails.Prefix = colDetails.ExcelColumnName.Substring(0, indexOfSingleCell);
                    string tempStr = colDetails.ExcelColumnName.Substring(indexOfSingleCell + stringToMatchStartTag.Length);
                    colDetails.Suffix = tempStr.Substring(tempStr.IndexOf(stringToMatchEndTag) + stringToMatchEndTag.Length);
                    string tempColDefinition = colDetails.ExcelColumnName;
                    // The prefix is cut by position, but the suffix is removed with Replace, which
                    // strips every occurrence of that text.
                    if (colDetails.Prefix != string.Empty)
                        tempColDefinition = tempColDefinition.Substring(indexOfSingleCell);

                    if (colDetails.Suffix != string.Empty)
                        tempColDefinition = tempColDefinition.Replace(colDetails.Suffix, string.Empty);

                    tempColDefinition = tempColDefinition.Replace(stringToMatchStartTag, string.Empty).Replace(stringToMatchEndTag, string.Empty);

                    if (tempColDefinition.Contains("."))
                    {
                        string tableName = tempColDefinition.Substring(0, tempColDefinition.IndexOf("."));
                        string colName = tempColDefinition.Substring(tempColDefinition.IndexOf(".") + 1);
                        string tableNameFromBlock = string.Empty;
                        string colNameFromBlock = string.Empty;
                        // For block tags the "##" and "+" markers are stripped from both names.
                        // Only the column name is trimmed there.
                        if (stringToMatchStartTag.Contains("[["))
                        {
                            if (tableName.Contains("##"))
                            {
                                tableNameFromBlock = tableName.Replace("##", string.Empty);
                            }
                            else
                            {
                                tableNameFromBlock = tableName;
                            }

                            if (colName.Contains("##"))
                            {
                                colNameFromBlock = colName.Replace("##", string.Empty);
                            }
                            else
                            {
                                colNameFromBlock = colName;
                            }

                            if (colName.Contains("+"))
                                colNameFromBlock = colNameFromBlock.Replace("+", string.Empty).Trim();
                            if (tableName.Contains("+"))
                                tableNameFromBlock = tableNameFromBlock.Replace("+", string.Empty);

                        }
                        else
                        {
                            tableNameFromBlock = tableName;
                            colNameFromBlock = colName.Trim();
                        }
                        colDetails.ColumnName = colNameFromBlock;
                        colDetails.TableName = tableNameFromBlock;
                    }
                }
                else
                {
                    return null;
                }
            }
            return colDetails;
        }

        /// <summary>
        /// Does the same parsing as the other overload but takes the markers from FillType and
        /// leaves the row and column unset. Here the column name is always trimmed.
        /// </summary>
        private ColumnDetails GetColumnDetails(string text, bool isSingleCell, FillType type)
        {
            ColumnDetails colDetails = null;
            if (!string.IsNullOrEmpty(text))
            {
                string stringToMatchStartTag = FindTagToMatch(type, true);
                string stringToMatchEndTag = FindTagToMatch(type, false);

                int indexOfSingleCell = text.IndexOf(stringToMatchStartTag);
                if (text.IndexOf(stringToMatchEndTag, indexOfSingleCell + 2) >= 0)
                {
                    colDetails = new ColumnDetails();
                    colDetails.ExcelColumnName = text;
                    colDetails.Prefix = colDetails.ExcelColumnName.Substring(0, indexOfSingleCell);
                    string tempStr = colDetails.ExcelColumnName.Substring(indexOfSingleCell + stringToMatchStartTag.Length);
                    colDetails.Suffix = tempStr.Substring(tempStr.IndexOf(stringToMatchEndTag) + stringToMatchEndTag.Length);
                    string tempColDefinition = colDetails.ExcelColumnName;
                    // Unlike the other overload, the prefix is removed with Replace, and the
                    // suffix is trimmed before being removed.
                    if (colDetails.Prefix != string.Empty)
                        tempColDefinition = tempColDefinition.Replace(colDetails.Prefix, string.Empty);

                    if (colDetails.Suffix.Trim() != string.Empty)
                        tempColDefinition = tempColDefinition.Replace(colDetails.Suffix.Trim(), string.Empty);

                    tempColDefinition = tempColDefinition.Replace(stringToMatchStartTag, string.Empty).Replace(stringToMatchEndTag, string.Empty);

                    if (tempColDefinition.Contains("."))
                    {
                        string tableName = tempColDefinition.Substring(0, tempColDefinition.IndexOf("."));
                        string colName = tempColDefinition.Substring(tempColDefinition.IndexOf(".") + 1);
                        string tableNameFromBlock;
                        string colNameFromBlock = string.Empty;
                        // Only FillType.Block strips "##" from the names. The other types keep
                        // them as written.
                        if (type == FillType.Block)
                        {
                            if (tableName.Contains("##"))
                            {
                                tableNameFromBlock = tableName.Replace("##", string.Empty);
                            }
                            else
                            {
                                tableNameFromBlock = tableName;
                            }

                            colNameFromBlock = colName.Contains("##") ? colName.Replace("##", string.Empty) : colName;
                        }
                        else
                        {
                            tableNameFromBlock = tableName;
                            colNameFromBlock = colName.Trim();
                        }
                        colDetails.ColumnName = colNameFromBlock.Trim();
                        colDetails.TableName = tableNameFromBlock;
                    }
                }
                else
                {
                    return null;
                }
            }
            return colDetails;
        }



        /// <summary>
        /// Writes the value into the cell, wrapped in the tag's prefix and suffix. An empty or null
        /// value leaves only the prefix and suffix, or clears the cell when both are empty. Any
        /// exception is swallowed and the cell is left as it was.
        /// </summary>
        private void SetNumberFormat(ColumnDetails cd, Cell cell, string colValue)
        {
            try
            {
                if (!string.IsNullOrEmpty(colValue))
                {
                    double value;
                    // Parsing uses the current culture, so text such as "NaN" or the infinity
                    // symbol parses as a number and is caught just below.
                    bool isNumber = double.TryParse(colValue, out value);
                    if (isNumber)
                    {
                        // Non-finite numbers are shown as "---" between the prefix and suffix
                        // instead of the parsed value.
                        if (double.IsNaN(value) || double.IsNegativeInfinity(value) || double.IsPositiveInfinity(value))
                        {
                            cell.Value = cd.Prefix + "---" + cd.Suffix;
                            return;
                        }
                    }
                    if (isNumber)
                    {
                        // A number is stored as a numeric value only when the tag has no
                        // surrounding text; otherwise the cell gets the combined string.
                        if (cd.Prefix.Trim() == string.Empty && cd.Suffix.Trim() == string.Empty)
                        {
                            Classes.Util.SetNumberValue(cell, colValue);
                        }
                        else
                        {
                            cell.Value = cd.Prefix + colValue + cd.Suffix;
                        }
                    }
                    else
                    {
                        cell.Value = cd.Prefix + colValue + cd.Suffix;
                        // A column whose name contains "HyperLink" also gets a hyperlink whose
                        // address is the value itself, unless the value contains "; ".
                        if (cd.ColumnName.Contains("HyperLink") && !colValue.Contains("; "))
                            selectedSheet.Hyperlinks.Add(cell.Name, 1, 1, colValue);
                    }
                }
                else
                {
                    //if no data is return from the table then DataSet will be null and excel filling will return null
                    if (!string.IsNullOrEmpty(cd.Prefix) || !string.IsNullOrEmpty(cd.Suffix))
                        cell.Value = cd.Prefix + cd.Suffix;
                    else
                        cell.Value = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps a digit count to a fixed-point format string. Zero, negative values and counts
        /// above 10 give "0".
        /// </summary>
        private string GetNumberFormat(int significantDigit)
        {
            string format = null;
            switch (significantDigit)
            {
                case 1:
                    format = "0.0";
                    break;
                case 2:
                    format = "0.00";
                    break;
                case 3:
                    format = "0.000";
                    break;
                case 4:
                    format = "0.0000";
                    break;
                case 5:
                    format = "0.00000";
                    break;
                case 6:
                    format = "0.000000";
                    break;
                case 7:
                    format = "0.000000";
                    break;
                case 8:
                    format = "0.0000000";
                    break;
                case 9:
                    format = "0.00000000";
                    break;
                case 10:
                    format = "0.000000000";
                    break;
                default:
                    format = "0";
                    break;
            }
            return format;
        }

        /// <summary>
        /// Returns true as soon as any detail refers to an image column, and false for an empty
        /// list.
        /// </summary>
        private bool CellRangeContainsImageTag(List<ColumnDetails> colDetails)
        {
            bool containsImageTag = false;
            foreach (ColumnDetails colDetail in colDetails)
            {
                if (CellContainsImageTag(colDetail))
                {
                    containsImageTag = true;
                    break;
                }
            }
            return containsImageTag;
        }

        private static bool CellContainsImageTag(ColumnDetails colDetails)
        {
            // TableAndFields is read as table name → column name → .NET type.
            var tables = ExportExcelReports.GetLocalInstance().TableAndFields;

            if (!tables.ContainsKey(colDetails.TableName) ||
                !tables[colDetails.TableName].ContainsKey(colDetails.ColumnName))
            {
                return false;
            }

            // Only byte arrays, System.Drawing images and SkiaSharp images count as image columns.
            // Unknown tables or columns also give false.
            var type = tables[colDetails.TableName][colDetails.ColumnName];
            if (type != typeof(byte[]) &&
                type != typeof(System.Drawing.Image) &&
                type != typeof(SkiaSharp.SKImage))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// For each identifier group the first sheet is the template. Every later sheet is pasted
        /// onto it and then removed, and hidden rows are replayed on the template. Finally the
        /// first group's first sheet is activated with A1 selected. Exceptions are swallowed, so a
        /// failure leaves the merge partly done.
        /// </summary>
        private void MergeSheets(Dictionary<int, List<string>> sheetsToMergeInitial, DataTable matchTable, string sheetName)
        {
            // Turns MatchID keys into unique sheet-name keys before any sheet is touched.
            Dictionary<string, List<string>> sheetsToMerge = ChangeSheetNames(sheetsToMergeInitial, matchTable);
            try
            {
                foreach (KeyValuePair<string, List<string>> dicItem in sheetsToMerge)
                {
                    HashSet<int> hideRows = new HashSet<int>();

                    List<string> sheets = dicItem.Value;

                    if (sheets != null)
                    {
                        Aspose.Cells.Worksheet worksheetTemplate = excelWorkbook.Worksheets[sheets[0]];
                        // columnCount is one past the template's last used column. firstRowNumber
                        // is where content is pasted below the template in the Vgn layout.
                        int rowCount = worksheetTemplate.Cells.MaxDisplayRange.RowCount, columnCount = (worksheetTemplate.Cells.MaxDisplayRange.FirstColumn + worksheetTemplate.Cells.MaxDisplayRange.ColumnCount), firstRowNumber = (worksheetTemplate.Cells.MaxDisplayRange.FirstRow + worksheetTemplate.Cells.MaxDataRow + 2);
                        // to remove empty columns from worksheetTemplate
                        if (worksheetTemplate.Cells.IsBlankColumn(columnCount - 1))
                            columnCount--;
                        // A narrow column after the template's content separates it from the first
                        // pasted sheet; a group with a single sheet gets none.
                        if (sheets.Count > 1)
                            worksheetTemplate.Cells.Columns[columnCount].Width = 0.75;

                        string lastSheet = sheets[sheets.Count - 1];
                        Worksheet worksheet = null;
                        Range range = null;
                        foreach (string sheet in sheets)
                        {
                            // The template at index 0 is skipped; it is the target, not a source.
                            if (sheets.IndexOf(sheet) != 0)
                            {
                                worksheet = excelWorkbook.Worksheets[sheet];
                                range = worksheet.Cells.MaxDisplayRange;
                                // Hidden row indices are collected from every source sheet of the
                                // group and applied to the template after all pastes.
                                for (int i = range.FirstRow; i <= range.RowCount; i++)
                                {
                                    if (worksheet.Cells.Rows[i].IsHidden)
                                        hideRows.Add(i);
                                }

                                Range fillrange = null;
                                // Vgn stacks each sheet below the template starting at column 0.
                                // Other layouts place it to the right, one column after the
                                // current content, on the same first row.
                                if (ExportExcelReports.GetInstance().CustomTemplate == Enums.CustomTemplate.Vgn)
                                {
                                    fillrange = worksheetTemplate.Cells.CreateRange(firstRowNumber, 0, range.RowCount, range.ColumnCount);
                                }
                                else
                                {
                                    fillrange = worksheetTemplate.Cells.CreateRange(range.FirstRow, columnCount + 1, range.RowCount, range.ColumnCount);
                                }
                                PasteOptions pasteOptions = new PasteOptions();
                                pasteOptions.PasteType = PasteType.ColumnWidths;
                                // Column widths are pasted first, then the content and formatting.
                                fillrange.Copy(range, pasteOptions);
                                fillrange.Copy(range);
                                // The right edge is recomputed after each paste, so the next sheet
                                // goes after the one just added, with a separator column unless
                                // this is the last sheet.
                                columnCount = (worksheetTemplate.Cells.MaxDisplayRange.FirstColumn + worksheetTemplate.Cells.MaxDisplayRange.ColumnCount);
                                if (worksheetTemplate.Cells.IsBlankColumn(columnCount - 1))
                                    columnCount--;
                                if (sheet != lastSheet)
                                    worksheetTemplate.Cells.Columns[columnCount].Width = 0.75;
                                try
                                {
                                    // The source sheet is removed once copied; a failed removal is
                                    // ignored.
                                    excelWorkbook.Worksheets.RemoveAt(worksheet.Index);
                                }
                                catch { }
                            }
                        }

                        if (ExportExcelReports.GetInstance().CustomTemplate == Enums.CustomTemplate.Vgn)
                        {
                            // In the Vgn layout pasted rows sit firstRowNumber below their source
                            // rows, so hidden rows and row heights are applied at that offset.
                            foreach (int hideRow in hideRows)
                                worksheetTemplate.Cells.Rows[firstRowNumber + hideRow].IsHidden = true;
                            if (range != null)
                                for (int i = range.FirstRow; i <= range.RowCount; i++)
                                {
                                    double height = worksheetTemplate.Cells.Rows[i].Height;
                                    worksheetTemplate.Cells.Rows[firstRowNumber + i].Height = height;
                                }

                        }
                        else
                        {
                            foreach (int hideRow in hideRows)
                                worksheetTemplate.Cells.Rows[hideRow].IsHidden = true;
                        }

                        // The template is renamed to its identifier key only for sheets listed in
                        // MergeSheetsByIdentifier.
                        if (ExportExcelReports.GetInstance().MergeSheetsByIdentifier.Contains(sheetName))
                            worksheetTemplate.Name = dicItem.Key;
                    }
                }

                {
                    // Looks up the first group's first sheet by its name in the list. When no
                    // worksheet has that name anymore, nothing is activated. An empty map makes
                    // ElementAt throw, which the outer catch absorbs.
                    string key = sheetsToMerge.ElementAt(0).Value[0];
                    Worksheet worksheet = excelWorkbook.Worksheets[key];

                    if (worksheet != null)
                    {
                        // Makes that sheet both the active tab and the first visible tab, with A1
                        // as the active cell.
                        excelWorkbook.Worksheets.ActiveSheetIndex = worksheet.Index;
                        excelWorkbook.Settings.FirstVisibleTab = worksheet.Index;
                        Cell A1Cell = worksheet.Cells[0, 0];
                        worksheet.ActiveCell = A1Cell.Name;
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returns the identifier unchanged when it is not taken yet. Otherwise it returns the
        /// identifier followed by a space and a bracketed number, for example "Name (2)".
        /// </summary>
        private string GetNoIdentifierString(IEnumerable<string> availableIdentifiers, string identifier)
        {
            string resultString = string.Empty;

            // Contains is an exact match on the list, but Last then searches for any entry that
            // includes the identifier as a substring.
            if (availableIdentifiers.Contains(identifier))
            {
                string lastOccurringValue = availableIdentifiers.Last(identifierValue => identifierValue.Contains(identifier));
                // When the last matching entry is the bare identifier, this is the first
                // duplicate, so the number is 2.
                if (lastOccurringValue.Length == identifier.Length)
                {
                    StringBuilder stringBuilder = new StringBuilder(string.Empty);
                    stringBuilder.Append(identifier);
                    stringBuilder.Append(" ");
                    stringBuilder.Append("(");
                    stringBuilder.Append(2);
                    stringBuilder.Append(")");
                    resultString = stringBuilder.ToString();
                }
                else
                {
                    // The number comes from the class-level regex matched against the entry with
                    // the identifier removed. When it does not match, the count of all existing
                    // keys is used instead, for example 3 keys give "(4)".
                    int number = 0;
                    string tempValue = lastOccurringValue.Replace(identifier, string.Empty);
                    if (regex.IsMatch(tempValue))
                    {
                        int.TryParse(regex.Match(tempValue).Value, NumberStyles.Integer, null, out number);
                    }
                    else
                    {
                        number = availableIdentifiers.Count();
                    }
                    number++;
                    StringBuilder stringBuilder = new StringBuilder(string.Empty);
                    stringBuilder.Append(identifier);
                    stringBuilder.Append(" ");
                    stringBuilder.Append("(");
                    stringBuilder.Append(number);
                    stringBuilder.Append(")");
                    resultString = stringBuilder.ToString();
                }
            }
            else
            {
                resultString = identifier;
            }
            return resultString;
        }

        /// <summary>
        /// Builds a map from a unique sheet-name key to the list of sheet names to merge. The key
        /// is each MatchID's Identifier looked up in matchIdTable, made unique and cut to
        /// MAX_ALLOWED_IN_SHEET_NAME characters.
        /// </summary>
        private Dictionary<string, List<string>> ChangeSheetNames(Dictionary<int, List<string>> sheetsToMergeInitail, DataTable matchIdTable)
        {
            Dictionary<string, List<string>> sheetsToMerge = new Dictionary<string, List<string>>();
            foreach (KeyValuePair<int, List<string>> dicItem in sheetsToMergeInitail)
            {
                int rowMatchID = dicItem.Key;
                string identifier = string.Empty;

                // Takes the Identifier of the first row with this MatchID; indexing [0] throws
                // when no such row exists.
                identifier = matchIdTable.Select("MatchID=" + rowMatchID.ToString())[0]["Identifier"].ToString();

                // An empty identifier is replaced by NOIDENTIFIER, numbered when that name is
                // already taken.
                if (string.IsNullOrEmpty(identifier))
                {
                    string noIdentifierString = string.Empty;
                    List<string> availableIdentifiers = sheetsToMerge.Keys.ToList();
                    noIdentifierString = GetNoIdentifierString(availableIdentifiers, NOIDENTIFIER);
                    sheetsToMerge.Add(noIdentifierString, dicItem.Value);
                }
                else if (identifier.Length < MAX_ALLOWED_IN_SHEET_NAME)
                {
                    // Short identifiers are used as they are, and a repeated one gets a bracketed
                    // number from GetNoIdentifierString.
                    if (!sheetsToMerge.ContainsKey(identifier))
                    {
                        sheetsToMerge.Add(identifier, dicItem.Value);
                    }
                    else
                    {
                        List<string> availableIdentifiers = sheetsToMerge.Keys.ToList();
                        identifier = GetNoIdentifierString(availableIdentifiers, identifier);
                        sheetsToMerge.Add(identifier, dicItem.Value);
                    }
                }
                else
                {
                    // Long identifiers are cut to MAX_ALLOWED_IN_SHEET_NAME characters. Clashes
                    // after cutting are resolved with a "~" and a number placed at
                    // SPLIT_SHEET_NAME_INDEX.
                    string substring = identifier.Substring(0, MAX_ALLOWED_IN_SHEET_NAME);
                    if (sheetsToMerge.Keys.Contains(substring))
                    {
                        // The last key sharing the first SPLIT_SHEET_NAME_INDEX characters decides
                        // the next number.
                        string identifierSubString = substring.Substring(0, SPLIT_SHEET_NAME_INDEX);
                        string lastValue = sheetsToMerge.Keys.Last(identifierValue => identifierValue.Contains(identifierSubString));
                        int lastOccuredNumber;
                        // A key that already has "~" at that index gets the number after it
                        // incremented. Otherwise the first clash gets "~2".
                        if (lastValue.LastIndexOf("~") == SPLIT_SHEET_NAME_INDEX)
                        {
                            int.TryParse(lastValue.Substring(28), out lastOccuredNumber);

                            if (lastOccuredNumber != -1)
                                lastOccuredNumber++;

                            StringBuilder stringBuilder = new StringBuilder(string.Empty);
                            stringBuilder.Append(lastValue.Substring(0, SPLIT_SHEET_NAME_INDEX));
                            stringBuilder.Append("~");
                            stringBuilder.Append(lastOccuredNumber);
                            sheetsToMerge.Add(stringBuilder.ToString(), dicItem.Value);
                        }
                        else
                        {
                            StringBuilder stringBuilder = new StringBuilder(string.Empty);
                            stringBuilder.Append(lastValue.Substring(0, SPLIT_SHEET_NAME_INDEX));
                            stringBuilder.Append("~");
                            stringBuilder.Append(2);
                            sheetsToMerge.Add(stringBuilder.ToString(), dicItem.Value);
                        }
                    }
                    else
                    {
                        sheetsToMerge.Add(substring, dicItem.Value);
                    }
                }
            }
            // For Vgn, a workbook sheet named exactly like a key is put first in that key's list,
            // so it becomes the template in MergeSheets.
            if (ExportExcelReports.GetInstance().CustomTemplate == Enums.CustomTemplate.Vgn)
                foreach (Worksheet excelSheet in excelWorkbook.Worksheets)
                {
                    foreach (string identifier in sheetsToMerge.Keys)
                    {
                        if (excelSheet.Name == identifier)
                        {
                            sheetsToMerge[excelSheet.Name].Insert(0, excelSheet.Name);
                        }
                    }
                }
            return sheetsToMerge;
        }
    }
}
