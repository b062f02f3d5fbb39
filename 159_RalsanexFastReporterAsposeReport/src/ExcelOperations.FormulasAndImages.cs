/*
 * Fills one report worksheet from a DataSet and then post-processes it. FillData runs the fill
 * steps for the requested kind of fill. It then replaces each FRMin, FRMax, FRAverage and
 * FROccurences formula cell with computed text, and makes A1 the active cell. Image placeholders
 * are resolved against a copy of their source DataTable, which may be filtered and sorted, and
 * each row's image is scaled and anchored on the target cell or merged area. All methods read and
 * write the shared selectedSheet field, so it has to refer to the sheet being filled before
 * FillData runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using System;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using SkiaSharp;
using Aspose.Cells.Drawing;
using Aspose.Cells;
using Aspose.Cells.Rendering;
using Ralsanex.FastReporter.AsposeReports.Classes;

namespace Ralsanex.FastReporter.AsposeReports
{
    internal sealed partial class ExcelOperations
    {
        #region Private Funcs

        /// <summary>
        /// Runs the fill steps chosen by type for one sheet, but only when rangeToProcess is null;
        /// with a range given, no step runs and only UpdateFormula and the active-cell reset still
        /// happen.
        /// </summary>
        void FillData(FillType type, Range rangeToProcess, DataSet dataSet, string sheetName, bool isPdf)
        {
            // Row-added bookkeeping is started fresh for every sheet fill, so counts from an
            // earlier sheet do not carry over.
            dctEventRowAdded = new Dictionary<int, int>();
            // Filters apply to a sheet only when their sheet name matches ignoring case, so
            // "Report" and "REPORT" share filters.
            List<FilterDetails> filterDetailsListSheetWise = filterDetailsList.Where(cols =>
                  cols.SheetName.Equals(sheetName, StringComparison.OrdinalIgnoreCase)).ToList();

            Cell diagnosticCellDetails;
            switch (type)
            {
                // For a full fill the steps run in a fixed order: single cells, images,
                // multi-blocks, blocks, horizontal lists, then vertical lists. The diagnostic
                // hyperlink is placed last, once all inserted rows are known.
                case FillType.All:
                    if (rangeToProcess == null)
                    {
                        FillSingleCellData(dataSet, sheetName, filterDetailsListSheetWise, out diagnosticCellDetails, out int diagnosticPicImageIndex, out int noOfRowsAddedInFirst, out bool isDiagnosticValuePresent);
                        FillImageData(dataSet, sheetName);
                        FillMultiBlockData(dataSet, filterDetailsListSheetWise, isPdf, out int noOfRowsAddedBetweenMultiBlockField);
                        FillBlockData(dataSet, filterDetailsListSheetWise, isPdf, out int noOfRowsAddedForCurrentBlockField);
                        FillDataHorizontally(dataSet, sheetName, filterDetailsListSheetWise);
                        FillDataVertically(dataSet, sheetName, filterDetailsListSheetWise, isPdf, out int noOfRowsAdded);
                        if (diagnosticCellDetails != null)
                        {
                            // The link's start row is the sum of the rows inserted by every step.
                            // For example, 2 + 10 + 3 + 0 gives row index 15.
                            int noOfRowsToBeAdded = (noOfRowsAddedInFirst + noOfRowsAdded + noOfRowsAddedForCurrentBlockField + noOfRowsAddedBetweenMultiBlockField);
                            FillDiagnosticHyperLink(diagnosticCellDetails, noOfRowsToBeAdded, diagnosticPicImageIndex, isDiagnosticValuePresent);
                        }
                    }
                    break;
                case FillType.SingleCell:
                    if (rangeToProcess == null)
                    {
                        FillSingleCellData(dataSet, sheetName, filterDetailsListSheetWise, out diagnosticCellDetails, out int diagnosticImageIndex, out int noOfRowsAdded, out bool isDiagnosticValuePresent);
                        FillImageData(dataSet, sheetName);
                        // Unlike the full fill, a single-cell fill also requires a picture index
                        // other than 0 before the hyperlink is added.
                        if (diagnosticCellDetails != null && diagnosticImageIndex != 0)
                        {
                            FillDiagnosticHyperLink(diagnosticCellDetails, noOfRowsAdded, diagnosticImageIndex, isDiagnosticValuePresent);
                        }
                    }
                    break;
                case FillType.MultipleCellHorizontal:
                    if (rangeToProcess == null)
                        FillDataHorizontally(dataSet, sheetName, filterDetailsListSheetWise);
                    break;
                case FillType.MultipleCellVertical:
                    if (rangeToProcess == null)
                        FillDataVertically(dataSet, sheetName, filterDetailsListSheetWise, isPdf, out int noOfRowsAdded);
                    break;
            }
            // The custom formulas are evaluated only after all data is in place, because they read
            // the filled rows above them.
            UpdateFormula();
            // Making A1 the active cell means the saved workbook opens at the top of the sheet.
            Cell cell = selectedSheet.Cells[0, 0];
            selectedSheet.ActiveCell = cell.Name;
        }

        /// <summary>
        /// Adds a page break before the diagnostic result when one of the printed page breaks would
        /// split it. If a diagnostic value exists, it also hyperlinks the diagnostic picture to the
        /// result cell on the same sheet.
        /// </summary>
        private void FillDiagnosticHyperLink(Cell diagnosticCellDetails, int noOfRowsToBeAdded, int diagnosticImagePicIndex, bool isDiagnosticValuePresent)
        {
            Range mergedRange = diagnosticCellDetails.GetMergedRange();
            // Page breaks are computed from the current layout, so this has to run after all rows
            // have been inserted.
            CellArea[] printingPageBreaks = selectedSheet.GetPrintingPageBreaks(new ImageOrPrintOptions());
            double numberOfRowsInDiagnosticsCell = 1;
            string cellName = diagnosticCellDetails.Name;
            if (mergedRange != null)
            {
                // A merged diagnostic cell covers RowCount rows in the page-break test, and
                // the link target moves to the start row in the merged range's first column.
                numberOfRowsInDiagnosticsCell = mergedRange.RowCount;
                cellName = selectedSheet.Cells.GetCell(noOfRowsToBeAdded, mergedRange.FirstColumn).Name;
            }
            // A break counts as inside the result when the row after it equals the start row, or
            // lies strictly between the start row and start plus height. Example: start 20 and
            // merged height 3 give the range 21 to 22, so a break with EndRow 20 (next row 21)
            // matches.
            bool ispageBreakinResultCell = printingPageBreaks.Select(pageBreak => pageBreak.EndRow).Any(pageBreakRow => ((noOfRowsToBeAdded == (pageBreakRow + 1)) ||
            (((pageBreakRow + 1) > noOfRowsToBeAdded)) && ((pageBreakRow + 1) < (noOfRowsToBeAdded + numberOfRowsInDiagnosticsCell))));
            if (ispageBreakinResultCell)
                selectedSheet.HorizontalPageBreaks.Add(noOfRowsToBeAdded - 2);
            if (isDiagnosticValuePresent)
            {
                // The target is written as 'SheetName'!Cell. The quotes keep sheet names that
                // contain spaces valid in the reference.
                selectedSheet.Pictures[diagnosticImagePicIndex].AddHyperlink("'" + selectedSheet.Name + "'" + "!" + cellName);
            }
        }

        /// <summary>
        /// Finds each cell holding one of the four custom summary formulas and overwrites it with
        /// the computed text. The summaries run in a fixed order: FRMin, FRMax, FRAverage, then
        /// FROccurences.
        /// </summary>
        private void UpdateFormula()
        {
            Cell formulaCell = selectedSheet.Cells.Find("FRMIN", null, fo);
            while (formulaCell != null)
            {
                string frMinFormula = formulaCell.Formula;
                // Only the first reference of the argument is kept. For example, "=FRMin(A5:A9)"
                // split on ':' gives "=FRMin(A5", and the Replace leaves "A5".
                string areaDetailArray = frMinFormula.Split(":".ToCharArray())[0].Replace("=FRMin(", string.Empty);
                Range areaRange = selectedSheet.Cells.CreateRange(areaDetailArray);
                // The block starts at the referenced cell and ends one row above the formula cell.
                // Its width runs up to the formula cell's column. Example: area A5 (row 4) and
                // formula cell C11 (row 10, column 2) give 10-4-1 = 5 rows and 1+2 = 3 columns.
                Range calculationRange = selectedSheet.Cells.CreateRange(areaRange.FirstRow, areaRange.FirstColumn, (formulaCell.Row - areaRange.FirstRow - 1),
                    1 + (formulaCell.Column - areaRange.FirstColumn));
                // Writing a text value replaces the formula, so the cell keeps a fixed result.
                formulaCell.Value = FrMin(calculationRange);
                formulaCell = selectedSheet.Cells.Find("FRMIN", formulaCell, fo);
            }

            formulaCell = selectedSheet.Cells.Find("FRMax", null, fo);
            while (formulaCell != null)
            {
                string frMaxFormula = formulaCell.Formula;
                string areaDetailArray = frMaxFormula.Split(":".ToCharArray())[0].Replace("=FRMax(", string.Empty);
                Range areaRange = selectedSheet.Cells.CreateRange(areaDetailArray);
                // For FRMax the row count subtracts 2 rather than 1. With area A5 and formula at
                // row 10, the block covers 4 rows.
                Range calculationRange = selectedSheet.Cells.CreateRange(areaRange.FirstRow, areaRange.FirstColumn, (formulaCell.Row - areaRange.FirstRow - 2),
                    1 + (formulaCell.Column - areaRange.FirstColumn));
                formulaCell.Value = FrMax(calculationRange);
                formulaCell = selectedSheet.Cells.Find("FRMax", formulaCell, fo);
            }

            formulaCell = selectedSheet.Cells.Find("FRAverage", null, fo);
            while (formulaCell != null)
            {
                string frAverageFormula = formulaCell.Formula;
                string areaDetailArray = frAverageFormula.Split(":".ToCharArray())[0].Replace("=FRAverage(", string.Empty);
                Range areaRange = selectedSheet.Cells.CreateRange(areaDetailArray);
                // For FRAverage the row count subtracts 3. With area A5 and formula at row 10, the
                // block covers 3 rows.
                Range calculationRange = selectedSheet.Cells.CreateRange(areaRange.FirstRow, areaRange.FirstColumn, (formulaCell.Row - areaRange.FirstRow - 3),
                    1 + (formulaCell.Column - areaRange.FirstColumn));
                formulaCell.Value = FrAverage(calculationRange);
                formulaCell = selectedSheet.Cells.Find("FRAverage", formulaCell, fo);
            }

            formulaCell = selectedSheet.Cells.Find("FROccurences", null, fo);
            while (formulaCell != null)
            {
                string frAverageFormula = formulaCell.Formula;
                string areaDetailArray = frAverageFormula.Split(":".ToCharArray())[0].Replace("=FROccurences(", string.Empty);
                Range areaRange = selectedSheet.Cells.CreateRange(areaDetailArray);
                // For FROccurences the row count subtracts 4. With area A5 and formula at row 10,
                // the block covers 2 rows.
                Range calculationRange = selectedSheet.Cells.CreateRange(areaRange.FirstRow, areaRange.FirstColumn, (formulaCell.Row - areaRange.FirstRow - 4),
                    1 + (formulaCell.Column - areaRange.FirstColumn));
                formulaCell.Value = FrOccurence(calculationRange);
                // The search restarts from the top each time. The loop ends once no cell matching
                // "FROccurences" is found under the options in fo.
                formulaCell = selectedSheet.Cells.Find("FROccurences", null, fo);
            }
        }

        /// <summary>
        /// Returns the smallest numeric value among the visible rows of the range's first column,
        /// or "---" when none is numeric. Other columns of the range are not read.
        /// </summary>
        private string FrMin(Range range)
        {
            double result = double.NaN;
            int rowCount = 0, rowCountWithValue = 0, invalidRowCount = 0, maxDecimalCount = 0;
            for (int i = 0; i < range.RowCount; i++)
            {
                if (selectedSheet.Cells.Rows[range.FirstRow + i].IsHidden)
                    continue;
                rowCount = rowCount + 1;
                double currentValue = double.NaN;
                Range calculationCell = selectedSheet.Cells.CreateRange(range.FirstRow + i, range.FirstColumn, 1, 1);
                if (calculationCell.Value != null)
                {
                    string strValue = calculationCell.Value.ToString();
                    // Decimal places are counted from the cell text using the current culture's
                    // decimal separator. The result is then shown with the largest count seen in
                    // any visible cell.
                    string[] splittedValue = strValue.Split(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray());
                    if (splittedValue.Length > 1 && splittedValue[1].Length > maxDecimalCount)
                    {
                        maxDecimalCount = splittedValue[1].Length;
                    }
                    // Parsing uses the current culture, so a value such as "1,5" reads as 1.5 only
                    // where the comma is the decimal separator. Text that does not parse is
                    // ignored.
                    if (double.TryParse(strValue, out currentValue))
                    {
                        if (!double.IsNaN(currentValue))
                        {
                            rowCountWithValue = rowCountWithValue + 1;
                            // NaN marks "no value yet", so the first number seen becomes the
                            // starting minimum.
                            if (double.IsNaN(result))
                            {
                                result = currentValue;
                            }
                            else if (result > currentValue)
                            {
                                result = currentValue;
                            }
                        }
                        else
                            invalidRowCount = invalidRowCount + 1;
                    }
                }
            }
            string resultSTR = string.Empty;
            // Hidden (filtered-out) rows are skipped and not counted. When no visible row holds
            // a number, and also when there are no visible rows at all, the result is "---".
            if (rowCountWithValue == 0)
            {
                resultSTR = "---";
            }
            else
            {
                // Example: visible values 1.5, 2.25 and 0.7 give a minimum of 0.7 and a maximum of
                // 2 decimals, so the result is "0.70".
                resultSTR = result.ToString("F" + maxDecimalCount.ToString());
            }
            return resultSTR;
        }

        /// <summary>
        /// Returns the largest numeric value among the visible rows of the range's first column,
        /// formatted like FrMin, or "---" when no visible row is numeric.
        /// </summary>
        private string FrMax(Range range)
        {
            double result = double.NaN;
            int rowCount = 0, rowCountWithValue = 0, invalidRowCount = 0, maxDecimalCount = 0;
            for (int i = 0; i < range.RowCount; i++)
            {
                if (selectedSheet.Cells.Rows[range.FirstRow + i].IsHidden)
                    continue;
                rowCount = rowCount + 1;
                double currentValue = double.NaN;
                Range calculationCell = selectedSheet.Cells.CreateRange(range.FirstRow + i, range.FirstColumn, 1, 1);
                if (calculationCell.Value != null)
                {
                    string strValue = calculationCell.Value.ToString();
                    string[] splittedValue = strValue.Split(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray());
                    if (splittedValue.Length > 1 && splittedValue[1].Length > maxDecimalCount)
                    {
                        maxDecimalCount = splittedValue[1].Length;
                    }
                    if (double.TryParse(strValue, out currentValue))
                    {
                        if (!double.IsNaN(currentValue))
                        {
                            rowCountWithValue = rowCountWithValue + 1;
                            // NaN marks "no value yet", so the first number seen becomes the
                            // starting maximum.
                            if (double.IsNaN(result))
                            {
                                result = currentValue;
                            }
                            else if (result < currentValue)
                            {
                                result = currentValue;
                            }
                        }
                        else
                            invalidRowCount = invalidRowCount + 1;
                    }
                }
            }
            string resultSTR = string.Empty;
            if (rowCountWithValue == 0)
            {
                resultSTR = "---";
            }
            else
            {
                // Example: visible values 3, 7.5 and 4.125 give 7.5 shown with 3 decimals,
                // "7.500".
                resultSTR = result.ToString("F" + maxDecimalCount.ToString());
            }
            return resultSTR;
        }

        /// <summary>
        /// Returns the mean of the numeric values in the visible rows of the range's first column,
        /// or "---" when none is numeric. Hidden rows and non-numeric text are left out of both the
        /// sum and the divisor.
        /// </summary>
        private string FrAverage(Range range)
        {
            double result = double.NaN;
            int rowCount = 0, rowCountWithValue = 0, invalidRowCount = 0, maxDecimalCount = 0;
            for (int i = 0; i < range.RowCount; i++)
            {
                if (selectedSheet.Cells.Rows[range.FirstRow + i].IsHidden)
                    continue;
                rowCount = rowCount + 1;
                double currentValue = double.NaN;
                Range calculationCell = selectedSheet.Cells.CreateRange(range.FirstRow + i, range.FirstColumn, 1, 1);
                if (calculationCell.Value != null)
                {
                    string strValue = calculationCell.Value.ToString();
                    string[] splittedValue = strValue.Split(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray());
                    if (splittedValue.Length > 1 && splittedValue[1].Length > maxDecimalCount)
                    {
                        maxDecimalCount = splittedValue[1].Length;
                    }
                    if (double.TryParse(strValue, out currentValue))
                    {
                        if (!double.IsNaN(currentValue))
                        {
                            rowCountWithValue = rowCountWithValue + 1;
                            if (double.IsNaN(result))
                            {
                                result = currentValue;
                            }
                            else
                            {
                                // The sum starts from the first number found, since the NaN start
                                // value cannot be added to.
                                result = result + currentValue;
                            }
                        }
                        else
                            invalidRowCount = invalidRowCount + 1;
                    }
                }
            }
            string resultSTR = string.Empty;
            if (rowCountWithValue == 0)
            {
                resultSTR = "---";
            }
            else
            {
                // Example: values 1, 2 and 4 have no decimals, so the average 7 / 3 is formatted
                // "F0" and becomes "2". Values 1.0, 2 and 4 would give "2.3".
                resultSTR = (result / rowCountWithValue).ToString("F" + maxDecimalCount.ToString());
            }
            return resultSTR;
        }

        /// <summary>
        /// Counts the visible rows in the range's first column whose value is not empty, and
        /// returns the result as "filled/visible". For example, 3 filled cells among 5 visible rows
        /// give "3/5", and no visible rows give "0/0".
        /// </summary>
        private string FrOccurence(Range range)
        {
            int countWithValue = 0, rowCount = 0;
            for (int i = 0; i < range.RowCount; i++)
            {
                if (selectedSheet.Cells.Rows[range.FirstRow + i].IsHidden)
                    continue;
                rowCount = rowCount + 1;
                Range calculationCell = selectedSheet.Cells.CreateRange(range.FirstRow + i, range.FirstColumn, 1, 1);
                if (calculationCell.Value != null && !string.IsNullOrEmpty(calculationCell.Value.ToString()))
                {
                    countWithValue = countWithValue + 1;
                }
            }
            return countWithValue.ToString() + "/" + rowCount.ToString();
        }

        /// <summary>
        /// Hash set the column name with table column value joint via 'AND'
        /// Output will be like ColumnName = '' OR ColumnName IS NULL
        /// If column Value is present then ColumnName = 'Column Value'
        /// Output will be like ColumnName= 'Column Value'
        /// </summary>
        private string SetCondition(DataRow row, string[] columns, out List<string> conditionArray)
        {
            // Each column adds one bracket-free or bracketed part to the list, in column order, so
            // callers can use the parts one by one as well as the joined string.
            conditionArray = new List<string>();
            string condition = string.Empty;
            // Example: columns A and B with A = x and B null give "A = 'x' AND (B='' OR B IS
            // NULL)", and the list holds both parts.
            foreach (string col in columns)
            {
                //For now duplicate is not needed so used append..
                if (row[col] != DBNull.Value)
                    condition = SetConditionWhenValueIsNotNull(row, conditionArray, condition, col);
                else
                {
                    // A null value adds the empty-or-null test for this column, bracketed and
                    // joined to any earlier conditions with AND.
                    string nullCondition = "(" + col + "='' OR " + col + " IS NULL)";
                    condition = condition == string.Empty ? nullCondition : condition + " AND " + nullCondition;
                    conditionArray.Add(nullCondition);
                }
            }
            return condition;
        }

        /// <summary>
        /// Appends the equality test for one non-null column and records that part in
        /// conditionArray. It returns the new joined condition.
        /// </summary>
        private static string SetConditionWhenValueIsNotNull(DataRow row, List<string> conditionArray, string condition, string col)
        {
            if (condition == string.Empty)
            {
                string ColumnValue = row[col].ToString();
                //special character for like will be escaped..
                ColumnValue = EscapeLikeValue(ColumnValue);
                // Only the first value is passed through EscapeLikeValue; values joined later with
                // AND only have their apostrophes doubled.
                condition = col + " = '" + ColumnValue + "'";
                conditionArray.Add(condition);
            }
            else
            {
                //for having duplicate filter condition AND is needed
                string quotedValue = row[col].ToString().Replace("'", "''");
                // Parts after the first are joined with AND, so every column has to match.
                condition = condition + " AND " + col + " = '" + quotedValue + "'";
                conditionArray.Add(col + " = '" + quotedValue + "'");
            }

            return condition;
        }

        /// <summary>
        /// Builds an AND-joined equality condition for the non-null columns only. A DBNull column
        /// adds no test here, and unlike SetCondition no list of parts is returned.
        /// </summary>
        private string SetConditionQueryString(DataRow row, string[] columns)
        {
            string condition = string.Empty;
            foreach (string col in columns)
            {
                //For now duplicate is not needed so used append..
                if (row[col] != DBNull.Value)
                {
                    if (condition == string.Empty)
                    {
                        string ColumnValue = row[col].ToString();
                        //special character for like will be escaped..
                        ColumnValue = EscapeLikeValue(ColumnValue);
                        condition = col + " = '" + ColumnValue + "'";
                    }
                    else
                    {
                        //for having duplicate filter condition AND is needed
                        condition = condition + " AND " + col + " = '" + row[col] + "'";
                    }
                }
            }
            return condition;
        }

        /// <summary>
        /// Replaces the image placeholders in this sheet's image fields with pictures taken from
        /// the DataSet. It handles one placeholder after another until a cell holds none. Any
        /// exception is swallowed, so a failing field leaves its cell as it was at the time.
        /// </summary>
        private void FillImageData(DataSet dataSet, string sheetName)
        {
            try
            {
                DataTable tempTable = null;
                // Field positions are 1-based, so one is subtracted from each to address the
                // sheet's 0-based cells.
                var imageFields = from c in fieldDetails
                                  where c.SheetName == sheetName && (!string.IsNullOrEmpty(c.ImageColumn))
                                  select new { c.RowNumber, c.ColumnNumber };
                foreach (var item in imageFields)
                {
                    Cell excelCell = selectedSheet.Cells[item.RowNumber - 1, item.ColumnNumber - 1];
                    // The placeholder is the text between "((" and "))". The loop relies on each
                    // pass changing the cell value; otherwise the same placeholder would be
                    // returned again.
                    ColumnDetails columnDetails = GetColumnDetails(excelCell.Value, excelCell.Row, excelCell.Column, "((", "))");
                    while (columnDetails != null)
                    {
                        try
                        {
                            // If the named table is not in the DataSet, the cell keeps only the
                            // placeholder's prefix and suffix, or is cleared when both are empty.
                            if (dataSet.Tables.Contains(columnDetails.TableName))
                            {
                                if (tempTable == null || tempTable.TableName != columnDetails.TableName)
                                {
                                    // The source table is copied only when the table name changes,
                                    // so consecutive placeholders from the same table reuse one
                                    // copy, whose row filter is cleared after each placeholder.
                                    tempTable = dataSet.Tables[columnDetails.TableName].DefaultView.ToTable();
                                }
                                #region Filter
                                string filter = string.Empty;
                                List<string> sortByColumns = new List<string>();
                                if (filterDetailsList.Count > 0)
                                {
                                    // A filter applies only when its Cell1:Cell2 range refers to
                                    // exactly this placeholder's single cell. The first match is
                                    // used.
                                    Range currentSelectedRange = selectedSheet.Cells.CreateRange(selectedSheet.Cells[columnDetails.RowNumber, columnDetails.ColumnNumber].Name);
                                    foreach (FilterDetails filterDetail in filterDetailsList.Where(f => f.SheetName.Equals(sheetName, StringComparison.OrdinalIgnoreCase)))
                                    {
                                        Range filterRange = selectedSheet.Cells.CreateRange(filterDetail.Cell1, filterDetail.Cell2);
                                        if (filterRange.RefersTo == currentSelectedRange.RefersTo)
                                        {
                                            filter = filterDetail.Filter;
                                            sortByColumns = filterDetail.SortByColumns;
                                            break;
                                        }
                                    }
                                }

                                if (!String.IsNullOrEmpty(filter))
                                {
                                    // Filter columns that the table lacks are passed apart from
                                    // the existing ones, so ModifyFilters can adjust the
                                    // expression before it becomes the view's row filter.
                                    List<string> filterColumnList = Util.GetFilterColumnList(filter);
                                    if (filterColumnList.Count > 0)
                                    {
                                        List<string> existingColInFilter = new List<string>();
                                        foreach (string colFilter in filterColumnList)
                                        {
                                            if (tempTable.Columns.Contains(colFilter))
                                                existingColInFilter.Add(colFilter);
                                        }
                                        string modifiedFilter = Util.ModifyFilters(filter, filterColumnList, existingColInFilter);
                                        tempTable.DefaultView.RowFilter = modifiedFilter;
                                        Util.SortTable(tempTable, sortByColumns);
                                    }
                                }
                                #endregion
                                // The filtered rows are copied out before the filter is cleared,
                                // so the cached table stays unfiltered for the next placeholder.
                                DataTable filteredTable = tempTable.DefaultView.ToTable();
                                tempTable.DefaultView.RowFilter = string.Empty;
                                if (filteredTable.Columns.Contains(columnDetails.ColumnName))
                                {
                                    if (filteredTable.Rows.Count > 0)
                                    {
                                        // Each row adds a separate picture at the same cell, so
                                        // several matching rows give overlapping pictures on one
                                        // anchor.
                                        foreach (DataRow row in filteredTable.Rows)
                                        {
                                            AddImage(excelCell, row[columnDetails.ColumnName], true);
                                        }
                                    }
                                    else
                                    {
                                        if (!String.IsNullOrEmpty(columnDetails.Prefix) || !string.IsNullOrEmpty(columnDetails.Suffix))
                                            excelCell.Value = columnDetails.Prefix + columnDetails.Suffix;
                                        else
                                            excelCell.Value = null;
                                    }
                                }
                                else if (!String.IsNullOrEmpty(columnDetails.Prefix) || !String.IsNullOrEmpty(columnDetails.Suffix))
                                    excelCell.Value = columnDetails.Prefix + columnDetails.Suffix;
                                else
                                    excelCell.Value = null;
                            }
                            else if (!String.IsNullOrEmpty(columnDetails.Prefix) || !String.IsNullOrEmpty(columnDetails.Suffix))
                                excelCell.Value = columnDetails.Prefix + columnDetails.Suffix;
                            else
                                excelCell.Value = null;
                        }
                        catch (Exception)
                        {

                        }
                        // A cell still showing the bare column name is cleared, so
                        // GetColumnDetails finds nothing further and the loop stops.
                        if (excelCell.Value != null && excelCell.Value.ToString() == columnDetails.ExcelColumnName)
                        {
                            excelCell.Value = null;
                        }
                        columnDetails = GetColumnDetails(excelCell.Value, excelCell.Row, excelCell.Column, "((", "))");
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Places one image in the cell and returns its picture index. It returns -1 when the data
        /// is null, DBNull or not a byte array, Image or SKImage. The cell text is cleared first
        /// and the available area is measured.
        /// </summary>
        private int AddImage(Cell excelCell, object imageData, bool isResize)
        {
            excelCell.Value = null;
            GetHeightAndWidthOfMergeCell(excelCell, out double width, out double height);
            // SkiaSharp images take their own path because they are encoded through Skia rather
            // than System.Drawing.
            if (imageData is SKImage image)
                return AddSkImage(excelCell, image, isResize, width, height);
            var imageInstance = GetImage(imageData);
            if (imageInstance == null)
                return -1;
            Size imageSize = GetImageSize(isResize, imageInstance.Size, height, width);
            using (MemoryStream stream = new MemoryStream())
            {
                // The image is written to the stream as PNG before disposal. Only an image
                // converted here from bytes is disposed, never the caller's own Image instance.
                imageInstance.Save(stream, ImageFormat.Png);
                if (!ReferenceEquals(imageInstance, imageData))
                    imageInstance.Dispose();
                var imageIndex = FillImage(excelCell, isResize, stream, imageSize, width, height);
                stream.Close();
                return imageIndex;
            }
        }

        /// <summary>
        /// Encodes the Skia image into a stream and hands it to FillImage with a size from
        /// GetImageSize, based on the image's pixel dimensions.
        /// </summary>
        private int AddSkImage(Cell excelCell, SKImage image, bool isResize, double width, double height)
        {
            var imageSize = GetImageSize(isResize, new Size(image.Width, image.Height), height, width);
            using (var stream = image.Encode().AsStream())
            {
                int imageIndex = FillImage(excelCell, isResize, stream, imageSize, width, height);
                stream.Close();
                return imageIndex;
            }
        }

        /// <summary>
        /// Bytes are converted with ImageConverter, an existing Image is returned as it is, and any
        /// other type gives null.
        /// </summary>
        private static Image GetImage(object imageData) =>
            (imageData == DBNull.Value || imageData == null)
                ? null
                : imageData switch
                {
                    byte[] dataBytes => (Image)new ImageConverter().ConvertFrom(dataBytes),
                    Image img => img,
                    _ => null
                };
        /// <summary>
        /// Adds the picture at the cell, names it after the cell and sizes it, then positions it
        /// within the width and height area. Resized pictures are centred by moving the anchor
        /// cell. Others are offset from the cell's corner.
        /// </summary>
        private int FillImage(Cell excelCell, bool isResize, Stream imageStream, Size imageSize,
            double width, double height)
        {
            var imageIndex = selectedSheet.Pictures.Add(excelCell.Row, excelCell.Column, imageStream);
            Picture imagePicture = selectedSheet.Pictures[imageIndex];
            imagePicture.Name = excelCell.Name;
            imagePicture.Width = imageSize.Width;
            imagePicture.Height = imageSize.Height;
            if (!isResize)
            {
                // Without resizing, the picture is shifted by half the spare space. When the
                // picture is larger than the area, the shift is negative.
                imagePicture.Left += (Convert.ToInt32(width) - imagePicture.Width) / 2;
                imagePicture.Top += (Convert.ToInt32(height) - imagePicture.Height) / 2;
            }
            else
            {
                if (imagePicture.Width < width)
                {
                    try
                    {
                        // Example: an area 200 px wide and a picture 100 px wide give a 50 px
                        // offset. With column widths 30 and 64, 50 > 30 leaves 20 in the next
                        // column, so the anchor moves one column right with Left = 20.
                        int leftOffset = (Convert.ToInt32(width) - imagePicture.Width) / 2;
                        int columnWidth = selectedSheet.Cells.GetColumnWidthPixel(excelCell.Column);
                        int columnStartPos = excelCell.Column;
                        while (leftOffset > columnWidth)
                        {
                            leftOffset = leftOffset - columnWidth;
                            columnStartPos = columnStartPos + 1;
                            columnWidth = selectedSheet.Cells.GetColumnWidthPixel(columnStartPos);
                        }
                        imagePicture.UpperLeftColumn = columnStartPos;
                        imagePicture.Left = leftOffset;
                    }
                    catch
                    {
                        // If the column walk fails, the picture falls back to a 1 pixel nudge from
                        // its corner.
                        imagePicture.Left += 1;
                    }
                }
                else
                {
                    imagePicture.Left += 1;
                }

                if (imagePicture.Height < height)
                {
                    try
                    {
                        // Vertical centring walks down rows the same way. Example: 40 px spare
                        // height gives 20 px, which fits in a 20 px row, so the anchor stays on
                        // the same row with Top = 20.
                        int upperOffset = (Convert.ToInt32(height) - imagePicture.Height) / 2;
                        int rowHeight = selectedSheet.Cells.GetRowHeightPixel(excelCell.Row);
                        int rowStartPos = excelCell.Row;
                        while (upperOffset > rowHeight)
                        {
                            upperOffset = upperOffset - rowHeight;
                            rowStartPos = rowStartPos + 1;
                            rowHeight = selectedSheet.Cells.GetRowHeightPixel(rowStartPos);
                        }
                        imagePicture.UpperLeftRow = rowStartPos;
                        imagePicture.Top = upperOffset;
                    }
                    catch
                    {
                        imagePicture.Top += 1;
                    }
                }
                else
                {
                    imagePicture.Top += 1;
                }
            }

            return imageIndex;
        }

        /// <summary>
        /// Returns the picture size, shrunk to fit the area while keeping its aspect ratio when
        /// resizing is asked for. An image that already fits, or any image when isResize is false,
        /// keeps its own size.
        /// </summary>
        private static Size GetImageSize(bool isResize, Size imageSize, double height, double width)
        {
            if (!isResize || (imageSize.Height <= height && imageSize.Width <= width))
                return imageSize;

            // When both sides are too large, the smaller scale factor wins. Example: 400x300 into
            // 200x100 gives factors 0.5 and 0.333, so the result is 133x100.
            if (imageSize.Width > width && imageSize.Height > height)
            {
                double ratioHeight = height / imageSize.Height;
                double ratioWidth = width / imageSize.Width;
                double ratio = ratioHeight < ratioWidth ? ratioHeight : ratioWidth;
                int newHeight = (int)Math.Round(imageSize.Height * ratio, 0, MidpointRounding.AwayFromZero);
                int newWidth = (int)Math.Round(imageSize.Width * ratio, 0, MidpointRounding.AwayFromZero);
                return new Size(newWidth, newHeight);
            }

            // Only the width is too large, so the width is set to the area width. Example: 400x50
            // into 200x100 has ratio 8, so the size becomes 200x25.
            if (imageSize.Width > width)
            {
                double width2Heightratio = (double)imageSize.Width / (double)imageSize.Height;
                int heightCalc = (int)Math.Round(width / width2Heightratio, 0, MidpointRounding.AwayFromZero);
                return new Size(Convert.ToInt32(width), heightCalc);
            }

            // Only the height is too large, so the height is set to the area height. Example:
            // 50x400 into 200x100 gives a width of 100 x 0.125 = 12.5, which rounds away from zero
            // to 13, so the size is 13x100.
            if (imageSize.Height > height)
            {
                double height2Widthratio = (double)imageSize.Width / (double)imageSize.Height;
                int widthCalc = (int)Math.Round(height * height2Widthratio, 0, MidpointRounding.AwayFromZero);
                return new Size(widthCalc, Convert.ToInt32(height));
            }

            return new Size(Convert.ToInt32(width), Convert.ToInt32(height));
        }

        /// <summary>
        /// Measures the pixel area available for a picture in the cell. For a merged cell it adds
        /// the widths of all merged columns and the heights of all merged rows. For a plain cell it
        /// uses that cell's column width and row height.
        /// </summary>
        private void GetHeightAndWidthOfMergeCell(Cell excelCell, out double width, out double height)
        {

            width = 0;
            height = 0;
            if (excelCell.IsMerged)
            {
                Range excelCellMergeRange = excelCell.GetMergedRange();
                for (int i = excelCellMergeRange.FirstColumn; i < (excelCellMergeRange.FirstColumn + excelCellMergeRange.ColumnCount); i++)
                {
                    width += selectedSheet.Cells.GetColumnWidthPixel(i);
                }
                for (int i = excelCellMergeRange.FirstRow; i < (excelCellMergeRange.FirstRow + excelCellMergeRange.RowCount); i++)
                {
                    height += selectedSheet.Cells.GetRowHeightPixel(i);
                }
            }
            else
            {
                width = selectedSheet.Cells.GetColumnWidthPixel(excelCell.Column);
                height = selectedSheet.Cells.GetRowHeightPixel(excelCell.Row);
            }
            // Two pixels are taken off each side's total as a margin. Example: three merged 64 px
            // columns give 192 - 2 = 190.
            width -= 2;
            height -= 2;
        }
        #endregion
    }
}
