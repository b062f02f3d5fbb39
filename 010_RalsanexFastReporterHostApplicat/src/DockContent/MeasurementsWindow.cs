/*
 * Shows measurements in a dockable grid and keeps each filter's column layout (order, width,
 * visibility) in the application settings. A list of column configurations is loaded per filter
 * type into colConfigForSelectedFilter. The resize and column-drag handlers edit that list and
 * write it back under filterType. Columns that match one configuration form a group: a column drag
 * is undone when it lands inside or beside its own group, and an accepted drag of a multi-column
 * member pulls the other members after it. Row drag-drop turns off sorting and the
 * AfterDataRefresh handler in PreDragDrop, and PostDragDrop restores both after reloading and
 * reordering the measurements.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Newtonsoft.Json;
using FastReporter.BL.Repository;
using System.Data.SQLite;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Ofm;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.PlugOperations;
using Ralsanex.FastReporter.HostApplication.Project_Control;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.Common.SharedKernel;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;
using CDPlugKeys = Ralsanex.FastReporter.Common.CDPlug.Keys;
using OtdrConstants = Ralsanex.FastReporter.Common.Otdr.Constants;
using PmdPlugKeys = Ralsanex.FastReporter.Common.PMDPlug.Keys;
using PpmPlugKeys = Ralsanex.FastReporter.Common.PpmPlug.Keys;
using Keys = Ralsanex.FastReporter.Common.Keys;
using LicenseKeys = Ralsanex.FastReporter.Common.ConfigurationKeys.License;
using OtdrEnums = Ralsanex.FastReporter.Common.Otdr.Enums;
using Ralsanex.FastReporter.Common.UI.Controls;
using PlugKeys = Ralsanex.FastReporter.Common.PlugKeys;
using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    internal sealed partial class MeasurementsWindow : DockForm, IMeasurementWindowServices, IDockWindowServices, IMeasurementSelectionService, ISelectionService, ISortData, IEditFeatures
    {
        public List<IMeasurement> SelectedMeasurements { get; set; } = new List<IMeasurement>();
        public event SelectedMeasurementChangedEventHandler? SelectedMeasurementChanged;
        public string SelectedType { get; set; } = string.Empty;
        public List<IMeasurement> OrderedSelectedMeasurements { get; set; } = new List<IMeasurement>();
        public List<IMeasurement> MeasurementsToRefresh { get; set; } = new List<IMeasurement>();

        public List<string>? IdentifiersList { get; internal set; }

        public bool IsIdentifiersMeasurementWindow { get; internal set; }
        public bool MeasurementViewLoaded { get; internal set; }
        private bool selectedChanged = false;
        private readonly ResourceManager resourceManager;
        /// <summary>
        /// Static, so every instance of this window shares one flag.
        /// </summary>
        private static bool measurementGridAutoWidthDone;
        /// <summary>
        /// PostDragDrop resets the sort on this column; PreDragDrop clears it.
        /// </summary>
        private Column? sortedColumn;
        private readonly ToolStripMenuItem restoreDefault;
        private readonly Image diagnosedImage;
        private bool executeMeasurementChanged = true;
        private Point diagnosticpoint;
        private bool isCertFilterSelected = false;
        private IContainer? components;
        private SplitContainer measurementWindowSplitContainer;
        private ComboBox cmbFilter;
        public ExtendedGrid grdMeasurements;
        private readonly Dictionary<string, List<string>> filterCollection = new Dictionary<string, List<string>>();
        private readonly FieldComparer fiberIdComparer = new FieldComparer();
        private string filterType = string.Empty;
        private readonly FastReporterHaServices fastReporterHaServices = FastReporterHaServices.CreateInstance();
        private List<string> allFieldList = new List<string>();
        /// <summary>
        /// Starts at -1, an index that no grid row has.
        /// </summary>
        private int lastSelectedRow = -1;
        private readonly Brush failBackgroundForSelectedCellBrush = new SolidBrush(ControlPaint.LightLight(Color.Red));
        private readonly Brush warningBackgroundForSelectedCellBrush = new SolidBrush(ControlPaint.LightLight(Color.Yellow));
        private readonly int subCellHeight = 17;
        private readonly Brush selectedCellDefaultBrush = new SolidBrush(Color.White);
        private readonly Brush failBackgroundBrush = new SolidBrush(Color.Red);
        private readonly Brush warningBackgroundBrush = new SolidBrush(Color.Yellow);
        private readonly Brush passForgroundBrush = new SolidBrush(Color.Green);
        private readonly Brush blackBrush = new SolidBrush(Color.Black);
        private readonly ContextMenuStrip headerContextMenu = new ContextMenuStrip();
        private readonly ContextMenuStrip allTypeContextMenu = new ContextMenuStrip();
        /// <summary>
        /// Snapshot of the dragged column's group, taken in grdMeasurements_BeforeDragColumn;
        /// MoveColumns reads each value as that member's index before the drag.
        /// </summary>
        private Dictionary<string, int> matchedColumns = new Dictionary<string, int>();
        /// <summary>
        /// SetColumnConfig assigns the list object held in
        /// MeasurementsWindowSettings.FilterWiseColumnInfo, so edits made through this field change
        /// that list too.
        /// </summary>
        private List<ColumnConfiguration> colConfigForSelectedFilter = new List<ColumnConfiguration>();
        private readonly int imageWidth = 16;
        private readonly int imageHeight = 16;
        private Dictionary<string, List<ColumnConfiguration>> tempContextMenuDictionary = new Dictionary<string, List<ColumnConfiguration>>();
        /// <summary>
        /// When false, the MeasurementFilter setter does nothing; UpdateColumnSettings clears it
        /// around the refresh it triggers.
        /// </summary>
        private bool refreshRequired = true;
        private readonly List<string> columnsToDisplay = new List<string>();
        /// <summary>
        /// The getter reads the combo's current item. The setter stores nothing and reloads the
        /// column configuration only when value equals that item and refreshRequired is set, so
        /// assigning any other filter name has no effect.
        /// </summary>
        public string MeasurementFilter
        {
            get
            {
                return cmbFilter.SelectedItem.ToString();
            }
            set
            {
                if (refreshRequired)
                {
                    if (value == cmbFilter.SelectedItem.ToString())
                    {
                        SetColumnConfigForSelectedFilter();
                    }
                }
            }
        }
        /// <summary>
        /// Takes its dock bar from the MainForm service. The grid events are wired only after the
        /// grid, data source, context menu and filter strings are set up, so none of these handlers
        /// run during that setup.
        /// </summary>
        internal MeasurementsWindow() : base(FastReporterHaServices.CreateInstance().GetService<MainForm>().barRight)
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
            Text = Properties.Resources.Measurements;
            resourceManager = fastReporterHaServices.GetService<ResourceManager>();
            InitGrid();
            SetDataSource();
            addContextMenuItemsToGrid();
            AddFixedFilterStrings();
            grdMeasurements.AfterDataRefresh += grdMeasurements_AfterDataRefresh;
            grdMeasurements.DraggingStarted += grdMeasurements_DraggingStarted;
            grdMeasurements.DraggingEnded += grdMeasurements_DraggingEnded;
            grdMeasurements.DraggingStopped += grdMeasurements_DraggingStopped;
            grdMeasurements.MoveSelectedClose += grdMeasurements_MoveSelectedClose;
            grdMeasurements.BeforeDragColumn += grdMeasurements_BeforeDragColumn;
            grdMeasurements.AfterDragColumn += grdMeasurements_AfterDragColumn;
            grdMeasurements.AfterResizeColumn += grdMeasurements_AfterResizeColumn;
            grdMeasurements.SupportDraggingToLastRow = true;
            restoreDefault = new ToolStripMenuItem(Properties.Resources.RestoreDefault);
            restoreDefault.Click += restoreDefault_Click;
            diagnosedImage = Properties.Resources.Diagnosed;
        }
        private void tsmiDelete_Click(object sender, EventArgs e)
        {
            Delete();
        }

        private void TsmiMergeMeasurements_Click(object? sender, EventArgs e)
        {
            // Stops here when the basic-mode feature check fails.
            if (!BasicModeSettings.OperationAllowedInBasicMode(fastReporterHaServices.GetService<FeatureController>(), true))
            {
                return;
            }

            var plugService = FastReporterHaServices.CreateInstance().GetService<PluginManager>().GetPlugBySupportedMeasurementType(SelectedType);

            // If no plug supports SelectedType, falls back to the first selected measurement's
            // primary plug service, which needs at least one selected measurement; if that service
            // is not an IUiPlugService, nothing is merged.
            plugService ??= SelectedMeasurements[0].TestFile.PrimaryPlugService as IUiPlugService;
            plugService?.FileServices.MergeMeasurements(SelectedMeasurements);
        }

        private void grdMeasurements_AfterResizeColumn(object? sender, RowColEventArgs e)
        {
            var appSetting = fastReporterHaServices.GetService<ApplicationSetting>();

            // Walks every visible column on each resize, not only the resized one at e.Col.
            foreach (var column in grdMeasurements.Cols.Cast<Column>())
            {
                if (!column.Visible) continue;

                var columnName = GetiOltsColumnConfig(column.Name);

                // No configuration has this exact mapped name, so the column is treated as part of
                // a group; the saved width is found through the header text in row 0 of the
                // resized column.
                if (colConfigForSelectedFilter.FirstOrDefault(a => a.Name == columnName) == null)
                {
                    var columnFromGrid = grdMeasurements.GetData(0, e.Col);
                    var colWidth = grdMeasurements.Cols[e.Col].Width;

                    if (appSetting.MeasurementWindowContextMenuDictionary.ContainsKey(filterType))
                    {
                        var colConfiguration = appSetting.MeasurementWindowContextMenuDictionary[filterType];
                        // An empty stored list is first filled from the visible columns' captions,
                        // widths and selection state, so that the width has an entry to land in.
                        if (colConfiguration.Count == 0)
                        {
                            colConfiguration.AddRange(from column2 in grdMeasurements.Cols.Cast<Column>().Where((Column visibleColumn) => visibleColumn.Visible) select new ColumnConfiguration(column2.Caption, column2.Width, column2.Selected));
                        }

                        foreach (ColumnConfiguration columnConfig in colConfiguration.Where((ColumnConfiguration columnConfiguration) => columnConfiguration.Name.Equals(columnFromGrid)))
                        {
                            columnConfig.Width = colWidth;
                        }
                    }

                    var matchedIndex = GetMatchedColumnIndex(columnName);
                    // If the resized column belongs to this column's group, its width is copied to
                    // the group; otherwise this column's own width is used. For example, resizing
                    // one member to 120 gives every other matched member 120.
                    var groupWidth = matchedIndex.ContainsKey(grdMeasurements.Cols[e.Col].Name) ? grdMeasurements.Cols[e.Col].WidthDisplay : column.WidthDisplay;
                    foreach (var item in matchedIndex)
                    {
                        if (item.Key != columnName)
                        {
                            grdMeasurements.Cols[item.Key].WidthDisplay = groupWidth;
                            UpdateColumnWidthAndSelectedSettings(column);
                        }
                    }
                }
                else
                {
                    // An exact configuration match is saved directly.
                    UpdateColumnWidthAndSelectedSettings(column);
                }
            }
        }

        private void grdMeasurements_BeforeDragColumn(object? sender, DragRowColEventArgs e)
        {
            // Records the group layout before the grid moves the column, for MoveColumns to
            // compare against.
            matchedColumns.Clear();
            matchedColumns = GetMatchedColumnIndex(grdMeasurements.Cols[e.Col].Name);
        }

        /// <summary>
        /// Matches case-insensitively on the mapped name first, then falls back to the first
        /// configuration whose name is contained in the column name, e.g. a column "AB 2" falls
        /// back to a configuration "AB". Returns null when neither matches.
        /// </summary>
        private ColumnConfiguration? GetColumnConfig(string columnName)
        {
            columnName = GetiOltsColumnConfig(columnName);
            var colConfig = colConfigForSelectedFilter.FirstOrDefault(a => a.Name.ToLower() == columnName.ToLower());
            colConfig ??= colConfigForSelectedFilter.FirstOrDefault(a => columnName.ToLower().Contains(a.Name.ToLower()));
            return colConfig;
        }

        /// <summary>
        /// Called after the grid has already moved the column: e.Col is where it came from and
        /// e.Position is where it now sits.
        /// </summary>
        private bool ValidDrag(DragRowColEventArgs e)
        {
            var isValidDrag = true;
            var colConfigFromPosition = GetColumnConfig(grdMeasurements.Cols[e.Position].Name);
            ColumnConfiguration? colConfigBeforePosition = null;
            ColumnConfiguration? colConfigAfterPosition = null;
            // Looks for the nearest visible column on each side, skipping hidden ones.
            if (e.Position > 0)
            {
                for (var i = e.Position - 1; i >= 0; i--)
                {
                    if (grdMeasurements.Cols[i].Visible)
                    {
                        colConfigBeforePosition =  GetColumnConfig(grdMeasurements.Cols[i].Name);
                        break;
                    }
                }

            }

            if (e.Position < grdMeasurements.Cols.Count)
            {
                for (var i = e.Position + 1; i < grdMeasurements.Cols.Count; i++)
                {
                    if (grdMeasurements.Cols[i].Visible)
                    {
                        colConfigAfterPosition =  GetColumnConfig(grdMeasurements.Cols[i].Name);
                        break;
                    }
                }
            }

            // Rejected when the drop lands between two columns of one group or next to a member of
            // the dragged column's own group, and the move is reversed. Two null configurations
            // also compare equal, so dropping between columns without configurations is reversed
            // as well.
            if (colConfigBeforePosition == colConfigAfterPosition || colConfigFromPosition == colConfigBeforePosition || colConfigFromPosition == colConfigAfterPosition)
            {
                grdMeasurements.Cols.Move(e.Position, e.Col);
                isValidDrag = false;
            }
            return isValidDrag;
        }

        private void grdMeasurements_AfterDragColumn(object? sender, DragRowColEventArgs e)
        {
            try
            {
                // Under the Certification filter the grid's move stands, but no group handling or
                // saving happens.
                if (filterType.Equals(Common.Properties.Resources.Certification)) return;
                if (ValidDrag(e))
                {
                    var position = grdMeasurements.Cols[e.Position].Name;
                    foreach (var item in colConfigForSelectedFilter)
                    {
                        // The first configuration whose name is contained in the dropped column's
                        // name decides; a single-column one ends the search without moving
                        // anything else.
                        if (position.ToLower().Contains(item.Name.ToLower()))
                        {
                            if (!item.IsMultiColumn) break;

                            var selectedColumns = GetMatchedColumns(item);
                            //sorting of dictionary based to column index instead of its names
                            var orderedSelectedColumn = new Dictionary<int, string>();

                            foreach (var column in selectedColumns)
                            {
                                orderedSelectedColumn.Add(grdMeasurements.Cols[column].Index, column);
                            }

                            MoveColumns(e.Col, e.Position, orderedSelectedColumn);
                            break;
                        }
                    }
                    // The saved order is recomputed from the grid whether or not a group was
                    // moved.
                    UpdateColumnSettings();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Renumbers Order from 1 by walking grid columns left to right, skipping FullFileName.
        /// Each configuration takes the number of the first column that matches it, so a group gets
        /// one number. E.g. columns A, B1, B2 with configurations A and B give A=1 and B=2.
        /// </summary>
        private void UpdateColumnSettings()
        {
            var appSetting = fastReporterHaServices.GetService<ApplicationSetting>();
            tempContextMenuDictionary = appSetting.MeasurementWindowContextMenuDictionary;
            var newOrder = 1;
            var colsList = new List<string>();
            foreach (var col in grdMeasurements.Cols.Cast<Column>().Where((Column col) => !col.Name.Equals("FullFileName")))
            {
                foreach (var item in colConfigForSelectedFilter.Where((ColumnConfiguration item) => (col.Name.ToLower().Equals(item.Name.ToLower()) || col.Name.ToLower().Contains(item.Name.ToLower())) && newOrder <= colConfigForSelectedFilter.Count && !colsList.Contains(item.Name)))
                {
                    item.Order = newOrder;
                    newOrder++;
                    colsList.Add(item.Name);
                    break;
                }
            }

            if (tempContextMenuDictionary.ContainsKey(filterType))
            {
                // The list object itself is stored, so the settings entry and
                // colConfigForSelectedFilter stay the same list.
                tempContextMenuDictionary[filterType] = colConfigForSelectedFilter;
            }
            else
            {
                tempContextMenuDictionary.Add(filterType, colConfigForSelectedFilter);
            }

            appSetting.MeasurementWindowContextMenuDictionary = tempContextMenuDictionary;
            // While the other windows refresh, refreshRequired is off, so a MeasurementFilter
            // assignment that reaches this window does nothing; the flag is set back afterwards.
            refreshRequired = false;
            fastReporterHaServices.GetService<IdentifierWindow>().RefreshIdentifierWindowFilter(filterType);
            fastReporterHaServices.GetService<MeasurementsWindow>().MeasurementFilter = filterType;
            refreshRequired = true;
        }

        /// <summary>
        /// Saves the column's display width and visibility into its configuration, then puts the
        /// whole list under filterType in the settings.
        /// </summary>
        private void UpdateColumnWidthAndSelectedSettings(Column column)
        {
            var columnName = column.Name;
            columnName = GetiOltsColumnConfig(columnName);
            // Matching uses the mapped column name from above.
            var colConfig = colConfigForSelectedFilter.FirstOrDefault(c => c.Name.ToLower() == columnName.ToLower());
            colConfig ??= colConfigForSelectedFilter.FirstOrDefault(c => columnName.ToLower().Contains(c.Name.ToLower()));
            if (colConfig != null)
            {
                colConfig.Width = column.WidthDisplay;
                colConfig.Selected = column.Visible;
            }

            var appSetting = fastReporterHaServices.GetService<ApplicationSetting>();
            tempContextMenuDictionary = appSetting.MeasurementWindowContextMenuDictionary;

            if (tempContextMenuDictionary.ContainsKey(filterType))
            {
                tempContextMenuDictionary[filterType] = colConfigForSelectedFilter;
            }
            else
            {
                tempContextMenuDictionary.Add(filterType, colConfigForSelectedFilter);
            }

            appSetting.MeasurementWindowContextMenuDictionary = tempContextMenuDictionary;
        }

        /// <summary>
        /// FirstOrDefault over the pairs yields a pair with a null Key when no entry has the mapped
        /// name, which leaves an empty list.
        /// </summary>
        private void SetColumnConfig()
        {
            var strFilterType = filterType;

            strFilterType = GetFilterTypeforProjectConfig(strFilterType);

            var filterConfiguration = MeasurementsWindowSettings.FilterWiseColumnInfo.FirstOrDefault((KeyValuePair<FilterConfiguration, List<ColumnConfiguration>> a) => a.Key.Name == strFilterType);

            if (filterConfiguration.Key != null)
            {
                colConfigForSelectedFilter = filterConfiguration.Value;
                // Certification additionally merges in the standard columns.
                if (strFilterType.Equals("Certification")) UpdateCertificationColConfigWithStandardColumns();
            }
            else
            {
                colConfigForSelectedFilter = new List<ColumnConfiguration>();
            }
        }

        /// <summary>
        /// Translates the localized filter captions into the fixed key names used by the settings;
        /// any other value passes through unchanged.
        /// </summary>
        private string GetFilterTypeforProjectConfig(string strFilterType)
        {
            if (strFilterType.Equals(Common.Properties.Resources.Olts_Loss))
            {
                strFilterType = "iOLTS";
            }
            else if (strFilterType.Equals(Common.Properties.Resources.Olts_ORL))
            {
                strFilterType = "Olts_ORL";
            }
            else if (strFilterType.Equals(Common.Properties.Resources.Certification))
            {
                strFilterType = "Certification";
            }
            else if (strFilterType.Equals(Common.Properties.Resources.AxsFilter))
            {
                strFilterType = "OTDR_TRCx";
            }

            return strFilterType;
        }

        /// <summary>
        /// matchedIndex is keyed by each member's index after the drag, and matchedColumns gives
        /// its index before it; columnIndex and newPosition are the dragged column's old and new
        /// index.
        /// </summary>
        private void MoveColumns(int columnIndex, int newPosition, Dictionary<int, string> matchedIndex)
        {
            foreach (var column in matchedIndex)
            {
                // Skips the dragged column itself.
                if (column.Key == newPosition) continue;
                var index = grdMeasurements.Cols[column.Value].Index;
                var diffIndex = matchedColumns[column.Value];
                var move = false;
                var movePosition = 0;
                // The target is newPosition offset by the member's distance from columnIndex. For
                // example, with columnIndex 3 and newPosition 7, a member now at 2 that was at 2
                // before gets target 8. A member whose old index equals columnIndex is not moved.
                if (diffIndex < columnIndex)
                {
                    movePosition = newPosition + (columnIndex - index);
                    move = true;
                }
                else if (diffIndex > columnIndex)
                {
                    movePosition = newPosition + (index - columnIndex);
                    move = true;
                }

                if (move)
                {
                    // Targets outside the grid are clamped to the first or last column.
                    if (movePosition < 0) grdMeasurements.Cols[index].Move(0);
                    else if (movePosition >= grdMeasurements.Cols.Count)
                    {
                        grdMeasurements.Cols[index].Move(grdMeasurements.Cols.Count - 1);
                    }
                    else
                    {
                        grdMeasurements.Cols[index].Move(movePosition);
                    }
                }
            }
        }
        private void grdMeasurements_MoveSelectedClose(object? sender, EventArgs e)
        {
            grdMeasurements.MoveSelectedDataClose();
        }

        private void grdMeasurements_DraggingStopped(object? sender, EventArgs e)
        {
            // Re-applies the current selection to the grid; unlike DraggingEnded, it does no
            // refresh or saving.
            SetSelectedMeasurementsInternal(SelectedMeasurements);
        }


        /*Action after end of drag-drop*/
        private void grdMeasurements_DraggingEnded(object? sender, EventArgs e)
        {
            PostDragDrop();
        }

        /*Action before start of drag-drop*/
        private void grdMeasurements_DraggingStarted(object? sender, EventArgs e)
        {
            PreDragDrop();
        }

        /// <summary>
        /// Detaches AfterDataRefresh and switches off sorting so the grid is not rebuilt or
        /// reordered while rows are dragged. PostDragDrop must follow it once, because it
        /// re-attaches the handler and a second attach would make the handler run twice.
        /// </summary>
        private void PreDragDrop()
        {
            grdMeasurements.AfterDataRefresh -= grdMeasurements_AfterDataRefresh;
            sortedColumn = null;
            grdMeasurements.AllowSorting = AllowSortingEnum.None;

        }

        private void PostDragDrop()
        {
            grdMeasurements.AllowSorting = AllowSortingEnum.SingleColumn;
            // sortedColumn was cleared in PreDragDrop, so this only resets a column that was
            // assigned again during the drag.
            if (sortedColumn != null)
            {
                sortedColumn.AllowSorting = true;
                sortedColumn.Sort = SortFlags.None;
            }

            // Marks the project modified, rewrites the data table in the new row order, then
            // reloads the measurements from that data to refresh the window and its ordered list.
            ProjectHandler.IsProjectModified = true;

            UpdateDataTableAfterDragOrSort();
            SourceModified = true;

            var measurements = DataPool.GetMeasurementsByMeasurementWindowData();
            RefreshMeasurementWindow(measurements);
            SetOrderedMeasurements(true);
            // Undoes the detach made in PreDragDrop, after the reload above.
            grdMeasurements.AfterDataRefresh += grdMeasurements_AfterDataRefresh;
        }

        /// <summary>
        /// Runs after each data rebind. It hides the FullFileName column, rebuilds the data map and
        /// the pass/fail drawing, and resets the drag range to every cell from row 0, column 0 to
        /// the last row and column.
        /// </summary>
        private void grdMeasurements_AfterDataRefresh(object? sender, ListChangedEventArgs e)
        {
            if (grdMeasurements.Cols.Contains("FullFileName"))
            {
                grdMeasurements.Cols["FullFileName"].Visible = false;
            }

            CreateDataMap();
            drawPassFailMapOnStandardColumns();
            grdMeasurements.DraggingAllowedCellRange = grdMeasurements.GetCellRange(0, 0, grdMeasurements.Rows.Count - 1, grdMeasurements.Cols.Count - 1);
        }


    }
}
