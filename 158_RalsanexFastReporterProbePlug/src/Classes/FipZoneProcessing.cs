using C1.Win.C1FlexGrid;
using Ralsanex.Fip.Models;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ProbePlug.Properties;
using Ralsanex.FastReporter.ProbePlug.UI.Pages;
using System.Collections.Generic;
using System.Windows.Forms;
using DrawingSize = System.Drawing.Size;
using StringTrimming = System.Drawing.StringTrimming;
using Font = System.Drawing.Font;
using Color = System.Drawing.Color;
using Image = System.Drawing.Image;
using Convert = System.Convert;
using AllowMergingEnum = C1.Win.C1FlexGrid.AllowMergingEnum;
using RowColCollection = C1.Win.C1FlexGrid.RowColCollection<C1.Win.C1FlexGrid.Column>;

namespace Ralsanex.FastReporter.ProbePlug.Classes;
/// <summary>
/// Builds the threshold table of a connector end-face inspection report. Each zone takes four
/// adjacent columns: scratch criteria, scratch count, defect criteria and defect count.
/// </summary>
internal static class FipZoneProcessing
{
    /// <summary>
    /// Initializes the threshold grid.
    /// </summary>
    /// <param name="grdProbeThresholdTable">The GRD probe threshold table.</param>
    public static void InitializeThresholdGrid(C1FlexGrid grdProbeThresholdTable, int grdFixedRow, Font font)
    {
        var columnsPerZone = 4;

        // Setting Rows.Count to the fixed count removes every data row, so each call starts the
        // table afresh with only the header rows left.
        grdProbeThresholdTable.Rows.Count = grdFixedRow;
        grdProbeThresholdTable.Rows.Fixed = grdFixedRow;
        var row = grdProbeThresholdTable.Rows[0];
        // The header layout fills rows 0 to 3, so grdFixedRow must be at least 4 or the header
        // cells fall outside the grid.
        grdProbeThresholdTable.Rows[2].AllowMerging = grdProbeThresholdTable.Rows[1].AllowMerging = row.AllowMerging = true;

        // Four zones of four columns each give 16 columns. Zone n starts at column 4 * (n - 1).
        grdProbeThresholdTable.Cols.Count = 16;
        grdProbeThresholdTable.Cols.Fixed = 0;
        // Free merging is what lets adjacent header cells with the same text span a zone, together
        // with the per-row flags set above.
        grdProbeThresholdTable.AllowMerging = AllowMergingEnum.Free;

        var col = 0;
        var zoneNo = 1;
        CreateFipZoneColumnHeader(grdProbeThresholdTable, col, Resources.Zone1, zoneNo, grdFixedRow, font);
        // The last column of a zone is col + columnsPerZone - 1. For zone A that is 0 + 4 - 1 = 3.
        ManageContextMenuAndColumns.SetZoneColumnInformation(grdProbeThresholdTable, "A: Core", col, col + columnsPerZone - 1, false);

        col += columnsPerZone;
        zoneNo = 2;
        CreateFipZoneColumnHeader(grdProbeThresholdTable, col, Resources.Zone2, zoneNo, grdFixedRow, font);
        ManageContextMenuAndColumns.SetZoneColumnInformation(grdProbeThresholdTable, "B: Cladding", col, col + columnsPerZone - 1, false);

        col += columnsPerZone;
        zoneNo = 3;
        CreateFipZoneColumnHeader(grdProbeThresholdTable, col, Resources.Zone3, zoneNo, grdFixedRow, font);
        ManageContextMenuAndColumns.SetZoneColumnInformation(grdProbeThresholdTable, "C: Adhesive", col, col + columnsPerZone - 1, false);

        col += columnsPerZone;
        zoneNo = 4;
        CreateFipZoneColumnHeader(grdProbeThresholdTable, col, Resources.Zone4, zoneNo, grdFixedRow, font);
        ManageContextMenuAndColumns.SetZoneColumnInformation(grdProbeThresholdTable, "D: Contact", col, col + columnsPerZone - 1, false);
    }


    /// <summary>
    /// Initzone12s a threshold grid for zone1 and zone2.
    /// </summary>
    /// <param name="grdProbeThresholdTable">The GRD probe threshold table.</param>
    /// <param name="grdFixedRow">The GRD fixed row.</param>
    /// <param name="font">The font.</param>
    public static void InitializeThresholdGridZone12(C1FlexGrid grdProbeThresholdTable, int grdFixedRow, Font font)
    {
        var columnsPerZone = 4;

        grdProbeThresholdTable.Rows.Count = grdFixedRow;
        grdProbeThresholdTable.Rows.Fixed = grdFixedRow;
        var row = grdProbeThresholdTable.Rows[0];
        grdProbeThresholdTable.Rows[2].AllowMerging = grdProbeThresholdTable.Rows[1].AllowMerging = row.AllowMerging = true;

        // Only two zones are shown here, so 2 * 4 = 8 columns.
        grdProbeThresholdTable.Cols.Count = 8;
        grdProbeThresholdTable.Cols.Fixed = 0;
        grdProbeThresholdTable.AllowMerging = AllowMergingEnum.Free;

        var col = 0;
        var zoneNo = 1;
        CreateFipZoneColumnHeader(grdProbeThresholdTable, col, Resources.Zone1, zoneNo, grdFixedRow, font);
        ManageContextMenuAndColumns.SetZoneColumnInformation(grdProbeThresholdTable, "A: Core", col, col + columnsPerZone - 1, false);

        col += columnsPerZone;
        zoneNo = 2;
        CreateFipZoneColumnHeader(grdProbeThresholdTable, col, Resources.Zone2, zoneNo, grdFixedRow, font);
        ManageContextMenuAndColumns.SetZoneColumnInformation(grdProbeThresholdTable, "B: Cladding", col, col + columnsPerZone - 1, false);        
    }

    /// <summary>
    /// Initzone34s a threshold grid for zone3 and zone4.
    /// </summary>
    /// <param name="grdProbeThresholdTable">The GRD probe threshold table.</param>
    /// <param name="grdFixedRow">The GRD fixed row.</param>
    /// <param name="font">The font.</param>
    public static void InitializeThresholdGridZone34(C1FlexGrid grdProbeThresholdTable, int grdFixedRow, Font font)
    {
        var columnsPerZone = 4;

        grdProbeThresholdTable.Rows.Count = grdFixedRow;
        grdProbeThresholdTable.Rows.Fixed = grdFixedRow;
        var row = grdProbeThresholdTable.Rows[0];
        grdProbeThresholdTable.Rows[2].AllowMerging = grdProbeThresholdTable.Rows[1].AllowMerging = row.AllowMerging = true;

        // Zones 3 and 4 start at column 0 in this layout, so their column indexes differ from
        // those in the full table.
        grdProbeThresholdTable.Cols.Count = 8;
        grdProbeThresholdTable.Cols.Fixed = 0;
        grdProbeThresholdTable.AllowMerging = AllowMergingEnum.Free;

        var col = 0;
        var zoneNo = 3;
        CreateFipZoneColumnHeader(grdProbeThresholdTable, col, Resources.Zone3, zoneNo, grdFixedRow, font);
        ManageContextMenuAndColumns.SetZoneColumnInformation(grdProbeThresholdTable, "C: Adhesive", col, col + columnsPerZone - 1, false);

        col += columnsPerZone;
        zoneNo = 4;
        CreateFipZoneColumnHeader(grdProbeThresholdTable, col, Resources.Zone4, zoneNo, grdFixedRow, font);
        ManageContextMenuAndColumns.SetZoneColumnInformation(grdProbeThresholdTable, "D: Contact", col, col + columnsPerZone-1, false);        
    }

    /// <summary>
    /// Creates the FIP result grid column header.
    /// </summary>
    /// <param name="grdProbeThresholdTable">The GRD probe threshold table.</param>
    /// <param name="startColumn">The start column.</param>
    /// <param name="headerName">Name of the header.</param>
    /// <param name="grdFixedRow">The GRD fixed row.</param>
    private static void CreateFipResultGridColumnHeader(C1FlexGrid grdProbeThresholdTable, int startColumn, string headerName, int grdFixedRow)
    {
        var startRow = 0;
        var endRow = grdFixedRow - 1;
        grdProbeThresholdTable.Cols[startColumn].AllowMerging = true;
        FillDataInCell(grdProbeThresholdTable.GetCellRange(startRow, startColumn, endRow, startColumn), headerName, FlexGridStyle.GetBottomBorderStyle(grdProbeThresholdTable));
    }

    /// <summary>
    /// Creates the FIP zone column header.
    /// </summary>
    /// <param name="grdProbeThresholdTable">The GRD probe threshold table.</param>
    /// <param name="startColumn">The start column.</param>
    /// <param name="zoneName">The zone name.</param>
    /// <param name="zoneNo">The zone no.</param>
    /// <param name="grdFixedRow">The GRD fixed row.</param>
    /// <param name="font">The font.</param>
    private static void CreateFipZoneColumnHeader(C1FlexGrid grdProbeThresholdTable, int startColumn, string zoneName, int zoneNo, int grdFixedRow, Font font)
    {
        // The zone spans startColumn to startColumn + 3, so the loop visits the two criteria
        // columns and sets each criteria column and the count column after it.
        var zoneColumnSpanSize = 3;
        var startRow = 0;

        for (var col = startColumn; col <= startColumn + zoneColumnSpanSize; col += 2)
        {
            var criteriaTextSize = TextRenderer.MeasureText(Resources.Criteria, font);
            var threasholdTextSize = TextRenderer.MeasureText(Resources.Thresholds, font);          

            // Criteria columns are at least 130 pixels wide. A wider label gets 10 extra pixels.
            // For example, a 150-pixel label gives 160.
            grdProbeThresholdTable.Cols[col].Width = criteriaTextSize.Width > 130 ? criteriaTextSize.Width + 10 : 130;
            // Only the criteria column is scaled by the DPI factor. The count column takes its
            // measured width plus 10, unscaled.
            grdProbeThresholdTable.Cols[col].Width = Convert.ToInt32(grdProbeThresholdTable.Cols[col].Width * DpiSetter.DpiFactor);
            grdProbeThresholdTable.Cols[col + 1].Width = threasholdTextSize.Width + 10;            
        }

        FillDataInCell(grdProbeThresholdTable.GetCellRange(startRow, startColumn, startRow, startColumn + zoneColumnSpanSize), zoneName, FlexGridStyle.GetTopBorderStyle(grdProbeThresholdTable));
        FillDataInCell(grdProbeThresholdTable.GetCellRange(startRow + 1, startColumn, startRow + 1, startColumn + zoneColumnSpanSize), "Zone" + zoneNo.ToString(), FlexGridStyle.GetBottomBorderStyle(grdProbeThresholdTable));
        CreateFipZoneSubColumnHeader(grdProbeThresholdTable, startColumn, startRow + 2, Resources.Scratches);
        CreateFipZoneSubColumnHeader(grdProbeThresholdTable, startColumn + 2, startRow + 2, Resources.Defects);
    }

    /// <summary>
    /// Creates the FIP zone sub column header.
    /// </summary>
    /// <param name="grdProbeThresholdTable">The GRD probe threshold table.</param>
    /// <param name="startColumn">The start column.</param>
    /// <param name="startRow">The start row.</param>
    /// <param name="subHeader">The sub header.</param>
    private static void CreateFipZoneSubColumnHeader(C1FlexGrid grdProbeThresholdTable, int startColumn, int startRow, string subHeader)
    {
        FillDataInCell(grdProbeThresholdTable.GetCellRange(startRow, startColumn, startRow, startColumn + 1), subHeader, FlexGridStyle.GetBottomBorderStyle(grdProbeThresholdTable));
        FillDataInCell(grdProbeThresholdTable.GetCellRange(startRow + 1, startColumn, startRow + 1, startColumn), Resources.Criteria, FlexGridStyle.GetBottomBorderStyle(grdProbeThresholdTable));
        FillDataInCell(grdProbeThresholdTable.GetCellRange(startRow + 1, startColumn + 1, startRow + 1, startColumn + 1), Resources.Thresholds, FlexGridStyle.GetBottomBorderStyle(grdProbeThresholdTable));
    }

    /// <summary>
    /// Fills the data in cell.
    /// </summary>
    /// <param name="range">The range.</param>
    /// <param name="data">The data.</param>
    /// <param name="style">The style.</param>
    private static void FillDataInCell(CellRange range, object data, CellStyle style)
    {
        // An image is placed in the cell and a single space is written as data, so the cell is not
        // empty for merging and display.
        if (data is Image)
        {
            range.Image = (Image)data;
            range.Data = (object)" ";
        }
        else if (data != null)
            range.Data = data;

        range.Style = style;
    }

    /// <summary>
    /// Adds the FIP measurement data in result grid.
    /// </summary>
    /// <param name="grdProbeThresholdTable">The GRD probe threshold table.</param>
    /// <param name="setup">The setup.</param>
    /// <param name="zoneDiameter">The zone diameter.</param>
    public static void AddFipMeasurementDataInResultGrid(C1FlexGrid grdProbeThresholdTable, AnalysisSetup setup, Dictionary<string, List<string>> zoneDiameter)
    {
        var noOfRowsRequired = GetNoOfRowsRequired(setup);

        // A null setup or one with no criteria gives 0, and then no rows are added and no
        // diameters are recorded.
        if (noOfRowsRequired > 0)
        {
            var startColumn = 0;
            // The new rows start at the old row count, so each call adds its block below the rows
            // already in the table.
            var oldRow = grdProbeThresholdTable.Rows.Count;
            var columnsPerZone = 4;

            grdProbeThresholdTable.Rows.Count = grdProbeThresholdTable.Rows.Count + noOfRowsRequired;
            var endRow = grdProbeThresholdTable.Rows.Count - 1;

            var zoneNo = 1;
            foreach (var zone in setup.Zones)
            {
                FillFipZoneData(grdProbeThresholdTable, oldRow, endRow, startColumn, zone, zoneDiameter);
                startColumn += columnsPerZone;
                SetFipZoneDiameter(zone, zoneNo, zoneDiameter);
                zoneNo++;
            }
        }
    }

    private static int GetNoOfRowsRequired(AnalysisSetup setup)
    {
        var noOfRowsForScratch = 0;
        var noOfRowsForDefect = 0;

        if (setup != null)
        {
            foreach (var zone in setup.Zones)
            {                
                var scratchcount = zone.ScratchesCriteria.Count;
                if (scratchcount > noOfRowsForScratch)
                {
                    noOfRowsForScratch = scratchcount;
                }

                var defectcount = zone.DefectsCriteria.Count;
                if (defectcount > noOfRowsForDefect)
                {
                    noOfRowsForDefect = defectcount;
                }
            }
        }

        return (noOfRowsForScratch > noOfRowsForDefect) ? noOfRowsForScratch : noOfRowsForDefect;
    }

    /// <summary>
    /// Sets the FIP zone diameter.
    /// </summary>
    /// <param name="zone">The zone.</param>
    /// <param name="zoneNo">The zone no.</param>
    /// <param name="zoneDiameter">The zone diameter.</param>
    private static void SetFipZoneDiameter(Zone zone, int zoneNo, Dictionary<string, List<string>> zoneDiameter)
    {
        var diameter = ProbeFileProcessing.GetDiameterString(zone.InternalDiameter, zone.ExternalDiameter);
        var zoneName = "Zone" + zoneNo.ToString();
        var diameterList = zoneDiameter[zoneName];
        if (!diameterList.Contains(diameter))
        {
            diameterList.Add(diameter);
        }
    }

    /// <summary>
    /// Fills the FIP zone data.
    /// </summary>
    /// <param name="grdProbeThresholdTable">The GRD probe threshold table.</param>
    /// <param name="rowStart">The row start.</param>
    /// <param name="rowEnd">The row end.</param>
    /// <param name="zoneStarColumn">The zone star column.</param>
    /// <param name="fipZone">The FIP zone.</param>
    /// <param name="zoneDiameter">The zone diameter.</param>
    private static void FillFipZoneData(C1FlexGrid grdProbeThresholdTable, int rowStart, int rowEnd, int zoneStarColumn, Zone fipZone, Dictionary<string, List<string>> zoneDiameter)
    {
        FillFipZoneScratches(grdProbeThresholdTable, rowStart, rowEnd, zoneStarColumn, fipZone.ScratchesCriteria, fipZone.IsScratchesAnalysisActive);
        FillFipZoneDefects(grdProbeThresholdTable, rowStart, rowEnd, zoneStarColumn + 2, fipZone.DefectsCriteria, fipZone.IsDefectsAnalysisActive, zoneDiameter);
    }

    /// <summary>
    /// Gets the default FIP zone list.
    /// </summary>
    /// <param name="size">The size.</param>
    /// <returns></returns>
    private static Dictionary<int, ZoneData> GetDefaultFipZoneList(int size)
    {
        var zoneList = new Dictionary<int, ZoneData>();
        for (var i = 0; i < size; i++)
        {
            var zoneData = new ZoneData() { Data = string.Empty, Pass = PassFail.Pass, Count = string.Empty };
            zoneList.Add(i, zoneData);
        }
        return zoneList;
    }

    /// <summary>
    /// Fills the FIP zone defects.
    /// </summary>
    /// <param name="grdProbeThresholdTable">The GRD probe threshold table.</param>
    /// <param name="rowStart">The row start.</param>
    /// <param name="rowEnd">The row end.</param>
    /// <param name="zoneStarColumn">The zone star column.</param>
    /// <param name="resultCollection">The result collection.</param>
    /// <param name="isValidData">if set to <c>true</c> the criteria are shown.</param>
    /// <param name="zoneDiameter">The zone diameter.</param>
    private static void FillFipZoneDefects(C1FlexGrid grdProbeThresholdTable, int rowStart, int rowEnd, int zoneStarColumn, List<Criterion<Defect>> resultCollection, bool isValidData, Dictionary<string, List<string>> zoneDiameter)
    {
        var noOfRowsRequired = rowEnd - rowStart + 1;
        var zoneList = GetDefaultFipZoneList(noOfRowsRequired);
        var currentRow = 0;
        // A single criterion is centred in the block. With 3 rows it goes to row 3 / 2 = 1.
        if (resultCollection.Count == 1)
        {
            currentRow = noOfRowsRequired / 2;
        }
        else
        {
            currentRow = 0;
        }

        foreach (var result in resultCollection)
        {
            var zoneData = zoneList[currentRow];

            // When analysis is inactive, "---" is shown in place of each criterion and count.
            if (isValidData == true)
            {
                zoneData.Data = ProbeFileProcessing.SetCriteriaString(result.MinimumSize, result.MaximumSize);
                // int.MaxValue as the tolerance count means any number is allowed, and the Any
                // text is shown.
                zoneData.Count = (result.ToleranceCount == int.MaxValue) ? Resources.Any : result.ToleranceCount.ToString();
            }
            else
            {
                zoneData.Data = "---";
                zoneData.Count = "---";
            }

            zoneData.Pass = PassFail.Pass;

            // With two criteria, the second goes to the last row of the block, so the pair sits at
            // the top and bottom rows.
            if (resultCollection.Count == 2)
            {
                // With more than two criteria they fill the rows one after another. There must be
                // no more criteria than rows, or the dictionary lookup throws.
                currentRow = noOfRowsRequired - 1;
            }
            else
            {
                currentRow++;
            }
        }
        FillFipZoneScratchAndDefects(grdProbeThresholdTable, rowStart, rowEnd, zoneStarColumn, zoneList);
    }

    /// <summary>
    /// Fills the FIP zone scratch and defects.
    /// </summary>
    /// <param name="grdProbeThresholdTable">The GRD probe threshold table.</param>
    /// <param name="rowStart">The row start.</param>
    /// <param name="rowEnd">The row end.</param>
    /// <param name="zoneStarColumn">The zone star column.</param>
    /// <param name="zoneData">The zone data.</param>
    private static void FillFipZoneScratchAndDefects(C1FlexGrid grdProbeThresholdTable, int rowStart, int rowEnd, int zoneStarColumn, Dictionary<int, ZoneData> zoneData)
    {
        var currentRow = rowStart;
        // Writes the entries in key order, one grid row each, starting at rowStart.
        foreach (var key in zoneData.Keys)
        {
            var currentZone = zoneData[key];
            FillDataInCell(grdProbeThresholdTable.GetCellRange(currentRow, zoneStarColumn, currentRow, zoneStarColumn),
                currentZone.Data, GetCurrentFipZoneCellStyle(rowStart, rowEnd, currentRow, grdProbeThresholdTable, currentZone.Pass));
            FillDataInCell(grdProbeThresholdTable.GetCellRange(currentRow, zoneStarColumn + 1, currentRow, zoneStarColumn + 1), 
                currentZone.Count, GetCurrentFipZoneCellStyle(rowStart, rowEnd, currentRow, grdProbeThresholdTable, currentZone.Pass));
            currentRow++;
        }
    }

    /// <summary>
    /// Get the FIP zone cell style
    /// </summary>
    /// <param name="rowStart">row start</param>
    /// <param name="rowEnd">row end</param>
    /// <param name="currentRow">the current row</param>
    /// <param name="grd">grd element</param>
    /// <param name="pass">pass status</param>
    /// <returns></returns>
    private static CellStyle GetCurrentFipZoneCellStyle(int rowStart, int rowEnd, int currentRow, C1FlexGrid grd, PassFail pass)
    {
        CellStyle cellStyle = FlexGridStyle.GetBottomBorderStyle(grd);

        switch (pass)
        {
            case PassFail.Pass:
            case PassFail.Fail:
                cellStyle = GetCurrentCellStyle(rowStart, rowEnd, currentRow, grd);
                break;

            case PassFail.Unknown:

                // Rows before rowEnd use the style with vertical borders only, so no line is drawn
                // between them. The final row of the block uses the style with a closing bottom
                // border.
                if (currentRow < rowEnd && currentRow >= rowStart)
                {
                    cellStyle = FlexGridStyle.GetTopBorderUnknownStyle(grd);
                }
                else
                {
                    cellStyle = FlexGridStyle.GetBottomBorderUnknownStyle(grd);
                }
                break;
        }

        return cellStyle;
    }

    /// <summary>
    /// Get current cell style
    /// </summary>
    /// <param name="rowStart">Row start</param>
    /// <param name="rowEnd">Row end</param>
    /// <param name="currentRow">Current row</param>
    /// <param name="grd">Grid</param>
    /// <returns></returns>
    private static CellStyle GetCurrentCellStyle(int rowStart, int rowEnd, int currentRow, C1FlexGrid grd)
    {
        CellStyle currentCellStyle;
        if (currentRow < rowEnd && currentRow >= rowStart)
        {
            currentCellStyle = FlexGridStyle.GetTopBorderStyle(grd);
        }
        else
        {
            currentCellStyle = FlexGridStyle.GetBottomBorderStyle(grd);
        }
        return currentCellStyle;
    }

    /// <summary>
    /// Fills the FIP zone scratches.
    /// </summary>
    /// <param name="grdProbeThresholdTable">The GRD probe threshold table.</param>
    /// <param name="rowStart">The row start.</param>
    /// <param name="rowEnd">The row end.</param>
    /// <param name="zoneStarColumn">The zone star column.</param>
    /// <param name="resultCollection">The result collection.</param>
    /// <param name="isValidData">if set to <c>true</c> the criteria are shown.</param>
    private static void FillFipZoneScratches(C1FlexGrid grdProbeThresholdTable, int rowStart, int rowEnd, int zoneStarColumn, List<Criterion<Scratch>> resultCollection, bool isValidData)
    {
        var noOfRowsRequired = rowEnd - rowStart + 1;
        var zoneList = GetDefaultFipZoneList(noOfRowsRequired);
        int currentRow;

        if (resultCollection.Count == 1)
        {
            currentRow = noOfRowsRequired / 2;
        }
        else
        {
            currentRow = 0;
        }

        foreach (var result in resultCollection)
        {
            var zoneData = zoneList[currentRow];

            if (isValidData)
            {
                zoneData.Data = ProbeFileProcessing.SetCriteriaString(result.MinimumSize, result.MaximumSize);
                zoneData.Count = (result.ToleranceCount == int.MaxValue) ? Resources.Any : result.ToleranceCount.ToString();
            }
            else
            {
                zoneData.Data = "---";
                zoneData.Count = "---";
            }

            zoneData.Pass = PassFail.Pass;

            if (resultCollection.Count == 2)
            {
                currentRow = noOfRowsRequired - 1;
            }
            else
            {
                currentRow++;
            }
        }

        FillFipZoneScratchAndDefects(grdProbeThresholdTable, rowStart, rowEnd, zoneStarColumn, zoneList);
    }    
}
