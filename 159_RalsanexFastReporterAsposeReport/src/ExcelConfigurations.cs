/*
 * Turns the control tables and labelled cells of an Excel report template into settings. Three
 * static readers each look up one named list object on a given worksheet (SheetDetails,
 * FilterDetails, HyperlinkDetails), check its header names by position, and turn each row with a
 * non-empty first cell into a details object. A missing table or a wrong first header yields an
 * empty list. SetCommonConfigurations first resets the shared ExportExcelReports instance to
 * defaults, then finds each known label on the configurations sheet and copies the neighbouring
 * cell into that instance. It relies on FetchTemplateSettings and GetSheetNames to expand
 * sheet-name lists, and it must be called on the object from GetInstance, because only that object
 * holds the search options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells;
using Aspose.Cells.Tables;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.AsposeReports
{
    internal sealed class ExcelConfigurations
    {
        /// <summary>
        /// Search options for every Find call in SetCommonConfigurations: a cell matches when its
        /// entered content (formulas) contains the label, and the search runs forward. They are set
        /// once, in the private constructor.
        /// </summary>
        private readonly FindOptions fo = new FindOptions();

        /// <summary>
        /// Created when the class is first used; GetInstance returns this same object, and the
        /// private constructor allows no other instance.
        /// </summary>
        private static readonly ExcelConfigurations Instance = new ExcelConfigurations();

        private ExcelConfigurations()
        {
            fo.LookAtType = LookAtType.Contains;
            fo.SearchNext = true;
            fo.LookInType = LookInType.Formulas;
        }

        internal static ExcelConfigurations GetInstance()
        {
            return Instance;
        }

        /// <summary>
        /// Reads the SheetDetails table into one SheetDetails per non-blank row. Optional columns
        /// count only when their header has the exact expected name at the exact expected position;
        /// a column that is missing or misnamed leaves that property at its default for every row.
        /// </summary>
        internal static List<SheetDetails> FetchTemplateSettings(Worksheet tablesSheet)
        {
            var sheetsDetails = new List<SheetDetails>();
            // A worksheet with no list objects at all gives an empty list before any lookup by
            // name is tried.
            if (tablesSheet.ListObjects.Count <= 0)
            {
                return sheetsDetails;
            }

            ListObject listTable = null;
            ListColumnCollection listColumn = null;
            // When no table has this name, the lookup or the UpdateColumnName call fails; any
            // exception is swallowed, listTable stays null, and the method returns an empty list.
            try
            {
                listTable = tablesSheet.ListObjects["SheetDetails"];
                // Refreshes the list columns' names from the sheet before they are compared below.
                listTable.UpdateColumnName();
                listColumn = listTable.ListColumns;
            }
            catch
            {
                // ignored
            }

            if (listTable == null)
            {
                return sheetsDetails;
            }

            var tableRange = listTable.DataRange;
            var rowCount = tableRange.RowCount;
            var totalColumns = tableRange.ColumnCount;
            if (listColumn == null) return sheetsDetails;
            // The first header must be exactly SheetName (ordinal, case-sensitive); otherwise no
            // row is read, even when later headers are right.
            if (!listColumn[0].Name.Equals(@"SheetName")) return sheetsDetails;

            var hasSheetAdd = false;
            var hasTables = false;
            var hasPrimaryT = false;
            var hasPrimaryC = false;
            var hasHasGroups = false;
            var hasGroupTable = false;
            var hasGroupColumns = false;
            var hasNewSheetName = false;
            var hasDiagCell = false;

            // Each check needs one column more than the index it reads. For example,
            // "AddMultipleSheets" at index 1 counts only when there are at least 2 columns. The
            // last check uses >= 10, so index 9 needs exactly 10 or more columns.
            if (totalColumns > 1 && listColumn[1].Name.Equals(@"AddMultipleSheets")) hasSheetAdd = true;
            if (totalColumns > 2 && listColumn[2].Name.Equals(@"Tables")) hasTables = true;
            if (totalColumns > 3 && listColumn[3].Name.Equals(@"PrimaryTable")) hasPrimaryT = true;
            if (totalColumns > 4 && listColumn[4].Name.Equals(@"PrimaryColumns")) hasPrimaryC = true;
            if (totalColumns > 5 && listColumn[5].Name.Equals(@"HasGroups")) hasHasGroups = true;
            if (totalColumns > 6 && listColumn[6].Name.Equals(@"GroupTable")) hasGroupTable = true;
            if (totalColumns > 7 && listColumn[7].Name.Equals(@"GroupColumns")) hasGroupColumns = true;
            if (totalColumns > 8 && listColumn[8].Name.Equals(@"NewSheetName")) hasNewSheetName = true;
            if (totalColumns >= 10 && listColumn[9].Name.Equals(@"DiagnosticImageCell")) hasDiagCell = true;

            for (var i = 0; i < rowCount; i++)
            {
                // Rows whose SheetName cell is null or empty are skipped, so blank rows inside the
                // table produce no entry.
                if (tableRange[i, 0].Value == null || tableRange[i, 0].Value.ToString() == string.Empty) continue;

                var sheetDetails = new SheetDetails();

                // A semicolon list becomes several names, split without dropping empty parts:
                // 'Main;Copy' gives Main and Copy, while 'Main;' gives Main and an empty string.
                // Without a semicolon, the single name is appended to sheetDetails.Name.
                var name = Convert.ToString(tableRange[i, 0].Value);
                if (!string.IsNullOrEmpty(name))
                {
                    if (name.Contains(@";"))
                    {
                        sheetDetails.Name = name.Split(';').ToList();
                    }
                    else
                    {
                        sheetDetails.Name.Add(name);
                    }
                }

                // Convert.ToBoolean turns an empty cell into false, a number into true when
                // non-zero, and the text true or false, in any case, into a bool; other text
                // throws FormatException, which nothing here catches.
                if (hasSheetAdd) sheetDetails.AddMultipleSheets = Convert.ToBoolean(tableRange[i, 1].Value);

                if (hasTables)
                {
                    var table = Convert.ToString(tableRange[i, 2].Value);
                    if (!string.IsNullOrEmpty(table))
                    {
                        // Tables follow the same rule as names: split on semicolons keeping empty
                        // parts, else one entry. An empty cell leaves UsedTables as it was.
                        if (table.Contains(@";"))
                        {
                            sheetDetails.UsedTables = table.Split(';').ToList();
                        }
                        else
                        {
                            sheetDetails.UsedTables.Add(table);
                        }
                    }
                }

                if (hasPrimaryT) sheetDetails.PrimaryTable = Convert.ToString(tableRange[i, 3].Value);

                if (hasPrimaryC)
                {
                    var pcValue = Convert.ToString(tableRange[i, 4].Value);
                    // Unlike the name and table splits above, StringToArray drops empty parts. An
                    // empty cell yields a one-element array holding null.
                    sheetDetails.PrimaryColumns = StringToArray(pcValue);
                }

                if (hasHasGroups) sheetDetails.HasGroups = Convert.ToBoolean(tableRange[i, 5].Value);
                if (hasGroupTable) sheetDetails.GroupTable = Convert.ToString(tableRange[i, 6].Value);

                if (hasGroupColumns)
                {
                    var gcValue = Convert.ToString(tableRange[i, 7].Value);
                    // GroupColumns follow the same StringToArray rules as PrimaryColumns.
                    sheetDetails.GroupColumns = StringToArray(gcValue);
                }

                if (hasNewSheetName) sheetDetails.NewSheetName = Convert.ToString(tableRange[i, 8].Value);

                if (hasDiagCell) sheetDetails.DiagnosticImageCell = Convert.ToString(tableRange[i, 9].Value);

                sheetsDetails.Add(sheetDetails);
            }

            return sheetsDetails;
        }

        /// <summary>
        /// Reads the "FilterDetails" table. Its column rules match FetchTemplateSettings: index n
        /// needs more than n columns.
        /// </summary>
        internal static List<FilterDetails> FetchFilterSettings(Worksheet tablesSheet)
        {
            var filterDetails = new List<FilterDetails>();
            if (tablesSheet.ListObjects.Count <= 0)
            {
                return filterDetails;
            }

            ListObject listTable = null;
            ListColumnCollection listColumn = null;

            try
            {
                if (tablesSheet.ListObjects.Count > 0)
                {
                    // This is the same lookup as in FetchTemplateSettings, but a null result is
                    // checked before the column names are refreshed. An exception still leaves
                    // listTable null and gives an empty list.
                    listTable = tablesSheet.ListObjects["FilterDetails"];
                    if (listTable != null)
                    {
                        listTable.UpdateColumnName();
                        listColumn = listTable.ListColumns;
                    }
                }
            }
            catch
            {
                // ignored
            }

            if (listTable == null)
            {
                return filterDetails;
            }

            var tableRange = listTable.DataRange;
            var rowCount = tableRange.RowCount;
            var totalColumns = tableRange.ColumnCount;
            if (listColumn == null) return filterDetails;
            // As in FetchTemplateSettings, a first header other than SheetName stops all reading.
            if (!listColumn[0].Name.Equals(@"SheetName")) return filterDetails;

            var hasRange = false;
            var hasFilter = false;
            var hasSort = false;
            var hasMergeCellsIn = false;
            var hasMergeCellsBy = false;
            var hasHeaderRows = false;

            if (totalColumns > 1 && listColumn[1].Name.Equals(@"Range")) hasRange = true;
            if (totalColumns > 2 && listColumn[2].Name.Equals(@"Filter")) hasFilter = true;
            if (totalColumns > 3 && listColumn[3].Name.Equals(@"SortColumns")) hasSort = true;
            if (totalColumns > 4 && listColumn[4].Name.Equals(@"MergeCellsIn")) hasMergeCellsIn = true;
            if (totalColumns > 5 && listColumn[5].Name.Equals(@"MergeCellsBy")) hasMergeCellsBy = true;
            if (totalColumns > 6 && listColumn[6].Name.Equals(@"HeaderRows")) hasHeaderRows = true;

            for (var i = 0; i < rowCount; i++)
            {
                if (tableRange[i, 0].Value == null || tableRange[i, 0].Value.ToString() == string.Empty) continue;

                // The SheetName text is kept whole; unlike SheetDetails names, it is not split on
                // semicolons.
                var details = new FilterDetails { SheetName = Convert.ToString(tableRange[i, 0].Value) };
                if (hasRange)
                {
                    details.Range = Convert.ToString(tableRange[i, 1].Value);
                    if (!string.IsNullOrEmpty(details.Range))
                    {
                        // The range splits at its first colon, and every dollar sign is removed:
                        // '$A$1:$C$10' gives Cell1 A1 and Cell2 C10, while a single cell '$B$2'
                        // sets both to B2. An empty Range leaves Cell1 and Cell2 unset.
                        if (details.Range.Contains(@":"))
                        {
                            details.Cell1 = details.Range.Substring(0, details.Range.IndexOf(@":", StringComparison.Ordinal)).Replace(@"$", "");
                            details.Cell2 = details.Range.Substring(details.Range.IndexOf(@":", StringComparison.Ordinal) + 1).Replace(@"$", "");
                        }
                        else
                        {
                            details.Cell1 = details.Cell2 = details.Range.Replace(@"$", "");
                        }
                    }
                }

                if (hasFilter) details.Filter = Convert.ToString(tableRange[i, 2].Value);

                // Sort columns to easily identify columns with which the sorting needs to be done
                if (hasSort)
                {
                    var sortByColumns = Convert.ToString(tableRange[i, 3].Value);
                    if (!string.IsNullOrEmpty(sortByColumns))
                    {
                        // Empty parts are dropped, so 'Col1;;Col2;' gives Col1 and Col2. An empty
                        // cell leaves SortByColumns unset.
                        var columnArray = sortByColumns.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        if (totalColumns > 0)
                        {
                            details.SortByColumns = columnArray.ToList();
                        }
                    }
                }

                // Merge settings are read only when both the MergeCellsIn and MergeCellsBy headers
                // are present, and only for rows where both cells are non-empty.
                if (hasMergeCellsIn && hasMergeCellsBy)
                {
                    var mergeCellsIn = Convert.ToString(tableRange[i, 4].Value);
                    var mergeCellsBy = Convert.ToString(tableRange[i, 5].Value);

                    if (!string.IsNullOrEmpty(mergeCellsBy) && !string.IsNullOrEmpty(mergeCellsIn))
                    {
                        // The two cells are paired by position after splitting on '|':
                        // MergeCellsBy 'A|B' with MergeCellsIn '1;2|3' gives MergeCells[A] = [1,
                        // 2] and MergeCells[B] = [3]. Empty '|' parts are kept, so in '|B' the
                        // empty key is skipped while B still pairs with the second segment.
                        var columnArray = mergeCellsBy.Split(new[] { '|' });
                        var row = mergeCellsIn.Split(new[] { '|' });

                        for (var j = 0; j < columnArray.Length; j++)
                        {
                            var column = columnArray[j];
                            if (string.IsNullOrEmpty(column)) continue;

                            // A key named twice ends with the list of its last segment, because
                            // the assignment below replaces the earlier list.
                            if (!details.MergeCells.ContainsKey(column))
                            {
                                details.MergeCells.Add(column, new List<string>());
                            }

                            // When MergeCellsIn has fewer segments than MergeCellsBy, the extra
                            // keys keep an empty list: 'A|B' with '1' gives B an empty list.
                            if (j < row.Length)
                            {
                                details.MergeCells[column] =
                                    row[j].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                            }
                        }
                    }
                }

                // HeaderRows is set only when the cell's text parses as an int. A numeric cell
                // holding 2 converts to '2' and is taken; '2.5' or other text leaves HeaderRows
                // unchanged.
                if (hasHeaderRows && int.TryParse(Convert.ToString(tableRange[i, 6].Value), out var rowValue))
                {
                    details.HeaderRows = rowValue;
                }

                filterDetails.Add(details);
            }

            return filterDetails;
        }

        /// <summary>
        /// Reads the HyperlinkDetails table. Unlike the other readers, it requires the first four
        /// headers together and in order: SheetName, TagName, LinkedSheetName and PrimaryColumn. A
        /// fifth column counts only when it is named BackLinkCell. Rows with an empty first cell
        /// are skipped. The four fields are copied as text, and Convert.ToString turns empty cells
        /// into empty strings.
        /// </summary>
        internal static List<HyperlinkDetails> FetchHyperlinkDetails(Worksheet tablesSheet)
        {
            var hyperlinkDetails = new List<HyperlinkDetails>();
            if (tablesSheet.ListObjects.Count <= 0)
            {
                return hyperlinkDetails;
            }

            ListObject listTable = null;
            ListColumnCollection listColumn = null;

            try
            {
                if (tablesSheet.ListObjects.Count > 0)
                {
                    listTable = tablesSheet.ListObjects["HyperlinkDetails"];
                    if (listTable != null)
                    {
                        listTable.UpdateColumnName();
                        listColumn = listTable.ListColumns;
                    }
                }
            }
            catch
            {
                // ignored
            }

            if (listTable == null)
            {
                return hyperlinkDetails;
            }

            var tableRange = listTable.DataRange;
            var rowCount = tableRange.RowCount;
            // This check counts listColumn entries rather than the data range's columns. A
            // mismatch in any of the four names yields an empty list.
            if (listColumn == null || listColumn.Count < 4 || !listColumn[0].Name.Equals(@"SheetName") || !listColumn[1].Name.Equals(@"TagName") ||
                !listColumn[2].Name.Equals(@"LinkedSheetName") || !listColumn[3].Name.Equals(@"PrimaryColumn"))
            {
                return hyperlinkDetails;
            }

            for (var i = 0; i < rowCount; i++)
            {
                if (tableRange[i, 0].Value == null || tableRange[i, 0].Value.ToString() == string.Empty) continue;

                var details = new HyperlinkDetails()
                {
                    SheetName = Convert.ToString(tableRange[i, 0].Value),
                    TagName = Convert.ToString(tableRange[i, 1].Value),
                    LinkedSheetName = Convert.ToString(tableRange[i, 2].Value),
                    PrimaryColumn = Convert.ToString(tableRange[i, 3].Value)
                };

                // Without a fifth column named BackLinkCell, BackLinkCell stays unset on every
                // row.
                if (listColumn.Count >= 5 && listColumn[4].Name.Equals("BackLinkCell"))
                {
                    details.BackLinkCell = Convert.ToString(tableRange[i, 4].Value);
                }

                hyperlinkDetails.Add(details);
            }

            return hyperlinkDetails;
        }

        /// <summary>
        /// Turns a semicolon list of sheet names into the names a setting applies to. Output order
        /// follows worksheetNames, not the typed list, and typed names that match no worksheet are
        /// dropped. Each matched sheet is followed by any names in its SheetDetails entry that are
        /// not already listed. Example: worksheets [S1, S2, S3], text 'S3;S1', and S1's details
        /// naming [S1, X] give [S1, X, S3].
        /// </summary>
        private static List<string> GetSheetNames(string listFromExcel, List<string> worksheetNames, List<SheetDetails> sheetDetailsList)
        {
            var sheetNames = new List<string>();
            //We will have sheet names as separated string, so split them into list
            var listOfSheetNamesFromExcel = listFromExcel.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .ToList();

            // Get the names from SheetDetails as well and add them along with the name from list.
            //Add only after you have matched sheet names from list with available sheets
            foreach (var name in worksheetNames.Where(name => listOfSheetNamesFromExcel.Contains(name)))
            {
                // A worksheet name already added through an earlier sheet's details is not added
                // again, and its own details are then not expanded.
                if (sheetNames.Contains(name)) continue;

                sheetNames.Add(name);
                // When no details match the name, the sheet stands alone in the list.
                var sheetDetails = ExcelOperations.GetSheetDetails(sheetDetailsList, name);
                if (sheetDetails == null) continue;

                // Get all the sheet names from SheetDetails.Name and add them to sheetNames
                foreach (var nameInSheetDetails in sheetDetails.Name.Where(nameInSheetDetails => !sheetNames.Contains(nameInSheetDetails)))
                {
                    sheetNames.Add(nameInSheetDetails);
                }
            }

            return sheetNames;
        }

        /// <summary>
        /// Reads the global report settings from the configurations sheet into the
        /// ExportExcelReports instance. Labels may sit anywhere on the sheet, and each value is
        /// normally the cell right of its label. A missing label or an empty neighbour keeps the
        /// default set at the top. Convert.ToBoolean and Convert.ToInt32 throw on unconvertible
        /// text and nothing here catches that, so one bad cell leaves the later settings at their
        /// defaults.
        /// </summary>
        internal void SetCommonConfigurations(Worksheet configurationsSheet, WorksheetCollection worksheets)
        {
            // Every setting below starts from a default. Because the ExportExcelReports instance
            // is shared, values from an earlier call would otherwise remain when a label is
            // missing this time.
            ExportExcelReports.GetInstance().ApplyThresholds = false;
            ExportExcelReports.GetInstance().AddMultipleSheets = false;
            ExportExcelReports.GetInstance().DisplayOnlyMatchedMeasurements = new List<string>();
            ExportExcelReports.GetInstance().DisplayGraphPerMeasurement = new List<string>();
            ExportExcelReports.GetInstance().MeasurementPerSheet = -1;
            ExportExcelReports.GetInstance().WavelengthPerSheet = -1;
            ExportExcelReports.GetInstance().MergeAllSheetsInSingleSheet = false;
            ExportExcelReports.GetInstance().MeasurementTypes = new List<string>();
            ExportExcelReports.GetInstance().CellMerging = false;
            ExportExcelReports.GetInstance().FillOnlyMatchedWavelengths = new List<string>();
            ExportExcelReports.GetInstance().FillMatchedOlmMeasurementsInSingleRow = false;
            ExportExcelReports.GetInstance().MergeSheetsByIdentifier = new List<string>();
            ExportExcelReports.GetInstance().DisplaySheetByFileName = false;
            ExportExcelReports.GetInstance().DisplayThresholds = DisplayThresholdType.SingleValue;
            ExportExcelReports.GetInstance().IsSummaryReport = true;
            ExportExcelReports.GetInstance().DisplayABandBAForVirtualBdr = false;
            ExportExcelReports.GetInstance().DisplaySingleValueRange = string.Empty;
            ExportExcelReports.GetInstance().CustomTemplate = CustomTemplate.None;
            ExportExcelReports.GetInstance().InsertCellsForHorizontalDataFilling = false;
            ExportExcelReports.GetInstance().IsFtTxReport = false;

            var worksheetNames = new List<string>();
            // Sheets named Configurations or Tables, in any letter case, are left out of the names
            // used for 'all sheets' settings and for matching.
            foreach (Worksheet worksheet in worksheets)
            {
                if (worksheet.Name.ToLower().Equals(@"Configurations".ToLower()) ||
                    worksheet.Name.ToLower().Equals(@"Tables".ToLower()))
                {
                    continue;
                }

                worksheetNames.Add(worksheet.Name);
            }

            // Sheet details come from a SheetDetails table on the configurations sheet itself;
            // GetSheetNames uses them to add extra names for each matched sheet.
            var sheetDetailsList = FetchTemplateSettings(configurationsSheet);

            // Find with no previous cell returns the first cell whose content contains the label.
            // Because fo matches by containment, a longer text that holds the same label can be
            // picked instead.
            var toApplyThresholds = configurationsSheet.Cells.Find(@"ApplyThresholds", null, fo);
            if (toApplyThresholds != null)
            {
                toApplyThresholds = configurationsSheet.Cells[toApplyThresholds.Row, toApplyThresholds.Column + 1];
                if (toApplyThresholds?.Value != null)
                {
                    ExportExcelReports.GetInstance().ApplyThresholds =
                        Convert.ToBoolean(toApplyThresholds.Value);
                }
            }

            var addMultipleSheets = configurationsSheet.Cells.Find(@"AddMultipleSheets", null, fo);
            if (addMultipleSheets != null)
            {
                // AddMultipleSheets reads the cell below its label, not the one to its right. If
                // the SheetDetails table sits on this sheet, its AddMultipleSheets header also
                // contains this text, so the match may be that header and the value its first data
                // row.
                addMultipleSheets = configurationsSheet.Cells[addMultipleSheets.Row + 1, addMultipleSheets.Column];
                if (addMultipleSheets?.Value != null)
                {
                    ExportExcelReports.GetInstance().AddMultipleSheets =
                        Convert.ToBoolean(addMultipleSheets.Value);
                }
            }

            var displayMatchedMeasurements = configurationsSheet.Cells.Find(@"DisplayOnlyMatchedMeasurements", null, fo);
            if (displayMatchedMeasurements != null)
            {
                displayMatchedMeasurements = configurationsSheet.Cells[displayMatchedMeasurements.Row, displayMatchedMeasurements.Column + 1];
                if (displayMatchedMeasurements?.Value != null)
                {
                    // These list settings accept either a bool or sheet names. Text such as 'TRUE'
                    // or 'false', in any case, parses as a bool; anything else goes through
                    // GetSheetNames. False leaves the empty list from the reset, and true selects
                    // every name in worksheetNames.
                    if (!bool.TryParse(displayMatchedMeasurements.Value.ToString(), out var boolCheck))
                    {
                        ExportExcelReports.GetInstance().DisplayOnlyMatchedMeasurements = GetSheetNames(displayMatchedMeasurements.Value.ToString(),
                            worksheetNames, sheetDetailsList);
                    }
                    else
                    {
                        // True stores the worksheetNames list object itself, so every list setting
                        // set to true in this call refers to that same list.
                        if (boolCheck) ExportExcelReports.GetInstance().DisplayOnlyMatchedMeasurements = worksheetNames;
                    }
                }
            }

            var displayGraphPerMeasurement =
                configurationsSheet.Cells.Find(@"DisplayGraphPerMeasurement", null, fo);
            if (displayGraphPerMeasurement != null)
            {
                displayGraphPerMeasurement = configurationsSheet.Cells[displayGraphPerMeasurement.Row, displayGraphPerMeasurement.Column + 1];
                if (displayGraphPerMeasurement?.Value != null)
                {
                    if (!bool.TryParse(displayGraphPerMeasurement.Value.ToString(), out var boolCheck))
                    {
                        ExportExcelReports.GetInstance().DisplayGraphPerMeasurement = GetSheetNames(displayGraphPerMeasurement.Value.ToString(),
                            worksheetNames, sheetDetailsList);
                    }
                    else
                    {
                        if (boolCheck) ExportExcelReports.GetInstance().DisplayGraphPerMeasurement = worksheetNames;
                    }
                }
            }

            var measurementPerSheet = configurationsSheet.Cells.Find(@"MeasurementPerSheet", null, fo);
            if (measurementPerSheet != null)
            {
                measurementPerSheet = configurationsSheet.Cells[measurementPerSheet.Row, measurementPerSheet.Column + 1];
                if (measurementPerSheet?.Value != null)
                {
                    // Convert.ToInt32 rounds a fractional number to the nearest integer, taking
                    // halves to even (2.5 gives 2, 3.5 gives 4); text that is not an integer
                    // throws. Without the label, the value stays -1.
                    ExportExcelReports.GetInstance().MeasurementPerSheet =
                        Convert.ToInt32(measurementPerSheet.Value);
                }
            }

            var wavelengthPerSheet = configurationsSheet.Cells.Find(@"WavelengthPerSheet", null, fo);
            if (wavelengthPerSheet != null)
            {
                wavelengthPerSheet = configurationsSheet.Cells[wavelengthPerSheet.Row, wavelengthPerSheet.Column + 1];
                if (wavelengthPerSheet?.Value != null)
                {
                    ExportExcelReports.GetInstance().WavelengthPerSheet =
                        Convert.ToInt32(wavelengthPerSheet.Value);
                }
            }

            var mergeAllSheetsInSingleSheet = configurationsSheet.Cells.Find(@"MergeAllSheetsInSingleSheet", null, fo);
            if (mergeAllSheetsInSingleSheet != null)
            {
                mergeAllSheetsInSingleSheet = configurationsSheet.Cells[mergeAllSheetsInSingleSheet.Row, mergeAllSheetsInSingleSheet.Column + 1];
                if (mergeAllSheetsInSingleSheet?.Value != null)
                {
                    ExportExcelReports.GetInstance().MergeAllSheetsInSingleSheet =
                        Convert.ToBoolean(mergeAllSheetsInSingleSheet.Value);
                }
            }

            var cellMerging = configurationsSheet.Cells.Find(@"CellMerging", null, fo);
            if (cellMerging != null)
            {
                cellMerging = configurationsSheet.Cells[cellMerging.Row, cellMerging.Column + 1];
                if (cellMerging?.Value != null)
                {
                    ExportExcelReports.GetInstance().CellMerging = Convert.ToBoolean(cellMerging.Value);
                }
            }

            var displayOutputWavelengths = configurationsSheet.Cells.Find(@"FillOnlyMatchedWavelengths", null, fo);
            if (displayOutputWavelengths != null)
            {
                displayOutputWavelengths = configurationsSheet.Cells[displayOutputWavelengths.Row, displayOutputWavelengths.Column + 1];
                if (displayOutputWavelengths?.Value != null)
                {
                    if (!bool.TryParse(displayOutputWavelengths.Value.ToString(), out var boolCheck))
                    {
                        ExportExcelReports.GetInstance().FillOnlyMatchedWavelengths = GetSheetNames(displayOutputWavelengths.Value.ToString(),
                            worksheetNames, sheetDetailsList);
                    }
                    else
                    {
                        if (boolCheck)ExportExcelReports.GetInstance().FillOnlyMatchedWavelengths = worksheetNames;
                    }
                }
            }

            var fillMatchedOlmMeasurementsInSingleRow = configurationsSheet.Cells.Find(@"FillMatchedOLMMeasurementsInSingleRow", null, fo);
            if (fillMatchedOlmMeasurementsInSingleRow != null)
            {
                fillMatchedOlmMeasurementsInSingleRow = configurationsSheet.Cells[
                    fillMatchedOlmMeasurementsInSingleRow.Row,
                    fillMatchedOlmMeasurementsInSingleRow.Column + 1];
                if (fillMatchedOlmMeasurementsInSingleRow?.Value != null)
                {
                    ExportExcelReports.GetInstance().FillMatchedOlmMeasurementsInSingleRow = Convert.ToBoolean(
                        fillMatchedOlmMeasurementsInSingleRow.Value);
                }
            }

            var isSummaryReport = configurationsSheet.Cells.Find(@"IsSummaryReport", null, fo);
            if (isSummaryReport != null)
            {
                isSummaryReport = configurationsSheet.Cells[isSummaryReport.Row, isSummaryReport.Column + 1];
                if (isSummaryReport?.Value != null)
                {
                    ExportExcelReports.GetInstance().IsSummaryReport = Convert.ToBoolean(isSummaryReport.Value);
                }
            }

            var displayABandBaForVirtual = configurationsSheet.Cells.Find(@"DisplayABandBAForVirtualBDR", null, fo);
            if (displayABandBaForVirtual != null)
            {
                displayABandBaForVirtual = configurationsSheet.Cells[displayABandBaForVirtual.Row, displayABandBaForVirtual.Column + 1];
                if (displayABandBaForVirtual?.Value != null)
                {
                    ExportExcelReports.GetInstance().DisplayABandBAForVirtualBdr = Convert.ToBoolean(displayABandBaForVirtual.Value);
                }
            }

            var measureTypes = configurationsSheet.Cells.Find(@"MeasurementTypes", null, fo);
            if (measureTypes != null)
            {
                measureTypes = configurationsSheet.Cells[measureTypes.Row, measureTypes.Column + 1];
                if (measureTypes?.Value != null)
                {
                    var types = Convert.ToString(measureTypes.Value);
                    if (!string.IsNullOrEmpty(types))
                    {
                        // With a semicolon, the list is replaced and empty parts are dropped
                        // ('A;;B' gives A and B). Without one, the single text is added to the
                        // empty list made by the reset.
                        if (types.Contains(@";"))
                        {
                            ExportExcelReports.GetInstance().MeasurementTypes =
                                types.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                        }
                        else
                        {
                            ExportExcelReports.GetInstance().MeasurementTypes.Add(types);
                        }
                    }
                }
            }

            var mergeSheetsByIdentifier = configurationsSheet.Cells.Find(@"MergeSheetsByIdentifier", null, fo);
            if (mergeSheetsByIdentifier != null)
            {
                mergeSheetsByIdentifier =
                    configurationsSheet.Cells[mergeSheetsByIdentifier.Row, mergeSheetsByIdentifier.Column + 1];
                if (mergeSheetsByIdentifier?.Value != null)
                {
                    if (!bool.TryParse(mergeSheetsByIdentifier.Value.ToString(), out var boolCheck))
                    {
                        ExportExcelReports.GetInstance().MergeSheetsByIdentifier = GetSheetNames(mergeSheetsByIdentifier.Value.ToString(),
                            worksheetNames, sheetDetailsList);
                    }
                    else
                    {
                        // As with the other list settings, true shares the same worksheetNames
                        // list object.
                        if (boolCheck)ExportExcelReports.GetInstance().MergeSheetsByIdentifier = worksheetNames;
                    }
                }
            }
            
            var displaySheetsByFileName = configurationsSheet.Cells.Find(@"DisplaySheetsByFileName", null, fo);
            if (displaySheetsByFileName != null)
            {
                displaySheetsByFileName = configurationsSheet.Cells[displaySheetsByFileName.Row, displaySheetsByFileName.Column + 1];
                if (displaySheetsByFileName?.Value != null)
                {
                    ExportExcelReports.GetInstance().DisplaySheetByFileName =
                        Convert.ToBoolean(displaySheetsByFileName.Value);
                }
            }
            var displayThreshold = configurationsSheet.Cells.Find(@"DisplayThresholds", null, fo);
            if (displayThreshold != null)
            {
                displayThreshold = configurationsSheet.Cells[displayThreshold.Row, displayThreshold.Column + 1];
                if (displayThreshold?.Value != null)
                {
                    // Matching is exact and case-sensitive against the enum names SNR and
                    // SingleValue; any other text leaves SingleValue.
                    if (displayThreshold.Value.ToString() == DisplayThresholdType.SNR.ToString())
                    {
                        ExportExcelReports.GetInstance().DisplayThresholds = DisplayThresholdType.SNR;
                    }
                    else if (displayThreshold.Value.ToString() == DisplayThresholdType.SingleValue.ToString())
                    {
                        ExportExcelReports.GetInstance().DisplayThresholds = DisplayThresholdType.SingleValue;
                    }
                }
            }

            var displaySingleValueRange = configurationsSheet.Cells.Find(@"DisplaySingleValueRange", null, fo);
            if (displaySingleValueRange != null)
            {
                displaySingleValueRange = configurationsSheet.Cells[displaySingleValueRange.Row, displaySingleValueRange.Column + 1];
                if (displaySingleValueRange?.Value != null)
                {
                    ExportExcelReports.GetInstance().DisplaySingleValueRange =
                        Convert.ToString(displaySingleValueRange.Value);
                }
            }

            var customTemplate = configurationsSheet.Cells.Find(@"CustomTemplate", null, fo);
            if (customTemplate != null)
            {
                customTemplate = configurationsSheet.Cells[customTemplate.Row, customTemplate.Column + 1];
                if (customTemplate?.Value != null)
                {
                    var customTemplateValue = CustomTemplate.None;
                    // object.Equals with a string is true only for a cell holding that exact,
                    // case-sensitive text. A non-string value or unknown text stores None.
                    if (customTemplate.Value.Equals(CustomTemplate.Delay.ToString()))
                    {
                        customTemplateValue = CustomTemplate.Delay;
                    }
                    else if (customTemplate.Value.Equals(CustomTemplate.Xt.ToString()))
                    {
                        customTemplateValue = CustomTemplate.Xt;
                    }

                    ExportExcelReports.GetInstance().CustomTemplate = customTemplateValue;
                }
            }

            var measurementOrderPreferenceConfig =
                configurationsSheet.Cells.Find(@"MeasurementOrderPreference", null, fo);
            // This setting has no reset at the top. It starts from ExcelReport here and is
            // assigned below whether or not the label exists.
            var measurementOrderPreference = ExcelReportMeasurementOrderPreference.ExcelReport;

            if (measurementOrderPreferenceConfig != null)
            {
                measurementOrderPreferenceConfig = configurationsSheet.Cells[measurementOrderPreferenceConfig.Row,
                    measurementOrderPreferenceConfig.Column + 1];
                if (measurementOrderPreferenceConfig?.Value != null)
                {
                    if (measurementOrderPreferenceConfig.Value.Equals(ExcelReportMeasurementOrderPreference.LunaReport
                            .ToString()))
                    {
                        measurementOrderPreference = ExcelReportMeasurementOrderPreference.LunaReport;
                    }
                    else if (measurementOrderPreferenceConfig.Value.Equals(ExcelReportMeasurementOrderPreference
                                 .ExcelReport.ToString()))
                    {
                        measurementOrderPreference = ExcelReportMeasurementOrderPreference.ExcelReport;
                    }
                }
            }

            ExportExcelReports.GetInstance().MeasurementOrderPreference = measurementOrderPreference;

            var insertCellsForHorizontalDataFilling =
                configurationsSheet.Cells.Find(@"InsertCellsForHorizontalDataFilling", null, fo);
            if (insertCellsForHorizontalDataFilling != null)
            {
                insertCellsForHorizontalDataFilling = configurationsSheet.Cells[insertCellsForHorizontalDataFilling.Row, insertCellsForHorizontalDataFilling.Column + 1];
                if (insertCellsForHorizontalDataFilling?.Value != null)
                {
                    ExportExcelReports.GetInstance().InsertCellsForHorizontalDataFilling =
                        Convert.ToBoolean(insertCellsForHorizontalDataFilling.Value);
                }
            }

            var isFtTxReport = configurationsSheet.Cells.Find(@"IsFTTxReport", null, fo);
            if (isFtTxReport != null)
            {
                isFtTxReport = configurationsSheet.Cells[isFtTxReport.Row, isFtTxReport.Column + 1];
                if (isFtTxReport?.Value != null)
                {
                    ExportExcelReports.GetInstance().IsFtTxReport = Convert.ToBoolean(isFtTxReport.Value);
                }
            }
        }
        
        //Method to convert delimited string to array
        private static string[] StringToArray(string input)
        {
            // Splits a semicolon list and drops empty parts: 'A;;B;' gives [A, B], and ';' gives
            // an empty array. Text without a semicolon gives a one-element array. Null or empty
            // input gives a one-element array holding null, not an empty array.
            var returnValue = new string[1];
            if (string.IsNullOrEmpty(input)) return returnValue;

            if (input.Contains(@";"))
            {
                returnValue = input.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                returnValue[0] = input;
            }

            return returnValue;
        }
    }
}
