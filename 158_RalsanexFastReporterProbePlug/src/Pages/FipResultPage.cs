/*
 * Shows the inspection results of a single FIP measurement in a C1FlexGrid table on a WinForms tab
 * page, with one block of rows per fiber and one group of columns per zone. UpdateTabPage rebuilds
 * the table with painting frozen: it sizes the columns, writes the four header rows, fills each
 * fiber block, and stores the diagnostic text for the tooltip. The column layout is five fixed
 * columns followed by 5 columns for each area-criteria zone or 7 for each count-criteria zone, and
 * GetNoOfColumnsRequired, CreateTableColumnHeaders, FillZoneDetails and FillFip500ZoneData must
 * all step through it the same way. The selected fiber is shared with other views through the
 * FiberSelectionSynchronizer singleton: a click writes it, a change reselects the matching rows,
 * and owner drawing highlights its fiber number cell. Owner drawing also replaces each "Zone n"
 * header label with that zone's diameter range and draws pass or fail images on verdict-styled
 * cells.
 */
using C1.Win.C1FlexGrid;
using Com.Dorlerex.Models.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Probe;
using Ralsanex.FastReporter.Probe.Classes;
using Ralsanex.FastReporter.Probe.FIP500;
using Ralsanex.FastReporter.ProbePlug.Classes;
using Ralsanex.FastReporter.ProbePlug.UI.Pages;
using Ralsanex.FastReporter.ProbePlug.Properties;

namespace Ralsanex.FastReporter.ProbePlug.Pages
{
    /// <summary>
    /// Tab page that owns the result grid and implements ITabPage so the host can identify it,
    /// place it and refresh it.
    /// </summary>
    internal sealed class FipResultPage : TabPage, ITabPage
    {
        #region Constructor
        /// <summary>
        /// Builds the grid, sets row-wise selection, and subscribes to the shared fiber selection
        /// for as long as the page lives.
        /// </summary>
        public FipResultPage()
        {
            // InitializeComponent creates grdProbeResultTable, so it must run before
            // InitializeResultGrid and before any grid settings below.
            InitializeComponent();
            InitializeResultGrid();
            this.Name = "TablePage";

            // Row selection with no focus rectangle and no highlight, because the selected fiber
            // is marked by Row.Selected and by the light blue cell painted in
            // grdProbeResultTable_OwnerDrawCell.
            this.grdProbeResultTable.SelectionMode = SelectionModeEnum.Row;
            grdProbeResultTable.FocusRect = FocusRectEnum.None;
            grdProbeResultTable.HighLight = HighLightEnum.Never;
            grdProbeResultTable.Redraw = true;
            this.grdProbeResultTable.Focus();
            // MouseDown is wired here; MouseMove, MouseLeave and OwnerDrawCell are wired in
            // InitializeComponent, and MouseEnter in InitializeContextMenu.
            grdProbeResultTable.MouseDown += grdProbeResultTable_MouseDown;

            // The singleton holds a reference to this page until Dispose removes the handler
            // again.
            FiberSelectionSynchronizer.Instance.SelectedFiberNumberChanged += this.OnSelectedFiberNumberChanged;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Starts true, is cleared at the end of UpdateTabPage, and is set again by
        /// OnSelectedFiberNumberChanged when the fiber changes while another tab is selected.
        /// </summary>
        public bool IsUpdateRequired { get; set; } = true;
        /// <summary>
        /// Id that uniquely identifies the tabpage
        /// </summary>
        public string TabPageId
        {
            get { return "ProbeTablePage"; }
        }

        /// <summary>
        /// Possible ways the control position is set
        /// //0 - Ignore
        ///   1 - Insert in Alphabetical Order based off ChildControlId
        ///   2 - ShowFirstOnOpenWindow  
        ///   3 - ShowLastOnOpenWindow   
        ///   4 - InsertAfterRunColumn
        ///   5 - InsertBeforeRunColumn
        /// </summary>
        public int TabPagePosition { get { return 3; } }

        #endregion

        #region Private Variables
        /// <summary>
        /// The tooltip appears 10 px right of and 5 px below the pointer.
        /// </summary>
        private readonly Point offsetForTooltip = new Point(10, 5);
        private readonly ToolTip tooltip = new ToolTip();
        /// <summary>
        /// Size of the diagnostic icon; GrdProbeResultTable_MouseMove uses it to build the hit box
        /// that shows the tooltip.
        /// </summary>
        private readonly int imageWidth = 16;
        private readonly int imageHeight = 16;
        /// <summary>
        /// Keys "Zone1" to "Zone4", each holding the distinct "internal -&gt; external" diameter
        /// strings gathered for that zone during the last update.
        /// </summary>
        private readonly Dictionary<string, List<string>> zoneDiameter = new Dictionary<string, List<string>>();
        /// <summary>
        /// Diagnostic text of the last single measurement shown; it is the tooltip text over the
        /// diagnostics icon.
        /// </summary>
        private string diagnostic = string.Empty;
       /// <summary>
       /// Used only to send WM_SETREDRAW from the FreezePainting setter.
       /// </summary>
       [DllImport("User32", EntryPoint = "SendMessage")]
        private static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
        /// <summary>
        /// Nesting count for FreezePainting; redraw is off while it is above zero.
        /// </summary>
        private int paintFrozen;
        /// <summary>
        /// Location where the tooltip was last shown; X is set back to 0 on hide so the next hover
        /// passes IsShowToolTip.
        /// </summary>
        private Point mousePositionForElementTooltip;
        private IContainer components;
        private ExtendedGrid grdProbeResultTable;
        #endregion
        #region Private Constants
        /// <summary>
        /// Rows 0 to 3 are the header rows, so fiber data starts at row 4.
        /// </summary>
        private const int GRD_FIXED_ROW = 4;
        private const int WM_SETREDRAW = 0x000B;
        /// <summary>
        /// Column indexes of the fixed columns; column 4 holds the file name and measurement id and
        /// is hidden with width 0.
        /// </summary>
        private const int DIAGNOSTICS = 0;
        private const int COLUMN_CONNECTOR_PF = 1;
        private const int COLUMN_FIBER_PF = 2;
        private const int COLUMN_FIBER_NUMBER = 3;
        private const int MEASUREMENT_ID_COLS = 4;
        /// <summary>
        /// First zone column, right after the five fixed columns.
        /// </summary>
        private const int FIXED_COLUMNS = 5;
        /// <summary>
        /// Column width of one zone group: 7 for count-criteria zones and 5 for area-criteria
        /// zones.
        /// </summary>
        private const int COLUMN_OFF_SET = 7;
        private const int SURFACE_COLUMN_OFF_SET = 5;
        #endregion

        #region Public Methods

        /// <summary>
        /// Rebuilds the whole table from the list, but only draws measurement data when the list
        /// holds exactly one measurement.
        /// </summary>
        public void UpdateTabPage(List<ContractLayer.IMeasurement> measurements)
        {
            // Freezing inside try/finally makes sure redraw is switched back on even if building
            // the table throws.
            FreezePainting = true;
            try
            {
            // Diameter lists are cleared here and refilled by FillZoneDetails for every fiber of
            // the new measurement.
            this.InitializeFipZoneDiameter();

            // Clear grid
            this.grdProbeResultTable.Rows.Count = GRD_FIXED_ROW;

            // True only if every measurement's reader object is an OpticalMeasurement wrapping a
            // FipMeasurement whose test setup has ferrule analysis active; for an empty list All
            // returns true.
            bool isFerruleActive = measurements.Select(measurement => measurement.MeasurementReaderObject as Com.Dorlerex.Models.Core.OpticalMeasurement).
                Select(dorlerexOpticalMeasurement => dorlerexOpticalMeasurement?.Measurement as Com.Dorlerex.Models.Fip.FipMeasurement).
                All(mes => mes.TestConfiguration?.TestSetup?.IsFerruleAnalysisActive == true);

            // Published on the shared ManageContextMenuAndColumns class so the context menu and
            // column handling use the same flag.
            ManageContextMenuAndColumns.IsFerruleActive = isFerruleActive;

            // With zero or several measurements only the header rows remain; the previous columns,
            // headers and diagnostic text are left as they were.
            if (measurements.Count == 1)
            {
                // Resetting the count to 0 first removes the previous layout before the grid is
                // sized for the new zone list.
                this.grdProbeResultTable.Cols.Count = 0;
                this.grdProbeResultTable.Cols.Count = GetNoOfColumnsRequired(measurements[0]);
                // Headers are built before any data because they also set the column widths and
                // the zone column ranges.
                this.CreateTableColumnHeaders(((BaseFipMeasurement)measurements[0]).ZoneThresholds, isFerruleActive);
                bool isDiagnostic = ProbeFileProcessing.IsDisplayDiagnostic(measurements[0]);
                this.AddFipMeasurementDataInResultGrid(measurements[0], isDiagnostic);
                this.diagnostic = ProbeFileProcessing.GetDiagnostics(measurements[0]);
            }

            }
            finally
            {
                // Re-enables redraw and invalidates the page once the nesting count returns to
                // zero.
                FreezePainting = false;
            }
            // IsUpdateRequired is cleared only after a completed rebuild; SelectRow then reselects
            // the rows of the shared fiber number.
            this.grdProbeResultTable.Focus();
            IsUpdateRequired = false;
            this.SelectRow();
        }

        /// <summary>
        /// Counts 5 columns for each area-criteria zone and 7 for each other zone, plus the fixed
        /// columns; for example one area zone and two count zones give 5 + 5 + 7 + 7 = 24.
        /// </summary>
        private static int GetNoOfColumnsRequired(ContractLayer.IMeasurement measurement)
        {
            var numberOfZoneColumns = 0;

            foreach (var fipThreshold in ((BaseFipMeasurement)measurement).ZoneThresholds)
            {
                if (fipThreshold.IsAreaActive)
                {
                    numberOfZoneColumns = numberOfZoneColumns + 5;
                }
                else
                {
                    numberOfZoneColumns = numberOfZoneColumns + 7;
                }
            }

            return FIXED_COLUMNS + numberOfZoneColumns;
        }

        /// <summary>
        /// The page shows the shared context menu; the MouseEnter handler reassigns it whenever the
        /// current menu has no items.
        /// </summary>
        private void InitializeContextMenu()
        {
            this.ContextMenuStrip = ManageContextMenuAndColumns.ContextMenu;
            this.grdProbeResultTable.MouseEnter += grdProbeResultTable_MouseEnter;
        }

        /// <summary>
        /// Makes the clicked row's fiber the shared selected fiber and selects the rows of that
        /// fiber's block near the click.
        /// </summary>
        private void grdProbeResultTable_MouseDown(object sender, MouseEventArgs e)
        {
            HitTestInfo ht = this.grdProbeResultTable.HitTest(e.X, e.Y); // e is the MouseEventArgs from the Grid MouseDown event
            // Clears selection on every data row first, so only the new fiber's rows stay
            // selected.
            for (int j = GRD_FIXED_ROW; j < this.grdProbeResultTable.Rows.Count; j++)
            {
                grdProbeResultTable.Rows[j].Selected = false;
            }
            // Clicks on the column header or on row 0 only clear the selection and repaint.
            if (ht.Type != HitTestTypeEnum.ColumnHeader && ht.Row > 0)
            {
                // Every row of a fiber block holds the fiber number, because
                // AddFipMeasurementDataInResultGrid fills the whole block range with it.
                var FiberNumberSync = Convert.ToInt32(grdProbeResultTable.Rows[ht.Row][COLUMN_FIBER_NUMBER]);
                // The handler is detached while the number is written, so that if the setter
                // raises SelectedFiberNumberChanged, this page does not react to its own change.
                FiberSelectionSynchronizer.Instance.SelectedFiberNumberChanged -= this.OnSelectedFiberNumberChanged;
                FiberSelectionSynchronizer.Instance.SelectedFiberNumber = FiberNumberSync;
                this.grdProbeResultTable.Focus();
                grdProbeResultTable.Rows[ht.Row].Selected = true;
                // Only a window from three rows above to two rows below the click is scanned for
                // matching fiber numbers, from the first data row on.
                for (int j = (ht.Row - 3); j < (ht.Row + 3); j++)
                {
                    // Skips header rows and rows past the end; for a click on row 5 the window is
                    // rows 2 to 7, and rows 2 and 3 are skipped.
                    if (j >= GRD_FIXED_ROW && j < this.grdProbeResultTable.Rows.Count)
                    {
                        var fiber = Convert.ToInt32(grdProbeResultTable.Rows[j][COLUMN_FIBER_NUMBER]);
                        // Rows with the same fiber number belong to the same fiber block, so the
                        // block is selected as a whole within the window.
                        if (FiberNumberSync == fiber)
                        {
                            grdProbeResultTable.Rows[j].Selected = true;
                        }
                    }
                }
                // Re-attaches the handler so later changes made by other views still reach this
                // page.
                FiberSelectionSynchronizer.Instance.SelectedFiberNumberChanged += this.OnSelectedFiberNumberChanged;
            }
            // Repaints so the owner-drawn light blue highlight moves to the new fiber.
            this.Refresh();
        }

        /// <summary>
        /// Shows the diagnostic text as a tooltip only while the pointer is over the icon in the
        /// diagnostics column of a data row.
        /// </summary>
        private void GrdProbeResultTable_MouseMove(object sender, MouseEventArgs e)
        {
            // Also raises the page's own MouseMove, with the grid's coordinates.
            base.OnMouseMove(e);
            try
            {
                HitTestInfo info = this.grdProbeResultTable.HitTest(e.X, e.Y);
                if (info.Column == DIAGNOSTICS && info.Row >= GRD_FIXED_ROW)
                {
                    // In the diagnostics column only the middle row or rows of a fiber block get
                    // data, so the other rows fall through and hide the tooltip.
                    if (grdProbeResultTable.GetData(info.Row, info.Column) != null)
                    {
                        Rectangle cellRect = this.grdProbeResultTable.GetCellRect(info.Row, info.Column);
                        // The hit box assumes a 16 x 16 icon centred in the cell; with a cell 35
                        // px wide starting at 0, x is 9 and xWidth is 25, and with a row 20 px
                        // high y runs from Top + 2 to Top + 18.
                        int x = (cellRect.Right - imageWidth) / 2;
                        int xWidth = x + imageWidth;
                        int y = cellRect.Top + ((cellRect.Height / 2) - (imageHeight / 2));
                        int yHeight = y + imageHeight;

                        Point location = e.Location;
                        location.Offset(offsetForTooltip);
                        if (e.X >= x && e.X <= xWidth && e.Y >= y && e.Y <= yHeight)
                        {
                            // Shows the tooltip again only after the pointer has moved 5 px or
                            // more from where it was last shown, so small movements do not
                            // redisplay it.
                            if (IsShowToolTip(location))
                            {
                                tooltip.Active = true;
                                // With no diagnostic text the tooltip is activated but nothing is
                                // shown.
                                if (!String.IsNullOrEmpty(this.diagnostic))
                                {
                                    mousePositionForElementTooltip = location;
                                    tooltip.Show(this.diagnostic, this, location);
                                }
                            }
                        }
                        else
                        {
                            this.HideTooltip();
                        }
                    }
                    else
                    {
                        this.HideTooltip();
                    }
                }
                else
                {
                    this.HideTooltip();
                }
            }
            catch (Exception ex)
            {
                // Any error while hit testing or showing the tooltip is reported in a message box
                // instead of leaving the handler.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Hides the tooltip and clears the stored X, so the next hover over the icon shows it
        /// again.
        /// </summary>
        private void GrdProbeResultTable_MouseLeave(object sender, EventArgs e)
        {
            base.OnMouseLeave(e);
            this.mousePositionForElementTooltip.X = 0;
            tooltip.Hide(this);
        }

        /// <summary>
        /// True when the new point differs from the stored one by 5 px or more on either axis;
        /// stored (50, 30) and new (53, 32) gives false, and new (56, 30) gives true because 50 + 5
        /// &lt;= 56.
        /// </summary>
        private bool IsShowToolTip(Point location)
        {
            return this.mousePositionForElementTooltip.X - 5 >= location.X ||
                   this.mousePositionForElementTooltip.X + 5 <= location.X ||
                   this.mousePositionForElementTooltip.Y - 5 >= location.Y ||
                   this.mousePositionForElementTooltip.Y + 5 <= location.Y;
        }

        /// <summary>
        /// Clearing X makes the next IsShowToolTip true, since the offset pointer position is at
        /// least 10 px to the right.
        /// </summary>
        private void HideTooltip()
        {
            this.mousePositionForElementTooltip.X = 0;
            tooltip.Hide(this);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Puts the shared menu back on the page when the current menu has no items.
        /// </summary>
        private void grdProbeResultTable_MouseEnter(object sender, EventArgs e)
        {
            var contextMenuStrip = this.ContextMenuStrip;
            if (contextMenuStrip != null)
            {
                var toolStripItemCollection = contextMenuStrip.Items;
                if (toolStripItemCollection != null && toolStripItemCollection.Count == 0)
                {
                    // If context menu is hidden due to location of tab page
                    this.ContextMenuStrip = ManageContextMenuAndColumns.ContextMenu;
                }
            }
        }

        /// <summary>
        /// Creates empty lists under exactly the keys "Zone1" to "Zone4"; SetFip500ZoneDiameter and
        /// the owner-draw lookup use only these keys.
        /// </summary>
        private void InitializeFipZoneDiameter()
        {
            zoneDiameter.Clear();
            for (var counter = 1; counter <= 4; counter++)
            {
                zoneDiameter.Add($"Zone{counter}", new List<string>());
            }
        }

        /// <summary>
        /// Sets up four fixed header rows with no fixed columns; with free merging, adjacent cells
        /// holding the same header text, written over a whole range by FillDataInCell, are shown as
        /// one cell.
        /// </summary>
        private void InitializeResultGrid()
        {
            // Called from the constructor after InitializeComponent, so the grid already exists
            // when MouseEnter is wired.
            this.InitializeContextMenu();
            grdProbeResultTable.ShowCellLabels = true;
            grdProbeResultTable.Rows.Count = GRD_FIXED_ROW;
            grdProbeResultTable.Rows.Fixed = GRD_FIXED_ROW;
            grdProbeResultTable.Rows[2].AllowMerging =
            grdProbeResultTable.Rows[0].AllowMerging =
            grdProbeResultTable.Rows[1].AllowMerging = true;
            grdProbeResultTable.Cols.Fixed = 0;
            grdProbeResultTable.AllowMerging = AllowMergingEnum.Free;
        }

        /// <summary>
        /// Writes the fixed column headers, sets the multi-fiber flag, updates the ribbon check
        /// boxes, then lays out one header group per zone starting at column 5.
        /// </summary>
        private void CreateTableColumnHeaders(List<Ralsanex.FastReporter.Probe.FIP500.Thresholds.ZoneThresholds> zoneThresholdsList, bool displayFerrule)
        {
            this.CreateFipResultGridColumnHeader(DIAGNOSTICS, " ");
            grdProbeResultTable.Cols[DIAGNOSTICS].Width = 35;

            this.CreateFipResultGridColumnHeader(COLUMN_CONNECTOR_PF, Resources.ConnectorPF);
            grdProbeResultTable.Cols[COLUMN_CONNECTOR_PF].Width = this.GetColumnWidthAccordingToCaptionLength(Resources.ConnectorPF, 75);

            this.CreateFipResultGridColumnHeader(COLUMN_FIBER_PF, Resources.FiberPF);
            grdProbeResultTable.Cols[COLUMN_FIBER_PF].Width = this.GetColumnWidthAccordingToCaptionLength(Resources.FiberPF, 75);

            this.CreateFipResultGridColumnHeader(COLUMN_FIBER_NUMBER, Ralsanex.FastReporter.Common.Properties.Resources.Fiber);
            grdProbeResultTable.Cols[COLUMN_FIBER_NUMBER].Width = this.GetColumnWidthAccordingToCaptionLength(Ralsanex.FastReporter.Common.Properties.Resources.Fiber, 75);

            this.CreateFipResultGridColumnHeader(MEASUREMENT_ID_COLS, "MeasurementId");
            // Width 0 hides the column, but the file name and measurement id are still stored in
            // it.
            grdProbeResultTable.Cols[MEASUREMENT_ID_COLS].Width = 0;

            // Counts zones from 1; the value is passed to CreateZone as the zone number used in
            // the "Zone n" label.
            var startRow = 1;
            var startColumn = FIXED_COLUMNS;

            // Four zones without ferrule means single fiber and ferrule or three zones means
            // multi-fiber; any other zone count leaves the previous shared value unchanged.
            if (!displayFerrule && zoneThresholdsList.Count == 4)
            {
                ManageContextMenuAndColumns.IsFip500MultiFiber = false;
            }
            else if (displayFerrule || zoneThresholdsList.Count == 3)
            {
                ManageContextMenuAndColumns.IsFip500MultiFiber = true;
            }

            // The ribbon update runs only when the plug service's ViewControllerServices is a
            // ViewControllerServices instance; otherwise the null-conditional calls are skipped.
            var viewControllerServices = ServiceRepository.FastReporterHaService.GetService<PlugServices>().ViewControllerServices as ViewControllerServices;
            viewControllerServices?.FipRibbonTab.CheckBoxUpdates();
            viewControllerServices?.FipRibbonTab.FerruleCheckBoxUpdates(displayFerrule);

            foreach (var fipThreshold in zoneThresholdsList)
            {
                var zoneName = GetZoneName(fipThreshold.Name);
                var zoneConstant = GetZoneConstant(fipThreshold.Name);
                this.CreateZone(startColumn, zoneName, zoneConstant, startRow, fipThreshold.IsAreaActive);

                // Must step by the same 5 or 7 columns as GetNoOfColumnsRequired and
                // FillZoneDetails, or headers and data would fall into different columns.
                if (fipThreshold.IsAreaActive)
                {
                    startColumn += 5;
                }
                else
                {
                    startColumn += 7;
                }
                ++startRow;
            }
        }

        /// <summary>
        /// Maps a zone result name to the label passed to SetZoneColumnInformation; an unknown name
        /// gives an empty string.
        /// </summary>
        private static string GetZoneConstant(string zoneResultName)
        {
            switch (zoneResultName)
            {
                case "A_Core":
                    return "A: Core";
                case "B_Cladding":
                    return "B: Cladding";
                case "C_Adhesive":
                    return "C: Adhesive";
                case "D_Contact":
                    return "D: Contact";
                case "Ferrule":
                    return "Ferrule";
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Accepts both the underscore and the colon form of each zone name and returns the
        /// localized zone title; an unknown name gives an empty string.
        /// </summary>
        internal static string GetZoneName(string zoneResultName)
        {
            switch (zoneResultName)
            {
                case "A_Core":
                case "A: Core":
                    return Resources.Zone1;
                case "B_Cladding":
                case "B: Cladding":
                    return Resources.Zone2;
                case "C_Adhesive":
                case "C: Adhesive":
                    return Resources.Zone3;
                case "D_Contact":
                case "D: Contact":
                    return Resources.Zone4;
                case "Ferrule":
                    return "Ferrule";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Builds the zone's headers and registers its inclusive column range; a count zone
        /// starting at column 5 covers 5 to 11, and an area zone covers 5 to 9.
        /// </summary>
        private void CreateZone(int startColumn, string zoneName, string zoneConstant, int zoneNo, bool zoneResultIsAreaActive)
        {
            this.CreateFipZoneColumnHeader(startColumn, zoneName, zoneNo, zoneResultIsAreaActive);
            var endColumn = zoneResultIsAreaActive ? (startColumn + 5) - 1 : (startColumn + 7) - 1;
            ManageContextMenuAndColumns.SetZoneColumnInformation(grdProbeResultTable, zoneConstant, startColumn, endColumn, true);
        }

        /// <summary>
        /// Measured caption width plus 15 px, but never below the default; a 50 px caption gives
        /// 75, and a 90 px caption gives 105.
        /// </summary>
        private int GetColumnWidthAccordingToCaptionLength(string columnCaption, int defaultValue)
        {
            var columnWidthTillCaptionLength = TextRenderer.MeasureText(columnCaption, grdProbeResultTable.Font).Width + 15;
            if (columnWidthTillCaptionLength <= defaultValue)
            {
                return defaultValue;
            }

            return columnWidthTillCaptionLength;
        }

        /// <summary>
        /// Creates Grid column header for diagnostics or connector data or fiber data
        /// </summary>
        /// <param name="startColumn"></param>
        /// <param name="headerName"></param>
        private void CreateFipResultGridColumnHeader(int startColumn, string headerName)
        {
            // Column merging lets header rows 0 to 3, which all get the same text below, show as
            // one tall cell.
            this.grdProbeResultTable.Cols[startColumn].AllowMerging = true;
            this.FillDataInCell(this.grdProbeResultTable.GetCellRange(0, startColumn, 3, startColumn), headerName, FlexGridStyle.GetBottomBorderStyle(this.grdProbeResultTable));
        }

        /// <summary>
        /// Creates Grid column header for FipZone
        /// Merge cells are applied and data filled in Grid column header
        /// </summary>
        /// <param name="startColumn"></param>        
        /// /// <param name="zoneName"></param>
        private void CreateFipZoneColumnHeader(int startColumn, string zoneName, int zoneNo, bool zoneResultIsAreaActive)
        {
            // columnSize is the last column offset of the zone: 6 for the seven count columns and
            // 4 for the five area columns.
            var columnSize = 6;
            if (zoneResultIsAreaActive)
            {
                columnSize = 4;
            }

            if (!zoneResultIsAreaActive)
            {
                // Count layout offsets are Criteria 0 and 3, Thresholds 1 and 4, Results 2 and 5,
                // Status 6; the criteria loop also sizes offset 6, which
                // CreateFipZoneStatusColumnHeader resizes afterwards.
                this.UpdateColumnWidthsCriteria(startColumn, columnSize);
                this.UpdateColumnWidthsThresholds(startColumn, 1, columnSize, 3);
            }
            else
            {
                // Area layout offsets are Criteria 0 and 2, Results 1 and 3, Status 4; the
                // thresholds loop covers 0, 2 and 4, and the percentage loop covers 1 and 3.
                this.UpdateColumnWidthsThresholds(startColumn, 0, columnSize, 2);
                this.UpdateColumnWidthsPercentage(startColumn, 1, columnSize, 2);
            }

            // Row 0 spans the zone title across the zone's columns.
            this.FillDataInCell(this.grdProbeResultTable.GetCellRange(0, startColumn, 0, startColumn + columnSize), zoneName, FlexGridStyle.GetTopBorderStyle(this.grdProbeResultTable));
            // Row 1 holds "Zone" plus the zone number, which grdProbeResultTable_OwnerDrawCell
            // replaces with the zone's diameter range when it draws the cell.
            this.FillDataInCell(this.grdProbeResultTable.GetCellRange(1, startColumn, 1, startColumn + columnSize), "Zone" + zoneNo, FlexGridStyle.GetBottomBorderStyle(this.grdProbeResultTable));
            if (zoneResultIsAreaActive)
            {
                // The sub-header range is three columns wide, so in the two-column area layout it
                // reaches into the next group until the next call writes that column; the call
                // order therefore matters.
                this.CreateFipZoneSubColumnHeader(startColumn, 2, Resources.Scratches, true);
                startColumn += 2;

                this.CreateFipZoneSubColumnHeader(startColumn, 2, Resources.Defects, true);
                startColumn += 2;
            }
            else
            {
                this.CreateFipZoneSubColumnHeader(startColumn, 2, Resources.Scratches, false);
                startColumn += 3;

                this.CreateFipZoneSubColumnHeader(startColumn, 2, Resources.Defects, false);
                startColumn += 3;
            }
            // Status takes the last column of the group and spans header rows 2 and 3.
            this.CreateFipZoneStatusColumnHeader(startColumn, 2, Resources.Status);
        }

        /// <summary>
        /// Gives every column from the start offset to the zone end, stepping by columnIndex, the
        /// width of the percentage caption plus 30 px, scaled by the DPI factor.
        /// </summary>
        private void UpdateColumnWidthsPercentage(int startColumn, int percentColumnStart, int incrementColumnSize, int columnIndex)
        {
            for (int j = startColumn + percentColumnStart; j <= (startColumn + incrementColumnSize); j += columnIndex)
            {
                Size tempSizePercentage = TextRenderer.MeasureText(Ralsanex.FastReporter.Common.Properties.Resources.Percentage, this.Font);
                grdProbeResultTable.Cols[j].Width = tempSizePercentage.Width + 30;
                grdProbeResultTable.Cols[j].Width = Convert.ToInt32(grdProbeResultTable.Cols[j].Width * DpiSetter.DpiFactor);
            }
        }

        /// <summary>
        /// Gives every third column from the zone start a width of the caption plus 10 px if the
        /// caption is wider than 130 px, otherwise 95 px, then scales it by the DPI factor; a 140
        /// px caption gives 150 px at factor 1.
        /// </summary>
        private void UpdateColumnWidthsCriteria(int startColumn, int incrementColumnSize)
        {
            for (int j = startColumn; j <= (startColumn + incrementColumnSize); j += 3)
            {
                Size tempSizeCriteria = TextRenderer.MeasureText(Resources.Criteria, this.Font);
                grdProbeResultTable.Cols[j].Width = tempSizeCriteria.Width > 130 ? tempSizeCriteria.Width + 10 : 95;
                grdProbeResultTable.Cols[j].Width = Convert.ToInt32(grdProbeResultTable.Cols[j].Width * DpiSetter.DpiFactor);
            }
        }

        /// <summary>
        /// Same stepping as the percentage widths, using the thresholds caption plus 30 px, scaled
        /// by the DPI factor.
        /// </summary>
        private void UpdateColumnWidthsThresholds(int startColumn, int thresholdColumnStart, int incrementColumnSize, int columnIndex)
        {
            for (int j = startColumn + thresholdColumnStart; j <= (startColumn + incrementColumnSize); j += columnIndex)
            {
                Size tempSizeThresholds = TextRenderer.MeasureText(Resources.Thresholds, this.Font);
                grdProbeResultTable.Cols[j].Width = tempSizeThresholds.Width + 30;
                grdProbeResultTable.Cols[j].Width = Convert.ToInt32(grdProbeResultTable.Cols[j].Width * DpiSetter.DpiFactor);
            }
        }

        /// <summary>
        /// Status column width is the caption width plus 20 px, with no DPI scaling, and the
        /// caption spans the two given rows.
        /// </summary>
        private void CreateFipZoneStatusColumnHeader(int startColumn, int startRow, string subHeader)
        {
            Size stringSize = TextRenderer.MeasureText(subHeader, this.Font);
            this.grdProbeResultTable.Cols[startColumn].Width = stringSize.Width + 20;
            this.grdProbeResultTable.Cols[startColumn].AllowMerging = true;
            this.FillDataInCell(this.grdProbeResultTable.GetCellRange(startRow, startColumn, startRow + 1, startColumn), subHeader, FlexGridStyle.GetBottomBorderStyle(this.grdProbeResultTable));
        }

        /// <summary>
        /// Creates Grid column header for given FipZone's SubZone
        /// Merge cells are applied and data filled in Grid column header
        /// </summary>
        /// <param name="startColumn"></param>
        /// <param name="startRow"></param>
        /// <param name="subHeader"></param>
        private void CreateFipZoneSubColumnHeader(int startColumn, int startRow, string subHeader, bool isAreaActive)
        {
            // Row 2 carries the group title, and row 3 the column labels below it.
            this.FillDataInCell(this.grdProbeResultTable.GetCellRange(startRow, startColumn, startRow, startColumn + 2), subHeader, FlexGridStyle.GetBottomBorderStyle(this.grdProbeResultTable));

            // Count groups label three columns Criteria, Thresholds, Results, and area groups
            // label two columns Criteria, Results.
            int subColumnPosition = 0;
            if (!isAreaActive)
            {
                this.FillDataInCell(this.grdProbeResultTable.GetCellRange(startRow + 1, startColumn, startRow + 1, startColumn), Resources.Criteria, FlexGridStyle.GetBottomBorderStyle(this.grdProbeResultTable));
                subColumnPosition++;
            }

            this.FillDataInCell(this.grdProbeResultTable.GetCellRange(startRow + 1, startColumn + subColumnPosition, startRow + 1, startColumn + subColumnPosition), isAreaActive ? Resources.Criteria : Ralsanex.FastReporter.Common.Properties.Resources.Thresholds, FlexGridStyle.GetBottomBorderStyle(this.grdProbeResultTable));
            subColumnPosition++;

            this.FillDataInCell(this.grdProbeResultTable.GetCellRange(startRow + 1, startColumn + subColumnPosition, startRow + 1, startColumn + subColumnPosition), Ralsanex.FastReporter.Common.Properties.Resources.Results, FlexGridStyle.GetBottomBorderStyle(this.grdProbeResultTable));
        }

        /// <summary>
        /// Adds Fip500Measurement data in Grid Fixed column and then the Zones data
        /// </summary>
        /// <param name="fipMeasurement"></param>
        private void AddFipMeasurementDataInResultGrid(ContractLayer.IMeasurement measurement, bool isDiagnostic)
        {
            // With no reader object, or with zone thresholds that need no rows, only the header
            // rows are shown.
            if (measurement.MeasurementReaderObject == null)
            {
                return;
            }
            // Each fiber gets a block of maxRows rows, enough for the longest criteria list of any
            // zone.
            var maxRows = GetMaxNoOfRowsRequired(measurement);
            if (maxRows <= 0)
            {
                return;
            }
            // The connector verdict is the same for each fiber, so every block shows the same
            // connector icon.
            Verdict globalVerdict = Probe.FIP500.FipCommonOperations.GetGlobalVerdict(measurement);
            foreach (FiberResult fiberResult in ((BaseFipMeasurement)measurement).FiberResults)
            {
                // The block covers tableStartRow to startRow inclusive; with 4 rows so far and
                // maxRows 3, that is rows 4 to 6.
                var tableStartRow = grdProbeResultTable.Rows.Count;
                this.grdProbeResultTable.Rows.Count += maxRows;
                var startRow = this.grdProbeResultTable.Rows.Count - 1;
                var tableEndRow = startRow;
                // The diagnostics, connector and fiber verdict cells get their value only in the
                // middle row or rows of the block.
                FillMergeDataInRows(tableStartRow, DIAGNOSTICS, startRow, DIAGNOSTICS, isDiagnostic ? Resources.info : string.Empty);
                FillMergeDataInRows(tableStartRow, COLUMN_CONNECTOR_PF, startRow, COLUMN_CONNECTOR_PF, GetPassFailStatusIcon(globalVerdict));
                FillMergeDataInRows(tableStartRow, COLUMN_FIBER_PF, startRow, COLUMN_FIBER_PF, GetPassFailStatusIcon(fiberResult.FiberVerdict));
                // The fiber number is written into every row of the block; MouseDown, SelectRow
                // and the owner draw read it from any row.
                FillDataInRows(tableStartRow, COLUMN_FIBER_NUMBER, startRow, COLUMN_FIBER_NUMBER, fiberResult.FiberNumber);
                FillMeasurementDetails(tableStartRow, tableEndRow, measurement);
                FillZoneDetails(tableStartRow, tableEndRow, FIXED_COLUMNS, measurement, fiberResult, maxRows);
            }
        }
        /// <summary>
        /// Adds Fip500Measurement data in Grid column for each Zone
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="endRow"></param>
        /// <param name="startColumn"></param>
        /// <param name="fipMeasurement"></param>
        /// <param name="fiberResult"></param>
        private void FillZoneDetails(int rowStart, int rowEnd, int zoneStartColumn, ContractLayer.IMeasurement measurement, FiberResult fiberResult, int maxRows)
        {
            // zoneNo counts zones from 1 and keys the diameter lists, matching the numbering used
            // by the headers.
            var zoneNo = 1;
            foreach (var fipThreshold in ((BaseFipMeasurement)measurement).ZoneThresholds)
            {
                // A fiber with no zone results shows the zone as untested, with empty results.
                var verdict = Verdict.Untested;
                var zoneResult = new ZoneResults();

                if (fiberResult.ZoneResults.Count > 0)
                {
                    // When the fiber has zone results, each threshold name must have a matching
                    // result, or First throws.
                    verdict = fiberResult.ZoneResults.First(a => a.Name.Equals(fipThreshold.Name)).ZoneVerdict;
                    zoneResult = fiberResult.ZoneResults.First(a => a.Name.Equals(fipThreshold.Name));
                }
                this.FillFip500ZoneData(rowStart, rowEnd, zoneStartColumn, fipThreshold.ScratchesCriteria, fipThreshold.DefectsCriteria, fipThreshold.SurfaceScratchesAreaCriterion, fipThreshold.SurfaceDefectsAreaCriterion, verdict, maxRows, zoneResult, fipThreshold.IsAreaActive);
                // Steps by the same 5 or 7 columns as the header layout.
                if (fipThreshold.IsAreaActive)
                {
                    zoneStartColumn = zoneStartColumn + 5;
                }
                else
                {
                    zoneStartColumn = zoneStartColumn + 7;
                }

                // Called for every fiber, so equal diameters from several fibers collapse into one
                // entry.
                SetFip500ZoneDiameter(fipThreshold.InternalDiameter, fipThreshold.ExternalDiameter, zoneNo);
                zoneNo++;
            }
        }

        /// <summary>
        /// Fills measurement filename, measurementId,connector and fiber Pass/Fail data in Grid
        /// </summary>
        /// <param name="rowStart"></param>
        /// <param name="rowEnd"></param>
        /// <param name="fipMeasurement"></param>
        private void FillMeasurementDetails(int rowStart, int rowEnd, ContractLayer.IMeasurement measurement)
        {
            // Stored as the full file name followed by the measurement id in angle brackets, in
            // the hidden column.
            var data = $"{((ContractLayer.Classes.DockWindowInfo)measurement.MeasurementWindowInfo).FullFileName.Value}<{measurement.MeasurementWindowInfo.MeasurementId.DisplayValue}>";
            this.FillDataInRows(rowStart, MEASUREMENT_ID_COLS, rowEnd, MEASUREMENT_ID_COLS, data);
        }

        /// <summary>
        /// Adds the zone's diameter range once; when both values are empty nothing is recorded, and
        /// only "Zone1" to "Zone4" exist as keys.
        /// </summary>
        private void SetFip500ZoneDiameter(string internalDiameter, string externalDiameter, int zoneNo)
        {
            if (string.IsNullOrEmpty(internalDiameter) && string.IsNullOrEmpty(externalDiameter))
            {
                return;
            }

            var value = $"{internalDiameter} -> {externalDiameter}";
            var key = "Zone" + zoneNo;
            var zoneDiameters = this.zoneDiameter[key];
            // A zone with more than one distinct range ends up with a blank header in the
            // owner-drawn row 1.
            if (!zoneDiameters.Contains(value))
            {
                zoneDiameters.Add(value);
            }
        }

        /// <summary>
        /// Fills Fip500 Zone Data(Scratches,Defects,Verdict) in Grid column
        /// </summary>
        /// <param name="rowStart"></param>
        /// <param name="rowEnd"></param>
        /// <param name="zoneStartColumn"></param>
        /// <param name="scratchesList"></param>
        /// <param name="defectsList"></param>
        /// <param name="verdictList"></param>
        /// <param name="maxRows"></param>
        private void FillFip500ZoneData(int rowStart, int rowEnd, int zoneStartColumn, List<Ralsanex.FastReporter.Probe.FIP500.Thresholds.Criteria> scratchesList, List<Ralsanex.FastReporter.Probe.FIP500.Thresholds.Criteria> defectsList, List<Ralsanex.FastReporter.Probe.Classes.FIP500.Thresholds.AreaCriterion> surfaceScratchesAreaCriterion, List<Ralsanex.FastReporter.Probe.Classes.FIP500.Thresholds.AreaCriterion> surfaceDefectsAreaCriterion, Verdict verdict, int maxRows, ZoneResults dataDefect, bool fipThresholdIsAreaActive)
        {
            // Area zones place scratches at offset 0, defects at 2 and status at 4; count zones
            // place scratches at 0, defects at 3 and status at 6.
            if (fipThresholdIsAreaActive)
            {
                this.FillZoneSurfacePassFailCriteria(maxRows, surfaceScratchesAreaCriterion, rowStart, rowEnd, zoneStartColumn, dataDefect.SurfaceScratches);
                this.FillZoneSurfacePassFailCriteria(maxRows, surfaceDefectsAreaCriterion, rowStart, rowEnd, zoneStartColumn + 2, dataDefect.SurfaceDefects);
            }
            else
            {
                this.FillZoneDefectsAndScratches(maxRows, scratchesList, rowStart, rowEnd, zoneStartColumn, dataDefect.Scratches);
                this.FillZoneDefectsAndScratches(maxRows, defectsList, rowStart, rowEnd, zoneStartColumn + 3, dataDefect.Defects);
            }
            if (fipThresholdIsAreaActive)
            {
                this.FillZoneStatus(rowStart, rowEnd, zoneStartColumn + 4, verdict);
            }
            else
            {
                this.FillZoneStatus(rowStart, rowEnd, zoneStartColumn + 6, verdict);
            }
        }

        /// <summary>
        /// Lays out area criteria in a zone's row block: one criterion goes to row maxRows / 2, two
        /// go to the first and last rows, and more fill rows from the top; with maxRows 3 a single
        /// criterion lands on row index 1.
        /// </summary>
        private void FillZoneSurfacePassFailCriteria(int maxRows, List<Ralsanex.FastReporter.Probe.Classes.FIP500.Thresholds.AreaCriterion> scratchesList, int rowStart, int rowEnd, int zoneStartColumn, List<Ralsanex.FastReporter.Probe.Classes.FIP500.Result.AreaCriteriaResult> dataDefects)
        {
            var displayZoneDataList = this.CreateListForZone(maxRows);
            var counter = 0;
            if (scratchesList.Count == 1)
            {
                counter = maxRows /2;
            }

            foreach (var criteria in scratchesList)
            {
                // Every criterion takes its result from the first area result, or "---" with an
                // undetermined verdict when there is none.
                var displayZone = displayZoneDataList[counter];
                displayZone.ThresholdsCount = criteria.MaxCoveredPercentage;
                if (dataDefects.Count > 0)
                {
                    displayZone.Count = dataDefects[0].AreaPercentageString;
                    displayZone.DisplayCriteriaStatus = dataDefects[0].Verdict;
                }
                else
                {
                    displayZone.Count = "---";
                    displayZone.DisplayCriteriaStatus = Verdict.Undetermined;
                }

                if (scratchesList.Count == 2)
                {
                    counter = maxRows - 1;
                }
                else
                {
                    counter++;
                }
            }
            // Area groups have no criteria text column, so only threshold and result are written.
            FillFip500ZoneScratchesAndDefectsInCell(rowStart, rowEnd, zoneStartColumn, displayZoneDataList, false);
        }

        /// <summary>
        /// The zone verdict icon is written in the middle row or rows of the block.
        /// </summary>
        private void FillZoneStatus(int rowStart, int rowEnd, int zoneStartColumn, Verdict verdict)
        {
            var passFailIcon = GetPassFailStatusIcon(verdict);
            this.FillMergeDataInRows(rowStart, zoneStartColumn, rowEnd, zoneStartColumn, passFailIcon);
        }
        /// <summary>
        /// Fills Zone data (Defects or Scratches) in Grid column
        /// </summary>
        /// <param name="maxRows"></param>
        /// <param name="criteriaList"></param>
        /// <param name="rowStart"></param>
        /// <param name="rowEnd"></param>
        /// <param name="zoneStartColumn"></param>
        /// <param name="defectVerdictList"></param>
        private void FillZoneDefectsAndScratches(int maxRows, List<Ralsanex.FastReporter.Probe.FIP500.Thresholds.Criteria> criteriaList, int rowStart, int rowEnd, int zoneStartColumn, List<AnalysisResult> defectVerdictList)
        {
            // Uses the same placement as the area version: middle row for one criterion, first and
            // last rows for two, consecutive rows otherwise, and unused rows stay empty and
            // untested.
            var displayZoneDataList = this.CreateListForZone(maxRows);
            var counter = 0;
            if (criteriaList.Count == 1)
            {
                counter = maxRows / 2;
            }

            foreach (var criteria in criteriaList)
            {
                var displayZone = displayZoneDataList[counter];
                displayZone.Data = criteria.CriteriaString;
                // An allowed count of -1 is shown as the "Any" text.
                displayZone.ThresholdsCount = criteria.AllowedCount == -1 ? Ralsanex.FastReporter.Common.Properties.Resources.Any : criteria.AllowedCount.ToString();
                if (defectVerdictList.Count > 0)
                {
                    // Results are looked up by the criterion's own Index, not by its position in
                    // the loop.
                    displayZone.Count = defectVerdictList[criteria.Index].Count.ToString();
                    displayZone.DisplayCriteriaStatus = defectVerdictList[criteria.Index].Verdict;
                }
                else
                {
                    displayZone.Count = "---";
                    displayZone.DisplayCriteriaStatus = Verdict.Undetermined;
                }

                if (criteriaList.Count == 2)
                {
                    counter = maxRows - 1;
                }
                else
                {
                    counter++;
                }
            }
            FillFip500ZoneScratchesAndDefectsInCell(rowStart, rowEnd, zoneStartColumn, displayZoneDataList, true);
        }

        /// <summary>
        /// Returns maxRows placeholders with empty text and an untested verdict, so rows without a
        /// criterion still get a style.
        /// </summary>
        private List<Probe.FIP500.Result.Fip500DisplayZone> CreateListForZone(int maxRows)
        {
            var displayZoneDataList = new List<Ralsanex.FastReporter.Probe.FIP500.Result.Fip500DisplayZone>();
            for (int i = 0; i < maxRows; i++)
            {
                var fip500DisplayZone = new Ralsanex.FastReporter.Probe.FIP500.Result.Fip500DisplayZone
                {
                    Data = string.Empty,
                    Count = string.Empty,
                    DisplayCriteriaStatus = Verdict.Untested
                };

                displayZoneDataList.Add(fip500DisplayZone);
            }

            return displayZoneDataList;
        }

        /// <summary>
        /// Fills zone scratches and defects
        /// </summary>
        /// <param name="rowStart"></param>
        /// <param name="rowEnd"></param>
        /// <param name="zoneStartColumn"></param>
        /// <param name="dataList"></param>
        private void FillFip500ZoneScratchesAndDefectsInCell(int rowStart, int rowEnd, int zoneStartColumn, List<Ralsanex.FastReporter.Probe.FIP500.Result.Fip500DisplayZone> dataList, bool displayCriteria)
        {
            // Writes one list entry per row from rowStart; since the list has maxRows entries, it
            // fills the block down to rowEnd.
            var startRow = rowStart;
            foreach (var displayZoneInformation in dataList)
            {
                int columnPosition = 0;
                if (displayCriteria)
                {
                    FillDataInCell(this.grdProbeResultTable.GetCellRange(startRow, zoneStartColumn, startRow, zoneStartColumn), displayZoneInformation.Data, this.GetCurrentCellStyle(rowStart, rowEnd, startRow, grdProbeResultTable));
                    columnPosition++;
                }
                this.FillDataInCell(this.grdProbeResultTable.GetCellRange(startRow, zoneStartColumn + columnPosition, startRow, zoneStartColumn + columnPosition), displayZoneInformation.ThresholdsCount, this.GetCurrentCellStyle(rowStart, rowEnd, startRow, grdProbeResultTable));
                columnPosition++;

                // The result cell alone is styled by its verdict, which the owner draw later turns
                // into a pass or fail image.
                this.FillDataInCell(this.grdProbeResultTable.GetCellRange(startRow, zoneStartColumn + columnPosition, startRow, zoneStartColumn + columnPosition), displayZoneInformation.Count, this.GetCurrentFipZoneCellStyle(rowStart, rowEnd, startRow, grdProbeResultTable, displayZoneInformation.DisplayCriteriaStatus));
                startRow++;
            }
        }
        /// <summary>
        /// Gets the maximum number of Zone data required for a Fip500 measurement
        /// </summary>
        /// <param name="fipMeasure"></param>
        /// <returns></returns>
        private static int GetMaxNoOfRowsRequired(ContractLayer.IMeasurement fipMeasure)
        {
            // For each zone, count criteria are used if present, otherwise area criteria; the
            // result is the largest scratches or defects count of any zone. Zone A with 2 scratch
            // and 1 defect criteria and zone B with one area scratch criterion give 2.
            var scratchesMaxCount = 0;
            var defectsMaxCount = 0;

            foreach (var zone in ((ProbePlug.Classes.Fip500Measurement)fipMeasure).ZoneThresholds)
            {
                var defectsCount = zone.DefectsCriteria.Count != 0 ? zone.DefectsCriteria.Count : zone.SurfaceDefectsAreaCriterion.Count;
                if (defectsCount > defectsMaxCount)
                    defectsMaxCount = defectsCount;

                var scratchesCount = zone.ScratchesCriteria.Count != 0 ? zone.ScratchesCriteria.Count : zone.SurfaceScratchesAreaCriterion.Count;
                if (scratchesCount > scratchesMaxCount)
                    scratchesMaxCount = scratchesCount;
            }

            // Zero when there are no zones or no criteria, which makes
            // AddFipMeasurementDataInResultGrid add no rows.
            return scratchesMaxCount > defectsMaxCount ? scratchesMaxCount : defectsMaxCount;
        }
        /// <summary>
        /// Gets Cell style based on current Data filling in Grid
        /// </summary>
        /// <param name="rowStart"></param>
        /// <param name="rowEnd"></param>
        /// <param name="currentRow"></param>
        /// <param name="grd"></param>
        /// <returns></returns>
        private CellStyle GetCurrentCellStyle(int rowStart, int rowEnd, int currentRow, C1FlexGrid grd)
        {
            // Rows from rowStart up to but not including rowEnd get the top border style, and the
            // last row gets the bottom border style, which outlines each fiber block.
            CellStyle currentCellStyle;

            if (rowEnd > currentRow && currentRow >= rowStart)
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
        /// Picks a pass, fail or neutral style with the same top and bottom row rule; any other
        /// verdict keeps the bottom border style.
        /// </summary>
        private CellStyle GetCurrentFipZoneCellStyle(int rowStart, int rowEnd, int currentRow, C1FlexGrid grd,Verdict verdict)
        {
            CellStyle currentCellStyle = FlexGridStyle.GetBottomBorderStyle(grd);
            switch (verdict)
            {
                case Verdict.Fail:
                    if (rowEnd > currentRow && currentRow >= rowStart)
                    {
                        currentCellStyle = FlexGridStyle.GetTopRowFailStyle(grd);
                    }
                    else
                    {
                        currentCellStyle = FlexGridStyle.GetBottomRowFailStyle(grd);
                    }
                    break;
                case Verdict.Pass:
                    if (rowEnd > currentRow && currentRow >= rowStart)
                    {
                        currentCellStyle = FlexGridStyle.GetTopRowPassStyle(grd);
                    }
                    else
                    {
                        currentCellStyle = FlexGridStyle.GetBottomRowPassStyle(grd);
                    }
                    break;
                case Verdict.Untested:
                case Verdict.Undetermined:
                    if (rowEnd > currentRow && currentRow >= rowStart)
                    {
                        currentCellStyle = FlexGridStyle.GetTopBorderStyle(grd);
                    }
                    else
                    {
                        currentCellStyle = FlexGridStyle.GetBottomBorderStyle(grd);
                    }
                    break;
            }
            return currentCellStyle;
        }
        /// <summary>
        /// Gets icon based on Pass/Fail status returned
        /// </summary>
        /// <param name="verdict"></param>
        /// <returns></returns>
        private static Image GetPassFailStatusIcon(Verdict verdict)
        {
            // Verdicts other than pass and fail return null, which FillDataInCell treats as no
            // data.
            Image img;
            switch (verdict)
            {
                case Verdict.Pass:
                    img = Resources.Success;
                    break;
                case Verdict.Fail:
                    img = Resources.Fail;
                    break;
                default:
                    img = null;
                    break;
            }
            return img;
        }
        /// <summary>
        /// Merges rows and columns in Grid
        /// Merge data may be icon or string
        /// </summary>
        /// <param name="rowStart"></param>
        /// <param name="column1"></param>
        /// <param name="rowEnd"></param>
        /// <param name="column2"></param>
        /// <param name="data"></param>
        private void FillMergeDataInRows(int rowStart, int column1, int rowEnd, int column2, object data)
        {
            // totalRows is one less than the row count; if even, the single middle row gets the
            // data, and if odd, the two middle rows do. Rows 4 to 6 give row 5, and rows 4 to 7
            // give rows 5 and 6.
            int totalRows = rowEnd - rowStart;
            for (int i = rowStart; i <= rowEnd; i++)
            {
                int middleRow;
                int middleRow1;
                if ((totalRows % 2) == 0)
                {
                    middleRow = rowStart + (totalRows / 2);
                    middleRow1 = middleRow;
                }
                else
                {
                    middleRow = rowStart + (totalRows / 2);
                    middleRow1 = middleRow + 1;
                }
                CellRange cellRange = this.grdProbeResultTable.GetCellRange(i, column1, i, column2);
                if ((i == middleRow || i == middleRow1))
                {
                    // Passing i as both start and current row gives the top border style to every
                    // row except the last of the block.
                    this.FillDataInCell(cellRange, data, this.GetCurrentCellStyle(i, rowEnd, i, grdProbeResultTable));
                }
                else
                {
                    this.FillDataInCell(cellRange, null, this.GetCurrentCellStyle(i, rowEnd, i, grdProbeResultTable));
                }
            }
        }

        /// <summary>
        /// Writes the same value into every cell of the range with the bottom border style.
        /// </summary>
        private void FillDataInRows(int rowStart, int column1, int rowEnd, int column2, object data)
        {
            this.FillDataInCell(this.grdProbeResultTable.GetCellRange(rowStart, column1, rowEnd, column2), data, FlexGridStyle.GetBottomBorderStyle(this.grdProbeResultTable));
        }

        /// <summary>
        /// Images go into the range's Image with a single-space text; null data leaves the cell
        /// text as it is and changes only the style.
        /// </summary>
        private void FillDataInCell(CellRange range, object data, CellStyle style)
        {
            var img = data as Image;
            if (img != null)
            {
                range.Image = img;
                range.Data = (object) " ";
            }
            else if (data != null)
            {
                range.Data = data;
            }

            range.Style = style;
        }
        #endregion

        /// <summary>
        /// Owner draw replaces "Zone n" texts with the zone's single diameter range, or blank when
        /// there are none or several; it draws pass and fail images on verdict-styled cells and
        /// paints the selected fiber's number cell light blue.
        /// </summary>
        private void grdProbeResultTable_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // Any cell text containing "Zone" is used as a key, so it has to be exactly one of
            // "Zone1" to "Zone4".
            if (e.Text.Contains("Zone"))
            {
                e.Text = this.zoneDiameter[e.Text].Count > 0 ? this.zoneDiameter[e.Text].Count > 1 ? string.Empty : this.zoneDiameter[e.Text][0] : string.Empty;
            }
            var currentCellStyle = this.grdProbeResultTable.GetCellStyle(e.Row, e.Col);

            if (currentCellStyle != null)
            {
                // Verdict styles are recognised by name; the image is skipped while the cell uses
                // the highlight back colour.
                if (currentCellStyle.Name == FlexGridStyle.GetBottomRowFailStyle(this.grdProbeResultTable).Name || currentCellStyle.Name == FlexGridStyle.GetTopRowFailStyle(this.grdProbeResultTable).Name)
                {
                    if (e.Style.BackColor != this.grdProbeResultTable.Styles.Highlight.BackColor)
                        e.Image = Resources.FailImage;
                }
            }
           
            if (currentCellStyle != null)
            {
                if (currentCellStyle.Name == FlexGridStyle.GetBottomRowPassStyle(this.grdProbeResultTable).Name || currentCellStyle.Name == FlexGridStyle.GetTopRowPassStyle(this.grdProbeResultTable).Name)
                {
                    if (e.Style.BackColor != this.grdProbeResultTable.Styles.Highlight.BackColor)
                        e.Image = Resources.PassImage;
                }
            }
           
            // Row 4 is the first data row, matching GRD_FIXED_ROW.
            if (e.Row >= 4 && e.Col == COLUMN_FIBER_NUMBER && Convert.ToInt32(this.grdProbeResultTable.Rows[e.Row][e.Col]) == FiberSelectionSynchronizer.Instance.SelectedFiberNumber)
            {  //Highlight cell
                e.Graphics.FillRectangle(Brushes.LightBlue, e.Bounds);
            }
        }

        /// <summary>
        /// When this page is the visible tab the rows are reselected and repainted at once;
        /// otherwise only IsUpdateRequired is set.
        /// </summary>
        private void OnSelectedFiberNumberChanged(object sender, EventArgs e)
        {
            if (ServiceRepository.ResultWindowServices.SelectedTabPage == this)
            {
                this.SelectRow();
                this.grdProbeResultTable.Refresh();
            }
            else
            {
                IsUpdateRequired = true;
            }
        }

        /// <summary>
        /// Selects every data row whose fiber number equals the shared selection and clears the
        /// others.
        /// </summary>
        private void SelectRow()
        {
            foreach (var row in this.grdProbeResultTable.Rows.Cast<Row>().Where(item => item.Index >= GRD_FIXED_ROW))
            {
                row.Selected = Convert.ToInt32(row[COLUMN_FIBER_NUMBER]) == FiberSelectionSynchronizer.Instance.SelectedFiberNumber;
                // The grid cursor is moved to the fiber column only when the selected tab's text
                // equals this page's text.
                if (row.Selected && ServiceRepository.ResultWindowServices.SelectedTabPage.Text == this.Text)
                {
                    this.grdProbeResultTable.Select(row.Index, COLUMN_FIBER_NUMBER, true);
                }
            }
        }

        #region FreezePainting

        /// <summary>
        /// Nesting guard around WM_SETREDRAW: only the first freeze turns redraw off, and only the
        /// last release turns it back on and invalidates the page with its children. A freeze is
        /// ignored before the handle exists or while the page is hidden, and a release at zero does
        /// nothing.
        /// </summary>
        private bool FreezePainting
        {
            get
            {
                return paintFrozen > 0;
            }
            set
            {
                if (value == true)
                {
                    if (this.IsHandleCreated == false)
                        return;

                    if (this.Visible == false)
                        return;
                    if (paintFrozen++ == 0)
                    {
                        SendMessage(this.Handle, WM_SETREDRAW, 0, 0);
                    }
                }
                else
                {
                    if (paintFrozen == 0)
                        return;

                    if (--paintFrozen == 0)
                    {
                        SendMessage(this.Handle, WM_SETREDRAW, 1, 0);
                        this.Invalidate(true);
                    }
                }
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Removes the handler from the singleton so it no longer references this page, then
        /// disposes the components container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                FiberSelectionSynchronizer.Instance.SelectedFiberNumberChanged -= this.OnSelectedFiberNumberChanged;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates a read-only, owner-drawn grid that fills the page, without dragging, resizing or
        /// sorting, and wires its draw and mouse handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.Text = Resources.ResultPageName;
            this.grdProbeResultTable = new ExtendedGrid();
            this.grdProbeResultTable.AllowDragging = AllowDraggingEnum.None;
            this.grdProbeResultTable.AllowEditing = false;
            this.grdProbeResultTable.AllowResizing = AllowResizingEnum.None;
            this.grdProbeResultTable.AllowSorting = AllowSortingEnum.None;
            this.grdProbeResultTable.Dock = DockStyle.Fill;
            this.grdProbeResultTable.Cursor = Cursors.Default;
            this.grdProbeResultTable.DrawMode = DrawModeEnum.OwnerDraw;
            this.grdProbeResultTable.EditOptions = EditFlags.None;
            this.grdProbeResultTable.ExtendLastCol = true;
            this.grdProbeResultTable.FocusRect = FocusRectEnum.None;
            this.grdProbeResultTable.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.grdProbeResultTable.Styles.Fixed.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.grdProbeResultTable.HighLight = HighLightEnum.Never;
            this.grdProbeResultTable.Location = new Point(3, 3);
            this.grdProbeResultTable.Name = "grdProbeResultTable";
            this.grdProbeResultTable.Rows.DefaultSize = 20;
            this.grdProbeResultTable.DrawMode = DrawModeEnum.OwnerDraw;
            this.grdProbeResultTable.Size = new Size(914, 283);
            this.grdProbeResultTable.OwnerDrawCell += new OwnerDrawCellEventHandler(this.grdProbeResultTable_OwnerDrawCell);
            this.grdProbeResultTable.MouseMove += new MouseEventHandler(this.GrdProbeResultTable_MouseMove);
            this.grdProbeResultTable.MouseLeave += new EventHandler(this.GrdProbeResultTable_MouseLeave);
            this.grdProbeResultTable.TabIndex = 0;
            this.Controls.Add(this.grdProbeResultTable);
        }

        #endregion
    }
}
