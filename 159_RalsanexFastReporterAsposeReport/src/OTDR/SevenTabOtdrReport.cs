/*
 * Fills an Aspose.Cells workbook template from the tables of a DataSet by finding placeholder
 * cells of the form <<Name>> and writing table values into them. Fill calls one method per table
 * group. Simple tables write each data row downward from every tag occurrence, inserting a row
 * whenever the cell below holds the multi-row marker. The splice, splice-and-reflectance and
 * section tables instead repeat a tagged column block once per event or section and rebuild the
 * average columns to the right of the last block. Tables that exist but are empty have their tags
 * stripped, and most fill methods save the workbook back to its own FileName when they finish; at
 * the end sheets are renamed from the hidden tables sheet and CleanReport removes the marker rows
 * and template-name text.
 */
using Aspose.Cells;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Ralsanex.FastReporter.AsposeReports.Classes;
using Ralsanex.FastReporter.AsposeReports.SevenTabOtdrReport;
using Ralsanex.FastReporter.Common;

namespace Ralsanex.FastReporter.AsposeReports.OTDR
{
    #region Class SevenTabOtdrReport
    /// <summary>
    /// Implements IFillExcelSheets. The interface's Fill is the only public entry point, and every
    /// other member is private and works on the workbook and data set passed in at construction, so
    /// each instance works on a single template workbook.
    /// </summary>
    internal sealed class SevenTabOtdrReport : IFillExcelSheets
    {
        #region Class constructor
        /// <summary>
        /// Keeps references to the data set and the workbook. Tables are looked up later by the
        /// names of SevenTabOtdrTables members, so a table is found only when its name in the data
        /// set matches one of those names.
        /// </summary>
        public SevenTabOtdrReport(DataSet dt, Workbook pExcelWorkBook)
        {
            this.dtSevenTab  = dt;
            this.excelWorkBook = pExcelWorkBook;
        }
        #endregion Class constructor

        #region CleanReport
        /// <summary>
        /// Runs last in Fill, after all values are written. For each sheet it deletes every
        /// multi-row marker row together with the row just above it, then blanks cells matching the
        /// template-name and report-name strings. Each loop searches again from the start after
        /// every change, so it ends only when no matching cell remains on that sheet.
        /// </summary>
        private void CleanReport()
        {
            for (int i = 0; i < excelWorkBook.Worksheets.Count; i++)
            {
                Worksheet excelSheet = excelWorkBook.Worksheets[i];
                Cell excelCell = excelSheet.Cells.Find(MultiRowSearchString, null, Util.Fo);

                while (excelCell != null)
                {
                    // The row above a marker is the spare empty row left by the last
                    // CheckForNewRow insertion; for example, three data rows written from row 10
                    // leave rows 10 to 12 filled, an empty row 13 and the marker at row 14.
                    Cell tempCell = excelSheet.Cells[excelCell.Row - 1, excelCell.Column];
                    excelSheet.Cells.DeleteRow(tempCell.Row);
                    excelSheet.Cells.DeleteRow(excelCell.Row);
                    excelCell = excelSheet.Cells.Find(MultiRowSearchString, null, Util.Fo);
                }

                // Cells matching the template-name or report-name strings are cleared as a whole,
                // not just the matched text, so any other text sharing those cells goes too.
                excelCell = excelSheet.Cells.Find(TemplateNameString, null, Util.Fo);
                while (excelCell != null)
                {
                    excelCell.Value = null;
                    excelCell = excelSheet.Cells.Find(TemplateNameString, null, Util.Fo);
                }

                excelCell = excelSheet.Cells.Find(SevenTabOtdrString, null, Util.Fo);
                while (excelCell != null)
                {
                    excelCell.Value = null;
                    excelCell = excelSheet.Cells.Find(SevenTabOtdrString, null, Util.Fo);
                }
            }
        }
        #endregion CleanReport

        #region WriteSheetName
        /// <summary>
        /// Renames a sheet by using the tables sheet as a lookup: the first cell there matching the
        /// sheet's current name gives the new name in the cell to its right. For example, if the
        /// tables sheet holds the sheet's name in B5 and "Loss" in C5, the sheet becomes "Loss".
        /// Nothing changes when no match is found or the right-hand cell is empty. The tables sheet
        /// has to exist.
        /// </summary>
        private void WriteSheetName(Worksheet targetedWorkSheet)
        {
            Cell sheetNameCell;
            Worksheet otdrFixedData = excelWorkBook.Worksheets[OtdrSheetForFixedData];
            string   sheetName      = targetedWorkSheet.Name;
            Cell     excelCell      = otdrFixedData.Cells.Find(sheetName, null, Util.Fo);
            if (excelCell == null)
            {
                return;
            }

            int rowNumber = excelCell.Row;
            int columnNumber = excelCell.Column;

            sheetNameCell = otdrFixedData.Cells[rowNumber, columnNumber + 1];
            if (sheetNameCell.Value != null)
            {
                targetedWorkSheet.Name = sheetNameCell.Value.ToString();
            }
        }
        #endregion WriteSheetName

        #region FillFailReportSheet
        /// <summary>
        /// Fills the five fail-report tables in a fixed order. Each callee saves the workbook by
        /// itself, so the file is written once per table.
        /// </summary>
        private void FillFailReportSheet()
        {
            FillSpliceFailTable();
            FillConnectorFailTable();
            FillReflectanceFailTable();
            FillSpanLossFailReport();
            FillAttenuationFailReport();
        }
        #endregion FillFailReportSheet

        #region FillAttenuationFailReport
        /// <summary>
        /// Pattern shared by the single-table fill methods: a table with rows has every column
        /// written through FillExcelRow, a table that exists but has no rows has its tags stripped
        /// by CleanBlankTables, and a table absent from the data set leaves its tags in place. The
        /// workbook is then saved to its FileName.
        /// </summary>
        private void FillAttenuationFailReport()
        {
            DataTable dataTable = dtSevenTab.Tables[SevenTabOtdrTables.FiberSectionFailReport.ToString()];
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    FillExcelRow(dataTable, column.ColumnName);
                }
            }
            else if (dataTable != null)
            {
                CleanBlankTables(dataTable);
            }

            if (excelWorkBook != null)
            {
                excelWorkBook.Save(excelWorkBook.FileName);
            }
        }
        #endregion FillAttenuationFailReport

        #region FillSpanLossFailReport
        private void FillSpanLossFailReport()
        {
            // Same fill, clean or skip rule as FillAttenuationFailReport, applied to the span fail
            // report table.
            DataTable dataTable = dtSevenTab.Tables[SevenTabOtdrTables.SpanFailReport.ToString()];
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    FillExcelRow(dataTable, column.ColumnName);
                }
            }
            else if (dataTable != null)
            {
                CleanBlankTables(dataTable);
            }

            if (excelWorkBook != null)
            {
                excelWorkBook.Save(excelWorkBook.FileName);
            }
        }
        #endregion FillSpanLossFailReport

        #region FillReflectanceFailTable
        private void FillReflectanceFailTable()
        {
            DataTable dataTable = dtSevenTab.Tables[SevenTabOtdrTables.ReflectanceFailReport.ToString()];
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    FillExcelRow(dataTable, column.ColumnName);
                }
            }
            else if (dataTable != null)
            {
                CleanBlankTables(dataTable);
            }

            if (excelWorkBook != null)
            {
                excelWorkBook.Save(excelWorkBook.FileName);
            }
        }
        #endregion FillReflectanceFailTable

        #region FillSpliceFailTable
        private void FillSpliceFailTable()
        {
            DataTable dataTable = dtSevenTab.Tables[SevenTabOtdrTables.SpliceFailReport.ToString()];
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    FillExcelRow(dataTable, column.ColumnName);
                }
            }
            else if (dataTable != null)
            {
                CleanBlankTables(dataTable);
            }

            if (excelWorkBook != null)
            {
                excelWorkBook.Save(excelWorkBook.FileName);
            }
        }
        #endregion FillSpliceFailTable

        #region FillConnectorFailTable
        private void FillConnectorFailTable()
        {
            DataTable dataTable = dtSevenTab.Tables[SevenTabOtdrTables.ConnectorFailReport.ToString()];
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    FillExcelRow(dataTable, column.ColumnName);
                }
            }
            else if (dataTable != null)
            {
                CleanBlankTables(dataTable);
            }

            if (excelWorkBook != null)
            {
                excelWorkBook.Save(excelWorkBook.FileName);
            }
        }
        #endregion FillConnectorFailTable

        #region FillLossSheet
        /// <summary>
        /// Fills the span loss table with the same fill, clean or skip rule as the fail-report
        /// methods, then saves.
        /// </summary>
        private void FillLossSheet()
        {
            DataTable dataTable = dtSevenTab.Tables[SevenTabOtdrTables.SpanLoss.ToString()];
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    FillExcelRow(dataTable, column.ColumnName);
                }
            }
            else if (dataTable != null)
            {
                CleanBlankTables(dataTable);
            }

            if (excelWorkBook != null)
            {
                excelWorkBook.Save(excelWorkBook.FileName);
            }
        }
        #endregion FillLossSheet

        #region FillReflectanceSheet
        private void FillReflectanceSheet()
        {
            DataTable dataTable = dtSevenTab.Tables[SevenTabOtdrTables.Reflectance.ToString()];
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    FillExcelRow(dataTable, column.ColumnName);
                }
            }
            else if (dataTable != null)
            {
                CleanBlankTables(dataTable);
            }

            if (excelWorkBook != null)
            {
                excelWorkBook.Save(excelWorkBook.FileName);
            }
        }
        #endregion FillReflectanceSheet

        #region FillLengthSheet
        /// <summary>
        /// Fills the three length tables, named by the LengthWavelength member plus the suffix 1, 2
        /// or 3. A suffix whose table is absent is skipped. The workbook is saved once after all
        /// three.
        /// </summary>
        private void FillLengthSheet()
        {
            const int NoOfCombination = 3;
            for (int wavelengthCombination = 1; wavelengthCombination <= NoOfCombination; wavelengthCombination++)
            {
                FillLengthWavelengthTable(wavelengthCombination);
            }

            if (excelWorkBook != null)
            {
                excelWorkBook.Save(excelWorkBook.FileName);
            }
        }
        #endregion FillLengthSheet

        #region FillLengthWavelengthTable
        /// <summary>
        /// offset is the numeric suffix. It selects the table, for example the LengthWavelength
        /// member name plus "2", and it also selects the one column inside that table whose value
        /// is written as a single entry.
        /// </summary>
        private void FillLengthWavelengthTable(int offset)
        {
            DataTable dataTable = dtSevenTab.Tables[SevenTabOtdrTables.LengthWavelength.ToString() + offset.ToString()];
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    // Only the column named OtdrEventLengthWavelength plus the same suffix has its
                    // first row's value written into every matching cell; every other column is
                    // written row by row. With offset 3 the single-entry column is
                    // OtdrEventLengthWavelength3.
                    if (column.ColumnName == LengthWavelength.OtdrEventLengthWavelength.ToString() + offset.ToString())
                    {
                        FillExcelSingleEntry(dataTable.Rows[0][column.ColumnName], column.ColumnName);
                    }
                    else
                    {
                        FillExcelRow(dataTable, column.ColumnName);
                    }
                }
            }
            else if (dataTable != null)
            {
                CleanBlankTables(dataTable);
            }
        }
        #endregion FillLengthWavelengthTable

        #region FillMeasurementInformationSheet
        /// <summary>
        /// Fills the measurement, macrobend tolerance and application threshold tables. None of
        /// these saves by itself, so the single save below covers all three.
        /// </summary>
        private void FillMeasurementInformationSheet()
        {
            FillMeasurementInfoTable();
            FillMacrobendToleranceTable();
            FillApplicationThresholdTable();
            
            if (excelWorkBook != null)
            {
                excelWorkBook.Save(excelWorkBook.FileName);
            }
        }
        #endregion FillMeasurementInformationSheet

        #region FillApplicationThresholdTable
        private void FillApplicationThresholdTable()
        {
            DataTable dataTable = dtSevenTab.Tables[SevenTabOtdrTables.OTDRApplicationThreshold.ToString()];
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    FillExcelRow(dataTable, column.ColumnName);
                }
            }
            else if (dataTable != null)
            {
                CleanBlankTables(dataTable);
            }
        }

        #endregion FillApplicationThresholdTable

        #region FillMacrobendToleranceTable
        private void FillMacrobendToleranceTable()
        {
            DataTable dataTable = dtSevenTab.Tables[SevenTabOtdrTables.MacrobendTolerance.ToString()];
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    FillExcelRow(dataTable, column.ColumnName);
                }
            }
            else if (dataTable != null)
            {
                CleanBlankTables(dataTable);
            }
        }
        #endregion FillMacrobendToleranceTable

        #region FillMeasurementInfoTable
        private void FillMeasurementInfoTable()
        {
            DataTable dataTable = dtSevenTab.Tables[SevenTabOtdrTables.MeasurementInformation.ToString()];
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    FillExcelRow(dataTable, column.ColumnName);
                }
            }
            else if (dataTable != null)
            {
                CleanBlankTables(dataTable);
            }
        }
        #endregion FillMeasurementInfoTable

        #region FillExcelSingleEntry
        /// <summary>
        /// Overwrites every cell matching the column's tag, on every sheet, with one value. The
        /// whole cell value is replaced, so text around the tag is not kept. Any exception silently
        /// stops the remaining writes.
        /// </summary>
        private void FillExcelSingleEntry(object value, string columnString)
        {
            string regExString = GetTag(columnString);
            try
            {
                for (int i = 0; i < excelWorkBook.Worksheets.Count; i++)
                {
                    Worksheet excelSheet = excelWorkBook.Worksheets[i];
                    Cell excelCell = excelSheet.Cells.Find(regExString, null, Util.Fo);
                    // Each write removes the tag from the found cell, which lets the next search
                    // move on to the next occurrence.
                    while (excelCell != null)
                    {
                        excelSheet.Cells[excelCell.Row, excelCell.Column].Value = value;
                        excelCell = excelSheet.Cells.Find(regExString, null, Util.Fo);
                    }
                }
            }
            catch {}
        }
        #endregion FillExcelSingleEntry

        #region CleanBlankTables
        /// <summary>
        /// Used for tables that exist but have no rows. For each column, every tag occurrence on
        /// every sheet is cut out of its cell text and the surrounding text is kept, so a cell
        /// reading "Length: &lt;&lt;X&gt;&gt; km" becomes "Length:  km". An exception ends the
        /// whole cleanup.
        /// </summary>
        private void CleanBlankTables(DataTable dataTable)
        {
            try
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    for (int i = 0; i < excelWorkBook.Worksheets.Count; i++)
                    {
                        Worksheet excelSheet = excelWorkBook.Worksheets[i];
                        string searchString = GetTag(column.ColumnName);
                        Cell excelCell = excelSheet.Cells.Find(searchString, null, Util.Fo);
                        while (excelCell != null)
                        {
                            excelCell.Value = excelCell.Value.ToString().Replace(searchString, String.Empty);
                            excelCell = excelSheet.Cells.Find(searchString, null, Util.Fo);
                        }
                    }
                }
            }
            catch {}
        }
        #endregion CleanBlankTables

        #region FillExcelRow
        /// <summary>
        /// Writes one column of a table downward from every cell holding the column's tag, one data
        /// row per sheet row. Double and int columns are written as typed values. Other columns
        /// replace the tag inside the cell's text where the cell has text. Any exception stops the
        /// rest of this column on all sheets.
        /// </summary>
        private void FillExcelRow(DataTable dataTable, string columnString)
        {
            bool isDouble = false;
            bool isDoubleReturnDouble = false;
            bool isDoubleReturnInt = false;
            // isDouble marks any numeric column. The two further flags tell double from int,
            // because only doubles need the NaN check.
            if (dataTable.Columns[columnString].DataType == typeof(double))
            {
                isDouble = true;
                isDoubleReturnDouble = true;
            }
            if(dataTable.Columns[columnString].DataType == typeof(int))
            {
                isDouble = true;
                isDoubleReturnInt = true; 
            }
            try
            {
                for (int i = 0; i < excelWorkBook.Worksheets.Count; i++)
                {
                    Worksheet excelSheet = excelWorkBook.Worksheets[i];
                    string searchString = GetTag(columnString);
                    Cell excelCell = excelSheet.Cells.Find(searchString, null, Util.Fo);
                    while (excelCell != null)
                    {
                        // The first data row goes into the tag cell itself, and each later row
                        // goes into the row below the previous one.
                        int row = excelCell.Row;

                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            Cell tempCell = excelSheet.Cells[row, excelCell.Column];
                            // Before writing, a row is inserted under the current cell when the
                            // cell below holds the multi-row marker. This keeps the marker and the
                            // template content beneath it moving down instead of being
                            // overwritten.
                            CheckForNewRow(excelSheet, tempCell);
                            if (isDouble && dataRow[columnString] != null)
                            {
                                // A NaN double clears the cell instead of writing NaN into the
                                // report.
                                if (isDoubleReturnDouble && !Double.IsNaN((double)dataRow[columnString]))
                                {
                                    tempCell.Value = dataRow[columnString];
                                }
                                else if(isDoubleReturnInt) 
                                {
                                    tempCell.Value = dataRow[columnString];
                                }
                                else 
                                    tempCell.Value = null;
                            }
                            else if (dataRow[columnString].ToString() != String.Empty && tempCell.Value != null)
                            {
                                // Replacing inside the cell text keeps labels around the tag, so
                                // "Fiber <<Name>>" with value 12 becomes "Fiber 12". A cell whose
                                // text no longer contains the tag comes back unchanged from
                                // Replace, so the value is not written there.
                                tempCell.Value = tempCell.Value.ToString().Replace(searchString, dataRow[columnString].ToString());
                            }
                            else
                            {
                                // Empty values, and cells without text such as rows just inserted,
                                // receive the raw value, which overwrites any tag in the cell.
                                tempCell.Value = dataRow[columnString];
                            }

                            row += 1;
                        }
                        // The tag cell has been overwritten by now, so this search finds the next
                        // occurrence, possibly another copy on the same sheet.
                        excelCell = excelSheet.Cells.Find(searchString, null, Util.Fo);
                    }
                }
            }
            catch { }
        }
        #endregion FillExcelRow
        
        #region FillCableInformationSheet
        /// <summary>
        /// Fills the cable information table with the same fill, clean or skip rule, then saves. It
        /// is the last table fill in Fill.
        /// </summary>
        private void FillCableInformationSheet()
        {
            DataTable dataTable = dtSevenTab.Tables[SevenTabOtdrTables.CableInformation.ToString()];
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (DataColumn column in dataTable.Columns)
                {
                    FillExcelRow(dataTable, column.ColumnName);
                }
            }
            else if (dataTable != null)
            {
                CleanBlankTables(dataTable);
            }

            if (excelWorkBook != null)
            {
                excelWorkBook.Save(excelWorkBook.FileName);
            }
        }
        #endregion FillCableInformationSheet

        #region CheckForNewRow
        /// <summary>
        /// Inserts a blank row under the given cell only when the cell directly below holds exactly
        /// the multi-row marker text. The given cell keeps its row, so the caller can still write
        /// to it. Exceptions are ignored.
        /// </summary>
        private static void CheckForNewRow(Worksheet excelSheet, Cell excelCell)
        {
            try
            {
                Cell cellBelow = excelSheet.Cells[excelCell.Row + 1, excelCell.Column];
                if (cellBelow != null && cellBelow.Value != null && cellBelow.Value.ToString() == MultiRowSearchString)
                {
                    excelSheet.Cells.InsertRow(excelCell.Row + 1);
                }
            }
            catch { }
        }
        #endregion CheckForNewRow

        #region GetTag
        /// <summary>
        /// Builds the placeholder form used in the templates by wrapping a name in double angle
        /// brackets, so "OtdrSectionNumberN" becomes "&lt;&lt;OtdrSectionNumberN&gt;&gt;". Callers
        /// append N to the names of columns inside repeated blocks.
        /// </summary>
        private static string GetTag(string caption)
        {
            return String.Format("<<{0}>>",(caption));
        }
        #endregion GetTag

        #region CleanEventTable
        /// <summary>
        /// Strips one tag from every matching cell on a sheet and keeps the rest of each cell's
        /// text. A failure stops the loop for this sheet only.
        /// </summary>
        private static void CleanEventTable(Worksheet sheet, string tag)
        {
            try
            {
                Cell otdrEventCells = sheet.Cells.Find(tag, null, Util.Fo);
                while (otdrEventCells != null)
                {
                    otdrEventCells.Value = otdrEventCells.Value.ToString().Replace(tag, String.Empty);
                    otdrEventCells = sheet.Cells.Find(tag, null, Util.Fo);
                }
            }
            catch {}
        }
        #endregion CleanEventTable

        #region GetIndexListOfEventColumn
        /// <summary>
        /// Returns the index of every column whose name contains the event-number column name, in
        /// column order. Each index marks the start of one repeated block of columns in the data
        /// table; matches at columns 2 and 10 give [2, 10], and callers read the block's other
        /// fields at fixed offsets from each index.
        /// </summary>
        private static List<int> GetIndexListOfEventColumn(DataTable eventTable, string eventNoColumnName)
        {
            List<int> eventColumnList = new List<int>();
            foreach (DataColumn dc in eventTable.Columns)
            {
                if (dc.ColumnName.Contains(eventNoColumnName))
                {
                    eventColumnList.Add(eventTable.Columns.IndexOf(dc));
                }
            }
            return eventColumnList;
        }
        #endregion GetIndexListOfEventColumn

        #region FillSpliceAndReflectanceLossSheet
        /// <summary>
        /// Fills the splice-and-reflectance loss event table. The table is read without a null
        /// check, so it has to exist in the data set. An empty table only has its N tags stripped.
        /// Otherwise the column keys are recorded in a TableInformation, the shared event-table
        /// fill runs, and leftover tags are stripped afterwards.
        /// </summary>
        private void FillSpliceAndReflectanceLossSheet()
        {
            TableInformation tableinfo = new TableInformation ()
            {
                Table = dtSevenTab.Tables[SevenTabOtdrTables.SpliceAndReflectanceLoss.ToString()]
            };

            if (tableinfo.Table.Rows.Count == 0)
            {
                CleanSpliceAndReflectanceLossTable();
                return;
            }
           
            // Each key is a data-table column name and, with N appended, a template tag name, so
            // both the data and the template have to use these exact names.
            tableinfo.FiberId = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossFiberID.ToString();
            tableinfo.WaveLength = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossWavelength.ToString();
            tableinfo.EventNumber = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventNumber.ToString();
            tableinfo.EventType = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventType.ToString();
            tableinfo.EventComment = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventComment.ToString();
            tableinfo.EventLocation = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventLocation.ToString();
            tableinfo.EventLossAB = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventLossAB.ToString();
            tableinfo.EventLossBA = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventLossBA.ToString();
            tableinfo.EventAverageLoss = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventAverage.ToString();
            tableinfo.EventDelta = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceLossEventDelta.ToString();
            tableinfo.EventAverageSpliceLoss = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceAvgSpliceLoss.ToString();
            tableinfo.EventAverageConnectorLoss = SpliceAndReflectanceLoss.OtdrSpliceAndReflectanceAvgConnectorLoss.ToString();

            FillEventTableSheet(tableinfo);
            // Removes tags still present after the fill, such as header tags left in place because
            // their value was blank.
            CleanSpliceAndReflectanceLossTable();
        }
        #endregion FillSpliceAndReflectanceLossSheet

        #region FillSpliceLossSheet
        /// <summary>
        /// Same flow as FillSpliceAndReflectanceLossSheet, applied to the splice loss table. This
        /// table has no connector-average key, so that key is set to an empty string.
        /// </summary>
        private void FillSpliceLossSheet()
        {
            TableInformation tableinfo = new TableInformation()
            {
                Table = dtSevenTab.Tables[SevenTabOtdrTables.SpliceLoss.ToString()]
            };

            if (tableinfo.Table.Rows.Count == 0)
            {
                CleanSpliceLossTable();
                return;
            }
            
            tableinfo.FiberId = SpliceLoss.OtdrSpliceLossFiberID.ToString();
            tableinfo.WaveLength = SpliceLoss.OtdrSpliceLossWavelength.ToString();
            tableinfo.EventNumber = SpliceLoss.OtdrSpliceLossEventNumber.ToString();
            tableinfo.EventType = SpliceLoss.OtdrSpliceLossEventType.ToString();
            tableinfo.EventComment = SpliceLoss.OtdrSpliceLossEventComment.ToString();
            tableinfo.EventLocation = SpliceLoss.OtdrSpliceLossEventLocation.ToString();
            tableinfo.EventLossAB = SpliceLoss.OtdrSpliceLossEventLossAB.ToString();
            tableinfo.EventLossBA = SpliceLoss.OtdrSpliceLossEventLossBA.ToString();
            tableinfo.EventAverageLoss = SpliceLoss.OtdrSpliceLossEventAverage.ToString();
            tableinfo.EventDelta = SpliceLoss.OtdrSpliceLossEventDelta.ToString();
            tableinfo.EventAverageSpliceLoss = SpliceLoss.OtdrSpliceLossAvgSpliceLoss.ToString();
            tableinfo.EventAverageConnectorLoss = String.Empty;

            FillEventTableSheet(tableinfo);
            CleanSpliceLossTable();
        }
        #endregion FillSpliceLossSheet

        #region FillEventTableSheet
        /// <summary>
        /// Event-table fill shared by both loss tables, run on every sheet that holds the
        /// event-number tag. Order matters: the average columns are captured and deleted first,
        /// then the tagged block is repeated once per event, then the fixed fiber columns are
        /// written, and finally each block and the rebuilt average columns get their values. The
        /// workbook is saved once after all sheets, and any exception skips everything that
        /// remains, that save included.
        /// </summary>
        private void FillEventTableSheet(TableInformation tableInfo)
        {
            try
            {
                // The block start indexes come from the data table alone, so they are the same for
                // every sheet.
                List<int> eventColumnList = GetIndexListOfEventColumn(tableInfo.Table, tableInfo.EventNumber);

                for (int i = 0; i < excelWorkBook.Worksheets.Count; i++)
                {
                    Worksheet excelSheet = excelWorkBook.Worksheets[i];
                    // The event-number tag fixes the block's header row and first column. The loss
                    // A to B tag fixes the first data row. A sheet carrying the first tag must
                    // also carry the second, since its row is read without a check.
                    String eventString = GetTag(tableInfo.EventNumber + "N");
                    Cell eNoExcelCell = excelSheet.Cells.Find(eventString, null, Util.Fo);
                    String lossAString = GetTag(tableInfo.EventLossAB + "N");
                    Cell lossAExcelCell = excelSheet.Cells.Find(lossAString, null, Util.Fo);

                    // Sheets without the event-number tag are left untouched.
                    if (eNoExcelCell != null)
                    {
                        int line = eNoExcelCell.Row;
                        int topRow = lossAExcelCell.Row;
                        int noOfEventColumn = eventColumnList.Count;
                        int firstColumn = eNoExcelCell.Column;
                        // The template block is four columns wide, from the first column to three
                        // columns to its right, which is eventTableColOffSetValue plus one.
                        int last_Column = eNoExcelCell.Column + 3;
                        Dictionary<string, VerticalColumnData> verticalColumnList = new Dictionary<string, VerticalColumnData>();
                       
                        // Average columns are captured and deleted here so they can be recreated
                        // after the last repeated block. Only columns actually found in the
                        // template enter the dictionary.
                        VerticalColumnData averageSpliceLossColumn = DeleteVerticalColumn(excelSheet, tableInfo.EventAverageSpliceLoss, line);
                        if (averageSpliceLossColumn.ColumnPresent)
                        {
                            verticalColumnList.Add(tableInfo.EventAverageSpliceLoss, averageSpliceLossColumn);
                        }
                       
                        VerticalColumnData averageConnectorLossColumn = DeleteVerticalColumn(excelSheet, tableInfo.EventAverageConnectorLoss, line);
                        if (averageConnectorLossColumn.ColumnPresent)
                        {
                            verticalColumnList.Add(tableInfo.EventAverageConnectorLoss, averageConnectorLossColumn);
                        }

                        // Replace the header to match the columns List, filling relevant columns in the template
                        CreateRecursiveColumn(excelSheet, verticalColumnList, noOfEventColumn, line, topRow, firstColumn, last_Column, eventTableColOffSetValue);
                        
                        // Fill the Vertical columns.
                        string fiberIdColumn = tableInfo.FiberId;
                        // Fixed columns are written before the block values. Any rows inserted at
                        // multi-row markers therefore already exist when
                        // FillEventTableRecursiveColumn writes row by row from the first data row.
                        FillEventTableFixedColumn(excelSheet, tableInfo.Table, fiberIdColumn);

                        string wavelengthColumn = tableInfo.WaveLength;
                        FillEventTableFixedColumn(excelSheet, tableInfo.Table, wavelengthColumn);

                        string spliceColumn = tableInfo.NumberOfSplices;
                        FillEventTableFixedColumn(excelSheet, tableInfo.Table, spliceColumn);

                        string connectorColumn = tableInfo.NumberOfConnectors;
                        FillEventTableFixedColumn(excelSheet, tableInfo.Table, connectorColumn);

                        FillEventTableRecursiveColumn(excelSheet, tableInfo, verticalColumnList, eventColumnList, topRow, firstColumn, last_Column, eventTableColOffSetValue);
                    }
                }

                excelWorkBook.Save(excelWorkBook.FileName);
            }
            catch (Exception)
            {
            }
        }
        #endregion FillEventTableSheet

        #region FillEventTableFixedColumn
        private static void FillEventTableFixedColumn(Worksheet excelSheet, DataTable spliceLossTable, string columnName)
        {
            string tag = GetTag(columnName);
            try
            {
                Cell excelCell = excelSheet.Cells.Find(tag, null, Util.Fo);
                while (excelCell != null)
                {
                    int row = excelCell.Row;

                    foreach (DataRow tableRow in spliceLossTable.Rows)
                    {
                        Cell tempCell = excelSheet.Cells[row, excelCell.Column];
                        CheckForNewRow(excelSheet, tempCell);
                        tempCell.Value = tableRow[columnName];
                        

                        row += 1;
                    }
                    excelCell = excelSheet.Cells.Find(tag, null, Util.Fo);
                }
            }
            catch { }
        }

        #endregion FillEventTableFixedColumn

        #region FillEventTableRecursiveColumn
        /// <summary>
        /// Writes the per-event values for each data row. Header cells (event number, type,
        /// comment, location) go through FillRecursiveColumnHeader, which fills each header cell
        /// only once. Loss values go into the data rows starting at bottomRow, four columns per
        /// event block, and the rebuilt average columns follow the last block on the same row. At
        /// the end ManageAverageRow restores each average caption and shades its row.
        /// </summary>
        private void FillEventTableRecursiveColumn(Worksheet excelSheet, TableInformation tableInfo, Dictionary<string, VerticalColumnData> verticalColumnList, List<int> baseColumnIndex, int bottomRow, int firstColumn, int lastColumn, int columnOffSet)
        {
            // Number of columns which are required to be filled
            int noOfColumnToBeFilled = baseColumnIndex.Count;
            // bottomRow is the row of the loss A to B tag, so the first data row lands on the
            // template's data row.
            int row = bottomRow;

            // Calculate the remaining available columns for source table, after filling fixed columns.
            int noOfColumnLimit = (NexcelColumnLimit - firstColumn - verticalColumnList.Keys.Count) / (columnOffSet + 1);

            // All tags are searched once, before anything is written. A missing loss, average or
            // delta tag turns that column off in every block.
            string eventString = GetTag(tableInfo.EventNumber + "N");
            string eventTypeString = GetTag(tableInfo.EventType + "N");
            string commentString = GetTag(tableInfo.EventComment + "N");
            string locationString = GetTag(tableInfo.EventLocation + "N");
            Cell eventExcelCell = excelSheet.Cells.Find(eventString, null, Util.Fo);
            Cell eventTypeExcelCell = excelSheet.Cells.Find(eventTypeString, null, Util.Fo);
            Cell commentExcelCell = excelSheet.Cells.Find(commentString, null, Util.Fo);
            Cell locationExcelCell = excelSheet.Cells.Find(locationString, null, Util.Fo);

            string eventLossA2BString = GetTag(tableInfo.EventLossAB + "N");
            Cell eventLossA2BExcelCell = excelSheet.Cells.Find(eventLossA2BString, null, Util.Fo);
            string eventLossB2AString = GetTag(tableInfo.EventLossBA + "N");
            Cell eventLossB2AExcelCell = excelSheet.Cells.Find(eventLossB2AString, null, Util.Fo);
            string eventAverageString = GetTag(tableInfo.EventAverageLoss + "N");
            Cell eventAverageExcelCell = excelSheet.Cells.Find(eventAverageString, null, Util.Fo);
            string eventDeltaString = GetTag(tableInfo.EventDelta + "N");
            Cell eventDeltaExcelCell = excelSheet.Cells.Find(eventDeltaString, null, Util.Fo);

            // With no event columns nothing is written per row, but the average rows are still
            // handled below.
            if (noOfColumnToBeFilled > 0)
            {
                // The block count is capped by the same formula CreateRecursiveColumn used, so
                // values go only into blocks that were created.
                if (noOfColumnToBeFilled > noOfColumnLimit)
                {
                    noOfColumnToBeFilled = noOfColumnLimit;
                }
                foreach (DataRow dataRow in tableInfo.Table.Rows)
                {
                    // Fill each row in recursion block
                    int tempColumn = firstColumn;
                    // Field offsets from each block start: +0 event number, +1 type, +2 comment,
                    // +3 location, +4 loss A to B, +5 loss B to A, +6 average, +7 delta.
                    for (int i = 0; i < noOfColumnToBeFilled; i++)
                    {
                        // Fill Event Data
                        FillRecursiveColumnHeader(excelSheet, eventExcelCell.Row, tempColumn, dataRow[baseColumnIndex[i]], eventString);
                        FillRecursiveColumnHeader(excelSheet, eventTypeExcelCell.Row, tempColumn, dataRow[baseColumnIndex[i] + 1], eventTypeString);

                        // The comment header is taken from the first data row only. The other
                        // headers are offered on every row, but FillRecursiveColumnHeader writes
                        // them only while the header cell still holds its tag, so the first usable
                        // value wins.
                        if (tableInfo.Table.Rows.IndexOf(dataRow) == 0)
                        {
                            FillRecursiveColumnHeader(excelSheet, commentExcelCell.Row, tempColumn, dataRow[baseColumnIndex[i] + 2], commentString);
                        }

                        FillRecursiveColumnHeader(excelSheet, locationExcelCell.Row, tempColumn, dataRow[baseColumnIndex[i] + 3], locationString);
                        // Fill A to B, B to A and Average columns if present
                        if (eventLossA2BExcelCell != null)
                        {
                            // A value that is not a double, including DBNull, clears the cell.
                            FillEventTableCellData(excelSheet.Cells[row, tempColumn], dataRow[baseColumnIndex[i] + 4] is double ? (double)dataRow[baseColumnIndex[i] + 4] : double.NaN);
                        }

                        if (eventLossB2AExcelCell != null)
                        {
                            FillEventTableCellData(excelSheet.Cells[row, tempColumn + 1], dataRow[baseColumnIndex[i] + 5] is double ? (double)dataRow[baseColumnIndex[i] + 5] : double.NaN);
                        }

                        if (eventAverageExcelCell != null)
                        {
                            FillEventTableCellData(excelSheet.Cells[row, tempColumn + 2], dataRow[baseColumnIndex[i] + 6] is double ? (double)dataRow[baseColumnIndex[i] + 6] : double.NaN);
                        }

                        if (eventDeltaExcelCell != null)
                        {
                            // The delta cell may be merged with the row above, so
                            // FillEventLossDelta receives the whole table and the current row
                            // rather than a single value.
                            Cell currentCell = excelSheet.Cells[row, tempColumn + 3];
                            int columnIndex = baseColumnIndex[i] + 7;
                            FillEventLossDelta(excelSheet, eventDeltaExcelCell, currentCell, tableInfo.Table, dataRow, columnIndex, tableInfo.FiberId, tableInfo.WaveLength);
                        }
                        // Each event block is four columns wide. lastColumn ends one column past
                        // the final block, and that is the right edge of the shading in
                        // ManageAverageRow.
                        tempColumn += 4;
                        lastColumn = tempColumn;
                    }

                    // Fill Vertical Columns Data
                    FillVerticalColumnsOfSheet(excelSheet, verticalColumnList, dataRow, row, tempColumn);
                    
                    row += 1;
                }
            }

            // The shaded range starts two columns to the left of the first block.
            ManageAverageRow(excelSheet, verticalColumnList, firstColumn - 2, lastColumn);
        }
        #endregion FillEventTableRecursiveColumn

        #region FillEventLossDelta
        /// <summary>
        /// Writes one delta cell. prevWaveLength holds the current row's wavelength, and
        /// currentWavelength holds the previous row's wavelength; either stays -1 when the value is
        /// not an int. When the previous row has the same fiber ID, both deltas are equal, and the
        /// two wavelengths are the macrobend table's reference pair in either order, the delta cell
        /// is merged with the one above so the value shows once. Otherwise the value is written
        /// directly, and NaN clears the cell.
        /// </summary>
        private void FillEventLossDelta(Worksheet excelSheet, Cell excelCellDelta, Cell currentCell, DataTable spliceLossTable, DataRow currentRow, int columnIndex, string fiberIdColumn, string wavelengthColumn)
        {
            int rowIndex = spliceLossTable.Rows.IndexOf(currentRow);
            string previousFiberId = string.Empty;
            double previousLoss = double.NaN;
            string currentFiberId = spliceLossTable.Rows[rowIndex][fiberIdColumn].ToString();
            double currentLoss = spliceLossTable.Rows[rowIndex][columnIndex] is double ? (double)spliceLossTable.Rows[rowIndex][columnIndex] : double.NaN;

            int prevWaveLength = -1;
            try
            {
                if (spliceLossTable.Rows[rowIndex][wavelengthColumn] is int)
                {
                    prevWaveLength = (int)spliceLossTable.Rows[rowIndex][wavelengthColumn];
                }

                int currentWavelength = -1;
                if (rowIndex > 0)
                {
                    previousFiberId = spliceLossTable.Rows[rowIndex - 1][fiberIdColumn].ToString();
                    previousLoss = spliceLossTable.Rows[rowIndex - 1][columnIndex] is double ? (double)spliceLossTable.Rows[rowIndex - 1][columnIndex] : double.NaN;
                    if (spliceLossTable.Rows[rowIndex - 1][wavelengthColumn] is int && spliceLossTable.Rows[rowIndex - 1][wavelengthColumn] != null)
                    {
                        currentWavelength = (int)spliceLossTable.Rows[rowIndex - 1][wavelengthColumn];
                    }
                }

                // The macrobend table is read only when the previous row has the same fiber. If it
                // is absent at that point, the exception is swallowed and the delta cell is not
                // written.
                DataTable macroBendTable = dtSevenTab.Tables[SevenTabOtdrTables.MacrobendTolerance.ToString()];
                
                // For the first row previousFiberId is empty. The rowIndex check below keeps that
                // comparison from counting.
                int fiberIdMatch = fiberIdComparer.CompareString(previousFiberId, currentFiberId);

                if (rowIndex > 0 && fiberIdMatch == 0 && macroBendTable.Rows.Count > 0)  // Fibers are equal
                {
                    // Example: rows F1 at 1310 and F1 at 1550, each with delta 0.12, and reference
                    // wavelengths 1310 and 1550 pass the test below and give one merged cell
                    // showing 0.12. A NaN delta never merges, because NaN never equals itself.
                    int refWavelength1 = (int)macroBendTable.Rows[0][MacrobendTolerance.OtdrMacrobendWavelength1.ToString()];
                    int refWavelength2 = (int)macroBendTable.Rows[0][MacrobendTolerance.OtdrMacrobendWavelength2.ToString()];    

                    if (previousLoss == currentLoss && ((prevWaveLength == refWavelength1 && currentWavelength == refWavelength2) || (prevWaveLength == refWavelength2 && currentWavelength == refWavelength1))) // previous loss is equal to current loss, and wavelengths are same as referenced wavelengths
                    {
                        // The merged range is the delta cell plus the cell directly above it,
                        // which is the previous data row's delta for the same block.
                        Range cellRange = excelSheet.Cells.CreateRange(excelSheet.Cells[currentCell.Row - 1, currentCell.Column].Name, excelSheet.Cells[currentCell.Row, currentCell.Column].Name);
                        cellRange.Merge();
                        cellRange.Value = currentLoss;
                        // The merged cell is centered vertically and takes the diagonal border
                        // color of the delta tag cell.
                        Style mergeStyle = new Style()
                        {
                            VerticalAlignment = Aspose.Cells.TextAlignmentType.Center,
                            Borders = { DiagonalColor = excelSheet.Cells.GetCellStyle(excelCellDelta.Row, excelCellDelta.Column).Borders.DiagonalColor }
                        };
                        StyleFlag styleFlag = new StyleFlag
                        {
                            VerticalAlignment = true,
                            Borders = true
                        };

                        cellRange.ApplyStyle(mergeStyle, styleFlag);
                    }
                    else
                    {
                        FillEventTableCellData(currentCell, currentLoss);
                    }
                }
                else
                {
                    FillEventTableCellData(currentCell, currentLoss);
                }
            }
            catch
            {
            }
        }
        #endregion FillEventLossDelta

        #region ManageAverageRow
        /// <summary>
        /// For each present average column, this finds the first cell matching the bare column key
        /// with the shared find options and sets it to the caption captured from the template. It
        /// then shades that row from firstColumn to lastColumn with the color captured from the
        /// original tag cell, keeping the rest of the first cell's style.
        /// </summary>
        private static void ManageAverageRow(Worksheet excelSheet, Dictionary<string, VerticalColumnData> verticalColumnList, int firstColumn, int lastColumn)
        {
            foreach (string verticalSearchString in verticalColumnList.Keys)
            {
                VerticalColumnData verticalColumnData = verticalColumnList[verticalSearchString];
                if (verticalColumnData.ColumnPresent)
                {
                    Cell averageCell = excelSheet.Cells.Find(verticalSearchString, null, Util.Fo);
                    if (averageCell != null)
                    {
                        averageCell.Value = verticalColumnData.Caption;
                        Range mergeRange = excelSheet.Cells.CreateRange(excelSheet.Cells[averageCell.Row, firstColumn].Name, excelSheet.Cells[averageCell.Row, lastColumn].Name);
                        Style colorStyle = excelSheet.Cells[mergeRange.FirstRow, mergeRange.FirstColumn].GetStyle();
                        colorStyle.Pattern = BackgroundType.Solid;
                        colorStyle.ForegroundColor = verticalColumnData.Color;
                        StyleFlag styleFlag = new StyleFlag { All = true };
                        mergeRange.ApplyStyle(colorStyle, styleFlag);
                    }
                }
            }
        }
        #endregion ManageAverageRow

        #region FillVerticalColumnsOfSheet
        /// <summary>
        /// Writes one data row's average values into consecutive columns starting at column,
        /// skipping entries not marked present. It walks the same dictionary as
        /// CreateRecursiveColumn, so values follow the key order in which the columns were built.
        /// The data table needs a column named after each present key. A non-double or NaN value
        /// clears the cell.
        /// </summary>
        private static void FillVerticalColumnsOfSheet(Worksheet excelSheet, Dictionary<string, VerticalColumnData> verticalColumnList, DataRow tableRow, int dataRowIndex, int column)
        {
            foreach (string verticalHeader in verticalColumnList.Keys)
            {
                if (verticalColumnList[verticalHeader].ColumnPresent)
                {
                    double value = double.NaN;
                    if (tableRow[verticalHeader] is double && !Double.IsNaN((double)tableRow[verticalHeader]))
                    {
                        value = (double)tableRow[verticalHeader];
                    }
                    FillEventTableCellData(excelSheet.Cells[dataRowIndex, column], value);
                    column++;
                }
            }
        }
        #endregion FillVerticalColumnsOfSheet

        #region FillRecursiveColumnHeader
        /// <summary>
        /// Writes a header value into a block's header cell only while that cell is empty or still
        /// contains the tag. Ints and non-NaN doubles replace the whole cell. Non-blank strings
        /// replace just the tag inside the existing text. Anything else, including blank strings
        /// and DBNull, leaves the tag for the later cleanup.
        /// </summary>
        private static void FillRecursiveColumnHeader(Worksheet excelSheet, int row, int column, object value, string tag)
        {
            try
            {
                Cell tempCell = excelSheet.Cells[row, column];
                Cell headerCell = excelSheet.Cells[row, column];
                if ((tempCell == null || (headerCell.Value != null && !headerCell.Value.ToString().Contains(tag))))
                {
                    return;
                }

                if((value is int) || (value is double && !Double.IsNaN((double)value)))
                {
                    tempCell.Value = value;
                }
                else if((value is string) && (value).ToString().Trim() != string.Empty)
                {
                    tempCell.Value = tempCell.Value.ToString().Replace(tag, value.ToString());
                }
            }
            catch
            {
            }
        }
        #endregion FillRecursiveColumnHeader

        #region FillEventTableCellData
        /// <summary>
        /// Writes a number, or clears the cell when value is NaN. The number is passed to
        /// Util.SetNumberValue as an invariant-culture string, so 0.25 arrives as "0.25" whatever
        /// the machine's culture.
        /// </summary>
        private static void FillEventTableCellData(Cell currentCell, double value)
        {
            try
            {
                if (!Double.IsNaN(value))
                {
                    Util.SetNumberValue(currentCell, value.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    currentCell.Value = null;
                }
            }
            catch
            {
            }
        }
        #endregion FillEventTableCellData

        #region CleanSpliceLossTable
        /// <summary>
        /// Strips every SpliceLoss member's N tag from every sheet. It runs both when the table is
        /// empty and after a fill, removing whatever placeholders were not replaced.
        /// </summary>
        private void CleanSpliceLossTable()
        {
            foreach (SpliceLoss column in Enum.GetValues(typeof(SpliceLoss)))
            {
                for (int i = 0; i < excelWorkBook.Worksheets.Count; i++)
                {
                    Worksheet excelSheet = excelWorkBook.Worksheets[i];
                    string tag = GetTag(column.ToString() + "N");
                    CleanEventTable(excelSheet, tag);
                }
            }
        }
        #endregion CleanSpliceLossTable

        #region CleanSpliceAndReflectanceLossTable
        /// <summary>
        /// Strips every SpliceAndReflectanceLoss member's N tag from every sheet, both for an empty
        /// table and after a fill.
        /// </summary>
        private void CleanSpliceAndReflectanceLossTable()
        {
            foreach (SpliceAndReflectanceLoss column in Enum.GetValues(typeof(SpliceAndReflectanceLoss)))
            {
                for (int i = 0; i < excelWorkBook.Worksheets.Count; i++)
                {
                    Worksheet excelSheet = excelWorkBook.Worksheets[i];
                    string tag = GetTag(column.ToString() + "N");
                    CleanEventTable(excelSheet, tag);
                }
            }
        }
        #endregion CleanSpliceAndReflectanceLossTable

        #region FillAttenuationSheet
        /// <summary>
        /// Fills the section attenuation table with the same block technique as the event tables,
        /// but with three-column blocks (A to B, B to A, average). All three average keys are added
        /// to the dictionary whether or not the template has them. An empty table only has its tags
        /// stripped. A missing table throws inside the try, and the method then ends without
        /// cleaning or saving.
        /// </summary>
        private void FillAttenuationSheet()
        {
            try
            {
                DataTable attenuationTable = dtSevenTab.Tables[SevenTabOtdrTables.OTDRSectionTable.ToString()];
                if (attenuationTable.Rows.Count == 0)
                {
                    CleanSectionTable();
                    return;
                }

                for (int i = 0; i < excelWorkBook.Worksheets.Count; i++)
                {
                    Worksheet excelSheet = excelWorkBook.Worksheets[i];
                    String eventString = GetTag(OtdrSectionTable.OtdrSectionNumber.ToString() + "N");
                    Cell eNoExcelCell = excelSheet.Cells.Find(eventString, null, Util.Fo);
                    String eventStringAB = GetTag(OtdrSectionTable.OtdrSectionAttenuationAB.ToString() + "N");
                    Cell eNoExcelCellAB = excelSheet.Cells.Find(eventStringAB, null, Util.Fo);

                    if (eNoExcelCell != null)
                    {
                        int line = eNoExcelCell.Row;
                        int topRow = eNoExcelCellAB.Row;
                        List<int> eventColumnList = GetIndexListOfEventColumn(attenuationTable, OtdrSectionTable.OtdrSectionNumber.ToString());
                        int noOfEventColumn = eventColumnList.Count;
                        int firstColumn = eNoExcelCell.Column;
                        // The template block is three columns wide, which is
                        // attenuationTableColOffSetValue plus one.
                        int last_Column = eNoExcelCell.Column + 2;
                        Dictionary<string, VerticalColumnData> verticalColumnList = new Dictionary<string, VerticalColumnData>();
                        VerticalColumnData averageAttenuationColumn = DeleteVerticalColumn(excelSheet, OtdrSectionTable.OtdrSectionAverageOfAverageAttenuation.ToString(), line);
                        verticalColumnList.Add(OtdrSectionTable.OtdrSectionAverageOfAverageAttenuation.ToString(), averageAttenuationColumn);
                        VerticalColumnData Maximum_AttenuationColumn = DeleteVerticalColumn(excelSheet, OtdrSectionTable.OtdrSectionAttenuationMaximum.ToString(), line);
                        verticalColumnList.Add(OtdrSectionTable.OtdrSectionAttenuationMaximum.ToString(), Maximum_AttenuationColumn);
                        VerticalColumnData Minimum_AttenuationColumn = DeleteVerticalColumn(excelSheet, OtdrSectionTable.OtdrSectionAttenuationMinimum.ToString(), line);
                        verticalColumnList.Add(OtdrSectionTable.OtdrSectionAttenuationMinimum.ToString(), Minimum_AttenuationColumn);
                        // Replace the header to match the columns List, filling relevant columns in the template
                        CreateRecursiveColumn(excelSheet, verticalColumnList, noOfEventColumn, line, topRow, firstColumn, last_Column, attenuationTableColOffSetValue);

                        // Fill the Vertical columns.
                        string fiberIdColumn = OtdrSectionTable.OtdrSectionFiberID.ToString();
                        FillEventTableFixedColumn(excelSheet, attenuationTable, fiberIdColumn);

                        string wavelengthColumn = OtdrSectionTable.OtdrSectionWavelength.ToString();
                        FillEventTableFixedColumn(excelSheet, attenuationTable, wavelengthColumn);

                        FillSectionTableRecursiveColumn(excelSheet, attenuationTable, verticalColumnList, eventColumnList, topRow, firstColumn, last_Column, attenuationTableColOffSetValue);
                    }
                }

				// Leftover section tags are stripped on every sheet before the single save.
				CleanSectionTable();
                excelWorkBook.Save(excelWorkBook.FileName);
            }
            catch (Exception)
            {
            }
        }
        #endregion FillAttenuationSheet

        #region CleanSectionTable
        /// <summary>
        /// Strips every OtdrSectionTable member's N tag from every sheet.
        /// </summary>
        private void CleanSectionTable()
        {
            foreach (OtdrSectionTable column in Enum.GetValues(typeof(OtdrSectionTable)))
            {
                for (int i = 0; i < excelWorkBook.Worksheets.Count; i++)
                {
                    Worksheet excelSheet = excelWorkBook.Worksheets[i];
                    string tag = GetTag(column.ToString() + "N");
                    CleanEventTable(excelSheet, tag);
                }
            }
        }
        #endregion CleanSectionTable

        #region FillSectionTableRecursiveColumn
        /// <summary>
        /// Section counterpart of FillEventTableRecursiveColumn. Field offsets from each block
        /// start: +0 section number, +1 comment (first row only), +2 length, +3 cumulative length,
        /// +4 attenuation A to B, +5 B to A, +6 average. Loss values are cast directly to double,
        /// so a value of another type throws and ends the fill through the caller's catch.
        /// </summary>
        private static void FillSectionTableRecursiveColumn(Worksheet excelSheet, DataTable attenuationTable, Dictionary<string, VerticalColumnData> verticalColumnList, List<int> baseColumnIndex, int bottomRow, int firstColumn, int lastColumn, int columnOffSet)
        {
            // Number of columns which are required to be filled
            int noOfColumnTobeFilled = baseColumnIndex.Count;
            // Rows start at bottomRow, the attenuation A to B tag row. The cap computed next uses
            // the literal 254, which equals NexcelColumnLimit. For example, firstColumn 2 with
            // three average columns gives (254 - 2 - 3) / 3 = 83 blocks.
            int row = bottomRow;

            // Calculate the remaining available columns for source table, after filling fixed columns.
            int noOfColumnLimit = (254 - firstColumn - verticalColumnList.Keys.Count) / (columnOffSet + 1);

            string eventString = GetTag(OtdrSectionTable.OtdrSectionNumber.ToString() + "N");
            Cell eventExcelCell = excelSheet.Cells.Find(eventString, null, Util.Fo);
            string commentString = GetTag(OtdrSectionTable.OtdrSectionComment.ToString() + "N");
            Cell commentExcelCell = excelSheet.Cells.Find(commentString, null, Util.Fo);
            string lengthString = GetTag(OtdrSectionTable.OtdrSectionLength.ToString() + "N");
            Cell lengthExcelCell = excelSheet.Cells.Find(lengthString, null, Util.Fo);
            string cumulative_LengthString = GetTag(OtdrSectionTable.OtdrSectionCumulativeLength.ToString() + "N");
            Cell cumulative_LengthExcelCell = excelSheet.Cells.Find(cumulative_LengthString, null, Util.Fo);

            string lossABString = GetTag(OtdrSectionTable.OtdrSectionAttenuationAB.ToString() + "N");
            Cell lossABExcelCell = excelSheet.Cells.Find(lossABString, null, Util.Fo);
            string lossBAString = GetTag(OtdrSectionTable.OtdrSectionAttenuationBA.ToString() + "N");
            Cell lossBAExcelCell = excelSheet.Cells.Find(lossBAString, null, Util.Fo);
            string averageString = GetTag(OtdrSectionTable.OtdrSectionAttenuationAverage.ToString() + "N");
            Cell averageExcelCell = excelSheet.Cells.Find(averageString, null, Util.Fo);

            noOfColumnTobeFilled = noOfColumnTobeFilled > noOfColumnLimit ? noOfColumnLimit : noOfColumnTobeFilled;

            if (noOfColumnTobeFilled > 0)
            {
                foreach (DataRow dataRow in attenuationTable.Rows)
                {
                    // Fill each row in recursion block
                    int tempColumn = firstColumn;
                    for (int i = 0; i < noOfColumnTobeFilled; i++)
                    {
                        // Fill Event Data
                        FillRecursiveColumnHeader(excelSheet, eventExcelCell.Row, tempColumn, dataRow[baseColumnIndex[i]], eventString);
                        if (attenuationTable.Rows.IndexOf(dataRow) == 0)
                        {
                            FillRecursiveColumnHeader(excelSheet, commentExcelCell.Row, tempColumn, dataRow[baseColumnIndex[i] + 1], commentString);
                        }

                        FillRecursiveColumnHeader(excelSheet, lengthExcelCell.Row, tempColumn, dataRow[baseColumnIndex[i] + 2], lengthString);
                        // Cumulative length is passed as text so it replaces the tag inside the
                        // header text and keeps any label around it. A missing or NaN value leaves
                        // the tag for CleanSectionTable.
                        if (dataRow[baseColumnIndex[i] + 3] is double && Double.IsNaN((double)dataRow[baseColumnIndex[i] + 3]) == false)
                        {
                            FillRecursiveColumnHeader(excelSheet, cumulative_LengthExcelCell.Row, tempColumn, dataRow[baseColumnIndex[i] + 3].ToString(), cumulative_LengthString);
                        }

                        if (lossABExcelCell != null)
                        {
                            FillEventTableCellData(excelSheet.Cells[row, tempColumn], (double)dataRow[baseColumnIndex[i] + 4]);
                        }

                        if (lossBAExcelCell != null)
                        {
                            FillEventTableCellData(excelSheet.Cells[row, tempColumn + 1], (double)dataRow[baseColumnIndex[i] + 5]);
                        }

                        if (averageExcelCell != null)
                        {
                            FillEventTableCellData(excelSheet.Cells[row, tempColumn + 2], (double)dataRow[baseColumnIndex[i] + 6]);
                        }
                        
                        // Section blocks advance by three columns, against four in the event
                        // table.
                        tempColumn += 3;
                        lastColumn = tempColumn;
                    }

                    // Fill Vertical Columns Data
                    FillVerticalColumnsOfSheet(excelSheet, verticalColumnList, dataRow, row, tempColumn);

		            row += 1;
                }
            }

            ManageAverageRow(excelSheet, verticalColumnList, firstColumn - 2, lastColumn);
        }
        #endregion FillSectionTableRecursiveColumn

        #region DeleteVerticalColumn
        /// <summary>
        /// Captures and deletes one template average column. It finds the cell tagged findString
        /// plus N and takes that cell's fill color. It then reads caption, borders, alignment,
        /// rotation and font from the cell in the same column on topRow. When that header cell is
        /// reached, ColumnPresent is set and the whole sheet column is deleted, which shifts later
        /// columns left.
        /// </summary>
        private static VerticalColumnData DeleteVerticalColumn(Worksheet excelSheet, string findString, int topRow)
        {
            string heading = GetTag(findString + "N");
            Cell numCell = excelSheet.Cells.Find(heading, null, Util.Fo);
            VerticalColumnData data = new VerticalColumnData();

            // Without the tag, the data is returned as constructed, without ColumnPresent being
            // set here.
            if (numCell == null)
            {
                return data;
            }
            
            // Get the remaining attributes;
            Style tagStyle = numCell.GetStyle();
            data.Color = tagStyle.ForegroundColor;

            // topRow is the block's header row, so the caption comes from the header row in the
            // average column's position.
            Cell columnCell = excelSheet.Cells[topRow, numCell.Column];
            if (columnCell == null)
            {
                return data;
            }

            data.ColumnPresent = true;
            Style style = columnCell.GetStyle();
            data.Borders = style.Borders;
            data.HorizontalAlignment = style.HorizontalAlignment;
            data.VerticalAlignment = style.VerticalAlignment;
            data.Orientation = style.RotationAngle;
            data.Caption = columnCell.Value != null ? columnCell.Value.ToString() : string.Empty;
            data.FontName = style.Font.Name;
            data.FontSize = style.Font.Size;
            data.IsBold = style.Font.IsBold;
            data.IsItalic = style.Font.IsItalic;
            excelSheet.Cells.DeleteColumn(columnCell.Column);
            return data;
        }
        #endregion DeleteVerticalColumn

        #region CreateRecursiveColumn
        /// <summary>
        /// Repeats the template block once per event or section and appends the average columns.
        /// The block spans topRow down to one row below bottomRow, and firstColumn to lastColumn.
        /// Each extra copy is inserted immediately to the right of the previous one, shifting
        /// existing cells right, and is filled from the first block, tags included. Then each
        /// dictionary entry gets one new column after the last block: a merged, styled caption cell
        /// above and its N tag in the two bottom rows.
        /// </summary>
        private void CreateRecursiveColumn(Worksheet excelSheet, Dictionary<string, VerticalColumnData> verticalColumnList, int noOfColumn, int topRow, int bottomRow, int firstColumn, int lastColumn, int columnOffSet)
        {
            bottomRow += 1;
            // Calculate difference of max column for WorkBook
            int noOfColumnLimit = (NexcelColumnLimit - firstColumn - verticalColumnList.Keys.Count) / (columnOffSet + 1);
            // Example: firstColumn 2, two average columns and offset 3 give (254 - 2 - 2) / 4 =
            // 62, so at most 62 blocks are made.
            noOfColumn = noOfColumn > noOfColumnLimit ? noOfColumnLimit : noOfColumn;

            Range firstRange = excelSheet.Cells.CreateRange(excelSheet.Cells[topRow, firstColumn].Name, excelSheet.Cells[bottomRow, lastColumn].Name);

            // The loop starts at 1 because the template already supplies the first block. With
            // firstColumn 2, lastColumn 5, offset 3 and three events, the copies go to columns 6
            // to 9 and 10 to 13.
            for (int i = 1; i < noOfColumn; i++)
            {
                firstColumn = lastColumn + 1;
                lastColumn = firstColumn + columnOffSet;

                CellArea cellArea = new CellArea
                {
                    StartColumn = firstColumn,
                    EndColumn = lastColumn,
                    StartRow = topRow,
                    EndRow = bottomRow
                };
                excelSheet.Cells.InsertRange(cellArea, ShiftType.Right);
                Range lastRange = excelSheet.Cells.CreateRange(excelSheet.Cells[topRow, firstColumn].Name, excelSheet.Cells[bottomRow, lastColumn].Name);
                // Copying from the first block brings its tags and formats into the new block, so
                // FillRecursiveColumnHeader finds the tag in each copy's header cells.
                lastRange.Copy(firstRange);
            }

            foreach (string verticalHeader in verticalColumnList.Keys)
            {
                VerticalColumnData data = verticalColumnList[verticalHeader];
                // Each average column takes the single column right after the previous one. In the
                // example above, the first one lands at column 14.
                firstColumn = lastColumn + 1;
                lastColumn = firstColumn;
                Range colorRange;
                Style fontStyle;
                StyleFlag styleFlag;

                // Create column, fill heading, shade, set border
                colorRange = excelSheet.Cells.CreateRange(excelSheet.Cells[topRow, firstColumn].Name, excelSheet.Cells[bottomRow - 2, firstColumn].Name);
                // The caption cell is merged from topRow down to two rows above bottomRow, which
                // is the row just above the first data row.
                colorRange.Merge();
                colorRange.Value = data.Caption;
                fontStyle = excelSheet.Cells[colorRange.FirstRow, colorRange.FirstColumn].GetStyle();
                styleFlag = new StyleFlag();
                fontStyle.IsTextWrapped = true;
                fontStyle.ForegroundColor = data.Color;
                fontStyle.Pattern = BackgroundType.Solid;
                styleFlag.CellShading = true;
                fontStyle.Borders.DiagonalColor = data.Borders.DiagonalColor;
                fontStyle.Borders.DiagonalStyle = data.Borders.DiagonalStyle;
                fontStyle.Borders[BorderType.BottomBorder].Color = data.Borders[BorderType.BottomBorder].Color;
                fontStyle.Borders[BorderType.LeftBorder].Color = data.Borders[BorderType.LeftBorder].Color;
                fontStyle.Borders[BorderType.RightBorder].Color = data.Borders[BorderType.RightBorder].Color;
                fontStyle.Borders[BorderType.TopBorder].Color = data.Borders[BorderType.TopBorder].Color;
                fontStyle.Borders[BorderType.DiagonalUp].Color = data.Borders[BorderType.DiagonalUp].Color;
                fontStyle.Borders[BorderType.DiagonalDown].Color = data.Borders[BorderType.DiagonalDown].Color;
                fontStyle.Borders[BorderType.Vertical].Color = data.Borders[BorderType.Vertical].Color;
                fontStyle.Borders[BorderType.Horizontal].Color = data.Borders[BorderType.Horizontal].Color;
                fontStyle.Borders[BorderType.BottomBorder].LineStyle = data.Borders[BorderType.BottomBorder].LineStyle;
                fontStyle.Borders[BorderType.LeftBorder].LineStyle = data.Borders[BorderType.LeftBorder].LineStyle;
                fontStyle.Borders[BorderType.RightBorder].LineStyle = data.Borders[BorderType.RightBorder].LineStyle;
                fontStyle.Borders[BorderType.TopBorder].LineStyle = data.Borders[BorderType.TopBorder].LineStyle;
                fontStyle.Borders[BorderType.DiagonalUp].LineStyle = data.Borders[BorderType.DiagonalUp].LineStyle;
                fontStyle.Borders[BorderType.DiagonalDown].LineStyle = data.Borders[BorderType.DiagonalDown].LineStyle;
                fontStyle.Borders[BorderType.Vertical].LineStyle = data.Borders[BorderType.Vertical].LineStyle;
                fontStyle.Borders[BorderType.Horizontal].LineStyle = data.Borders[BorderType.Horizontal].LineStyle;
                styleFlag.Borders = true;
                fontStyle.RotationAngle = data.Orientation;
                fontStyle.HorizontalAlignment = data.HorizontalAlignment;
                fontStyle.VerticalAlignment = data.VerticalAlignment;
                styleFlag.Rotation = true;
                styleFlag.HorizontalAlignment = true;
                styleFlag.VerticalAlignment = true;
                fontStyle.Font.Name = data.FontName;
                fontStyle.Font.Size = data.FontSize;
                fontStyle.Font.IsBold = data.IsBold;
                fontStyle.Font.IsItalic = data.IsItalic;
                styleFlag.FontName = true;
                styleFlag.FontSize = true;
                styleFlag.FontBold = true;
                styleFlag.FontItalic = true;
                styleFlag.All = true;

                // The caption range gets the full style built above, assembled piece by piece from
                // the captured template data.
                colorRange.SetStyle(fontStyle);
                // Fill search string on bottom row of vertical column.
                Range stringRange = excelSheet.Cells.CreateRange(excelSheet.Cells[bottomRow - 1, firstColumn].Name, excelSheet.Cells[bottomRow, firstColumn].Name);
                // The N tag is written into the range covering the first data row and the row
                // below it, which is shaded and bordered like the caption.
                stringRange.Value = GetTag(verticalHeader + "N");
                StyleFlag tempStyleFlag = new StyleFlag { CellShading = true, Borders = true };
                stringRange.ApplyStyle(fontStyle, tempStyleFlag);
            }
        }
        #endregion CreateRecursiveColumn

        #region FillExcelSheets
        /// <summary>
        /// Entry point. The table fills run in the order listed. Sheet renaming runs after every
        /// fill, then the tables sheet is hidden and CleanReport removes the marker rows.
        /// Exceptions are rethrown unchanged, and the finally block saves the workbook whether
        /// filling succeeded or not, so a partly filled report is still written to FileName.
        /// </summary>
        void IFillExcelSheets.Fill()
        {
            try
            {
                // Get Length Units for reference;
                DataTable cableInfoTable = dtSevenTab.Tables[SevenTabOtdrTables.CableInformation.ToString()];
                if (cableInfoTable != null && cableInfoTable.Rows.Count > 0)
                {
                    cableInfoTable.Rows[0][CableInformation.CableDistanceUnit.ToString()].ToString();
                }

                // Call the functions for all tables
                FillMeasurementInformationSheet();
                FillLengthSheet();
                FillReflectanceSheet();
                FillSpliceAndReflectanceLossSheet();
                FillAttenuationSheet();
                FillSpliceLossSheet();
                FillLossSheet();
                FillFailReportSheet();
                FillCableInformationSheet();

                // Each sheet is looked up under its current name in the tables sheet, including
                // the tables sheet itself.
                for (int i = 0; i < excelWorkBook.Worksheets.Count; i++)
                {
                    WriteSheetName(excelWorkBook.Worksheets[i]);
                }

                // hide tables sheet
                excelWorkBook.Worksheets[OtdrSheetForFixedData].VisibilityType = VisibilityType.Hidden;

                // Marker rows are removed only now, after every fill has finished inserting rows
                // at them.
                CleanReport();
            }
            catch
            {
                // The rethrow keeps the original exception, and the finally block below still
                // saves before it propagates.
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
        #endregion FillExcelSheets

        #region Private fields
        /// <summary>
        /// A cell must hold exactly this text for CheckForNewRow to insert a row above it.
        /// CleanReport deletes these rows at the end.
        /// </summary>
        private const string MultiRowSearchString = "$$multirowfield$$";
        private const string TemplateNameString = "TemplateName";
        private const string SevenTabOtdrString = "SevenTabOtdrReport";
        /// <summary>
        /// Name of the sheet that holds the rename pairs for WriteSheetName. It is hidden at the
        /// end of Fill.
        /// </summary>
        private const string OtdrSheetForFixedData = "tables";
        /// <summary>
        /// Column cap used to size the repeated blocks. FillSectionTableRecursiveColumn uses the
        /// same value as a literal.
        /// </summary>
        private const int NexcelColumnLimit = 254;
        /// <summary>
        /// Extra columns per event block beyond the first, which gives four-column blocks.
        /// </summary>
        private const int eventTableColOffSetValue = 3;
        /// <summary>
        /// Extra columns per section block beyond the first, which gives three-column blocks.
        /// </summary>
        private const int attenuationTableColOffSetValue = 2;

        private readonly DataSet dtSevenTab;
        private readonly Workbook excelWorkBook;
        /// <summary>
        /// Compares fiber IDs in FillEventLossDelta, where a result of 0 counts as the same fiber.
        /// </summary>
        private readonly FieldComparer fiberIdComparer = new FieldComparer();
        #endregion Private fields
    }
    #endregion Class SevenTabOtdrReport
}
