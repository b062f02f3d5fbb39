/*
 * Fills repeating block regions of the Aspose.Cells worksheet held in the shared selectedSheet
 * field from the tables of a DataSet. GetBlockTable picks one source table according to which
 * known table the block columns reference, gathers the usable column names, adds hidden key
 * columns, and returns a merged, filtered table plus the name of the key column to group by.
 * FillBlockData then groups that table by distinct key values and gives each key its own copy of
 * the block template, placed to the right of the previous copy. Block-level tags are filled from
 * the first row of each group, and row-level content tags are filled through
 * SetContentBlockWiseCellByCell and FillExcelCell. Any tags left in a block are blanked at the
 * end, and selectedSheet must be set before FillBlockData runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Aspose.Cells;

namespace Ralsanex.FastReporter.AsposeReports
{
    internal sealed partial class ExcelOperations
    {
        /// <summary>
        /// Builds the data table for one block and returns, through out parameters, the key column
        /// used to split it into block copies and the set of column names the block can fill. Key
        /// and column names in the returned table take the form "Table.Column", which is how
        /// mainKeyColumn is built below.
        /// </summary>
        private DataTable GetBlockTable(DataSet dataSet, List<ColumnDetails> colsWithBlock, List<ColumnDetails> colsWithDollarTag, string filter, List<string> sortByColumns, out string mainKeyColumn, out HashSet<string> columnNames)
        {
            DataTable blockTableData = new DataTable();
            mainKeyColumn = string.Empty;
            columnNames = new HashSet<string>();
            // Dollar-tag columns go into the merge list before block columns, and hidden key
            // columns found below are appended after both.
            var tablesToMerge = new List<ColumnDetails>();
            tablesToMerge.AddRange(colsWithDollarTag);
            tablesToMerge.AddRange(colsWithBlock);

            // The branches are tried in this order, and only the first table name found among the
            // block columns is handled, even if the block references several known tables.
            if (colsWithBlock.Count(c => c.TableName.Equals("OTDREventTable", StringComparison.OrdinalIgnoreCase)) > 0)
            {
                DataTable? otdrEventTable = dataSet.Tables["OTDREventTable"];
                if (otdrEventTable != null)
                {
                    // Block columns are added before dollar-tag columns, and only names that exist
                    // in the source table are kept. This fixes which name comes first when the
                    // ElementAt(0) checks below run.
                    ColsWithTag(colsWithBlock, columnNames, otdrEventTable);

                    ColsWithTag(colsWithDollarTag, columnNames, otdrEventTable);

                    // For example, block columns EventNumber and Distance give the names
                    // {EventNumber, Distance, EventID}, and since EventNumber comes first the key
                    // becomes "OTDREventTable.EventID". The Contains check ignores case, but the
                    // ElementAt(0) comparison is case-sensitive, so a differently cased first name
                    // adds the hidden column without choosing it as the key.
                    if (columnNames.Contains("EventNumber", StringComparer.OrdinalIgnoreCase))
                    {
                        columnNames.Add("EventID");
                        tablesToMerge.Add(new ColumnDetails { TableName = "OTDREventTable", ColumnName = "EventID" });

                        if (columnNames.ElementAt(0).Equals("EventNumber"))
                        {
                            mainKeyColumn = "OTDREventTable.EventID";
                        }
                    }
                    // If both EventNumber and SectionNumber are present, only the one that is
                    // first in the set sets the key. If neither is first, the key falls back to
                    // the first block column further down.
                    if (columnNames.Contains("SectionNumber", StringComparer.OrdinalIgnoreCase))
                    {
                        columnNames.Add("HiddenSectionNumber");
                        tablesToMerge.Add(new ColumnDetails { TableName = "OTDREventTable", ColumnName = "HiddenSectionNumber" });

                        if (columnNames.ElementAt(0).Equals("SectionNumber"))
                        {
                            mainKeyColumn = "OTDREventTable.HiddenSectionNumber";
                        }
                    }
                }
            }
            
            else if (colsWithBlock.Any(c => c.TableName.Equals("OTDRElementsTable", StringComparison.OrdinalIgnoreCase)))
            {
                DataTable? otdrElementsTable = dataSet.Tables["OTDRElementsTable"];
                if (otdrElementsTable != null)
                {
                    ColsWithTag(colsWithBlock, columnNames, otdrElementsTable);

                    ColsWithTag(colsWithDollarTag, columnNames, otdrElementsTable);

                    // A Type column pulls in ElementSectionID, and ElementSectionID becomes the
                    // key only when Type is the first collected name.
                    if (columnNames.Contains("Type", StringComparer.OrdinalIgnoreCase))
                    {
                        columnNames.Add("ElementSectionID");
                        tablesToMerge.Add(new ColumnDetails { TableName = "OTDRElementsTable", ColumnName = "ElementSectionID" });

                        if (columnNames.ElementAt(0).Equals("Type"))
                        {
                            mainKeyColumn = "OTDRElementsTable.ElementSectionID";
                        }
                    }
                }
            }
            
            else if (colsWithBlock.Count(c => c.TableName.Equals("iOLMElementsSectionDetails", StringComparison.OrdinalIgnoreCase)) > 0)
            {
                DataTable? iOLMElementsTable = dataSet.Tables["iOLMElementsSectionDetails"];
                if (iOLMElementsTable != null)
                {
                    ColsWithTag(colsWithBlock, columnNames, iOLMElementsTable);

                    ColsWithTag(colsWithDollarTag, columnNames, iOLMElementsTable);

                    // ElementOrSection is accepted as a first name at the inner check, but it only
                    // takes effect when ElementOrSectionNumber or SectionNumber is also present,
                    // because this outer condition does not test for it.
                    if (columnNames.Contains("ElementOrSectionNumber", StringComparer.OrdinalIgnoreCase) || columnNames.Contains("SectionNumber", StringComparer.OrdinalIgnoreCase))
                    {
                        columnNames.Add("HiddenElementNumber");
                        tablesToMerge.Add(new ColumnDetails { TableName = "iOLMElementsSectionDetails", ColumnName = "HiddenElementNumber" });

                        if (columnNames.ElementAt(0).Equals("ElementOrSectionNumber") || columnNames.ElementAt(0).Equals("SectionNumber") || columnNames.ElementAt(0).Equals("ElementOrSection"))
                        {
                            mainKeyColumn = "iOLMElementsSectionDetails.HiddenElementNumber";
                        }
                    }

                    // This check runs after the element-number check. Each inner check needs a
                    // different first name, so at most one of them sets the key.
                    if (columnNames.Contains("Type", StringComparer.OrdinalIgnoreCase) || columnNames.Contains("TypeForCableView", StringComparer.OrdinalIgnoreCase))
                    {
                        columnNames.Add("ElementSectionID");
                        tablesToMerge.Add(new ColumnDetails { TableName = "iOLMElementsSectionDetails", ColumnName = "ElementSectionID" });

                        if (columnNames.ElementAt(0).Equals("Type") || columnNames.ElementAt(0).Equals("TypeForCableView"))
                        {
                            mainKeyColumn = "iOLMElementsSectionDetails.ElementSectionID";
                        }
                    }
                }
            }
            else if (colsWithBlock.Count(c => c.TableName.Equals("OFMElementsTable", StringComparison.OrdinalIgnoreCase)) > 0)
            {
                // If the OFM table is missing from the DataSet, columnNames stays empty and the
                // check below adds nothing.
                DataTable? otdrElementsTable = dataSet.Tables["OFMElementsTable"];
                if (otdrElementsTable != null)
                {
                    ColsWithTag(colsWithBlock, columnNames, otdrElementsTable);

                    ColsWithTag(colsWithDollarTag, columnNames, otdrElementsTable);
                }

                // The hidden OFM number is added to the merge list and to the caller's
                // colsWithDollarTag list, which is changed in place, but it is not added to
                // columnNames.
                if (columnNames.Contains("HiddenElementNumberOfm", StringComparer.OrdinalIgnoreCase))
                {
                    tablesToMerge.Add(new ColumnDetails { TableName = "OFMElementsTable", ColumnName = "HiddenElementNumberOfm" });
                    colsWithDollarTag.Add(new ColumnDetails { TableName = "OFMElementsTable", ColumnName = "HiddenElementNumberOfm" });
                }
            }
            else if (colsWithBlock.Count(c => c.TableName.Equals("OLTSFiberDetails", StringComparison.OrdinalIgnoreCase)) > 0)
            {
                DataTable? otdsFiberDetailsTable = dataSet.Tables["OLTSFiberDetails"];
                if (otdsFiberDetailsTable != null)
                {
                    ColsWithTag(colsWithBlock, columnNames, otdsFiberDetailsTable);

                    ColsWithTag(colsWithDollarTag, columnNames, otdsFiberDetailsTable);
                }

                // A FiberID column brings in UniqueFiberID for merging and appends it to the
                // caller's dollar-tag list. UniqueFiberID itself is not added to columnNames.
                if (columnNames.Contains("FiberID", StringComparer.OrdinalIgnoreCase))
                {
                    tablesToMerge.Add(new ColumnDetails { TableName = "OLTSFiberDetails", ColumnName = "UniqueFiberID" });
                    colsWithDollarTag.Add(new ColumnDetails { TableName = "OLTSFiberDetails", ColumnName = "UniqueFiberID" });
                }
            }
            else if (colsWithBlock.Count(c => c.TableName.Equals("PowerMeterFiberDetails", StringComparison.OrdinalIgnoreCase)) > 0)
            {
                DataTable? powerMeterFiberDetailsTable = dataSet.Tables["PowerMeterFiberDetails"];
                if (powerMeterFiberDetailsTable != null)
                {
                    ColsWithTag(colsWithBlock, columnNames, powerMeterFiberDetailsTable);

                    ColsWithTag(colsWithDollarTag, columnNames, powerMeterFiberDetailsTable);
                }

                // Same rule as the OLTS branch, applied to the power meter fiber table.
                if (columnNames.Contains("FiberID", StringComparer.OrdinalIgnoreCase))
                {
                    tablesToMerge.Add(new ColumnDetails { TableName = "PowerMeterFiberDetails", ColumnName = "UniqueFiberID" });
                    colsWithDollarTag.Add(new ColumnDetails { TableName = "PowerMeterFiberDetails", ColumnName = "UniqueFiberID" });
                }
            }
            else if (colsWithBlock.Count(c => c.TableName.Equals("DynamicElementThresholds", StringComparison.OrdinalIgnoreCase)) > 0)
            {
                DataTable? dynamicElementThresholds = dataSet.Tables["DynamicElementThresholds"];

                if (dynamicElementThresholds != null)
                {
                    ColsWithTag(colsWithBlock, columnNames, dynamicElementThresholds);

                    ColsWithTag(colsWithDollarTag, columnNames, dynamicElementThresholds);
                }

                // A ThresholdName column brings in HiddenThresholdName, both as a fillable name
                // and as a merged column. The key is not changed, so it stays the first block
                // column.
                if (columnNames.Contains("ThresholdName", StringComparer.OrdinalIgnoreCase))
                {
                    columnNames.Add("HiddenThresholdName");
                    tablesToMerge.Add(new ColumnDetails { TableName = "DynamicElementThresholds", ColumnName = "HiddenThresholdName" });
                }
            }
            else
            {
                // When no known table matches, every non-empty block name and then every
                // dollar-tag name is kept, without case-insensitive duplicates and without
                // checking that the column exists in any table.
                foreach (ColumnDetails columnBlock in colsWithBlock)
                {
                    string column = columnBlock.ColumnName;
                    if (!columnNames.Contains(column, StringComparer.OrdinalIgnoreCase) && !string.IsNullOrEmpty(column))
                    {
                        columnNames.Add(column);
                    }
                }
                foreach (ColumnDetails columnBlock in colsWithDollarTag)
                {
                    string column = columnBlock.ColumnName;
                    if (!columnNames.Contains(column, StringComparer.OrdinalIgnoreCase) && !string.IsNullOrEmpty(column))
                    {
                        columnNames.Add(column);
                    }
                }
            }

            // Fallback key built from the first block column, for example "Orders.Id". This index
            // read needs colsWithBlock to hold at least one entry.
            if (mainKeyColumn == string.Empty)
            {
                mainKeyColumn = colsWithBlock[0].TableName + "." + colsWithBlock[0].ColumnName;
            }

            // The merged table is built from every entry in tablesToMerge, including the hidden
            // key columns added above, with the filter and sort columns passed through.
            DataTable mergedData = ProcessDataSet.GetInstance().
                                    GetMergedData(tablesToMerge, dataSet, filter, sortByColumns, false);
            // DefaultView.ToTable copies the merged table. Setting RowFilter and copying again
            // means the returned table holds only the rows that pass the filter.
            blockTableData = mergedData.DefaultView.ToTable();
            if (!string.IsNullOrEmpty(filter))
            {
                blockTableData.DefaultView.RowFilter = filter;
            }

            return blockTableData.DefaultView.ToTable();
        }

        /// <summary>
        /// Adds each non-empty column name from the tag list to columnNames if no case-insensitive
        /// match is already there and the given table has that column. The table is dereferenced
        /// without a null check, so callers pass a table they have already checked.
        /// </summary>
        private static void ColsWithTag(List<ColumnDetails> colsWithtag, HashSet<string> columnNames, DataTable? tableDetails)
        {
            foreach (ColumnDetails columnBlock in colsWithtag)
            {
                string column = columnBlock.ColumnName;
                if (!columnNames.Contains(column, StringComparer.OrdinalIgnoreCase) && !string.IsNullOrEmpty(column) 
                    && tableDetails!.Columns.Contains(column))
                {
                    columnNames.Add(column);
                }
            }
        }

        /// <summary>
        /// Convenience overload that uses the block tags for the column-content tags too.
        /// </summary>
        private void FillBlockData(DataSet dataSet, DataTable blockTableData, Range blockRange, List<ColumnDetails> colsWithBlock, 
            Dictionary<int, Dictionary<string, object>> rowNumberIdentificationList, string mainKeyColumn, HashSet<string> columnNames, int maxRowsCount, 
            string startTag, string endTag)
        {
            FillBlockData(dataSet, blockTableData, blockRange, colsWithBlock, rowNumberIdentificationList, mainKeyColumn, columnNames, maxRowsCount, startTag, endTag, startTag, endTag);
        }

        /// <summary>
        /// Fills one block template once per distinct key value, laying the copies out left to
        /// right. Each copy gets block-level values from the first row of its key group and
        /// row-level values from all rows of the group. Any exception ends the fill silently
        /// through the empty catch, leaving the sheet as far as it got.
        /// </summary>
        private void FillBlockData(DataSet dataSet, DataTable blockTableData, Range blockRange, List<ColumnDetails> colsWithBlock, Dictionary<int, Dictionary<string, object>> rowNumberIdentificationList,
            string mainKeyColumn, HashSet<string> columnNames, int maxRowsCount, string startTag, string endTag, string colStartTag, string colEndTag)
        {
            try
            {
                // Collects the absolute indexes of hidden columns inside the block so that
                // InsertBlock can receive them.
                HashSet<int> hiddenColumns = new HashSet<int>();
                for (int colNumDiff = 0; colNumDiff < blockRange.ColumnCount; colNumDiff++)
                {
                    if (selectedSheet!.Cells.Columns[blockRange.FirstColumn + colNumDiff].IsHidden)
                    {
                        hiddenColumns.Add(blockRange.FirstColumn + colNumDiff);
                    }
                }
                // ToTable(true, ...) yields the distinct key values. Null keys are skipped, and
                // the rest are compared as strings, so keys of different types that print the same
                // merge into one group.
                DataTable dv = blockTableData.DefaultView.ToTable(true, new string[] { mainKeyColumn });
                HashSet<string> list = new HashSet<string>();
                foreach (DataRow dr in dv.Rows)
                {
                    object keyColumnValue = dr[mainKeyColumn];
                    if (keyColumnValue != DBNull.Value)
                    {
                        list.Add(Convert.ToString(keyColumnValue)!);
                    }
                }

                // The order of uniqueKeyColumns after this SortById sort is the left-to-right
                // order of the block copies.
                List<string> uniqueKeyColumns = new List<string>(list);
                uniqueKeyColumns.Sort(new SortById());
                int uniqueRowCount = uniqueKeyColumns.Count;
                // The working region spans from the block's first row down to row maxRowsCount and
                // covers the block's columns. The end column is exclusive, which is why cell
                // lookups use sceneLiftingEndColumn - 1.
                int sceneLiftingStartColumn = blockRange.FirstColumn;
                int sceneLiftingEndColumn = sceneLiftingStartColumn + blockRange.ColumnCount;
                int sceneLiftingStartRow = blockRange.FirstRow;
                int sceneLiftingEndRow = maxRowsCount;
                int rowDiff = -1;
                Cell topLeftCell = selectedSheet!.Cells[sceneLiftingStartRow, sceneLiftingStartColumn];
                Cell bottomRightCell = selectedSheet.Cells[sceneLiftingEndRow, (sceneLiftingEndColumn - 1)];
                Range range = selectedSheet.Cells.CreateRange(topLeftCell.Name, bottomRightCell.Name);
                Range? retainRange = null;
                // With no keys, every tag cell of either tag pair in the region is cleared and
                // nothing is inserted.
                if (uniqueRowCount == 0)
                {
                    List<ColumnDetails> blockDetails = new List<ColumnDetails>();
                    blockDetails.AddRange(GetColumnDetailsFromExcelRangeBasedOnTag(range, startTag, endTag, true));
                    blockDetails.AddRange(GetColumnDetailsFromExcelRangeBasedOnTag(range, colStartTag, colEndTag, true));
                    foreach (ColumnDetails cd in blockDetails)
                    {
                        selectedSheet.Cells[cd.RowNumber, cd.ColumnNumber].Value = null;
                    }
                    return;
                }
                // Tag cells whose text contains "##" mark the rows that hold per-record content.
                // Their first and last rows bound the content range used for each copy. If no such
                // tag exists, Min throws and the catch ends the fill.
                List<ColumnDetails> blockMainKeyCandidates = (from a in colsWithBlock
                                                select a into a
                                                where a.ExcelColumnName.Contains("##")
                                                select a).ToList();
                int firstElementCellRow = blockMainKeyCandidates.Min(a => a.RowNumber);
                int lastElementCellRow = blockMainKeyCandidates.Max(a => a.RowNumber);
                // uniqueRow runs from 1, so the current key is at index uniqueRow - 1.
                for (int uniqueRow = 1; uniqueRow <= uniqueRowCount; uniqueRow++)
                {
                    List<DataRow> mainKeyColumnValueSpecificRows = new List<DataRow>();

                    // Each key came from a non-null value in this same table, so every group has
                    // at least one row and reading index 0 below is within range.
                    foreach (DataRow dr in blockTableData.Rows)
                    {
                        if (dr[mainKeyColumn] != DBNull.Value && Convert.ToString(dr[mainKeyColumn]) == uniqueKeyColumns.ElementAt(uniqueRow - 1))
                        {
                            mainKeyColumnValueSpecificRows.Add(dr);
                        }
                    }

                    if (uniqueRow == 1)
                    {
                        sceneLiftingStartRow = blockRange.FirstRow;
                        sceneLiftingStartColumn = blockRange.FirstColumn;
                        sceneLiftingEndRow = maxRowsCount;
                        sceneLiftingEndColumn = sceneLiftingStartColumn + blockRange.ColumnCount;
                        // rowDiff is the block width minus one. For a block at columns 2 to 4, the
                        // end column is 5 and rowDiff = 5 - 2 - 1 = 2.
                        rowDiff = sceneLiftingEndColumn - sceneLiftingStartColumn - 1;

                        // When the bottom-right corner sits in a merged area, the region is
                        // widened to the end of that merge. For example, a merge starting at
                        // column 4 and spanning 2 columns moves the exclusive end to 6, and
                        // rowDiff grows to match.
                        if (bottomRightCell.IsMerged)
                        {
                            Range bottomRightCellMergedRange = bottomRightCell.GetMergedRange();
                            int bottomRightCellFirstRow = bottomRightCellMergedRange.FirstRow;
                            int bottomRightCellFirstColumn = bottomRightCellMergedRange.FirstColumn;
                            int bottomRightCellRowCount = bottomRightCellMergedRange.RowCount;
                            int bottomRightCellColumnCount = bottomRightCellMergedRange.ColumnCount;

                            if (bottomRightCellRowCount > 1)
                            {
                                bottomRightCellFirstRow += bottomRightCellRowCount;
                            }
                            if (bottomRightCellColumnCount > 1)
                            {
                                bottomRightCellFirstColumn += bottomRightCellColumnCount;
                            }
                            bottomRightCell = selectedSheet.Cells[bottomRightCellFirstRow, (bottomRightCellFirstColumn - 1)];
                            sceneLiftingEndColumn = bottomRightCellFirstColumn;
                            rowDiff = sceneLiftingEndColumn - sceneLiftingStartColumn - 1;
                        }

                        range = selectedSheet.Cells.CreateRange(topLeftCell.Name, bottomRightCell.Name);
                        retainRange = range;
                        Range currentRange = retainRange;
                        // A copy for the next key is inserted only when more than one key exists.
                        // Formula block tags are removed before the insert and added back after
                        // it.
                        if (uniqueRowCount != 1)
                        {
                            RemoveFormulaBlockTag(currentRange);
                            InsertBlock(selectedSheet, range, sceneLiftingStartRow, sceneLiftingEndColumn, hiddenColumns);
                            AppendFormulaBlockTag(currentRange);
                        }
                        // For the first copy, the tag positions come straight from colsWithBlock,
                        // because this copy is the template itself. Only non-"##" tags whose
                        // column is in columnNames are filled.
                        List<ColumnDetails> columnDetails = (from colD in (from colD in colsWithBlock select colD)
                                                             where colD.ExcelColumnName.Contains("[[") && !colD.ExcelColumnName.Contains("##")
                                                             select colD).ToList();
                        foreach (ColumnDetails colspec in columnDetails)
                        {
                            if (columnNames.Contains(colspec.ColumnName, StringComparer.OrdinalIgnoreCase) && !colspec.ExcelColumnName.StartsWith("##"))
                            {
                                Cell cell = selectedSheet.Cells[colspec.RowNumber, colspec.ColumnNumber];
                                ColumnDetails? newColspec = GetColumnDetails(cell.Value, colspec.RowNumber, cell.Column, startTag, endTag);
                                // A cell can hold several tags, so the cell is re-read after each
                                // fill until GetColumnDetails finds no further tag.
                                while (newColspec != null)
                                {
                                    FillExcelCell(blockTableData, mainKeyColumnValueSpecificRows[0], newColspec, startTag, endTag);
                                    cell = selectedSheet.Cells[newColspec.RowNumber, newColspec.ColumnNumber];
                                    newColspec = GetColumnDetails(cell.Value, newColspec.RowNumber, cell.Column, startTag, endTag);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Each later copy starts just right of the previous one. With rowDiff 2
                        // and a previous start of 2, the new start is 5 and the exclusive end is
                        // 8, so the copy covers columns 5 to 7.
                        sceneLiftingStartColumn = sceneLiftingStartColumn + rowDiff + 1;
                        sceneLiftingEndColumn = sceneLiftingStartColumn + rowDiff + 1;
                        topLeftCell = selectedSheet.Cells[sceneLiftingStartRow, sceneLiftingStartColumn];
                        bottomRightCell = selectedSheet.Cells[sceneLiftingEndRow, (sceneLiftingEndColumn - 1)];
                        Range currentRange1 = selectedSheet.Cells.CreateRange(topLeftCell.Name, bottomRightCell.Name);
                        retainRange = currentRange1;
                        // The last key gets no insert because no further copy is needed after it.
                        if (uniqueRow != uniqueRowCount)
                        {
                            RemoveFormulaBlockTag(currentRange1);
                            InsertBlock(selectedSheet, currentRange1, sceneLiftingStartRow, sceneLiftingEndColumn, hiddenColumns);
                            AppendFormulaBlockTag(currentRange1);
                        }

                        // Tag positions in colsWithBlock belong to the first copy, so this copy's
                        // tags are found again by scanning its own range.
                        List<ColumnDetails> columnUniqueRowDetails = (from colD in (from colD in GetColumnDetailsFromExcelRangeBasedOnTag(currentRange1, startTag, endTag, false)
                                                                                    select colD)
                                                                      where colD.ExcelColumnName.Contains("[[") && !colD.ExcelColumnName.Contains("##")
                                                                      select colD).ToList();
                        foreach (ColumnDetails colspec in columnUniqueRowDetails)
                        {
                            if (columnNames.Contains(colspec.ColumnName, StringComparer.OrdinalIgnoreCase) && !colspec.ExcelColumnName.StartsWith("##"))
                            {
                                Cell cell = selectedSheet.Cells[colspec.RowNumber, colspec.ColumnNumber];
                                ColumnDetails? newColspec = GetColumnDetails(cell.Value, colspec.RowNumber, cell.Column, startTag, endTag);
                                while (newColspec != null)
                                {
                                    FillExcelCell(blockTableData, mainKeyColumnValueSpecificRows[0], newColspec, startTag, endTag);
                                    cell = selectedSheet.Cells[colspec.RowNumber, newColspec.ColumnNumber];
                                    newColspec = GetColumnDetails(cell.Value, newColspec.RowNumber, cell.Column, startTag, endTag);
                                }
                            }
                        }
                    }

                    int maxRowNumberIterfied = rowNumberIdentificationList.Keys.Max();
                    // The content range covers only the rows of the "##" tags, within the current
                    // copy's columns. Its column tags are then filled once per record of the
                    // group.
                    Range contentRange = selectedSheet.Cells.CreateRange(selectedSheet.Cells[firstElementCellRow, sceneLiftingStartColumn].Name,
                        selectedSheet.Cells[lastElementCellRow, sceneLiftingEndColumn - 1].Name);
                    List<ColumnDetails> columnDetailsForContent = new List<ColumnDetails>();
                    columnDetailsForContent = GetColumnDetailsFromExcelRangeBasedOnTag(contentRange, colStartTag, colEndTag, false);
                    int spillCellColumn = sceneLiftingEndColumn - 1;
                    Cell spillCell = selectedSheet.Cells[sceneLiftingStartRow, spillCellColumn];

                    if (spillCell.IsMerged)
                    {
                        spillCellColumn = spillCell.Column;
                    }

                    SetContentBlockWiseCellByCell(columnDetailsForContent, blockTableData, mainKeyColumnValueSpecificRows, rowNumberIdentificationList, colStartTag, colEndTag);

                    // After filling, formula block tags are removed from this copy and any tag
                    // cell still present, from either tag pair, is blanked so that unmatched tags
                    // do not appear in the output.
                    RemoveFormulaBlockTag(retainRange);
                    List<ColumnDetails> emptyColumns = new List<ColumnDetails>();
                    emptyColumns.AddRange(GetColumnDetailsFromExcelRangeBasedOnTag(retainRange, startTag, endTag, true));
                    emptyColumns.AddRange(GetColumnDetailsFromExcelRangeBasedOnTag(retainRange, colStartTag, colEndTag, true));
                    foreach (ColumnDetails emptyColumn in emptyColumns)
                    {
                        selectedSheet.Cells[emptyColumn.RowNumber, emptyColumn.ColumnNumber].Value = null;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Writes each data row of a key group into the template row it matches.
        /// rowNumberIdentificationList maps a sheet row number to the column/value pairs a data row
        /// must carry to belong on that sheet row.
        /// </summary>
        private void SetContentBlockWiseCellByCell(List<ColumnDetails> columnDetails, DataTable blockTableData, List<DataRow> mainKeyColumnValueSpecificRows, Dictionary<int, Dictionary<string, object>> rowNumberIdentificationList, string startTag, string endTag)
        {
            int rowDiff = 0;
            if (rowNumberIdentificationList.Count > 1)
            {
                int row1 = -1, row2 = -1;
                foreach(int rowNum in rowNumberIdentificationList.Keys)
                {
                    if(row1 == -1)
                    {
                        row1 = rowNum;
                    }
                    else if(row2 == -1)
                    {
                        row2 = rowNum;
                        break;
                    }
                }
                if(row1!=-1 && row2!=-1)
                {
                    rowDiff = row2 - row1;
                }

            }
            else
            {
                rowDiff = columnDetails.Max(colD => colD.RowNumber) - columnDetails.Min(colD => colD.RowNumber) + 1;
            }

            // Each data row is checked against the identification entries in dictionary order, and
            // only the first entry it matches is filled.
            foreach (DataRow dr in mainKeyColumnValueSpecificRows)
            {
                foreach (KeyValuePair<int, Dictionary<string, object>> keyValPair in rowNumberIdentificationList)
                {
                    bool found = true;
                    // Matching uses object.Equals on the raw cell values, so the stored value must
                    // have the same type as the data. For example, a boxed int does not equal a
                    // boxed long. An entry with no pairs matches every row.
                    foreach (KeyValuePair<string, object> keyValColumn in keyValPair.Value)
                    {
                        if (!dr[keyValColumn.Key].Equals(keyValColumn.Value))
                        {
                            found = false;
                            break;
                        }
                    }

                    if (found)
                    {
                        var firstElementCellRow = columnDetails[0].RowNumber;
                        var firstElementCellColumn = columnDetails[0].ExcelColumnName;

                        // Only the content tag cells lying on the matched sheet row are filled
                        // from this data row.
                        foreach (var tagCellDetails in columnDetails.FindAll(i => i.RowNumber == keyValPair.Key))
                        {
                            Cell cell = selectedSheet!.Cells[tagCellDetails.RowNumber, tagCellDetails.ColumnNumber];

                            ColumnDetails? newCd = GetColumnDetails(cell.Value, tagCellDetails.RowNumber, cell.Column, startTag, endTag);
                            // The same cell is read again after each fill, so all tags in one cell
                            // are replaced one after another until none are found.
                            while (newCd != null)
                            {
                                FillExcelCell(blockTableData, dr, newCd, startTag, endTag);
                                cell = selectedSheet.Cells[tagCellDetails.RowNumber, tagCellDetails.ColumnNumber];
                                newCd = GetColumnDetails(cell.Value, tagCellDetails.RowNumber, cell.Column, startTag, endTag);
                            }
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes one value into a given sheet row at the tag's column, reading the "Table.Column"
        /// field of the data row. A missing column or a null value goes to SetNumberFormat as null.
        /// </summary>
        private void FillExcelCell(DataTable tagSpecificTable, int rowNumber, DataRow tablerow, ColumnDetails cd)
        {
            Cell cell = selectedSheet!.Cells[rowNumber, cd.ColumnNumber];
            string columnName = cd.TableName + "." + cd.ColumnName;
            if (tagSpecificTable.Columns.Contains(columnName))
            {
                if (tablerow[columnName] != DBNull.Value)
                {
                    if (CellContainsImageTag(cd))
                    {
                        // Tags recognised as image tags insert the value as a picture instead of
                        // text.
                        AddImage(cell, tablerow[cd.TableName + "." + cd.ColumnName], true);
                    }
                    else
                    {
                        SetNumberFormat(cd, cell, Convert.ToString(tablerow[columnName])!);
                    }
                }
                else
                {
                    SetNumberFormat(cd, cell, null);
                }
                // The tag's RowNumber is moved down by one when the column exists, which changes
                // the caller's ColumnDetails object. This lets repeated calls with the same object
                // step downward.
                cd.RowNumber = cd.RowNumber + 1;
            }
            else
            {
                SetNumberFormat(cd, cell, null);
            }
        }

        /// <summary>
        /// Fills every tag in one cell in turn, starting with cd. The target cell stays fixed at
        /// cd's starting position, and each tag's "Table.Column" value comes from the given data
        /// row.
        /// </summary>
        private void FillExcelCell(DataTable tagSpecificTable, DataRow tablerow, ColumnDetails cd, string startTag, string endTag)
        {
            Cell cell = selectedSheet!.Cells[cd.RowNumber, cd.ColumnNumber];

            while (cd != null)
            {
                if (tagSpecificTable.Columns.Contains(cd.TableName + "." + cd.ColumnName))
                {
                    // Image tags are handed to AddImage even when the value is DBNull. Only text
                    // tags check for DBNull before formatting.
                    if (CellContainsImageTag(cd))
                    {
                        AddImage(cell, tablerow[(cd.TableName + "." + cd.ColumnName)], true);
                    }
                    else if (tablerow[cd.TableName + "." + cd.ColumnName] != DBNull.Value)
                    {
                        SetNumberFormat(cd, cell, Convert.ToString(tablerow[cd.TableName + "." + cd.ColumnName])!);
                    }
                    else
                    {
                        SetNumberFormat(cd, cell, null);
                    }
                }
                else
                {
                    SetNumberFormat(cd, cell, null);
                }

                // The cell is parsed again after each write to find its next tag, and the loop
                // ends when GetColumnDetails returns null.
                cd = GetColumnDetails(cell.Value, cd.RowNumber, cd.ColumnNumber, startTag, endTag);
            }
        }
        /// <summary>
        /// Adds "[[=" to the start and end of the value of every cell in the range whose text
        /// matches "[[=". The insert steps above call it after InsertBlock to put formula block
        /// tags back.
        /// </summary>
        private void AppendFormulaBlockTag(Range currentRange)
        {
            var findOptionsBlock = new FindOptions();
            findOptionsBlock.SetRange(new CellArea
            {
                StartRow = currentRange.FirstRow,
                EndRow = currentRange.FirstRow + currentRange.RowCount - 1,
                StartColumn = currentRange.FirstColumn,
                EndColumn = currentRange.FirstColumn + currentRange.ColumnCount - 1
            });
            // The match mode is copied from the shared fo options, and the search area is limited
            // to the given range.
            findOptionsBlock.LookAtType = fo.LookAtType;
            findOptionsBlock.SearchNext = true;

            Cell? foundCell = selectedSheet!.Cells.Find("[[=", null, findOptionsBlock);

            if (foundCell != null)
            {
                string start = foundCell.Name;
                // Edited cells still contain "[[=", so a SearchNext search would keep cycling
                // through them. The loop therefore stops when the search returns null or comes
                // back to the first cell found.
                while (foundCell != null)
                {
                    // For example, a cell value of X becomes "[[=X[[=".
                    var strBuilder = new StringBuilder((foundCell.Value).ToString());
                    strBuilder.Insert(0, "[[=");
                    strBuilder.Insert(strBuilder.Length, "[[=");
                    foundCell.Value = strBuilder;
                    foundCell = selectedSheet.Cells.Find("[[=", foundCell, findOptionsBlock);

                    if (foundCell == null)
                    {
                        break;
                    }
                    else
                    {
                        string foundCellName = foundCell.Name;
                        if (start == foundCellName)
                        {
                            break;
                        }
                    }
                }
            }
        }
    }
}
