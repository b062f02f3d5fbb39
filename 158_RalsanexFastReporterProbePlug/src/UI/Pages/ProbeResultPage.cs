using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ProbePlug.Classes;
using Ralsanex.FastReporter.ProbePlug.Properties;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos.Optical;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.ProbePlug.UI.Pages
{
    /// <summary>
    /// The result page which shows the test result.
    /// </summary>
    internal sealed class ProbeResultPage : TabPage, ITabPage
    {
        /// <summary>
        /// The show zone status.
        /// </summary>
        private bool showZoneStatus = false;

        /// <summary>
        /// graph row fixed number.
        /// </summary>
        private readonly int grdFixedRow = 4;

        /// <summary>
        /// The zone diameter dictionary
        /// </summary>
        private readonly Dictionary<string, List<string>> zoneDiameter = new Dictionary<string, List<string>>();

        /// <summary>
        /// The start column of the connector pf column
        /// </summary>
        private readonly int columnConnectorPf = 0;

        /// <summary>
        /// The start column of the fiber pf column
        /// </summary>
        private readonly int columnFiberPf = 1;

        /// <summary>
        /// The start column of the identifiers column
        /// </summary>
        private readonly int columnIdentifiers = 2;

        /// <summary>
        /// The start column of the measurement id column
        /// </summary>
        private readonly int measurementidCols = 3;

        /// <summary>
        /// The offset of the columns.
        /// </summary>
        private readonly int columnOffSet = 5;

        /// <summary>
        /// The offset of the columns without zone status.
        /// </summary>
        private readonly int zoneColumnOffSet = 5;

        /// <summary>
        /// The zone column size.
        /// </summary>
        private readonly int columnSize = 5;

        /// <summary>
        /// The No of columns.
        /// </summary>
        private readonly int noOfColumns = 25;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The result grid.
        /// </summary>
        private Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid grdProbeResultTable;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is update required.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is update required; otherwise, <c>false</c>.
        /// </value>
        public bool IsUpdateRequired { get; set; } = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProbeResultPage" /> class.
        /// </summary>
        public ProbeResultPage()
        {
            //Init component
            InitializeComponent();
            this.Name = "TablePage";
            //Add event provision
            IApplicationSetting applicationSetting = ServiceRepository.ApplicationSetting;

            // This subscription keeps the selected rows in step when another view changes the main
            // measurement.
            MainMeasurementManagement.GetInstance().MainMeasurementChanged += ProbeResultPage_MainMeasurementChanged;
            if (applicationSetting != null)
            {
                applicationSetting.TimeFormatChanged += applicationSetting_TimeFormatChanged;
                applicationSetting.ShowTimeDifferenceChanged += applicationSetting_ShowTimeDifferenceChanged;
            }
            // Whole rows are selected, without a focus rectangle or library highlight. The main
            // measurement is marked in the draw handler instead.
            grdProbeResultTable.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            grdProbeResultTable.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            grdProbeResultTable.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;
            grdProbeResultTable.Redraw = true;
            grdProbeResultTable.Focus();
            grdProbeResultTable.MouseDown += grdProbeResultTable_MouseDown;
        }

        /// <summary>
        /// Grids the probe result table mouse down.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
        private void grdProbeResultTable_MouseDown(object sender, MouseEventArgs e)
        {
            var hti = grdProbeResultTable.HitTest(e.X, e.Y);
            // All data rows are cleared first, so only the rows of the clicked measurement end up
            // selected.
            for (int i = grdFixedRow; i < grdProbeResultTable.Rows.Count; i++)
            {
                grdProbeResultTable.Rows[i].Selected = false;
            }

            if (hti.Type != C1.Win.C1FlexGrid.HitTestTypeEnum.ColumnHeader && hti.Row > 0)
            {
                // The handler is detached while this page sets the main measurement itself, so the
                // MainMeasurementChanged raised by that set does not re-enter SelectRow. It is
                // attached again below.
                MainMeasurementManagement.GetInstance().MainMeasurementChanged -= ProbeResultPage_MainMeasurementChanged;

                //Set main measurement
                string selectedMeasurementId = grdProbeResultTable.Rows[hti.Row][measurementidCols].ToString();
                foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
                {
                    string measurementId = $"{measurement.MeasurementWindowInfo.FullFileName.Value}<{measurement.MeasurementWindowInfo.MeasurementId.DisplayValue}>";
                    if (measurementId == selectedMeasurementId)
                    {
                        MainMeasurementManagement.GetInstance().MainMeasurement = measurement;
                        ProbeFileProcessing.UpdateMainMeasurements();

                        grdProbeResultTable.Focus();
                        grdProbeResultTable.Rows[hti.Row].Selected = true;

                        // A measurement spans several rows, so nearby rows with the same hidden id
                        // are selected together. The window reaches three rows above and two rows
                        // below the click, and rows before grdFixedRow are not touched.
                        for (int i = hti.Row - 3; i < hti.Row + 3; i++)
                        {
                            if (i >= grdFixedRow && i < grdProbeResultTable.Rows.Count)
                            {
                                string id = grdProbeResultTable.Rows[i][measurementidCols].ToString();
                                if (measurementId == id)
                                    grdProbeResultTable.Rows[i].Selected = true;
                            }
                        }
                    }
                }

                MainMeasurementManagement.GetInstance().MainMeasurementChanged += ProbeResultPage_MainMeasurementChanged;

            }
            Refresh();
        }

        /// <summary>
        /// Probes the result page main measurement changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MainMeasurementChangedEventArgs" /> instance containing the event data.</param>
        private void ProbeResultPage_MainMeasurementChanged(object sender, MainMeasurementChangedEventArgs e)
        {
            var id = $"{e.MainMeasurement.MeasurementWindowInfo.FullFileName.Value}<{e.MainMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue}>";
            SelectRow(id);
            grdProbeResultTable.Refresh();
        }

        /// <summary>
        /// Selects the row.
        /// </summary>
        /// <param name="measurementId">The measurement identifier.</param>
        private void SelectRow(string measurementId)
        {
            foreach (C1.Win.C1FlexGrid.Row row in grdProbeResultTable.Rows)
            {
                if (row[measurementidCols].ToString() == measurementId)
                {
                    row.Selected = true;
                    var service = ServiceRepository.FastReporterHaService;
                    var tabHandlerService = service.GetService<IResultWindowServices>().SelectedTabPage;
                    // The grid is only moved to the row when this tab is the visible one.
                    if (tabHandlerService.Text == Text)
                        grdProbeResultTable.Select(row.Index, 2, true);
                }
                else
                    row.Selected = false;
            }
        }

        /// <summary>
        /// Gets the tab page id.
        /// </summary>
        /// <value>
        /// The tab page id.
        /// </value>
        public string TabPageId => "ProbeTablePage";

        /// <summary>
        /// Gets the position of the tab page.
        /// </summary>
        /// <value>
        /// The position of the tab page.
        /// </value>
        public int TabPagePosition => 3;

        /// <summary>
        /// Updates the tab page.
        /// </summary>
        /// <param name="measurements">The measurement list.</param>
        public void UpdateTabPage(List<IMeasurement> measurements)
        {
            //Created finding fip result measurement
            InitializeResultGrid();
            // The grid headers are built before painting is frozen, and the rows are filled while
            // it is frozen.
            FreezePainting = true;
            InitializeFipZoneDiameter();
            //Set No of rows.
            grdProbeResultTable.Rows.Count = grdFixedRow;

            // Every update resets the multi-fiber and ferrule flags and refreshes the ribbon check
            // boxes.
            ManageContextMenuAndColumns.IsFip500MultiFiber = false;
            if ((ServiceRepository.FastReporterHaService.GetService<PlugServices>().ViewControllerServices as ViewControllerServices) is var viewControllerServices)
            {
                viewControllerServices?.FipRibbonTab.CheckBoxUpdates();

                ManageContextMenuAndColumns.IsFerruleActive = false;
                viewControllerServices?.FipRibbonTab.FerruleCheckBoxUpdates(false);
            }

            //Append measurement information in the grid
            foreach (IMeasurement measure in MainMeasurementManagement.GetInstance().SelectedMeasurements)
            {
                AddFipMeasurementDataInResultGrid(measure);
            }

            FreezePainting = false;
            grdProbeResultTable.Focus();
            // This is cleared only after all rows are filled, so an update that throws stays
            // pending.
            IsUpdateRequired = false;
        }

        /// <summary>
        /// Initializes the context menu.
        /// </summary>
        private void InitializeContextMenu()
        {
            ContextMenuStrip = ManageContextMenuAndColumns.ContextMenu;
            grdProbeResultTable.MouseEnter -= grdProbeResultTable_MouseEnter;
            grdProbeResultTable.MouseEnter += grdProbeResultTable_MouseEnter;
        }

        /// <summary>
        /// Handles the MouseEnter event of the grdProbeResultTable control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void grdProbeResultTable_MouseEnter(object sender, EventArgs e)
        {
            // The shared context menu is assigned again when it is found empty on mouse entry.
            if (ContextMenuStrip != null && ContextMenuStrip.Items.Count == 0)
                ContextMenuStrip = ManageContextMenuAndColumns.ContextMenu;
        }

        /// <summary>
        /// Handles the ShowTimeDifferenceChanged event of the applicationSettingControl.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ShowTimeDifferenceChangedEventArgs" /> instance containing the event data.</param>
        private void applicationSetting_ShowTimeDifferenceChanged(object sender, ShowTimeDifferenceChangedEventArgs e)
        {
            UpdateTabPageForTime();
        }

        /// <summary>
        /// Handles the TimeFormatChanged event of the applicationSettingControl.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SelectedTimeFormatChangedEventArgs" /> instance containing the event data.</param>
        private void applicationSetting_TimeFormatChanged(object sender, SelectedTimeFormatChangedEventArgs e)
        {
            UpdateTabPageForTime();
        }

        /// <summary>
        /// Grids the probe result table mouse hover cell.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void grdProbeResultTable_MouseHoverCell(object? sender, EventArgs e)
        {
            var hti = grdProbeResultTable.HitTest();

            // Cell labels are shown only over the identifiers column in data rows, where long ids
            // may be cut off.
            if (hti.Column == columnIdentifiers && hti.Row >= grdFixedRow)
            {
                grdProbeResultTable.ShowCellLabels = true;
            }
            else
            {
                grdProbeResultTable.ShowCellLabels = false;
            }
        }

        /// <summary>
        /// Updates the tab page for time.
        /// </summary>
        private void UpdateTabPageForTime()
        {
            grdProbeResultTable.Refresh();
        }

        /// <summary>
        /// Initializes the fip zone diameter.
        /// </summary>
        private void InitializeFipZoneDiameter()
        {
            // The keys must be rebuilt for every update so diameters from earlier selections do
            // not affect the header text. Only Zone1 to Zone4 exist.
            zoneDiameter.Clear();
            var maxZone = 4;
            for (int zoneNo = 1; zoneNo <= maxZone; zoneNo++)
            {
                zoneDiameter.Add($"Zone{zoneNo}", new List<string>());
            }
        }

        /// <summary>
        /// Initializes the result grid.
        /// </summary>
        private void InitializeResultGrid()
        {
            //Create context menu
            InitializeContextMenu();
            //Get col zone offset
            int startColumn = 0;
            showZoneStatus = ProbeFileProcessing.ProbePlugSetting.ShowZoneStatus;
            ProbeFileProcessing.ProbePlugSetting.ShowZoneStatus = showZoneStatus;
            ProbeFileProcessing.ProbePlugSetting.Save();

            grdProbeResultTable.MouseHoverCell -= grdProbeResultTable_MouseHoverCell;
            grdProbeResultTable.MouseHoverCell += grdProbeResultTable_MouseHoverCell;
            grdProbeResultTable.ShowCellLabels = true;

            //Set No of rows.
            grdProbeResultTable.Rows.Count = grdFixedRow;
            //Set No of fixed rows.
            grdProbeResultTable.Rows.Fixed = grdFixedRow;
            // There are four fixed header rows. Row 0 has the caption, row 1 the diameter
            // placeholder, row 2 Scratches, Defects or Status, and row 3 Criteria or Count. With
            // free merging, rows 0 to 2 join equal adjacent captions across a zone's columns.
            grdProbeResultTable.Rows[0].AllowMerging =
            grdProbeResultTable.Rows[1].AllowMerging =
            grdProbeResultTable.Rows[2].AllowMerging = true;
            //Set columns
            grdProbeResultTable.Cols.Count = noOfColumns;
            grdProbeResultTable.Cols.Fixed = 0;
            grdProbeResultTable.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Free;
            //Header data for row:0
            //Create Header data for result page

            CreateFipResultGridColumnHeader(columnConnectorPf, Resources.ConnectorPF);
            grdProbeResultTable.Cols[columnConnectorPf].Width = GetColumnWidthAccordingToCaptionLength(Resources.ConnectorPF, 75);

            CreateFipResultGridColumnHeader(columnFiberPf, Resources.FiberPF);
            grdProbeResultTable.Cols[columnFiberPf].Width = GetColumnWidthAccordingToCaptionLength(Resources.FiberPF, 75);

            CreateFipResultGridColumnHeader(columnIdentifiers, Resources.Identifiers);
            grdProbeResultTable.Cols[columnIdentifiers].Width = GetColumnWidthAccordingToCaptionLength(Resources.Identifiers, 125);

            CreateFipResultGridColumnHeader(measurementidCols, "MeasurementId");
            // The id column has zero width: it only holds the lookup key and is never seen.
            grdProbeResultTable.Cols[measurementidCols].Width = 0;
            startColumn = measurementidCols + 1;

            //Create Zone 1 header
            var zoneNo = 1;
            CreateFipZoneColumnHeader(startColumn, Resources.Zone1, zoneNo);
            // Each zone block covers startColumn to startColumn+4. That is scratch criteria and
            // count, defect criteria and count, and status.
            ManageContextMenuAndColumns.SetZoneColumnInformation(grdProbeResultTable, "A: Core", startColumn, (startColumn + columnOffSet - 1), true);
            startColumn = startColumn + columnOffSet;

            //Create Zone 2 header
            zoneNo = 2;
            CreateFipZoneColumnHeader(startColumn, Resources.Zone2, zoneNo);
            ManageContextMenuAndColumns.SetZoneColumnInformation(grdProbeResultTable, "B: Cladding", startColumn, (startColumn + columnOffSet - 1), true);
            startColumn = startColumn + columnOffSet;

            //Create Zone 3 header
            zoneNo = 3;
            CreateFipZoneColumnHeader(startColumn, Resources.Zone3, zoneNo);
            ManageContextMenuAndColumns.SetZoneColumnInformation(grdProbeResultTable, "C: Adhesive", startColumn, (startColumn + columnOffSet - 1), true);
            startColumn = startColumn + columnOffSet;

            //Create Zone 4 header
            zoneNo = 4;
            CreateFipZoneColumnHeader(startColumn, Resources.Zone4, zoneNo);
            ManageContextMenuAndColumns.SetZoneColumnInformation(grdProbeResultTable, "D: Contact", startColumn, (startColumn + columnOffSet - 1), true);
            startColumn = startColumn + columnOffSet;

            //date time column
            CreateFipResultGridColumnHeader(startColumn, Resources.TestDateTime);
            grdProbeResultTable.Cols[startColumn].DataType = typeof(DateTime);
            // The time column gets 10 pixels more than the caption rule gives.
            grdProbeResultTable.Cols[startColumn].Width = GetColumnWidthAccordingToCaptionLength(Resources.TestDateTime, 95) + 10;
        }

        /// <summary>
        /// Gets the width of the column according to caption length.
        /// </summary>
        /// <param name="columnCaption">The column caption.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Gets the column width</returns>
        private int GetColumnWidthAccordingToCaptionLength(string columnCaption, int defaultValue)
        {
            // The width is the measured caption plus 15 pixels of padding, and never less than the
            // given default. Example: a caption of 90 pixels gives 105 against a default of 75, so
            // 105 is used.
            int columnWidth = TextRenderer.MeasureText(columnCaption, grdProbeResultTable.Font).Width + 15;

            return columnWidth > defaultValue ? columnWidth : defaultValue;
        }

        /// <summary>
        /// Createa the fip result grid column header.
        /// </summary>
        /// <param name="startColumn">The start column.</param>
        /// <param name="headerName">Name of the header.</param>
        private void CreateFipResultGridColumnHeader(int startColumn, string headerName)
        {
            var startRow = 0;
            // Non-zone captions are merged down through all four fixed rows.
            var endRow = grdFixedRow - 1;
            grdProbeResultTable.Cols[startColumn].AllowMerging = true;
            var range = grdProbeResultTable.GetCellRange(startRow, startColumn, endRow, startColumn);
            FillDataInCell(range, headerName, FlexGridStyle.GetBottomBorderStyle(grdProbeResultTable));
        }

        /// <summary>
        /// Createa the fip zone column header.
        /// </summary>
        /// <param name="startColumn">The start column.</param>
        /// <param name="zoneName">Name of the zone.</param>
        /// <param name="zoneNo">The zone no.</param>
        private void CreateFipZoneColumnHeader(int startColumn, string zoneName, int zoneNo)
        {
            var startRow = 0;
            // With columnSize 5 the loop visits start, start+2 and start+4, and sets each column
            // together with the one after it. The status column width set here is replaced later
            // by CreateFipZoneStatusColumnHeader.
            for (int columns = startColumn; columns <= (startColumn + columnSize); columns += 2)
            {
                var criteriaCaptionSize = TextRenderer.MeasureText(Resources.Criteria, Font);
                var countCaptionSize = TextRenderer.MeasureText(Resources.Count, Font);
                // Criteria columns are at least 130 pixels wide and are then scaled by the DPI
                // factor. Count columns are not scaled.
                grdProbeResultTable.Cols[columns].Width = criteriaCaptionSize.Width > 130 ? criteriaCaptionSize.Width + 10 : 130;
                grdProbeResultTable.Cols[columns].Width = Convert.ToInt32(grdProbeResultTable.Cols[columns].Width * DpiSetter.DpiFactor);
                grdProbeResultTable.Cols[columns + 1].Width = countCaptionSize.Width + 10;
            }

            //Create first range
            var range = grdProbeResultTable.GetCellRange(startRow, startColumn, startRow, startColumn + columnSize);
            FillDataInCell(range, zoneName, FlexGridStyle.GetTopBorderStyle(grdProbeResultTable)); //zone1 caption must be appear in first row of header.

            //Create Second Range
            var seconRowRange = grdProbeResultTable.GetCellRange(startRow + 1, startColumn, startRow + 1, startColumn + columnSize);
            FillDataInCell(seconRowRange, "Zone" + zoneNo.ToString(), FlexGridStyle.GetBottomBorderStyle(grdProbeResultTable));

            // Scratches take the first two columns of the zone, defects the next two, and status
            // the fifth.
            CreateFipZoneSubColumnHeader(startColumn, startRow + 2, Resources.Scratches); //Scratches troughs are divided into series

            //create third column of the range
            startColumn += 2;
            CreateFipZoneSubColumnHeader(startColumn, startRow + 2, Resources.Defects);  //Defects are divided into series

            //create fourth column of the range
            startColumn += 2;
            CreateFipZoneStatusColumnHeader(startColumn, startRow + 2, Resources.Status);  //Zone Status
        }

        /// <summary>
        /// Createa the fip zone Status column header.
        /// </summary>
        /// <param name="startColumn">The start column.</param>
        /// <param name="startRow">The start row.</param>
        /// <param name="subHeader">The sub header.</param>
        private void CreateFipZoneStatusColumnHeader(int startColumn, int startRow, string subHeader)
        {
            var subHeaderlen = TextRenderer.MeasureText(subHeader, Font);
            grdProbeResultTable.Cols[startColumn].Width = subHeaderlen.Width + 20;
            grdProbeResultTable.Cols[startColumn].AllowMerging = true;
            // The Status caption is merged across header rows 2 and 3, since it has no Criteria or
            // Count line under it.
            var range = grdProbeResultTable.GetCellRange(startRow, startColumn, startRow + 1, startColumn);
            FillDataInCell(range, subHeader, FlexGridStyle.GetBottomBorderStyle(grdProbeResultTable));
        }

        /// <summary>
        /// Createa the fip zone sub column header.
        /// </summary>
        /// <param name="startColumn">The start column.</param>
        /// <param name="startRow">The start row.</param>
        /// <param name="subHeader">The sub header.</param>
        private void CreateFipZoneSubColumnHeader(int startColumn, int startRow, string subHeader)
        {
            // The sub-caption spans both columns in row 2, with Criteria and Count under it in row
            // 3.
            var range = grdProbeResultTable.GetCellRange(startRow, startColumn, startRow, startColumn + 1);
            FillDataInCell(range, subHeader, FlexGridStyle.GetBottomBorderStyle(grdProbeResultTable));

            var criteriaRange = grdProbeResultTable.GetCellRange(startRow + 1, startColumn, startRow + 1, startColumn);
            FillDataInCell(criteriaRange, Resources.Criteria, FlexGridStyle.GetBottomBorderStyle(grdProbeResultTable));

            var countRange = grdProbeResultTable.GetCellRange(startRow + 1, startColumn + 1, startRow + 1, startColumn + 1);
            FillDataInCell(countRange, Resources.Count, FlexGridStyle.GetBottomBorderStyle(grdProbeResultTable));
        }

        /// <summary>
        /// Adds a fip measurement data in result grid.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        private void AddFipMeasurementDataInResultGrid(IMeasurement measurement)
        {
            if (measurement.MeasurementReaderObject != null)
            {
                var rowsRequired = this.GetNoOfRowsRequired(measurement);
                // A measurement needing zero rows is left out of the grid entirely.
                if (rowsRequired > 0)
                {
                    // The time column is always the last one. With 4 leading columns and 4 zones
                    // of 5 columns each, that is index 24 of 25.
                    var columnIndex = grdProbeResultTable.Cols.Count - 1;
                    // Zone data starts right after the hidden id column, at index 4. Each zone
                    // then takes columnOffSet columns.
                    var startColumn = 4;
                    var rowStart = grdProbeResultTable.Rows.Count;
                    //Add data according to required rows
                    grdProbeResultTable.Rows.Count += rowsRequired;
                    var rowEnd = grdProbeResultTable.Rows.Count - 1;
                    FillMergeDataInRows(rowStart, columnConnectorPf, rowEnd, columnConnectorPf, this.GetPassFailStatusIcon(measurement));
                    FillMergeDataInRows(rowStart, columnFiberPf, rowEnd, columnFiberPf, this.GetPassFailStatusIcon(measurement));
                    var customId = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
                    FillMergeDataInRows(rowStart, columnIdentifiers, rowEnd, columnIdentifiers, customId);
                    //append measurement id.
                    var id = $"{measurement.MeasurementWindowInfo.FullFileName.Value}<{measurement.MeasurementWindowInfo.MeasurementId.DisplayValue}>";
                    // The range assignment writes the id into every row of the block, so a click
                    // on any row of the block resolves to the measurement.
                    FillDataInRows(rowStart, measurementidCols, rowEnd, measurementidCols, id);
                    //Fill Date and Time.
                    var fipMeasurement = measurement.MeasurementReaderObject as CmaxV2Measure;
                    // Any reader object that is not a CmaxV2Measure is cast to the multi-image
                    // type. Another type would throw InvalidCastException here.
                    var measurementDateTime = fipMeasurement != null ? fipMeasurement.DateTime : ((CmaxV2MultiMeasures3Images)(measurement.MeasurementReaderObject)).DateTime;
                    FillDataInRows(rowStart, columnIndex, rowEnd, columnIndex, measurementDateTime);
                    //Fill Measurement Data
                    var zoneNumber = 1;
                    if (measurement.MeasurementReaderObject is CmaxV2MultiMeasures3Images multiMeasureObject)
                    {
                        var fipMFAResults = multiMeasureObject.FiberResults;
                        if (fipMFAResults is not null && fipMFAResults.Count > 0)
                        {
                            // Multi-fiber readers hold results for many fibers.
                            // MpoMeasurementIndex picks the fiber this measurement stands for, and
                            // the cast requires a ProbeMeasurement.
                            var mpoMeasurementIndex = ((ProbeMeasurement)measurement).MpoMeasurementIndex;
                            if (fipMFAResults[mpoMeasurementIndex].MFAnalysisResults is not null)
                            {
                                foreach (FiberZoneAnalysisResult fiberZoneAnalysisResult in fipMFAResults[mpoMeasurementIndex].MFAnalysisResults.FiberZoneAnalysisResults)
                                {
                                    // A null zone result leaves its columns empty. startColumn and
                                    // zoneNumber still advance, so later zones stay under their
                                    // own headers and diameters stay keyed to the real zone number.
                                    if (fiberZoneAnalysisResult is not null)
                                    {
                                        FillFipZoneData(rowStart, rowEnd, startColumn, fiberZoneAnalysisResult.Scratches, fiberZoneAnalysisResult.Defects, fiberZoneAnalysisResult.AnalysisCompleted, fiberZoneAnalysisResult.Pass, fiberZoneAnalysisResult.IsScratchesAnalysisActive, fiberZoneAnalysisResult.IsDefectsAnalysisActive);
                                        SetFipZoneDiameter(fiberZoneAnalysisResult.InternalDiameter, fiberZoneAnalysisResult.ExternalDiameter, zoneNumber);
                                    }
                                    startColumn += zoneColumnOffSet;
                                    zoneNumber++;
                                }
                            }
                        }
                    }
                    else if (measurement.MeasurementReaderObject is CmaxV2Measure singleMeasureObject)
                    {
                        foreach (Zone zone in singleMeasureObject.AnalysisSetup.Zones)
                        {
                            // The same rule applies here: a skipped zone leaves its columns empty
                            // and keeps its diameter key. A zone number above 4 has no key
                            // in zoneDiameter and throws KeyNotFoundException.
                            if (zone is not null && zone.Result is not null)
                            {
                                FillFipZoneData(rowStart, rowEnd, startColumn, zone.ScratchesCriteria, zone.DefectsCriteria, zone.Result.AnalysisCompleted, zone.Result.Pass, zone.IsScratchesAnalysisActive, zone.IsDefectsAnalysisActive);
                                SetFipZoneDiameter(zone.InternalDiameter, zone.ExternalDiameter, zoneNumber);
                            }
                            startColumn += zoneColumnOffSet;
                            zoneNumber++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the no of rows required.
        /// </summary>
        /// <param name="fipMeasure">The fip measurement.</param>
        /// <returns>number of rows required</returns>
        private int GetNoOfRowsRequired(IMeasurement fipMeasure)
        {
            // The block height is the largest number of scratch or defect criteria in any zone.
            // Example: zones with 2 and 3 scratch criteria and 1 defect criterion give 3 rows. If
            // there is no analysis setup, or all zones have no criteria, the result is 0 and the
            // measurement adds no rows at all.
            var scratchesLimit = 0;
            var defectsLimit = 0;
            AnalysisSetup? analysisSetup = fipMeasure.MeasurementReaderObject is CmaxV2Measure ? (fipMeasure.MeasurementReaderObject as CmaxV2Measure)?.AnalysisSetup : (fipMeasure.MeasurementReaderObject as CmaxV2MultiMeasures3Images)?.AnalysisSetup;
            if (analysisSetup is not null)
            {
                foreach (Zone zone in analysisSetup.Zones)
                {
                    if (zone.ScratchesCriteria.Count > scratchesLimit)
                        scratchesLimit = zone.ScratchesCriteria.Count;

                    if (zone.DefectsCriteria.Count > defectsLimit)
                        defectsLimit = zone.DefectsCriteria.Count;
                }
            }

            return scratchesLimit <= defectsLimit ? defectsLimit : scratchesLimit;
        }

        /// <summary>
        /// Sets the fip zone diameter.
        /// </summary>
        /// <param name="internalDiameter">The internal diameter.</param>
        /// <param name="externalDiameter">The external diameter.</param>
        /// <param name="zoneNo">The zone no.</param>
        private void SetFipZoneDiameter(double internalDiameter, double externalDiameter, int zoneNo)
        {
            var value = ProbeFileProcessing.GetDiameterString(internalDiameter, externalDiameter);
            var zoneKey = "Zone" + zoneNo.ToString();
            List<string> diaCollection = zoneDiameter[zoneKey];
            // Each distinct diameter string is kept once per zone, across all listed measurements.
            // The header shows it only while exactly one is present.
            if (!diaCollection.Contains(value))
            {
                diaCollection.Add(value);
            }
        }

        /// <summary>
        /// Fills the fip zone data.
        /// </summary>
        /// <param name="rowStart">The row start.</param>
        /// <param name="rowEnd">The row end.</param>
        /// <param name="zoneStarColumn">The zone star column.</param>
        /// <param name="scratches">The scratches.</param>
        /// <param name="defects">The defects.</param>
        /// <param name="zoneAnalysisCompleted">The zone analysis completed.</param>
        /// <param name="pfStatus">if set to <c>true</c> [pf status].</param>
        /// <param name="isScratchesAnalysisActive">Indicates scratch result is validated.</param>
        /// <param name="isDefectsAnalysisActive">Indicates normal result is validated.</param>
        private void FillFipZoneData(int rowStart, int rowEnd, int zoneStarColumn, List<Criterion<Scratch>> scratches, List<Criterion<Defect>> defects, bool zoneAnalysisCompleted, bool pfStatus, bool isScratchesAnalysisActive, bool isDefectsAnalysisActive)
        {
            FillFipZoneScratches<Scratch>(rowStart, rowEnd, zoneStarColumn, scratches, isScratchesAnalysisActive, zoneAnalysisCompleted);
            FillFipZoneDefects<Defect>(rowStart, rowEnd, zoneStarColumn + 2, defects, isDefectsAnalysisActive, zoneAnalysisCompleted);
            FillZoneStatus(rowStart, rowEnd, zoneStarColumn + 4, zoneAnalysisCompleted, pfStatus, isScratchesAnalysisActive, isDefectsAnalysisActive);
        }

        /// <summary>
        /// Fills the zone status.
        /// </summary>
        /// <param name="rowStart">The row start.</param>
        /// <param name="rowEnd">The row end.</param>
        /// <param name="zoneStarColumn">The zone star column.</param>
        /// <param name="zoneAnalysisCompleted">if set to <c>true</c> [zone analysis completed].</param>
        /// <param name="pfStatus">if set to <c>true</c> [pf status].</param>
        /// <param name="isScratchesAnalysisActive">Indicates scratch result is validated.</param>
        /// <param name="isDefectsAnalysisActive">Indicates normal result is validated.</param>
        private void FillZoneStatus(int rowStart, int rowEnd, int zoneStarColumn, bool zoneAnalysisCompleted, bool pfStatus, bool isScratchesAnalysisActive, bool isDefectsAnalysisActive)
        {
            Image? statusIcon = ProbeFileProcessing.GetPassFailStatusIcon(zoneAnalysisCompleted, isDefectsAnalysisActive, isScratchesAnalysisActive, pfStatus);
            FillMergeDataInRows(rowStart, zoneStarColumn, rowEnd, zoneStarColumn, statusIcon);
        }

        /// <summary>
        /// Fills the fip zone defects.
        /// </summary>
        /// <param name="rowStart">The row start.</param>
        /// <param name="rowEnd">The row end.</param>
        /// <param name="zoneStarColumn">The zone star column.</param>
        /// <param name="resultCollection">The result collection.</param>
        /// <param name="isValidData">if set to <c>true</c> [is valid data].</param>
        /// <param name="isAnalysisCompleted">Indicates zone analysis completed.</param>
        private void FillFipZoneDefects<T>(int rowStart, int rowEnd, int zoneStarColumn, List<Criterion<Defect>> resultCollection, bool isValidData, bool isAnalysisCompleted)
        {
            int totalRows = rowEnd - rowStart + 1;
            var zoneDataCollection = GetDefaultFipZoneList(totalRows);
            //Depends upon the results collection, start the (Data, Count) collection point
            var zoneCount = 0;
            if (resultCollection.Count == 1)
                zoneCount = totalRows / 2;
            foreach (Criterion<Defect> result in resultCollection)
            {
                var zoneData = zoneDataCollection[zoneCount];
                if (isValidData & isAnalysisCompleted)
                {
                    zoneData.Data = ProbeFileProcessing.SetCriteriaString(result.MinimumSize, result.MaximumSize);
                    zoneData.Count = result.Results.Imperfections.Count.ToString();
                    zoneData.Pass = result.Results.Pass ? PassFail.Pass : PassFail.Fail;
                }
                else
                {
                    // Inactive analysis shows "---", while active but incomplete analysis still
                    // shows the size range. The count is "---" either way.
                    zoneData.Data = isValidData == false ? "---" : !isAnalysisCompleted ? ProbeFileProcessing.SetCriteriaString(result.MinimumSize, result.MaximumSize) : zoneData.Data;
                    zoneData.Count = "---";
                }

                if (resultCollection.Count == 2)
                {
                    zoneCount = totalRows - 1;
                }
                else
                {
                    zoneCount++;
                }
            }

            FillFipZoneScratchAndDefects(rowStart, rowEnd, zoneStarColumn, zoneDataCollection);
        }

        /// <summary>
        /// Fills the fip zone scratches.
        /// </summary>
        /// <param name="rowStart">The row start.</param>
        /// <param name="rowEnd">The row end.</param>
        /// <param name="zoneStarColumn">The zone star column.</param>
        /// <param name="resultCollection">The result collection.</param>
        /// <param name="isValidData">if set to <c>true</c> [is valid data].</param>
        /// <param name="isAnalysisCompleted">Indicates zone analysis completed</param>
        private void FillFipZoneScratches<T>(int rowStart, int rowEnd, int zoneStarColumn, List<Criterion<Scratch>> resultCollection, bool isValidData, bool isAnalysisCompleted)
        {
            var totalRows = rowEnd - rowStart + 1;
            var zoneDataCollection = GetDefaultFipZoneList(totalRows);
            //Depends upon the results collection, start the (Data, Count) collection point
            var zoneCount = 0;
            if (resultCollection.Count == 1)
                zoneCount = totalRows / 2;
            foreach (Criterion<Scratch> result in resultCollection)
            {
                var zoneData = zoneDataCollection[zoneCount];
                // The non-short-circuit & evaluates both flags, and both must be true before the
                // real counts and the pass or fail mark are shown.
                if (isValidData & isAnalysisCompleted)
                {
                    zoneData.Data = ProbeFileProcessing.SetCriteriaString(result.MinimumSize, result.MaximumSize);
                    zoneData.Count = result.Results.Imperfections.Count.ToString();
                    zoneData.Pass = result.Results.Pass ? PassFail.Pass : PassFail.Fail;
                }
                else
                {
                    // When analysis for this kind is inactive, the criterion shows "---". When it
                    // is active but the zone analysis did not complete, the size range is still
                    // shown. In both cases the count is "---", and Pass stays Unknown, so the cell
                    // gets no pass or fail colour.
                    zoneData.Data = isValidData == false ? "---" : !isAnalysisCompleted ? ProbeFileProcessing.SetCriteriaString(result.MinimumSize, result.MaximumSize) : zoneData.Data;
                    zoneData.Count = "---";
                }

                if (resultCollection.Count == 2)
                {
                    zoneCount = totalRows - 1;
                }
                else
                {
                    zoneCount++;
                }
            }
            FillFipZoneScratchAndDefects(rowStart, rowEnd, zoneStarColumn, zoneDataCollection);
        }

        /// <summary>
        /// Fills the fip zone scratch and defects.
        /// </summary>
        /// <param name="rowStart">The row start.</param>
        /// <param name="rowEnd">The row end.</param>
        /// <param name="zoneStarColumn">The zone star column.</param>
        /// <param name="zoneData">The zone data.</param>
        private void FillFipZoneScratchAndDefects(int rowStart, int rowEnd, int zoneStarColumn, Dictionary<int, ZoneData> zoneData)
        {
            int currentRow = rowStart;
            foreach (int key in zoneData.Keys)
            {
                ZoneData data = zoneData[key];

                C1.Win.C1FlexGrid.CellRange range = grdProbeResultTable.GetCellRange(currentRow, zoneStarColumn, currentRow, zoneStarColumn);
                // The criteria cell uses only the border style, and the count cell also carries
                // the pass or fail style that the draw handler reads.
                FillDataInCell(range, data.Data, GetCurrentCellStyle(rowStart, rowEnd, currentRow, grdProbeResultTable));
                range = grdProbeResultTable.GetCellRange(currentRow, zoneStarColumn + 1, currentRow, zoneStarColumn + 1);
                FillDataInCell(range, data.Count, GetCurrentFipZoneCellStyle(rowStart, rowEnd, currentRow, grdProbeResultTable, data.Pass));

                currentRow += 1;
            }
        }

        /// <summary>
        /// Gets the default fip zone list.
        /// </summary>
        /// <param name="size">The size.</param>
        /// <returns>returns the zone data list</returns>
        private Dictionary<int, ZoneData> GetDefaultFipZoneList(int size)
        {
            Dictionary<int, ZoneData> zoneData = new Dictionary<int, ZoneData>();
            for (int index = 0; index < size; index++)
            {
                ZoneData data = new ZoneData();
                data.Data = string.Empty;
                data.Pass = PassFail.Unknown;
                data.Count = string.Empty;
                zoneData.Add(index, data);
            }
            return zoneData;
        }

        /// <summary>
        /// Gets the current cell style.
        /// </summary>
        /// <param name="rowStart">The row start.</param>
        /// <param name="rowEnd">The row end.</param>
        /// <param name="currentRow">The current row.</param>
        /// <param name="grd">The GRD.</param>
        /// <returns>returns the cell style</returns>
        private C1.Win.C1FlexGrid.CellStyle GetCurrentCellStyle(int rowStart, int rowEnd, int currentRow, C1.Win.C1FlexGrid.C1FlexGrid grd)
        {
            C1.Win.C1FlexGrid.CellStyle cellStyle = FlexGridStyle.GetBottomBorderStyle(grd);

            // The last row of a block gets the bottom border and the rest get the top-border
            // style, so each measurement reads as one band with a line under it.
            if (currentRow < rowEnd && currentRow >= rowStart)
            {
                cellStyle = FlexGridStyle.GetTopBorderStyle(grd);
            }
            else
            {
                cellStyle = FlexGridStyle.GetBottomBorderStyle(grd);
            }

            return cellStyle;
        }

        /// <summary>
        /// Gets the current FIP zone cell style.
        /// </summary>
        /// <param name="rowStart">The row start.</param>
        /// <param name="rowEnd">The row end.</param>
        /// <param name="currentRow">The current row.</param>
        /// <param name="grd">The GRD.</param>
        /// <param name="pass">The pass.</param>
        /// <returns>Returns the cell style.</returns>
        private C1.Win.C1FlexGrid.CellStyle GetCurrentFipZoneCellStyle(int rowStart, int rowEnd, int currentRow, C1.Win.C1FlexGrid.C1FlexGrid grd, PassFail pass)
        {
            C1.Win.C1FlexGrid.CellStyle cellStyle = FlexGridStyle.GetBottomBorderStyle(grd);
            switch (pass)
            {
                // Unknown means no result was shown, so the cell gets only the border style and no
                // pass or fail icon.
                case PassFail.Unknown:
                    if (currentRow < rowEnd && currentRow >= rowStart)
                    {
                        cellStyle = FlexGridStyle.GetTopBorderStyle(grd);
                    }
                    else
                    {
                        cellStyle = FlexGridStyle.GetBottomBorderStyle(grd);
                    }
                    break;
                case PassFail.Pass:
                    if (currentRow < rowEnd && currentRow >= rowStart)
                    {
                        cellStyle = FlexGridStyle.GetTopRowPassStyle(grd);
                    }
                    else
                    {
                        cellStyle = FlexGridStyle.GetBottomRowPassStyle(grd);
                    }
                    break;
                case PassFail.Fail:
                    if (currentRow < rowEnd && currentRow >= rowStart)
                    {
                        cellStyle = FlexGridStyle.GetTopRowFailStyle(grd);
                    }
                    else
                    {
                        cellStyle = FlexGridStyle.GetBottomRowFailStyle(grd);
                    }
                    break;
                default:
                    break;
            }

            return cellStyle;
        }

        /// <summary>
        /// Gets the pass fail status icon.
        /// </summary>
        /// <param name="fipMeasure">The fip measure.</param>
        /// <returns>returns pass or fail icon</returns>
        private Image? GetPassFailStatusIcon(IMeasurement fipMeasure)
        {
            // The result stays null, so no icon is drawn, when there are no fiber results or the
            // analysis error is not Ok.
            Image? image = null;
            bool isPass = true;
            if (fipMeasure.MeasurementReaderObject is CmaxV2MultiMeasures3Images multiMeasureObject)
            {
                if (multiMeasureObject is not null && multiMeasureObject.FiberResults is not null && multiMeasureObject.FiberResults.Count > 0)
                {
                    var mpoMeasurementIndex = ((ProbeMeasurement)fipMeasure).MpoMeasurementIndex;
                    if (multiMeasureObject.FiberResults[mpoMeasurementIndex].MFAnalysisResults is not null)
                    {
                        foreach (FiberZoneAnalysisResult fiberZoneAnalysisResult in multiMeasureObject.FiberResults[mpoMeasurementIndex].MFAnalysisResults.FiberZoneAnalysisResults)
                        {
                            // Null zone results are skipped. A single failing zone marks the whole
                            // measurement as failed.
                            if (fiberZoneAnalysisResult is not null && !fiberZoneAnalysisResult.Pass)
                            {
                                isPass = false;
                                break;
                            }
                        }
                    }

                    if (isPass)
                    {
                        image = Resources.Success;
                    }
                    else
                    {
                        image = Resources.Fail;
                    }
                }
            }
            else if (fipMeasure.MeasurementReaderObject is CmaxV2Measure singleMeasureObject)
            {
                if (singleMeasureObject.AnalysisSetup is not null && singleMeasureObject.AnalysisSetup.Result is not null)
                {
                    if (singleMeasureObject.AnalysisSetup.Result.AnalysisError == AnalysisError.NoError)
                    {
                        List<Zone> zones = singleMeasureObject.AnalysisSetup.Zones;
                        foreach (Zone zone in zones)
                        {
                            // Every zone is checked here with no null check, so a zone without a
                            // Result throws NullReferenceException.
                            if (!zone.Result.Pass)
                            {
                                isPass = false;
                                break;
                            }
                        }

                        if (isPass)
                        {
                            image = Resources.Success;
                        }
                        else
                        {
                            image = Resources.Fail;
                        }
                    }
                }
            }
            return image;
        }

        /// <summary>
        /// Fills the merge data in rows.
        /// </summary>
        /// <param name="rowStart">The row start.</param>
        /// <param name="column1">The column1.</param>
        /// <param name="rowEnd">The row end.</param>
        /// <param name="column2">The column2.</param>
        /// <param name="data">The data.</param>
        private void FillMergeDataInRows(int rowStart, int column1, int rowEnd, int column2, object? data)
        {
            for (int row = rowStart; row <= rowEnd; row++)
            {
                // Only the middle of a measurement's block gets the value. The other rows get
                // null, which leaves their data as it is and only applies the border style. For an
                // odd row count there is one middle row. Example: rows 4..8 give totalRow 4, so
                // only row 6 is filled. For an even row count both centre rows are filled.
                // Example: rows 4..7 give totalRow 3, so halfIndexRow is 5 and rows 5 and 6 are
                // filled.
                var totalRow = (rowEnd - rowStart);
                var halfIndexRow = -1;
                var startingRowToMerge = -1;

                if (totalRow % 2 == 0)
                {
                    halfIndexRow = rowStart + (totalRow / 2);
                    startingRowToMerge = halfIndexRow;
                }
                else
                {
                    halfIndexRow = rowStart + (totalRow / 2);
                    startingRowToMerge = halfIndexRow + 1;
                }

                var range = grdProbeResultTable.GetCellRange(row, column1, row, column2);

                if (row == halfIndexRow || row == startingRowToMerge)
                {
                    // GetCurrentCellStyle is given row as its start, so the last row of the block
                    // gets the bottom border and every other row gets the top-border style.
                    FillDataInCell(range, data, GetCurrentCellStyle(row, rowEnd, row, grdProbeResultTable));
                }
                else
                {
                    FillDataInCell(range, null, GetCurrentCellStyle(row, rowEnd, row, grdProbeResultTable));
                }
            }
        }

        /// <summary>
        /// Fills the data in rows.
        /// </summary>
        /// <param name="rowStart">The row start.</param>
        /// <param name="column1">The column1.</param>
        /// <param name="rowEnd">The row end.</param>
        /// <param name="column2">The column2.</param>
        /// <param name="data">The data.</param>
        private void FillDataInRows(int rowStart, int column1, int rowEnd, int column2, object data)
        {
            var range = grdProbeResultTable.GetCellRange(rowStart, column1, rowEnd, column2);
            FillDataInCell(range, data, FlexGridStyle.GetBottomBorderStyle(grdProbeResultTable));
        }

        /// <summary>
        /// Fills the merge data in rows.
        /// </summary>
        /// <param name="rowStart">The row start.</param>
        /// <param name="column1">The column1.</param>
        /// <param name="rowEnd">The row end.</param>
        /// <param name="column2">The column2.</param>
        /// <param name="data">The data.</param>
        private void FillMergeDataInRows(int rowStart, int column1, int rowEnd, int column2, List<object> data)
        {
            var collectionIndex = 0;
            for (int row = rowStart; row <= rowEnd; row++)
            {
                C1.Win.C1FlexGrid.CellRange range = grdProbeResultTable.GetCellRange(row, column1, row, column2);

                // Values go into the rows from the top. Rows past the end of the list get an empty
                // string.
                if (collectionIndex < data.Count)
                {
                    FillDataInCell(range, data[collectionIndex], FlexGridStyle.GetBottomBorderStyle(grdProbeResultTable));
                }
                else
                {
                    FillDataInCell(range, string.Empty, GetCurrentCellStyle(row, rowEnd, row, grdProbeResultTable));
                }

                collectionIndex++;
            }
        }

        /// <summary>
        /// Get the custom ids from fip measurement
        /// </summary>
        /// <param name="fipMeasure">Instance of fip measurement</param>
        /// <returns>Custom id string</returns>
        private string GetCustomIds(CmaxV2Measure fipMeasure)
        {
            var fipCustomId = string.Empty;
            List<string> customIdCollection = new();
            if (fipMeasure.CableInformation.Id != string.Empty && !customIdCollection.Contains(fipMeasure.CableInformation.Id))
            {
                customIdCollection.Add(fipMeasure.CableInformation.Id);
            }

            if (fipMeasure.FiberInformation.Id != string.Empty && !customIdCollection.Contains(fipMeasure.FiberInformation.Id))
            {
                customIdCollection.Add(fipMeasure.FiberInformation.Id);
            }

            if (fipMeasure.FiberInformation.LocationA != string.Empty && !customIdCollection.Contains(fipMeasure.FiberInformation.LocationA))
            {
                customIdCollection.Add(fipMeasure.FiberInformation.LocationA);
            }

            if (fipMeasure.ConnectorId != string.Empty && !customIdCollection.Contains(fipMeasure.ConnectorId))
            {
                customIdCollection.Add(fipMeasure.ConnectorId);
            }

            foreach (string customId in customIdCollection)
            {
                fipCustomId = fipCustomId + "; " + customId;
            }

            return fipCustomId.Trim(";".ToCharArray());
        }

        /// <summary>
        /// Fills the data in cell.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <param name="data">The data.</param>
        /// <param name="style">The style.</param>
        private void FillDataInCell(C1.Win.C1FlexGrid.CellRange range, object? data, C1.Win.C1FlexGrid.CellStyle style)
        {
            switch (data)
            {
                case Image image:
                    range.Image = image;
                    // An image cell still gets a non-empty placeholder as its data. Null data
                    // leaves the existing contents as they are, and the style is applied in every
                    // case.
                    range.Data = " ";
                    break;
                case not null:
                    range.Data = data;
                    break;
            }

            range.Style = style;
        }

        /// <summary>
        /// Handles the OwnerDrawCell event of the grdProbeResultTable control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="C1.Win.C1FlexGrid.OwnerDrawCellEventArgs"  /> instance containing the event data.</param>
        private void grdProbeResultTable_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            //For fip there can be maximum two different diameter
            if (e.Text.Contains("Zone") && zoneDiameter.ContainsKey(e.Text))
            {
                if (zoneDiameter[e.Text].Count > 0)
                {
                    e.Text = (zoneDiameter[e.Text].Count > 1) ? string.Empty : zoneDiameter[e.Text][0];
                }
                else
                {
                    e.Text = string.Empty;
                }
            }
            //Assign fail image
            C1.Win.C1FlexGrid.CellStyle cellStyle = grdProbeResultTable.GetCellStyle(e.Row, e.Col);

            if (cellStyle is not null)
            {
                // The style name is the only marker of a failed count cell. The icon is skipped
                // when the cell carries the selection back colour, so a selected row shows no fail
                // icon.
                if (cellStyle.Name == FlexGridStyle.GetBottomRowFailStyle(grdProbeResultTable).Name || cellStyle.Name == FlexGridStyle.GetTopRowFailStyle(grdProbeResultTable).Name)
                {
                    if (e.Style.BackColor != grdProbeResultTable.Styles.Highlight.BackColor) //Selection style
                    {
                        e.Image = Resources.FailImage;
                    }
                }
            }

            //Assign pass image
            C1.Win.C1FlexGrid.CellStyle? cellPassStyle = grdProbeResultTable.GetCellStyle(e.Row, e.Col);

            // Same rule as the fail icon, keyed on the pass style names. It runs after the fail
            // check, so a cell matching both sets ends up with the pass icon.
            if (cellStyle is not null)
            {
                if (cellPassStyle.Name == FlexGridStyle.GetBottomRowPassStyle(grdProbeResultTable).Name || cellStyle.Name == FlexGridStyle.GetTopRowPassStyle(grdProbeResultTable).Name)
                {
                    if (e.Style.BackColor != grdProbeResultTable.Styles.Highlight.BackColor) //Selection style
                    {
                        e.Image = Resources.PassImage;
                    }
                }
            }

            // The identifiers cell of the main measurement is painted light blue. Every row of its
            // block shares the hidden id, so the whole block gets the colour.
            if (e.Col == columnIdentifiers)
            {
                string selectedMeasurementId = string.Empty;
                if (MainMeasurementManagement.GetInstance().MainMeasurement is not null)
                {
                    selectedMeasurementId = $"{MainMeasurementManagement.GetInstance().MainMeasurement.MeasurementWindowInfo.FullFileName.Value}<{MainMeasurementManagement.GetInstance().MainMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue}>";
                }
                // Rows whose id does not match, including header rows, are drawn without the fill.
                if (grdProbeResultTable.Rows[e.Row][measurementidCols].ToString() == selectedMeasurementId)
                {
                    e.Graphics.FillRectangle(Brushes.LightBlue, e.Bounds);
                }
            }

            // Time cells keep the raw DateTime and are formatted only when drawn. That is why a
            // change of time format or time-difference setting needs just a Refresh and not a
            // rebuild of the rows.
            if (grdProbeResultTable[e.Row, e.Col] is DateTime)
            {
                DateTime dateValue = (DateTime)grdProbeResultTable[e.Row, e.Col];
                e.Text = GetMeasureMentDateTime(dateValue);
            }
        }

        /// <summary>
        /// Gets the measure ment date time.
        /// </summary>
        /// <param name="fipMeasureTime">The fip measure time.</param>
        /// <returns></returns>
        internal string GetMeasureMentDateTime(DateTime fipMeasureTime)
        {
            string date = string.Empty;
            IApplicationSetting applicationSetting = ServiceRepository.ApplicationSetting;
            date = Utilities.GetTime(fipMeasureTime, applicationSetting.ShowTimeDifference, applicationSetting.TimeFormat);
            return date;
        }

        #region Flash Screen Code

        [DllImport("User32", EntryPoint = "SendMessage")]
        private static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// Get and Set the Property of BeginPaint and EndPaint methods.
        /// </summary>
        private bool FreezePainting
        {
            get { return paintFrozen > 0; }
            set
            {
                // A freeze is only started when the window handle exists and the page is visible.
                // Otherwise the counter stays at 0, and the release below returns at once.
                if (value && IsHandleCreated && Visible)
                {
                    // This is a nesting counter. Only the first freeze sends WM_SETREDRAW with 0,
                    // and only the last release sends 1 and repaints. Every true must be paired
                    // with a false.
                    if (paintFrozen++ == 0)
                    {
                        // Begin Paint
                        SendMessage(Handle, WM_SETREDRAW, 0, 0);
                    }
                }

                if (!value)
                {
                    if (paintFrozen == 0)
                    {
                        return;
                    }

                    if (--paintFrozen == 0)
                    {
                        // End Paint
                        SendMessage(Handle, WM_SETREDRAW, 1, 0);
                        // Drawing was suppressed while frozen, so the page and its children are
                        // invalidated to show the changes made during the freeze.
                        Invalidate(true);
                    }
                }
            }
        }

        private int paintFrozen;

        private const int WM_SETREDRAW = 0x000B;

        #endregion Flash Screen Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                MainMeasurementManagement.GetInstance().MainMeasurementChanged -= ProbeResultPage_MainMeasurementChanged;
                IApplicationSetting applicationSetting = ServiceRepository.ApplicationSetting;
                if (applicationSetting != null)
                {
                    applicationSetting.TimeFormatChanged -= applicationSetting_TimeFormatChanged;
                    applicationSetting.ShowTimeDifferenceChanged -= applicationSetting_ShowTimeDifferenceChanged;
                }
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            //
            // this
            //
            this.Text = Resources.ResultPageName;

            //
            // grdProbeResultTable
            //
            this.grdProbeResultTable = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
            this.grdProbeResultTable.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdProbeResultTable.AllowEditing = false;
            this.grdProbeResultTable.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.grdProbeResultTable.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.grdProbeResultTable.Dock = DockStyle.Fill;
            this.grdProbeResultTable.Cursor = Cursors.Default;
            this.grdProbeResultTable.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.grdProbeResultTable.EditOptions = C1.Win.C1FlexGrid.EditFlags.None;
            this.grdProbeResultTable.ExtendLastCol = true;
            this.grdProbeResultTable.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.grdProbeResultTable.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.grdProbeResultTable.Styles.Fixed.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.grdProbeResultTable.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;
            this.grdProbeResultTable.Location = new Point(3, 3);
            this.grdProbeResultTable.Name = "grdProbeResultTable";
            this.grdProbeResultTable.Rows.DefaultSize = 20;
            this.grdProbeResultTable.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.grdProbeResultTable.Size = new Size(935 - 21, 283);
            this.grdProbeResultTable.OwnerDrawCell += this.grdProbeResultTable_OwnerDrawCell;
            this.grdProbeResultTable.TabIndex = 0;
            this.Controls.Add(this.grdProbeResultTable);
        }

        #endregion Component Designer generated code
    }
}
