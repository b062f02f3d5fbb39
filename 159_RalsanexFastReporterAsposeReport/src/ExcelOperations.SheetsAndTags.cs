/*
 * Fills report templates for the workbook held by ExcelOperations. For each distinct combination
 * of primary-key values, it copies the configured template sheets, narrows every DataSet table
 * through DataView row filters, then fills and names or groups the current sheets. The other
 * methods find tag markers in cell text with Aspose Cells.Find, parse them into ColumnDetails,
 * turn them into ranges, clear used tags, insert copied blocks, and fill multi-row blocks,
 * repeating header rows at PDF page breaks. State is shared through fields such as excelWorkbook,
 * selectedSheet, fo and hyperLinkDetails, so selectedSheet must point at the target sheet before
 * helpers that read it run.
 */
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.Rendering;
using Ralsanex.FastReporter.AsposeReports.Properties;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;


namespace Ralsanex.FastReporter.AsposeReports
{
    /// <summary>
    /// This class takes care of processing excel specific stuff. So all the Aspose specific stuff is more or less handled here.
    /// </summary>
    internal sealed partial class ExcelOperations
    {
        /// <summary>
        /// Dictionary will hold list of details about sheets and respective sheetname
        /// </summary>
        /// <param name="dataSet"></param>
        /// <param name="type"></param>
        /// <param name="sheetConfiguration"></param>
        /// <param name="progressBar"></param>
        /// <returns></returns>
        private Dictionary<int, List<string>> InsertMultipleSheetsByIdentifier(DataSet dataSet, FillType type, SheetDetails sheetConfiguration, IBaseProgressBar progressBar, bool isPdf)
        {
            // The returned map gets entries only when MergeAllSheetsInSingleSheet is set or the
            // DataSet name is listed in MergeSheetsByIdentifier. In every other case it comes back
            // empty, and each filled sheet is renamed in place instead.
            Dictionary<int, List<string>> dictSheetNames = new Dictionary<int, List<string>>(); ;
            // worksheets holds, per configured name, the sheet to fill for the current distinct
            // row; copiedWorksheets holds the copy made during that row, which becomes the sheet
            // for the next row.
            Dictionary<string, Worksheet> worksheets = new Dictionary<string, Worksheet>();
            Dictionary<string, Worksheet> copiedWorksheets = new Dictionary<string, Worksheet>();
            foreach (string sheet in sheetConfiguration.Name)
            {
                try
                {
                    // Sheets that are missing are skipped, and names listed twice are skipped
                    // silently by the empty catch.
                    if (excelWorkbook.Worksheets[sheet] == null)
                        continue;
                    worksheets.Add(sheet, excelWorkbook.Worksheets[sheet]);
                    // Each slot starts as null and receives a sheet only when a copy is made
                    // further down.
                    copiedWorksheets.Add(sheet, null);
                }
                catch { }
            }

            string primaryTableName = sheetConfiguration.PrimaryTable;
            string selectedSheetName = selectedSheet.Name;

            // The primary table supplies the distinct key combinations and, for tables that lack
            // key columns, the values that are copied into them.
            DataTable selectedDataTable = dataSet.Tables[primaryTableName];
            List<string> columns = new List<string>(sheetConfiguration.PrimaryColumns);
            bool columnsModified = false;
            // Exactly one extra column is appended, with merge-by-identifier taking priority over
            // file-name display. This gives every distinct row a MatchID or FullFileName value to
            // read later.
            if (ExportExcelReports.GetInstance().MergeSheetsByIdentifier.Contains(dataSet.DataSetName) && !columns.Contains("MatchID"))
            {
                columns.Add("MatchID");
                columnsModified = true;
            }
            else if (ExportExcelReports.GetInstance().DisplaySheetByFileName && !columns.Contains("FullFileName"))
            {
                columns.Add("FullFileName");
                columnsModified = true;
            }
            // Distinctness is judged on the configured primary columns plus the extra column, if
            // one was appended.
            DataTable distinctDataTable = GetConditionTable(columns.ToArray(), selectedDataTable);

            if (columnsModified)
            {
                // The extra column is dropped again, so filter conditions and backfilled columns
                // use only the configured primary columns. distinctDataTable keeps it, because
                // matchId and the file name are read from it later. This relies on the extra
                // column being the last item.
                columns.RemoveAt(columns.Count - 1);
            }

            // With no distinct rows, the else branch at the end fills each configured sheet once
            // against unfiltered tables.
            if (distinctDataTable.Rows.Count > 0)
            {
                // The progress bar is driven only outside merge-by-identifier mode.
                if (!ExportExcelReports.GetInstance().MergeSheetsByIdentifier.Contains(dataSet.DataSetName))
                {
                    progressBar.Max = distinctDataTable.Rows.Count;
                    progressBar.Min = 0;
                }

                List<string> emptyRowTables = new List<string>(); //Only fill the remaining rows for thoese table and we have modified the tables with the missing required columns (Such as Reportname, Reportidentifier)
                // Any table that has a UniqueID column but lacks a primary column gets that column
                // added (DataColumnCollection.Add with just a name creates a string column). Its
                // name is recorded once per added column, so a table can appear more than once in
                // emptyRowTables; it is only ever tested with Contains.
                for (int t = 0; t < dataSet.Tables.Count; t++)
                {
                    DataTable dt = dataSet.Tables[t];

                    //Add the required columns to be displayed with the converted PDF/Excel
                    foreach (string colForConditionalDataTable in columns)
                    {
                        if (!dt.Columns.Contains(colForConditionalDataTable) && dt.Columns.Contains("UniqueID"))
                        {
                            dt.Columns.Add(colForConditionalDataTable);
                            emptyRowTables.Add(dt.TableName);
                        }
                    }
                }

                for (int i = 0; i < distinctDataTable.Rows.Count; i++)
                {
                    // The stop flag is checked once per distinct row, so a stop request takes
                    // effect only between rows.
                    if (stopProcessing)
                        break;
                    if (!ExportExcelReports.GetInstance().MergeSheetsByIdentifier.Contains(dataSet.DataSetName))
                    {
                        progressBar.SetMessage = string.Format(Resources.ActivityBarGeneratingSheet, i + 1, distinctDataTable.Rows.Count);
                        progressBar.Refresh();
                        progressBar.Value = i + 1;
                        progressBar.Update();
                    }
                    // On the first row only, hyperlinks that target a configured sheet map the
                    // first distinct row's first-column value to the original sheet name. Later
                    // rows are mapped when their copies are made below.
                    if (i == 0)
                    {
                        if (worksheets.Any(sheet =>
                               hyperLinkDetails.Any(details =>
                                   details.LinkedSheetName.Equals(sheet.Value.Name)))
                           )
                        {
                            foreach (var sheet in worksheets.Values)
                            {
                                foreach (var hyperlink in hyperLinkDetails.Where(hd =>
                                             hd.LinkedSheetName.Equals(sheet.Name)))
                                {
                                    hyperlink.LinkedSheetsMapping.Add(distinctDataTable.Rows[0][0].ToString(),
                                        sheet.Name);
                                }
                            }
                        }
                    }
                    // Every row except the last copies each current sheet before filling it, so
                    // the copy still holds the untouched template for the next row. Example with
                    // one sheet "Summary" and three rows: row 0 copies it to "Summary (2)" and
                    // fills "Summary"; row 1 copies "Summary (2)" to "Summary (3)" and fills
                    // "Summary (2)"; row 2 fills "Summary (3)" with no copy.
                    if (i != distinctDataTable.Rows.Count - 1)
                    {
                        foreach (var keyValPair in worksheets)
                        {
                            int duplicateSheetIndex = excelWorkbook.Worksheets.AddCopy(keyValPair.Value.Index);
                            copiedWorksheets[keyValPair.Key] = excelWorkbook.Worksheets[duplicateSheetIndex];
                            Worksheet newSheet = excelWorkbook.Worksheets[duplicateSheetIndex];
                            // A rename failure is swallowed, so the copy keeps the name Aspose
                            // gave it, and that name is what the hyperlink mapping below records.
                            try
                            {
                                newSheet.Name = string.Format("{0} ({1})", keyValPair.Key, i + 2);
                            }
                            catch (Exception)
                            { }

                            foreach (var hyperlink in hyperLinkDetails.Where(hd => hd.LinkedSheetName.Equals(keyValPair.Key)))
                            {
                                // The copy is keyed by the first-column value of row i + 1,
                                // because that is the row this copy will be filled with.
                                hyperlink.LinkedSheetsMapping.Add(distinctDataTable.Rows[i + 1][0].ToString(), newSheet.Name);
                            }
                        }
                    }                                                                    
                    int matchId = 0;
                    if (ExportExcelReports.GetInstance().MergeSheetsByIdentifier.Contains(dataSet.DataSetName))
                    {
                        // Convert.ToInt16 throws OverflowException for MatchID values outside the
                        // short range.
                        matchId = Convert.ToInt16(distinctDataTable.Rows[i]["MatchID"]);
                    }
                    List<string> queryStrings;
                    // SetCondition returns the combined condition and, through queryStrings, the
                    // per-column parts, which can be blanked one by one below.
                    string querySQLString = SetCondition(distinctDataTable.Rows[i], columns.ToArray(), out queryStrings);
                    for (int t = 0; t < dataSet.Tables.Count; t++)
                    {
                        DataTable dt = dataSet.Tables[t];

                        // A fresh array per table keeps the parts blanked for one table from
                        // leaking into the next table.
                        string[] queryStringArray = queryStrings.ToArray();
                        string filterCondition = SetConditionQueryString(distinctDataTable.Rows[i], columns.ToArray());

                        foreach (string colForConditionalDataTable in columns)
                        {
                            // For tables that received added columns, each row takes the column
                            // value from the primary-table row with the same UniqueID that also
                            // matches the current key condition.
                            if (emptyRowTables.Contains(dt.TableName, StringComparer.OrdinalIgnoreCase))
                            {
                                foreach (DataRow row in dt.Rows)
                                {
                                    if (string.IsNullOrEmpty(querySQLString))
                                    {
                                        // Single quotes are doubled because that is how DataTable
                                        // expression syntax escapes them inside a string literal;
                                        // for example, a'b becomes 'a''b'.
                                        filterCondition = "UniqueID = '" + row["UniqueID"]?.ToString().Replace("'", "''") + "'";
                                    }
                                    else
                                    {
                                        filterCondition = querySQLString + " AND UniqueID = '" + row["UniqueID"]?.ToString().Replace("'", "''") + "'";
                                    }
                                    // If several primary rows match, the last one's value is kept;
                                    // if none match, the row keeps its current value.
                                    DataRow[] rows = selectedDataTable.Select(filterCondition);
                                    foreach (DataRow drow in rows)
                                    {
                                        row[colForConditionalDataTable] = drow[colForConditionalDataTable].ToString();
                                    }
                                }
                            }
                            else
                            {
                                // if the column to be used as a filter column is not present, we need to remove that condition from the filter
                                if (!dt.Columns.Contains(colForConditionalDataTable))
                                {
                                    // Any condition part whose text contains the missing column's
                                    // name is blanked, so this table is filtered only on the keys
                                    // it actually has.
                                    for (int k = 0; k < queryStringArray.Length; k++)
                                    {
                                        if (queryStringArray[k].IndexOf(colForConditionalDataTable) >= 0)
                                        {
                                            queryStringArray[k] = string.Empty;
                                        }
                                    }
                                }
                            }
                        }
                        // create the filter condition
                        string newFilterCondition = string.Empty;
                        // The non-empty parts are joined with AND. For example, ["Region = 'N'",
                        // "", "Code = 5"] gives "Region = 'N' AND Code = 5".
                        for (int j = 0; j < queryStringArray.Length; j++)
                        {
                            if (queryStringArray[j] != string.Empty)
                            {
                                if (newFilterCondition != string.Empty)
                                {
                                    newFilterCondition = newFilterCondition + " AND " + queryStringArray[j];
                                }
                                else
                                {
                                    newFilterCondition = queryStringArray[j];
                                }
                            }
                        }

                        // A table whose parts were all blanked gets no filter and shows all its
                        // rows for this distinct row.
                        if (!string.IsNullOrEmpty(newFilterCondition))
                        {
                            dataSet.Tables[dt.TableName].DefaultView.RowFilter = newFilterCondition;
                        }
                    }

                    ApplyFilterToThesholdTable(dataSet);

                    // Each current sheet becomes both selectedSheet and the active sheet before
                    // processDataBasedOnConfiguration runs, so the fill sees the row filters set
                    // above.
                    foreach (var keyValPair in worksheets)
                    {
                        selectedSheet = keyValPair.Value;
                        excelWorkbook.Worksheets.ActiveSheetIndex = selectedSheet.Index;
                        processDataBasedOnConfiguration(dataSet, type, keyValPair.Key, isPdf);

                        if (ExportExcelReports.GetInstance().MergeAllSheetsInSingleSheet)
                        {
                            // In merge-all mode every sheet name from every row goes into the one
                            // list under the first key used. That key is the first matchId, which
                            // is 0 unless merge-by-identifier supplied one.
                            if (dictSheetNames.Count == 0)
                            {
                                var items = new List<string>();
                                items.Add(selectedSheet.Name);
                                dictSheetNames.Add(matchId, items);
                            }
                            else
                            {
                                dictSheetNames.ElementAt(0).Value.Add(selectedSheet.Name);
                            }
                        }
                        else if (ExportExcelReports.GetInstance().MergeSheetsByIdentifier.Contains(dataSet.DataSetName))
                        {
                            // Sheets are grouped by MatchID, so distinct rows that share a MatchID
                            // put their sheets into the same list.
                            if (dictSheetNames.ContainsKey(matchId))
                            {
                                var items = dictSheetNames[matchId];
                                items.Add(selectedSheet.Name);
                                dictSheetNames[matchId] = items;
                            }
                            else
                            {
                                var items = new List<string>();
                                items.Add(selectedSheet.Name);
                                dictSheetNames.Add(matchId, items);
                            }
                        }
                        else
                        {                          
                            if (ExportExcelReports.GetInstance().DisplaySheetByFileName)
                            {
                                try
                                {
                                   
                                    string fileName;
                                    // Only the file name without folder and extension is used. Any
                                    // exception, such as a missing FullFileName column, leaves the
                                    // sheet name unchanged.
                                    fileName = Path.GetFileNameWithoutExtension(fileName = distinctDataTable.Rows[i]["FullFileName"].ToString());
                                    selectedSheet.Name = GetSheetName(fileName);
                                }
                                catch
                                { }
                            }
                            else
                            {
                                // Modify sheet name
                                RenameSheet(selectedSheet, sheetConfiguration.NewSheetName, dataSet);
                            }
                        }
                        
                        // Cleared so that no later helper writes to a sheet from this pass by
                        // accident.
                        selectedSheet = null;
                    }

                    //Update refrence of worksheets array

                    foreach (var keyValPair in copiedWorksheets)
                    {
                        // worksheets now points at the copies for the next row. With a single
                        // distinct row no copy exists and the slots are still null, but the loop
                        // then ends, so they are not read again.
                        worksheets[keyValPair.Key] = keyValPair.Value;
                    }

                    //Remove all row filters
                    foreach (DataTable dt in dataSet.Tables)
                    {
                        // Filters are reset so the next distinct row, and any code after this
                        // method, starts from unfiltered tables.
                        dt.DefaultView.RowFilter = string.Empty;
                    }
                }
            }
            else
            {
                // Without distinct rows, each configured sheet is filled once, without copies or
                // renaming.
                foreach (var keyValPair in worksheets)
                {
                    selectedSheet = keyValPair.Value;
                    excelWorkbook.Worksheets.ActiveSheetIndex = selectedSheet.Index;
                    processDataBasedOnConfiguration(dataSet, type, keyValPair.Key, isPdf);
                    selectedSheet = null;
                }
            }

            return dictSheetNames;
        }

        /// <summary>
        /// Get the sheet name from the filename
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string GetSheetName(string fileName)
        {
            // Builds a sheet name from a file name, cut to length and made unique against the
            // workbook's existing sheet names.
            string trimmedName = string.Empty;
            if (fileName.Length < MAX_ALLOWED_IN_SHEET_NAME)
            {
                trimmedName = fileName;
            }
            else
            {
                // 29 characters plus a suffix such as "~2" come to 31, which is Excel's sheet-name
                // limit.
                trimmedName = fileName.Substring(0, 29);
            }

            int duplicateCounter = 0;
            // Each existing name is cut at its first "~" before comparing, so earlier suffixed
            // names are counted too. For example, with "Report" and "Report~2" already present,
            // the count is 2 and the result is "Report~3".
            foreach (var sheet in excelWorkbook.Worksheets)
            {
                string name = sheet.Name;

                if (name.Contains("~"))
                {
                    name = sheet.Name.Substring(0, sheet.Name.IndexOf("~"));
                }

                if (name == trimmedName)
                {
                    duplicateCounter++;
                }
            }

            string uniqueName = trimmedName;
            // With no match the trimmed name is returned as is; otherwise the suffix is one more
            // than the number of matching names.
            if (duplicateCounter > 0)
            {
                StringBuilder sb = new StringBuilder(string.Empty);
                sb.Append(trimmedName);
                sb.Append("~");
                sb.Append(duplicateCounter + 1);
                uniqueName = sb.ToString();
            }

            return uniqueName;
        }

        /// <summary>
        /// In-Place block insertion
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="blockRangeToInsert"></param>
        /// <param name="minimumRowNumber"></param>
        /// <param name="maximumColumnNumber"></param>
        public void InsertBlock(Worksheet sheet, Range blockRangeToInsert, int minimumRowNumber, int maximumColumnNumber, HashSet<int> hiddenColumnNumbers)
        {
            // Inserts empty cells to the right of the sheet's content in the block's rows, then
            // copies the block into them. Any exception is swallowed and leaves whatever was done
            // up to that point.
            try
            {
                //define a new range
                int startRow = blockRangeToInsert.FirstRow;
                // The new block starts at maximumColumnNumber, spans the same rows as the source
                // block and has its width.
                int startCol = maximumColumnNumber;//ColInterval
                int endRow = startRow + blockRangeToInsert.RowCount - 1;
                int endCol = startCol + blockRangeToInsert.ColumnCount - 1;
                // Example: a source block of rows 5–7 and columns 2–4, with maximumColumnNumber
                // 10, gives a target of rows 5–7 and columns 10–12 (zero-based indexes).
                Range rangeToInsertBlock = sheet.Cells.CreateRange(sheet.Cells[startRow, startCol].Name, sheet.Cells[endRow, endCol].Name);

                // Picture widths are recorded in collection order, because shifting cells can
                // change them.
                var images = sheet.Pictures.Cast<Picture>().Select(pic => pic.Width).ToList();

                // Each single-column insert shifts the cells of those rows one column right, so
                // only the block's rows move, not whole columns.
                for (int i = startCol; i <= endCol; i++)
                {
                    sheet.Cells.InsertRange(new CellArea() { StartColumn = i, EndColumn = i, StartRow = startRow, EndRow = endRow }, ShiftType.Right);
                }

                // The range created before the insert now refers to the freshly emptied cells.
                rangeToInsertBlock.UnMerge(); //Get rid of merged cells if populating new data after merged cells

                //Copy into the new inserted range
                rangeToInsertBlock.Copy(blockRangeToInsert);

                for (int picIndex = 0; picIndex < images.Count; picIndex++)
                {
                    // Widths are restored by index, so this assumes the inserts neither added nor
                    // reordered pictures.
                    sheet.Pictures[picIndex].Width = images[picIndex];
                }

                //Copy the hidden columns from the original range into the new inserted range
                if (hiddenColumnNumbers.Count > 0)
                {
                    foreach (int columnNumber in hiddenColumnNumbers)
                    {
                        // The listed columns are hidden on selectedSheet.
                        selectedSheet.Cells.Columns[columnNumber].IsHidden = true;
                    }
                }
            }
            catch (Exception)
            {
                //ignore
            }
        }

        /// <summary>
        /// Get fill type
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="horizontalFilling"></param>
        /// <returns></returns>
        public FillType GetFillTypeBasedOnTag(string tag, bool horizontalFilling)
        {
            // Any tag not matched below, including "[[=", "[[{{" or forms containing "+", yields
            // FillType.All.
            var fillType = FillType.All;

            if (tag == "<<")
            {
                fillType = FillType.SingleCell;
            }
            else if (tag == "[[" || tag == "[[##")
            {
                fillType = FillType.Block;
            }
            else if (tag == "$$")
            {
                // "$$" is the only tag whose fill direction depends on the horizontal flag.
                if (horizontalFilling)
                    fillType = FillType.MultipleCellHorizontal;
                else
                    fillType = FillType.MultipleCellVertical;
            }
            else if (tag == "##")
            {
                fillType = FillType.BlockWithMultiRow;
            }

            return fillType;
        }

        /// <summary>
        /// Get column details
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="startTag"></param>
        /// <param name="endTag"></param>
        /// <returns></returns>
        public List<ColumnDetails> GetColumnDetailsInSheetAPerTag(Worksheet sheet, string startTag, string endTag, bool horizontal, bool addSpearateColDetailsForEachTag)
        {

            // Walks every cell the search options in the fo field find for startTag and parses
            // each into ColumnDetails. The result is in search order.
            List<ColumnDetails> colDetails = new List<ColumnDetails>();
            FillType fillType = GetFillTypeBasedOnTag(startTag, horizontal);

            // The first search starts from the sheet's beginning; later searches continue from the
            // previous hit.
            Cell firstBlockCell = sheet.Cells.Find(startTag, null, fo);

            if (firstBlockCell != null)
            {
                string firstCellName = firstBlockCell.Name;

                while (firstBlockCell != null)
                {
                    string cellValue = firstBlockCell.Value.ToString();
                    while (cellValue != null)
                    {
                        // The "+" is removed before comparing with the cell's dominant tag, so a
                        // cell whose highest-priority tag is a different one (for example "[[="
                        // when looking for "[[") is skipped.
                        if (GetTagFromExcel(cellValue) == startTag.Replace("+", string.Empty))
                        {
                            ColumnDetails columnDetails = GetColumnDetails(cellValue, firstBlockCell.Row, firstBlockCell.Column, startTag, endTag);
                            if (columnDetails != null)
                            {
                                colDetails.Add(columnDetails);
                                // When the remaining prefix or suffix still contains startTag, it
                                // is parsed again, which yields one entry per tag in the same
                                // cell.
                                if (columnDetails.Prefix.Contains(startTag))
                                {
                                    cellValue = columnDetails.Prefix;
                                }
                                else if (columnDetails.Suffix.Contains(startTag))
                                {
                                    cellValue = columnDetails.Suffix;
                                }
                                else
                                {
                                    cellValue = null;
                                }
                            }
                            else
                            {
                                cellValue = null;
                            }
                        }
                        else
                        {
                            cellValue = null;
                        }

                        // Without the per-tag flag, only the first tag of each cell is kept.
                        if (!addSpearateColDetailsForEachTag)
                        {
                            cellValue = null;
                        }

                    }

                    // The loop ends when the search returns nothing or comes back to the first
                    // cell found.
                    firstBlockCell = sheet.Cells.Find(startTag, firstBlockCell, fo);
                    if (firstBlockCell == null)
                    {
                        break;
                    }

                    string otherCell = firstBlockCell.Name;
                    if (firstCellName == otherCell)
                    {
                        break;
                    }
                }
            }


            if (colDetails.Count > 0)
            {
                // GroupRowNumber is the row's offset from the topmost tag plus one. For example,
                // tags on rows 4, 5 and 4 get 1, 2 and 1, so every row of a multi-row block shares
                // a group index.
                int rowCal = colDetails.Min(a => a.RowNumber);
                foreach (ColumnDetails cd in colDetails)
                {
                    cd.GroupRowNumber = cd.RowNumber - rowCal + 1; //If "[\n[" being used as tag, then this gppRowNumber helper would be handy to provide the same identifier for row 1 of the block, row2 of the block and so on for the entire block
                }
            }

            return colDetails;
        }

        /// <summary>
        /// Find if the tag occurs more than once in a single column, if yes then we need to include it
        /// but this logic doesn't seem to work in a single range based filling scenario. For dollar tag filling, this seems to be giving incorrect results
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="startTag"></param>
        /// <param name="endTag"></param>
        /// <returns></returns>
        public List<ColumnDetails> GetColumnDetailsInSheetAPerTag_new(Worksheet sheet, string startTag, string endTag, bool horizontal, bool addSpearateColDetailsForEachTag)
        {
            // Like the method above, but the search moves row by row: it searches the current
            // tag's row to its end, then the next row from its start, and stops at the first row
            // below that holds no further match.
            List<ColumnDetails> colDetails = new List<ColumnDetails>();
            FillType fillType = GetFillTypeBasedOnTag(startTag, horizontal);

            Cell firstBlockCell = sheet.Cells.Find(startTag, null, fo);

            int findBlockCountStatic = 1;
            if (firstBlockCell != null)
            {
                string firstCellName = firstBlockCell.Name;

                while (firstBlockCell != null)
                {
                    // Row lookups and every search after the first one go through selectedSheet.
                    Row headerRow = selectedSheet.Cells.Rows[firstBlockCell.Row];
                    int lastHeaderRowNumber = firstBlockCell.Row;
                    string firstHeaderCellName = firstBlockCell.Name;

                    string cellValue = firstBlockCell.Value.ToString();
                    while (cellValue != null)
                    {
                        if (GetTagFromExcel(cellValue) == startTag.Replace("+", string.Empty))
                        {
                            ColumnDetails columnDetails = GetColumnDetails(cellValue, firstBlockCell.Row, firstBlockCell.Column, startTag, endTag);
                            if (columnDetails != null)
                            {
                                colDetails.Add(columnDetails);
                                if (columnDetails.Prefix.Contains(startTag))
                                {
                                    cellValue = columnDetails.Prefix;
                                }
                                else if (columnDetails.Suffix.Contains(startTag))
                                {
                                    cellValue = columnDetails.Suffix;
                                }
                                else
                                {
                                    cellValue = null;
                                }
                            }
                            else
                            {
                                cellValue = null;
                            }
                        }
                        else
                        {
                            cellValue = null;
                        }

                        // Without the per-tag flag, only the first tag per cell is kept, and the
                        // header position is re-pinned to the current cell.
                        if (!addSpearateColDetailsForEachTag)
                        {
                            cellValue = null;
                            firstHeaderCellName = firstBlockCell.Name;
                            lastHeaderRowNumber = firstBlockCell.Row;
                        }
                    }

                    FindOptions findOptions = new FindOptions();

                    // The search is limited to the current cell's row, from its first to its last
                    // populated cell, and continues after the current cell.
                    findOptions.SetRange(new CellArea()
                    {
                        StartRow = headerRow.FirstCell.Row,
                        EndRow = headerRow.FirstCell.Row,
                        StartColumn = headerRow.FirstCell.Column,
                        EndColumn = headerRow.LastCell.Column
                    });

                    findOptions.LookAtType = fo.LookAtType;

                    findOptions.SearchNext = true;
                    firstBlockCell = selectedSheet.Cells.Find(startTag, firstBlockCell, findOptions);

                    // When nothing remains in this row, the next row (lastHeaderRowNumber + 1) is
                    // searched from its start. If that row is empty, FirstCell and LastCell fall
                    // back to column 0, and a null result ends the outer loop.
                    if (firstBlockCell == null)
                    {
                        findBlockCountStatic++;
                        headerRow = selectedSheet.Cells.Rows[lastHeaderRowNumber + 1];  //move to next header
                        FindOptions findOptions1 = new FindOptions();

                        findOptions1.SetRange(new CellArea()
                        {
                            StartRow = headerRow.Index,
                            StartColumn = headerRow.FirstCell?.Column ?? 0,
                            EndRow = headerRow.Index,
                            EndColumn = headerRow.LastCell?.Column ?? 0
                        });

                        firstBlockCell = selectedSheet.Cells.Find(startTag, null, findOptions1);
                        continue;
                    }
                    string otherCell = firstBlockCell.Name;
                    // A search that returns the cell this pass started from ends the loop.
                    if (firstHeaderCellName == otherCell)
                    {
                        break;
                    }
                }
            }


            if (colDetails.Count > 0)
            {
                int rowCal = colDetails.Min(a => a.RowNumber);
                foreach (ColumnDetails cd in colDetails)
                {
                    cd.GroupRowNumber = cd.RowNumber - rowCal + 1; //If "[\n[" being used as tag, then this gppRowNumber helper would be handy to provide the same identifier for row 1 of the block, row2 of the block and so on for the entire block
                }
            }

            return colDetails;
        }

        /// <summary>
        /// Get column details
        /// </summary>
        /// <param name="startTag"></param>
        /// <param name="endTag"></param>
        /// <param name="inputList"></param>
        /// <returns></returns>
        private List<ColumnDetails> GetColumnDetailsInSheetAPerTag(string startTag, string endTag, List<ColumnDetails> inputList)
        {
            // Filters an existing list, with no sheet access: an entry is kept only if its
            // dominant tag equals startTag without "+", and its ExcelColumnName contains both
            // startTag and endTag as written.
            List<ColumnDetails> colDetails = new List<ColumnDetails>();

            foreach (ColumnDetails colDetail in inputList)
            {
                if (GetTagFromExcel(colDetail.ExcelColumnName) == startTag.Replace("+", string.Empty))
                {
                    if (colDetail.ExcelColumnName.Contains(startTag) && colDetail.ExcelColumnName.Contains(endTag))
                    {
                        colDetails.Add(colDetail);
                    }
                }
            }

            return colDetails;
        }

        /// <summary>
        /// clear tags
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="tag"></param>
        /// <param name="minRowToClear"></param>
        /// <param name="maxRowToClear"></param>
        /// <param name="minColToClear"></param>
        /// <param name="maxColToClear"></param>
        public void ClearTags(Worksheet sheet, string tag, int minRowToClear, int maxRowToClear, int minColToClear, int maxColToClear)
        {
            // Blanks every cell in the given rectangle whose formula or stored text contains the
            // tag.
            FindOptions findOptions = new FindOptions();
            findOptions.LookAtType = LookAtType.Contains;
            findOptions.SearchNext = true;
            findOptions.LookInType = LookInType.Formulas;
            findOptions.SetRange(new CellArea()
            {
                StartRow = minRowToClear,
                EndRow = maxRowToClear,
                StartColumn = minColToClear,
                EndColumn = maxColToClear
            });

            List<ColumnDetails> colDetails = new List<ColumnDetails>();

            Cell firstBlockCell = sheet.Cells.Find(tag, null, findOptions);

            if (firstBlockCell != null)
            {
                string firstCellName = firstBlockCell.Name;

                while (firstBlockCell != null)
                {
                    // Setting the value to null removes the match, so each following search
                    // advances and the loop ends once no cell in the area holds the tag.
                    firstBlockCell.Value = null;

                    firstBlockCell = sheet.Cells.Find(tag, firstBlockCell, findOptions);
                    if (firstBlockCell == null)
                    {
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// clear tags
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="tag"></param>
        public void ClearTags(Worksheet sheet, string tag)
        {
            List<ColumnDetails> colDetails = new List<ColumnDetails>();

            // Same clearing over the whole sheet, using the shared fo search options instead of a
            // rectangle.
            Cell firstBlockCell = sheet.Cells.Find(tag, null, fo);

            if (firstBlockCell != null)
            {
                string firstCellName = firstBlockCell.Name;

                while (firstBlockCell != null)
                {
                    firstBlockCell.Value = null;

                    firstBlockCell = sheet.Cells.Find(tag, firstBlockCell, fo);
                    if (firstBlockCell == null)
                    {
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Get the tag from the cell data
        /// </summary>
        /// <param name="cellValue"></param>
        /// <returns></returns>
        public string GetTagFromExcel(string cellValue)
        {
            // The order matters: "[[=" and "[[{{" are tested before "[[" because both contain it.
            // A cell with several tags reports the first one in this order, for example "[[" for
            // "[[##". It returns an empty string when no tag is present.
            string tag = string.Empty;

            if (cellValue.Contains("[[="))
            {
                tag = "[[=";
            }
            else if (cellValue.Contains("[[{{"))
            {
                tag = "[[{{";
            }
            else if (cellValue.Contains("[["))
            {
                tag = "[[";
            }
            else if (cellValue.Contains("<<"))
            {
                tag = "<<";
            }
            else if (cellValue.Contains("$$"))
            {
                tag = "$$";
            }
            else if (cellValue.Contains("##"))
            {
                tag = "##";
            }
            return tag;
        }

        /// <summary>
        /// Get the dollar related tags
        /// </summary>
        /// <param name="sheet"></param>
        /// <returns></returns>
        private List<ColumnDetails> GetDollarTag(Worksheet sheet)
        {
            // Ignores the sheet argument: it searches selectedSheet for "##" markers, vertically,
            // with one entry per tag in each cell.
            return GetColumnDetailsInSheetAPerTag_new(selectedSheet, "##", "##", false, true);
        }

        /// <summary>
        /// Get columns and its details from the present range
        /// </summary>
        /// <param name="filledRange"></param>
        /// <param name="startTag"></param>
        /// <param name="endTag"></param>
        /// <param name="allowRepeating"></param>
        /// <returns></returns>
        public List<ColumnDetails> GetColumnDetailsFromExcelRangeBasedOnTag(Aspose.Cells.Range filledRange, string startTag, string endTag, bool allowRepeating)
        {
            // This local fo hides the field and limits the search to the range's rectangle. For
            // example, a range starting at row 3 with 4 rows covers rows 3–6.
            FindOptions fo = new FindOptions();
            fo.SetRange(new CellArea()
            {
                StartRow = filledRange.FirstRow,
                EndRow = filledRange.FirstRow + filledRange.RowCount - 1,
                StartColumn = filledRange.FirstColumn,
                EndColumn = filledRange.FirstColumn + filledRange.ColumnCount - 1
            });
            // Only columnDetails is returned; columnNames is filled alongside it.
            List<ColumnDetails> columnDetails = new List<ColumnDetails>();
            List<string> columnNames = new List<string>();
            try
            {
                Cell blockCellInsideRange = selectedSheet.Cells.Find(startTag, null, fo);
                if (blockCellInsideRange != null)
                {
                    string firstCellNameInBlock = blockCellInsideRange.Name;
                    int firstRowInBlock = blockCellInsideRange.Row;
                    while (blockCellInsideRange != null)
                    {
                        String cellValue = blockCellInsideRange.Value.ToString();
                        while (cellValue != null)
                        {
                            if (GetTagFromExcel(cellValue) == startTag.Replace("+", string.Empty))
                            {
                                ColumnDetails details = GetColumnDetails(cellValue, blockCellInsideRange.Row, blockCellInsideRange.Column, startTag, endTag);
                                if (details != null)
                                {
                                    string colKey = details.ColumnName;

                                    if (details != null)
                                    {
                                        // Without repeating, only details with a non-empty
                                        // ColumnName are kept; with repeating, every parsed tag is
                                        // kept, even when it has no name.
                                        if (!allowRepeating)
                                        {
                                            if (!String.IsNullOrEmpty(colKey))
                                            {
                                                columnDetails.Add(details);

                                                if (!columnNames.Contains(colKey))
                                                {
                                                    columnNames.Add(colKey);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            columnDetails.Add(details);
                                            columnNames.Add(colKey);
                                        }
                                    }

                                    // Unlike the sheet-wide scan, further tags in the same cell
                                    // are always parsed here.
                                    if (details.Prefix.Contains(startTag))
                                    {
                                        cellValue = details.Prefix;
                                    }
                                    else if (details.Suffix.Contains(startTag))
                                    {
                                        cellValue = details.Suffix;
                                    }
                                    else
                                    {
                                        cellValue = null;
                                    }
                                }
                                else
                                {
                                    cellValue = null;
                                }
                            }
                            else
                            {
                                cellValue = null;
                            }
                        }
                        // The loop ends when the search returns nothing or returns the first cell
                        // found in the range.
                        blockCellInsideRange = selectedSheet.Cells.Find(startTag, blockCellInsideRange, fo);
                        if (blockCellInsideRange != null)
                        {
                            string otherCell = blockCellInsideRange.Name;
                            if (firstCellNameInBlock == otherCell)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                //ignore
            }

            // On an exception, the details gathered before it are returned.
            return columnDetails;
        }

        /// <summary>
        /// Get the ranges based on given column details
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="colDetails"></param>
        /// <returns></returns>
        public Range GetRangeFromColumnDetails(Worksheet sheet, List<ColumnDetails> colDetails)
        {
            // The starting values are overwritten below. An empty list makes Min throw
            // InvalidOperationException.
            int minColumnNumber = int.MinValue;
            int maxColumnNumber = int.MaxValue;
            int minRowNumber = int.MaxValue;
            int maxRowNumber = -1;

            List<int> columnNumbers = new List<int>();
            List<int> rowNumbers = new List<int>();

            foreach (ColumnDetails details in colDetails)
            {
                columnNumbers.Add(details.ColumnNumber);
                rowNumbers.Add(details.RowNumber);
            }

            minColumnNumber = (int)columnNumbers.Min();
            maxColumnNumber = (int)columnNumbers.Max();
            minRowNumber = (int)rowNumbers.Min();
            maxRowNumber = (int)rowNumbers.Max();

            // The range is the bounding rectangle of all tag positions. For example, tags at (row
            // 5, col 2), (7, 4) and (6, 3) give the zero-based rows 5–7 and columns 2–4, which is
            // C6:E8.
            Cell topLeft = sheet.Cells[minRowNumber, minColumnNumber];
            Cell bottomRight = sheet.Cells[maxRowNumber, maxColumnNumber];

            return sheet.Cells.CreateRange(topLeft.Name, bottomRight.Name);
        }

        /// <summary>
        /// Get the column details of a single cell
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        private ColumnDetails GetColumnDetails(Cell cell)
        {
            // Returns null for a null cell; otherwise only the row and column are set.
            ColumnDetails columnDetails = null;
            if (cell != null)
            {
                columnDetails = new ColumnDetails();
                columnDetails.ColumnNumber = cell.Column;
                columnDetails.RowNumber = cell.Row;
            }

            return columnDetails;
        }



        /// <summary>
        /// Fill multi block data
        /// </summary>
        /// <param name="dataSet"></param>
        /// <param name="sheetSpecificFilters"></param>
        /// <param name="isPdf"></param>
        /// <param name="noOfRowsToBeAddedFromMultiBlockData"></param>
        private void FillMultiBlockData(DataSet dataSet, List<FilterDetails> sheetSpecificFilters, bool isPdf, out int noOfRowsToBeAddedFromMultiBlockData)
        {
            // The count is reset first. The inner overload writes to this same out variable, so if
            // it throws, the count keeps what was added before the exception, which is then
            // swallowed.
            noOfRowsToBeAddedFromMultiBlockData = 0;
            try
            {
                int increment = 0;
                List<ColumnDetails> colsWithDollarTag; List<ColumnDetails> colsWithBlock;
                // increment is passed by ref so GetMultiBlockRanges can update it for the fill
                // call that follows.
                List<Range> blockRanges = GetMultiBlockRanges(ref increment, out colsWithDollarTag, out colsWithBlock);
                HashSet<string> primaryColumnsForRowTable = GetPrimaryColumns(dataSet, colsWithDollarTag, colsWithBlock);
                FillMultiBlockData(dataSet, blockRanges, colsWithDollarTag, primaryColumnsForRowTable, colsWithBlock, sheetSpecificFilters, ref increment, isPdf, out noOfRowsToBeAddedFromMultiBlockData);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Fill multi block data - only fill for those tags who donot have filter
        /// </summary>
        /// <param name="dataSet"></param>
        /// <param name="blockRanges"></param>
        /// <param name="colsWithDollarTag"></param>
        /// <param name="primaryColumnsForRowTable"></param>
        /// <param name="colsWithBlock"></param>
        /// <param name="increment"></param>
        private void FillMultiBlockData(DataSet dataSet, List<Range> blockRanges, List<ColumnDetails> colsWithDollarTag, HashSet<string> primaryColumnsForRowTable, List<ColumnDetails> colsWithBlock, List<FilterDetails> sheetSpecificFilters, ref int increment, bool isPdf, out int noOfRowsToBeAddedFromMultiBlockData)
        {
            // Fills one group of block ranges per pass, then asks for the ranges again. The loop
            // ends only when GetMultiBlockRanges returns an empty list, so each pass must fill or
            // clear the tags it found.
            noOfRowsToBeAddedFromMultiBlockData = 0;
            //Object to fill primary tables mandatory columns
            int noOfRows = 0;

            //Loop till all blocks are filled - if we go with range based block filling this would be needed
            while (blockRanges.Count > 0)
            {
                //Minograph row is used for diid identity fill below
                int tempMinographRow = colsWithBlock.Select(cd => cd.RowNumber).Min();

                // The smallest row among the block tags, taken for this pass, is where repeated
                // headers are anchored. An empty colsWithBlock makes Min throw, which ends up in
                // the outer overload's catch.
                string columnNamesForRowTable;
                List<string> sheetOrDatasetTagFilters;
                int repeatHeaderRows;
                //Prepare row identification - which column combination are we going to used to identify rows -> this now also uses the sheet level tag filter to filter the data of row identifier
                GetFilterDetails(colsWithDollarTag, colsWithBlock, sheetSpecificFilters, out columnNamesForRowTable, out sheetOrDatasetTagFilters, out repeatHeaderRows);

                //Row information Object
                Dictionary<int, Dictionary<string, object>> rowInformationObject;

                //Fills in identification of rows
                int multiRowCount = FillRowIdentificationData(dataSet, blockRanges, colsWithDollarTag, primaryColumnsForRowTable, columnNamesForRowTable, sheetOrDatasetTagFilters, out rowInformationObject, ref noOfRows, ref noOfRowsToBeAddedFromMultiBlockData);

                //If no rows were identified, it means no columns data was present to start with, so clear all the tags
                if (rowInformationObject != null && rowInformationObject.Count == 0)
                {
                    // An empty, non-null row map means there is nothing to fill, so both tag lists
                    // are cleared instead. A null map still goes to FillBlockData.
                    ClearTags(colsWithDollarTag);
                    ClearTags(colsWithBlock);
                }
                else
                {
                    //Fill in the blocks based on the rows got from identitied rows process
                    FillBlockData(dataSet, blockRanges, colsWithDollarTag, rowInformationObject, multiRowCount, columnNamesForRowTable, sheetOrDatasetTagFilters, ref increment);
                }
                // This runs after either branch, so headers are repeated even for a pass whose
                // tags were only cleared.
                AddRepeatedHeaders(isPdf, repeatHeaderRows, tempMinographRow, multiRowCount, ref noOfRowsToBeAddedFromMultiBlockData);

                // Reset so the next GetMultiBlockRanges call starts from zero.
                increment = 0;

                //Get the Ranges again so that loop can continue if there are more blocks to be filled
                blockRanges = GetMultiBlockRanges(ref increment, out colsWithDollarTag, out colsWithBlock);
            }
        }

        /// <summary>
        /// For PDF output only, inserts copies of the header rows wherever a printed page starts
        /// inside the block. It adds the inserted rows to addedRowCount.
        /// </summary>
        private void AddRepeatedHeaders(bool isPdf, int headerRows, int minRowsCount, int maxRowsCount, ref int addedRowCount)
        {
            // Nothing is done for Excel output or when no header rows were configured.
            if (!isPdf || headerRows <= 0)
            {
                return;
            }
            // Pictures numbered from this count onward arrive with the copied rows and are removed
            // after each insert.
            int picCountBeforeRowAdd = selectedSheet.Pictures.Count;
            
            // Each CellArea describes one printed page, so its StartRow is the first row on that
            // page.
            var data = selectedSheet.GetPrintingPageBreaks(new ImageOrPrintOptions());

            for (int i = 0; i < data.Length; i++)
            {
                int pageEndRow = data[i].StartRow;
                // Only pages that start strictly inside the block get headers. Example: 2 header
                // rows, block starting at row 10 and ending at row 120, and a page starting at row
                // 50. Rows 50–51 are inserted, rows 8–9 are copied into them, and the end becomes
                // 122.
                if (pageEndRow > minRowsCount && pageEndRow < maxRowsCount)
                {
                    selectedSheet.Cells.InsertRows(pageEndRow, headerRows, true);
                    // The header rows are taken to be the headerRows rows directly above the
                    // block's first row.
                    selectedSheet.Cells.CopyRows(selectedSheet.Cells, minRowsCount - headerRows, pageEndRow, headerRows);

                    //remove the images that have been copied for page 2 and onwards
                    for (int j = selectedSheet.Pictures.Count - 1; j >= picCountBeforeRowAdd; j--)
                    {
                        // Removed from the end, so indexes below the saved count stay valid.
                        selectedSheet.Pictures.RemoveAt(j);
                    }

                    addedRowCount += headerRows;
                    maxRowsCount = maxRowsCount + headerRows;
                    // Page breaks are computed again because the inserted rows move the later
                    // breaks. The loop then continues at the next index of the new array.
                    data = selectedSheet.GetPrintingPageBreaks(new ImageOrPrintOptions());
                }
            }
        }
    }
}
