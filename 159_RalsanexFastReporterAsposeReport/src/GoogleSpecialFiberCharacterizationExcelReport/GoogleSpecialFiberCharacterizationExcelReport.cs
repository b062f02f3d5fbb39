/*
 * Fills an Aspose.Cells workbook template from a DataSet of fiber characterization results and
 * saves it. Fill gathers the distinct uniqueID values from the event table and the SS event table.
 * For each id, it cuts every source table down to that id's rows, splitting SS rows by Direction 1
 * and 2, and writes them into worksheet sheetNo + 2. When there are no ids, each general-info row
 * is written to worksheet 3 instead. Values land by finding placeholder tags built with
 * Util.GetTag and writing downward from each match. The applyThreshold flag, read from the
 * "tables" sheet, governs every later threshold call, and cleanup and saving run in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Aspose.Cells;
using Ralsanex.FastReporter.AsposeReports.Classes;
using Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport;

namespace Ralsanex.FastReporter.AsposeReports.GoogleSpecialFiberCharacterizationExcelReport
{
  /// <summary>
  /// Class containing function to fill the excel sheets for each special characterization Report.
  /// </summary>
  internal sealed class GoogleSpecialFiberCharacterizationExcelReport : IFillExcelSheets
  {
    /// <summary>
    /// Source tables are looked up in this DataSet by the names of the report enum members, so
    /// table names must match those member names exactly.
    /// </summary>
    private readonly DataSet dataBase;
    /// <summary>
    /// Template worksheets are reached by fixed index (0, 1, 2 onward, 3) and by the name "tables";
    /// the workbook is saved to its own FileName at the end of Fill.
    /// </summary>
    private readonly Workbook excelWorkBook;

    // Variable to apply threshold
    private bool applyThreshold = true;

    /// <summary>
    /// Initializes a new instance of the <see cref="GoogleSpecialFiberCharacterizationExcelReport"></see> class.
    /// </summary> 
    ///<param name="ds">The data base.</param>
    /// <param name="excelWorkBook">The Excel workbook.</param>
    internal GoogleSpecialFiberCharacterizationExcelReport(DataSet ds, Workbook excelWorkBook)
    {
      // Both references are kept as given; Fill reads the tables and writes and saves the workbook
      // through them.
      dataBase = ds;
      this.excelWorkBook = excelWorkBook;
    } 

    /// <summary>
    /// fills the Excel sheets.
    /// </summary>
    public void Fill()
    {
      // The three tables feed different parts of each sheet: general info, the event list, and the
      // SS events that are split by direction.
      DataTable fiberCharacterization = dataBase.Tables[GoogleSpecialFiberCharacterizationReportDatabase.GoogleSpecialFiberCharacterizationReport.ToString()];
      DataTable eventTableInformation = dataBase.Tables[GoogleSpecialFiberCharacterizationReportDatabase.EventTableInformation.ToString()];
      DataTable ssEventTableInformation = dataBase.Tables[GoogleSpecialFiberCharacterizationReportDatabase.SSEventTableInformationA.ToString()];
      try
      {
        // Ordered id list: event-table ids come first, then SS ids not already present, so each id
        // appears once and the order fixes which sheet each trace gets.
        var traceUniqueId = new List<string>();
        DataTable dataTableEventInfoTable = null;
        DataTable dataTableSSInfoTable = null;

        if (eventTableInformation.Rows.Count > 0)
        {
          // ToTable(true, "uniqueID") returns a one-column table of distinct uniqueID values.
          dataTableEventInfoTable = eventTableInformation.DefaultView.ToTable(true, "uniqueID");
        }

        if (ssEventTableInformation.Rows.Count > 0)
        {
          dataTableSSInfoTable = ssEventTableInformation.DefaultView.ToTable(true, "uniqueID");
        }

        if (dataTableEventInfoTable != null && dataTableEventInfoTable.Rows.Count > 0)
        {
          traceUniqueId.AddRange((dataTableEventInfoTable.Rows.Cast<DataRow>()).Select(dr => dr["uniqueID"].ToString()));
        }

        if (dataTableSSInfoTable != null && dataTableSSInfoTable.Rows.Count > 0)
        {
          foreach (DataRow dr in dataTableSSInfoTable.Rows)
          {
            string id = dr["uniqueID"].ToString();
            // Keeps the list free of duplicates across both sources. Example: event ids {A, B} and
            // SS ids {B, C} give A, B, C, which are written to sheets 2, 3 and 4.
            if (!traceUniqueId.Contains(id))
            {
              traceUniqueId.Add(id);
            }
          }
        }

        // Any id switches to one sheet per trace; with no ids at all, the general-info rows are
        // written on their own.
        if (traceUniqueId.Count > 0)
        {
          int sheetNo = 0;
          foreach (string id in traceUniqueId)
          {
            // Doubling single quotes escapes them for the DataTable.Select expression, so an id
            // O'Neil becomes the literal 'O''Neil' rather than ending the string early.
            string rowFilter = "uniqueID = '" + id.Replace("'", "''") + "'";
            DataRow[] dataRowsEventInfo = eventTableInformation.Select(rowFilter);
            DataRow[] dataRowsGeneralInfo = fiberCharacterization.Select(rowFilter);
            // Clone copies only the schema, so ImportRow fills empty tables of the same shape with
            // just this id's rows.
            DataTable dataTableEventInfoNew = eventTableInformation.Clone();
            DataTable dataTableGeneralInfoNew = fiberCharacterization.Clone();
            foreach (DataRow dr in dataRowsEventInfo)
            {
              dataTableEventInfoNew.ImportRow(dr);
            }

            foreach (DataRow dr in dataRowsGeneralInfo)
            {
              dataTableGeneralInfoNew.ImportRow(dr);
            }

            // Direction 1 rows feed the "LocA" tags and Direction 2 rows the "LocB" tags on the
            // same sheet.
            DataTable ssDataTableA = ssEventTableInformation.Clone();
            foreach (DataRow dr in ssEventTableInformation.Select(rowFilter + "and Direction=1"))
            {
              ssDataTableA.ImportRow(dr);
            }

            DataRow[] drsssDataTableB = ssEventTableInformation.Select(rowFilter + "and Direction=2");
            DataTable ssDataTableB = ssEventTableInformation.Clone();
            foreach (DataRow dr in drsssDataTableB)
            {
              ssDataTableB.ImportRow(dr);
            }

            // Column Reference Update        
            Worksheet excelSheet = excelWorkBook.Worksheets[sheetNo + 2];
            // Sheet 0 is only read for the threshold setting, and only if it is named "tables";
            // this runs before the fills so applyThreshold is set when verdicts are styled.
            Worksheet worksheetTables = excelWorkBook.Worksheets[0];
            FillTableSheet(worksheetTables);
            // General info is filled first. Its ORL step inserts rows or columns, and the SS and
            // event fills that follow search for their tags afresh, so they find the shifted
            // positions.
            FillGeneralInfoTable(excelSheet, dataTableGeneralInfoNew);
            FillSsEventInfoTableA(excelSheet, ssDataTableA);
            FillSsEventInfoTableB(excelSheet, ssDataTableB);
            FillEventInfoTable(excelSheet, dataTableEventInfoNew);
            // The sheet is renamed after filling, from the trace id, shortened when it is too long
            // for a sheet name.
            SetSheetName(excelSheet, id);
            sheetNo++;
          }
        }
        else
        {
          // Ordinary Trace Report        
          foreach (DataRow dr in fiberCharacterization.Rows)
          {
            // Create a new table with one row
            DataTable dataTableGeneralInfo = fiberCharacterization.Clone();
            // A single-row copy lets FillGeneralInfoTable write just this row. Every row targets
            // the same worksheet index 3 and renames it from its Identifier column.
            dataTableGeneralInfo.ImportRow(dr);
            Worksheet excelWorkSheet = excelWorkBook.Worksheets[3];
            Worksheet excelWorkSheetFirst = excelWorkBook.Worksheets[1];
            FillTableSheet(excelWorkSheetFirst);
            FillGeneralInfoTable(excelWorkSheet, dataTableGeneralInfo);
            string traceName = dr["Identifier"].ToString();
            SetSheetName(excelWorkSheet, traceName);
          }
        }

        // Sheet 1 is shown after a successful fill; the finally block may hide it again when all
        // three source tables are empty.
        excelWorkBook.Worksheets[1].VisibilityType = VisibilityType.Visible;
      }
      catch
      {
        // Rethrowing keeps the original exception and stack; the finally block still cleans up and
        // saves first.
        throw;
      }
      finally
      {
        // Sheet 1 is hidden only when the general, event and SS tables are all empty.
        if (fiberCharacterization.Rows.Count == 0 && eventTableInformation.Rows.Count == 0 && ssEventTableInformation.Rows.Count == 0)
        {
          excelWorkBook.Worksheets[1].VisibilityType = VisibilityType.Hidden;
        }

        // Runs on success and on failure, so blank template tables are removed and the workbook is
        // written out even when filling throws.
        CleanBlankTablesGeneral(fiberCharacterization);
        Util.CleanReport(excelWorkBook);
        if (excelWorkBook != null)
        {
          // Writes back to the path in the workbook's FileName.
          excelWorkBook.Save(excelWorkBook.FileName);
        }
      }
    }

    /// <summary>
    /// Set sheet name.
    /// </summary>
    /// <param name="excelSheet">The excel sheet to be filled.</param>
    /// <param name="id">The id of the trace file.</param>
    private static void SetSheetName(Worksheet excelSheet, string id)
    {
      // Excel limits sheet names to 31 characters. Longer ids keep only their last 24 characters;
      // for example, a 40-character id has its first 16 removed.
      excelSheet.Name = id.Length > 31 ? id.Remove(0, id.Length - 24) : id;
    }

    /// <summary>
    /// Fill Ss Event Info table Part B
    /// </summary>
    /// <param name="excelSheet">The excel sheet to be filled.</param>
    /// <param name="ssEventTableInformationB">The table name.</param>
    private void FillSsEventInfoTableB(Worksheet excelSheet, DataTable ssEventTableInformationB)
    {
      // With no Direction 2 rows there is nothing to place, and the LocB tags stay as they are.
      if (ssEventTableInformationB == null || ssEventTableInformationB.Rows.Count <= 0)
      {
        return;
      }

      foreach (DataColumn dc in ssEventTableInformationB.Columns)
      {
        string columnString;
        string columnStringB = dc.ColumnName;
        // With the literal "LocB", columnString becomes "LocB" plus the column name, for example
        // "LocBSSTraceFilename".
        if (!string.IsNullOrEmpty("LocB"))
        {
          columnString = "LocB" + columnStringB;
        }
        else
        {
          columnString = Util.GetTag(columnStringB);
        }

        // The SS trace file name is written once, from the first row only, under the prefixed
        // name.
        if (dc.ColumnName.Contains(SsEventTableInformationB.SSTraceFilename.ToString()))
        {
          Util.FillExcelSingleEntry(ssEventTableInformationB.Rows[0][SsEventTableInformationB.SSTraceFilename.ToString()], excelSheet, columnString);
        }

        // The distance unit is written once, from the first row, under the unprefixed column name.
        // Every other column, including the SS trace file name column, is then also written row by
        // row with the "LocB" prefix.
        if (dc.ColumnName.Contains(SsEventTableInformationB.DistanceUnitB.ToString()))
        {
          Util.FillExcelSingleEntry(ssEventTableInformationB.Rows[0][SsEventTableInformationB.DistanceUnitB.ToString()], excelSheet, columnStringB);
        }
        else
        {
          columnStringB = dc.ColumnName;
          FillMultipleExcelRow(ssEventTableInformationB, excelSheet, columnStringB, "LocB");
        }
      }
    }

    /// <summary>
    /// Fill Ss Event Info table A
    /// </summary>
    /// <param name="excelSheet">The excel sheet to be filled.</param>
    /// <param name="ssEventTableInformationA">The table name.</param>
    private void FillSsEventInfoTableA(Worksheet excelSheet, DataTable ssEventTableInformationA)
    {
      // With no Direction 1 rows, the LocA tags stay untouched.
      if (ssEventTableInformationA == null || ssEventTableInformationA.Rows.Count <= 0)
      {
        return;
      }

      foreach (DataColumn dc in ssEventTableInformationA.Columns)
      {
        string columnString;
        string columnStringA = dc.ColumnName;
        if (!string.IsNullOrEmpty("LocA"))
        {
          // Mirrors the B side: the tag name is "LocA" plus the column name.
          columnString = "LocA" + columnStringA;
        }
        else
        {
          columnString = Util.GetTag(columnStringA);
        }

        if (dc.ColumnName.Contains(SsEventTableInformationA.SSTraceFilename.ToString()))
        {
          // Single value from the first row for the SS trace file name.
          Util.FillExcelSingleEntry(ssEventTableInformationA.Rows[0][SsEventTableInformationA.SSTraceFilename.ToString()], excelSheet, columnString);
        }

        if (dc.ColumnName.Contains(SsEventTableInformationA.DistanceUnitA.ToString()))
        {
          // DistanceUnitA is written once, unprefixed. FillMultipleExcelRow also skips any tag
          // containing "<<DistanceUnitA>>", so that unit is never repeated row by row.
          Util.FillExcelSingleEntry(ssEventTableInformationA.Rows[0][SsEventTableInformationA.DistanceUnitA.ToString()], excelSheet, columnStringA);
        }
        else
        {
          columnStringA = dc.ColumnName;
          FillMultipleExcelRow(ssEventTableInformationA, excelSheet, columnStringA, "LocA");
        }
      }
    }

    /// <summary>
    /// Clean Blank Tables General
    /// </summary>
    /// <param name="fiberCharacterization">The excel sheet to be filled.</param>
    private void CleanBlankTablesGeneral(DataTable fiberCharacterization)
    {
      // Blank-table cleanup works on worksheet 1 against the general characterization table;
      // afterwards the sheet named "tables" is made visible.
      var excelSheet = excelWorkBook.Worksheets[1];

      // Clean variable tables
      Util.CleanBlankTables(fiberCharacterization, excelSheet);
      excelWorkBook.Worksheets["tables"].VisibilityType = VisibilityType.Visible;
    }

    /// <summary>
    /// Fill Table Sheet
    /// </summary>
    /// <param name="excelSheet">The excel sheet to be filled.</param>
    private void FillTableSheet(Worksheet excelSheet)
    {
      // Only a sheet named exactly "tables" carries the threshold setting; any other sheet leaves
      // applyThreshold unchanged.
      if (excelSheet.Name != "tables")
      {
        return;
      }

      // The setting is stored as a label cell "applythreshold" with its value in the cell to its
      // right.
      var sheetsearchCell = excelSheet.Cells.Find("applythreshold", null, Util.Fo);
      if (sheetsearchCell == null)
      {
        return;
      }

      // Get the threshold setting value
      sheetsearchCell = excelSheet.Cells[sheetsearchCell.Row, sheetsearchCell.Column + 1];
      if (sheetsearchCell == null || sheetsearchCell.Value == null)
      {
        return;
      }

      // Only "no", in any letter case, turns thresholds off. Any other value keeps the current
      // setting, and once false the flag stays false for the life of this instance.
      if (sheetsearchCell.Value.ToString().ToLower() == "no")
      {
        applyThreshold = false;
      }
    }

    /// <summary>
    /// Fill Multiple Excel Row
    /// </summary>
    /// <param name="dataTable">The excel sheet to be filled.</param>
    /// <param name="excelSheet">The excel sheet to be filled.</param>
    /// <param name="columnString">The column number.</param>
    /// <param name="prefix">The prefix name.</param>
    private void FillMultipleExcelRow(DataTable dataTable, Worksheet excelSheet, string columnString, string prefix)
    {
      // Any exception ends the fill for this column only; the caller continues with its next
      // column.
      try
      {
        if (excelSheet == null)
        {
          return;
        }

        // The tag is looked up from the prefix plus the column name, for example "LocA" and "Loss"
        // give Util.GetTag("LocALoss"); the data is still read from the unprefixed column.
        string columnName = !string.IsNullOrEmpty(prefix) ? Util.GetTag(prefix + columnString) : Util.GetTag(columnString);
        if (columnName.Contains("<<DistanceUnitA>>"))
        {
          return;
        }

        // The search repeats after each pass, so every cell carrying the tag is handled; the loop
        // ends only when no cell matches it any more.
        var columnNameExcelCell = excelSheet.Cells.Find(columnName, null, Util.Fo);
        while (columnNameExcelCell != null)
        {
          // Get the current row number
          int rowNumber = columnNameExcelCell.Row;
          // Data rows go into consecutive sheet rows, starting on the tag's own row;
          // CheckForNewRow is called on each target cell before it is written.
          foreach (DataRow dr in dataTable.Rows)
          {
            var cell = excelSheet.Cells[rowNumber, columnNameExcelCell.Column];
            Util.CheckForNewRow(excelSheet, cell);
            DataInformation dataTypeInformation = Util.GetDataTypeInformation(dr[columnString]);

            // Fill the cell value
            Util.FillValueInCell(cell, dataTypeInformation, columnName);

            // Merge Acceptance Criteria Column
            int significant;
            // An optional "<column>Significant" integer sets the cell's custom number format; a
            // missing column or a non-integer value leaves the format untouched.
            if (dataTable.Columns.Contains(columnString + "Significant") && int.TryParse(dr[columnString + "Significant"].ToString(), out significant))
            {
              var style = cell.GetStyle();
              style.Custom = Util.GetNumberFormat(significant);
              cell.SetStyle(style);
            }

            int verdict;
            // An optional "<column>Verdict" integer styles the cell through SetThreshold, together
            // with the applyThreshold setting.
            if (dataTable.Columns.Contains(columnString + "Verdict") && int.TryParse(dr[columnString + "Verdict"].ToString(), out verdict))
            {
              Util.SetThreshold(cell, verdict, applyThreshold);
            }

            rowNumber++;
          }

          columnNameExcelCell = excelSheet.Cells.Find(columnName, null, Util.Fo);
        }
      }
      catch
      {
        // ignored.
      }
    }

    /// <summary>
    /// Fill Multiple Excel Row For Specific Range
    /// </summary>
    /// <param name="dataTable">The excel sheet to be filled.</param>
    /// <param name="excelSheet">The excel sheet to be filled.</param>
    /// <param name="excelCell">The total cells.</param>
    /// <param name="columnString">The column number.</param>
    private void FillMultipleExcelRowForSpecificRange(DataTable dataTable, Worksheet excelSheet, Cell excelCell, string columnString)
    {
      // Fills downward from a given cell rather than from a tag search. It passes an empty tag to
      // FillValueInCell, reads verdicts from "<column>Status", and sets no number format;
      // exceptions are swallowed.
      try
      {
        if (excelSheet == null || excelCell == null)
        {
          return;
        }

        int rowNumber = excelCell.Row;
        foreach (DataRow dr in dataTable.Rows)
        {
          var cell = excelSheet.Cells[rowNumber, excelCell.Column];
          Util.CheckForNewRow(excelSheet, cell);
          DataInformation dataTypeInformation = Util.GetDataTypeInformation(dr[columnString]);

          // Fill the cell value
          Util.FillValueInCell(cell, dataTypeInformation, string.Empty);

          // Merge Acceptance Criteria Column Only if Verdict not available
          int verdict;
          // Status values that are missing or not integers leave the cell without threshold
          // styling.
          if (dataTable.Columns.Contains(columnString + "Status") && int.TryParse(dr[columnString + "Status"].ToString(), out verdict))
          {
            Util.SetThreshold(cell, verdict, applyThreshold);
          }

          rowNumber++;
        }
      }
      catch
      {
        // ignored.
      }
    }

    /// <summary>
    /// Fill Multiple Excel Row
    /// </summary>
    /// <param name="fiberCharacterization">The fiberCharacterization to be filled.</param>
    /// <param name="excelSheet">The excel sheet to be filled.</param>
    /// <param name="tagABName">The tagABName to be filled.</param>
    /// <param name="tagBAName">The tagBAName to be filled.</param>
    private void FillOrl(DataTable fiberCharacterization, Worksheet excelSheet, string tagABName, string tagBAName)
    {
      // Header tags for the two wavelength rows are the enum names with an extra "N", so
      // ORLABWavelengthN becomes GetTag("ORLABWavelengthNN").
      string wavelengthTagABName = GoogleSpecialFiberCharacterizationReport.ORLABWavelengthN.ToString() + "N";
      string wavelengthTagBAName = GoogleSpecialFiberCharacterizationReport.ORLBAWavelengthN.ToString() + "N";
      string wavelengthABTagName = Util.GetTag(wavelengthTagABName);
      string wavelengthBATagName = Util.GetTag(wavelengthTagBAName);
      // Dropping "Wavelength" gives the data-column stem, "ORLABN" for ORLABWavelengthN. A data
      // column such as "ORLABN 1550" then matches, and "1550" becomes its header label.
      string reqColumn = tagABName.Replace("Wavelength", string.Empty);
      string columnString = Util.GetTag(tagABName + "N");
      string columnStringBA = Util.GetTag(tagBAName + "N");

      var columnNameExcelCell = excelSheet.Cells.Find(columnString, null, Util.Fo);

      var columnNameExcelCellBa = excelSheet.Cells.Find(columnStringBA, null, Util.Fo);
      try
      {
        // With both direction tags present, AB and BA values sit side by side, one column pair per
        // wavelength.
        if (columnNameExcelCell != null && columnNameExcelCellBa != null)
        {
          // Get the current row number ORL
          int rowNumber = columnNameExcelCell.Row;
          int columnNumber = columnNameExcelCell.Column;

          // Update ORL Name cell
          columnNameExcelCell.Value = null;
          columnNameExcelCellBa.Value = null;
          var totalWavelength = excelSheet.Cells.Find(wavelengthABTagName, null, Util.Fo);
          // The original header text is kept. Each new header cell starts from it and has its tag
          // replaced by that column's wavelength label.
          string totalWavelengthData = totalWavelength.Value.ToString();
          var totalWavelengthBa = excelSheet.Cells.Find(wavelengthBATagName, null, Util.Fo);
          string totalWavelengthBaData = totalWavelengthBa.Value.ToString();
          bool isAnyData = false;
          foreach (DataColumn dc in fiberCharacterization.Columns)
          {
            // Status columns are skipped here; they are read as companions by
            // FillMultipleExcelRowForSpecificRange.
            if (dc.ColumnName.Contains(reqColumn) && !dc.ColumnName.Contains("Status"))
            {
              isAnyData = true;
              // Trace: tag in column 5. The first match sets 7, inserts two columns at 7, and
              // fills columns 5 (AB) and 6 (BA). The second match sets 9, inserts at 9, and fills
              // 7 and 8. Each pair opens room for the next.
              columnNumber = columnNumber + 2;

              // Insert two blank column
              Range range = excelSheet.Cells.CreateRange(excelSheet.Cells[rowNumber, columnNumber].Name, excelSheet.Cells[rowNumber, columnNumber + 1].Name);
              excelSheet.Cells.InsertColumns(range.FirstColumn, range.ColumnCount);
              var excelCell = excelSheet.Cells[rowNumber, columnNumber - 2];
              var excelCellAB = excelSheet.Cells[rowNumber, columnNumber - 1];
              FillMultipleExcelRowForSpecificRange(fiberCharacterization, excelSheet, excelCell, dc.ColumnName);
              // The BA value column is found by swapping "AB" for "BA" in the AB column name.
              FillMultipleExcelRowForSpecificRange(fiberCharacterization, excelSheet, excelCellAB, dc.ColumnName.Replace("AB", "BA"));
              string columnNameWovelength = dc.ColumnName.Replace(reqColumn, string.Empty).Trim();

              // Form wavelength columns.
              var excelCellWavelength = excelSheet.Cells[totalWavelength.Row, columnNumber - 2];
              if (excelCellWavelength.Value == null)
              {
                excelCellWavelength.Value = totalWavelengthData;
              }

              excelCellWavelength.Value = excelCellWavelength.Value.ToString().Replace(wavelengthABTagName, columnNameWovelength);
              var style = excelCellWavelength.GetStyle();
              style.IsTextWrapped = true;
              excelCellWavelength.SetStyle(style);
              var excelCellWavelengthAb = excelSheet.Cells[totalWavelengthBa.Row, columnNumber - 1];
              if (excelCellWavelengthAb.Value == null)
              {
                excelCellWavelengthAb.Value = totalWavelengthBaData;
              }

              excelCellWavelengthAb.Value = excelCellWavelengthAb.Value.ToString().Replace(wavelengthBATagName, columnNameWovelength);
              style = excelCellWavelengthAb.GetStyle();
              style.IsTextWrapped = true;
              excelCellWavelengthAb.SetStyle(style);
            }
          }

          // After the loop, one more column is inserted at columnNumber. The row above the
          // wavelength header is merged from the header's column to columnNumber - 1; after two
          // matches from column 5, that is columns 5 to 8.
          if (isAnyData)
          {
            Range rm = excelSheet.Cells.CreateRange(excelSheet.Cells[rowNumber, columnNumber].Name, excelSheet.Cells[rowNumber, columnNumber + 1].Name);
            excelSheet.Cells.InsertColumn(rm.FirstColumn);
            Range rmColumn = excelSheet.Cells.CreateRange(excelSheet.Cells[totalWavelength.Row - 1, totalWavelength.Column].Name, excelSheet.Cells[totalWavelength.Row - 1, columnNumber - 1].Name);
            rmColumn.Merge();
          }
          else
          {
            // With no matching data columns, only the tag text is removed from both headers, and
            // the rest of the template text stays.
            totalWavelengthBa.Value = totalWavelengthBaData.Replace(wavelengthBATagName, string.Empty);
            totalWavelength.Value = totalWavelengthData.Replace(wavelengthABTagName, string.Empty);
          }
        }
        else if (columnNameExcelCell != null)
        {
          reqColumn = tagABName.Replace("Wavelength", string.Empty);
          FillOrlSingleDirection(fiberCharacterization, excelSheet, tagABName, wavelengthTagABName, reqColumn);
        }
        else if (columnNameExcelCellBa != null)
        {
          reqColumn = tagBAName.Replace("Wavelength", string.Empty);
          FillOrlSingleDirection(fiberCharacterization, excelSheet, tagBAName, wavelengthTagBAName, reqColumn);
        }
      }
      catch (Exception)
      {
        // ignored.
      }
    }

    /// <summary>
    /// Fill EventInfo table information.
    /// </summary>
    /// <param name="excelSheet">The excel sheet to be filled.</param>
    /// <param name="eventTableInformation">The table name.</param>
    private void FillEventInfoTable(Worksheet excelSheet, DataTable eventTableInformation)
    {
      // Event columns carry no prefix: each column's own tag is filled row by row.
      if (eventTableInformation == null || eventTableInformation.Rows.Count <= 0)
      {
        return;
      }

      foreach (DataColumn dc in eventTableInformation.Columns)
      {
        string columnString = dc.ColumnName;
        FillMultipleExcelRow(eventTableInformation, excelSheet, columnString, string.Empty);
      }
    }

    /// <summary>
    /// Fill the general info table of the Google Fiber characterization excel workbook
    /// </summary>
    /// <param name="excelSheet">The excel sheet to be filled.</param>
    /// <param name="fiberCharacterization">The information to be filled.</param>
    private void FillGeneralInfoTable(Worksheet excelSheet, DataTable fiberCharacterization)
    {
      if (fiberCharacterization == null || fiberCharacterization.Rows.Count <= 0)
      {
        return;
      }

      // Matching is by substring, so a column whose name contains two listed names is written once
      // for each. The exception is the final else-if chain, where only the first match counts.
      foreach (DataColumn dc in fiberCharacterization.Columns)
      {
        string columnString;
        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.DistanceUnitA.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.DistanceUnitB.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.Wavelength.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.JobID.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.TestDate.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.TraceFilename.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.LocationA.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.LocationB.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.operatorA.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.operatorB.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.OILABWavelengthN.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.OILBAWavelengthN.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.ORLABWavelengthN.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.ORLBAWavelengthN.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.MeasuredlengthAB.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.MeasuredlengthBA.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.AttenuationOTDRAB.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.AttenuationOTDRBA.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.CDDelayAB.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.CDDelayBA.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.CDCoefficientAB.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.CDCoefficientBA.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.PMDDelayAB.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.PMDDelayBA.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }

        if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.PMDCoefficientAB.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }
        else if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.PMDCoefficientBA.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }
        else if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.SSTraceFilenameA.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }
        else if (dc.ColumnName.Contains(GoogleSpecialFiberCharacterizationReport.SSTraceFilenameB.ToString()))
        {
          columnString = dc.ColumnName;
          FillExcelSingleEntry(fiberCharacterization, excelSheet, columnString, string.Empty);
        }
      }

      // Fill ORL
      FillOrl(fiberCharacterization, excelSheet, GoogleSpecialFiberCharacterizationReport.ORLABWavelengthN.ToString(), GoogleSpecialFiberCharacterizationReport.ORLBAWavelengthN.ToString());
      // Runs after the first call, so it searches the sheet as that call left it.
      FillOrl(fiberCharacterization, excelSheet, GoogleSpecialFiberCharacterizationReport.ORLBAWavelengthN.ToString(), GoogleSpecialFiberCharacterizationReport.ORLBAWavelengthN.ToString());
    }

    /// <summary>
    /// Fill Excel Single Entry
    /// </summary>
    /// <param name="dataTable">The excel sheet to be filled.</param>
    /// <param name="excelSheet">The excel sheet to be filled.</param>
    /// <param name="columnString">The column number.</param>
    /// <param name="prefix">The prefix name.</param>
    private void FillExcelSingleEntry(DataTable dataTable, Worksheet excelSheet, string columnString, string prefix)
    {
      // Works like FillMultipleExcelRow, but applies the Significant number format before writing
      // the value and has no DistanceUnitA skip.
      try
      {
        if (excelSheet == null)
        {
          return;
        }

        string columnName = !string.IsNullOrEmpty(prefix) ? Util.GetTag(prefix + columnString) : Util.GetTag(columnString);
        // The search repeats until the tag is gone from the sheet, so every copy of the tag is
        // filled.
        var columnNameExcelCell = excelSheet.Cells.Find(columnName, null, Util.Fo);
        while (columnNameExcelCell != null)
        {
          // Get the current row number
          int rowNumber = columnNameExcelCell.Row;
          foreach (DataRow dr in dataTable.Rows)
          {
            var cell = excelSheet.Cells[rowNumber, columnNameExcelCell.Column];
            Util.CheckForNewRow(excelSheet, cell);
            DataInformation dataTypeInformation = Util.GetDataTypeInformation(dr[columnString]);

            int significant;
            if (dataTable.Columns.Contains(columnString + "Significant") && int.TryParse(dr[columnString + "Significant"].ToString(), out significant))
            {
              var style = cell.GetStyle();
              style.Custom = Util.GetNumberFormat(significant);
              cell.SetStyle(style);
            }

            // Fill the cell value
            Util.FillValueInCell(cell, dataTypeInformation, columnName);

            // Merge Acceptance Criteria Column
            int verdict;
            if (dataTable.Columns.Contains(columnString + "Verdict") && int.TryParse(dr[columnString + "Verdict"].ToString(), out verdict))
            {
              Util.SetThreshold(cell, verdict, applyThreshold);
            }

            rowNumber++;
          }

          columnNameExcelCell = excelSheet.Cells.Find(columnName, null, Util.Fo);
        }
      }
      catch
      {
        // ignored.
      }
    }

    /// <summary>
    /// Fill Orl Single Direction
    /// </summary>
    /// <param name="fiberCharacterization">The fiberCharacterization to be filled.</param>
    /// <param name="excelSheet">The excel sheet to be filled.</param>
    /// <param name="tagName">The tagName.</param>
    /// <param name="wavelengthTagName">The wavelengthTagName information.</param>
    /// <param name="reqColumn">The reqColumn information.</param>
    private void FillOrlSingleDirection(DataTable fiberCharacterization, Worksheet excelSheet, string tagName, string wavelengthTagName, string reqColumn)
    {
      // Single-direction ORL layout: one value column per matching data column, with a header
      // built from the wavelength tag's template text.
      string wavelengthBATagName = Util.GetTag(wavelengthTagName);
      string columnStringBA = Util.GetTag(tagName + "N");
      try
      {
        var columnNameExcelCellBa = excelSheet.Cells.Find(columnStringBA, null, Util.Fo);
        if (columnNameExcelCellBa == null)
        {
          return;
        }

        // Get the current row number ORL BA
        int rowNumberOrlBa = columnNameExcelCellBa.Row;
        int columnNumber = columnNameExcelCellBa.Column;

        // Update ORL Name cell
        columnNameExcelCellBa.Value = null;
        // The header's template text is kept before any change, because each new header cell is
        // seeded from it.
        var totalWavelengthBa = excelSheet.Cells.Find(wavelengthBATagName, null, Util.Fo);
        string totalWavelengthBaData = totalWavelengthBa.Value.ToString();
        bool isAnyData = false;
        foreach (DataColumn dc in fiberCharacterization.Columns)
        {
          if (dc.ColumnName.Contains(reqColumn) && !dc.ColumnName.Contains("Status"))
          {
            isAnyData = true;
            // Trace: tag in column 4. The first match fills column 4 and the second column 5, and
            // a row is inserted at the tag row before each fill.
            columnNumber = columnNumber + 1;

            // Add one blank row
            excelSheet.Cells.InsertRow(rowNumberOrlBa);
            var excelCell = excelSheet.Cells[rowNumberOrlBa, columnNumber - 1];
            FillMultipleExcelRowForSpecificRange(fiberCharacterization, excelSheet, excelCell, dc.ColumnName);

            string columnNameWovelength = dc.ColumnName.Replace(reqColumn, string.Empty).Trim();

            // Form wavelength columns.
            var excelCellWavelengthAb = excelSheet.Cells[totalWavelengthBa.Row, columnNumber - 1];
            if (excelCellWavelengthAb.Value == null)
            {
              excelCellWavelengthAb.Value = totalWavelengthBaData;
            }

            excelCellWavelengthAb.Value = excelCellWavelengthAb.Value.ToString().Replace(wavelengthBATagName, columnNameWovelength);
            var style = excelCellWavelengthAb.GetStyle();
            style.IsTextWrapped = true;
            excelCellWavelengthAb.SetStyle(style);
          }
        }

        // After the data, the column at columnNumber is deleted. The row above the header is
        // merged from the header column to columnNumber - 1; with two matches from column 4, that
        // is columns 4 and 5.
        if (isAnyData)
        {
          var totalWavelength = excelSheet.Cells[rowNumberOrlBa, columnNumber];
          excelSheet.Cells.DeleteColumn(totalWavelength.Column);
          var rmColumn = excelSheet.Cells.CreateRange(excelSheet.Cells[totalWavelengthBa.Row - 1, totalWavelengthBa.Column].Name, excelSheet.Cells[totalWavelengthBa.Row - 1, columnNumber - 1].Name);
          rmColumn.Merge();
        }
        else
        {
          // No data columns matched: only the tag text is removed from the header, and the rest of
          // it stays.
          totalWavelengthBa.Value = totalWavelengthBaData.Replace(wavelengthBATagName, string.Empty);
        }
      }
      catch
      {
        // ignored.
      }
    }
  }
}
