/*
 * Keeps the measurement window's context menu and the main form's matching menu entries in step
 * with the current grid selection, and handles column sorting, filter selection and row
 * reselection for the measurement grid. UpdateContextMenu is the entry point on menu opening: it
 * runs the enable/disable pass, the Save As visibility check, the delete/merge checks and the
 * direction check, then the Apply Sort item. Sorting detaches the AfterDataRefresh handler, sorts
 * the bound DataTable, rebuilds the DataPool tables in grid order, reloads the grid and restores
 * column order, scroll position and sort glyph before reattaching the handler. The filter combo
 * drives which column configuration is shown, and a default configuration per filter type is
 * stored in the application settings the first time a filter has none.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Project_Control;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    /// <summary>
    /// Measurement window
    /// </summary>
    internal sealed partial class MeasurementsWindow : DockForm, IMeasurementWindowServices, IDockWindowServices, IMeasurementSelectionService, ISelectionService, ISortData, IEditFeatures
    {
        #region context menu methods

        /// <summary>
        /// Enable/Disable Context menu items based on active measurement count
        /// </summary>
        internal void EnableDisableContextMenuItemsForRibbon()
        {
            // Forwards to the same pass the context menu uses, but without the RetainActiveTab
            // toggling that UpdateContextMenu wraps around it.
            EnableDisableContextMenuItems();
        }

        /// <summary>
        /// Compares two lists position by position on file name and measurement ID, so order
        /// matters: [A,B] against [B,A] gives false. Lists of different length give false, and two
        /// empty lists also give false because the flag starts false and the loop never runs.
        /// </summary>
        private bool CompareMeasurementList(List<IMeasurement> tempSelectedMeasurements, List<IMeasurement> currentSelection)
        {
            bool areEqual = false;
            if (tempSelectedMeasurements.Count == currentSelection.Count)
            {
                for (int i = 0; i < tempSelectedMeasurements.Count; i++)
                {
                    // Both the full file name and the measurement ID must match at the same index;
                    // the first mismatch ends the loop with false.
                    if (((DockWindowInfo)(tempSelectedMeasurements[i].MeasurementWindowInfo)).FullFileName == ((DockWindowInfo)(currentSelection[i].MeasurementWindowInfo)).FullFileName && tempSelectedMeasurements[i].MeasurementWindowInfo.MeasurementId == currentSelection[i].MeasurementWindowInfo.MeasurementId)
                    {
                        areEqual = true;
                    }
                    else
                    {
                        areEqual = false;
                        break;
                    }
                }
            }

            return areEqual;
        }

        /// <summary>
        /// Enable/Disable Context menu items based on active measurement count
        /// </summary>
        private void EnableDisableContextMenuItems()
        {
            // In the identifiers window the total comes from the IdentifierWindow's opened count
            // rather than this window's own list.
            int selectedWindowCount = IsIdentifiersMeasurementWindow ? fastReporterHaServices.GetService<IdentifierWindow>().OpenedMeasurementsCount : OpenedMeasurements.Count;
            // When every opened measurement is selected (for example 5 of 5), the "same ..."
            // selection items have nothing left to add and are all disabled; with 3 of 5 selected
            // each item is decided on its own below.
            if (SelectedMeasurements.Count == selectedWindowCount)
                DisableCommonContextMenu();
            else
                EnableDisableCommonContextMenu();

            // The delete/merge and Save As checks run in both branches, so they reflect the
            // selection whatever the count comparison gave.
            EnableDisableDeleteMenu();
            ViewHideSaveAsMenuForJobFile();

        }

        private void ViewHideSaveAsMenuForJobFile()
        {
            // Save As shows if at least one selected measurement comes from a JOB-type file or a
            // local job file.
            bool visibleSaveAsMenu = SelectedMeasurements.Any(measurement =>
                           measurement.TestFile.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase) ||
                           measurement.TestFile is BaseLocalJobFile);

            // The separator is shown and enabled together with the Save As item so the menu never
            // has a stray divider.
            DockWindowContextMenu.Items["tsmiSaveAs"].Visible = visibleSaveAsMenu;
            DockWindowContextMenu.Items["tsmiSaveAsSeparator"].Visible = visibleSaveAsMenu;
            DockWindowContextMenu.Items["tsmiSaveAsSeparator"].Enabled = visibleSaveAsMenu;
            // Enabled is only recomputed while the item is visible; a hidden item keeps its
            // earlier Enabled value.
            if (visibleSaveAsMenu)
            {
                // Enabled only when the selection is all JOB-type files or all local job files;
                // mixing a JOB file with a non-job file leaves the item visible but disabled.
                DockWindowContextMenu.Items["tsmiSaveAs"].Enabled = SelectedMeasurements.All(measurement =>
                            measurement.TestFile.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase)) || SelectedMeasurements.All(measurement => measurement.TestFile is BaseLocalJobFile);
            }
        }

        private void EnableDisableCommonContextMenu()
        {
            // Runs before the checks below, which read SelectedStatus, SelectedFiberId and
            // SelectedDate.
            GetSelectedMeasurementsFromSelectedRows(true);

            //Same Fiber ID context menu item

            if (!fastReporterHaServices.GetService<ViewController>().EnableDisableSelectBySameTypeMenuItem())
            {
                // Each context menu item is set together with the main form menu entry of the same
                // meaning, so both surfaces show the same state.
                DockWindowContextMenu.Items["tsmiType"].Enabled = false;
                fastReporterHaServices.GetService<MainForm>().EnableDisableMenu("Same Type", false, "");
            }
            else
            {
                DockWindowContextMenu.Items["tsmiType"].Enabled = true;
                fastReporterHaServices.GetService<MainForm>().EnableDisableMenu("Same Type", true, "");
            }

            // An empty or null selected status disables "same status" selection, since there is no
            // value to match against.
            if (string.IsNullOrEmpty(this.SelectedStatus))
            {
                DockWindowContextMenu.Items["tsmiStatus"].Enabled = false;
                fastReporterHaServices.GetService<MainForm>().EnableDisableMenu("Same Pass Fail Status", false, "");
            }
            else
            {
                DockWindowContextMenu.Items["tsmiStatus"].Enabled = true;
                fastReporterHaServices.GetService<MainForm>().EnableDisableMenu("Same Pass Fail Status", true, "");
            }

            // Same rule for the fiber ID: no value, no "same identifiers" selection.
            if (string.IsNullOrEmpty(this.SelectedFiberId))
            {
                DockWindowContextMenu.Items["tsmiFiber"].Enabled = false;
                fastReporterHaServices.GetService<MainForm>().EnableDisableMenu("Same Identifiers", false, "");
            }
            else
            {
                DockWindowContextMenu.Items["tsmiFiber"].Enabled = true;
                fastReporterHaServices.GetService<MainForm>().EnableDisableMenu("Same Identifiers", true, "");


            }

            // Same rule for the date.
            if (string.IsNullOrEmpty(this.SelectedDate))
            {
                DockWindowContextMenu.Items["tsmiDate"].Enabled = false;
                fastReporterHaServices.GetService<MainForm>().EnableDisableMenu("Same Date", false, "");

            }
            else
            {
                DockWindowContextMenu.Items["tsmiDate"].Enabled = true;
                fastReporterHaServices.GetService<MainForm>().EnableDisableMenu("Same Date", true, "");

            }

            // The multiple item is enabled only when exactly one grid row is selected; zero or two
            // or more rows disable it. It has no main form counterpart here.
            if (grdMeasurements.Rows.Selected.Count != 1)
            {
                DockWindowContextMenu.Items["tsmiMultiple"].Enabled = false;
            }
            else
            {
                DockWindowContextMenu.Items["tsmiMultiple"].Enabled = true;
            }
        }

        /// <summary>
        /// Disable common context menu items
        /// </summary>
        private void DisableCommonContextMenu()
        {
            // Used when every opened measurement is selected; it clears all five items without
            // reading any selection values.
            DockWindowContextMenu.Items["tsmiFiber"].Enabled = false;
            DockWindowContextMenu.Items["tsmiDate"].Enabled = false;
            DockWindowContextMenu.Items["tsmiStatus"].Enabled = false;
            DockWindowContextMenu.Items["tsmiType"].Enabled = false;
            DockWindowContextMenu.Items["tsmiMultiple"].Enabled = false;

            // The main form entries are turned off as well so the ribbon matches the context menu.
            fastReporterHaServices.GetService<MainForm>().EnableDisableMenu("Same Identifiers", false, "");
            fastReporterHaServices.GetService<MainForm>().EnableDisableMenu("Same Date", false, "");
            fastReporterHaServices.GetService<MainForm>().EnableDisableMenu("Same Pass Fail Status", false, "");
            fastReporterHaServices.GetService<MainForm>().EnableDisableMenu("Same Type", false, "");
        }

        private void EnableDisableDeleteMenu()
        {
            ///TestSenariop: If One OLT Measurement is selected then it should not be delete as user need to atleat one measurements in the file.
            //               in this case, menu item will be disabled
            ///              While deleting multiple measurement, if user is deleting all measurements from the file(which contain only OLTS measurements)
            //               allow them to delete it.
            bool isContainOltLMeasurement = SupportDeleteMeasurements();
            // Delete and merge are judged separately; the shared separator shows when either item
            // does.
            bool isContainOltLForMerging = SupportMergeMeasurements();
            DockWindowContextMenu.Items["oltsSeparator"].Visible = isContainOltLMeasurement | isContainOltLForMerging;
            DockWindowContextMenu.Items["Delete"].Visible = isContainOltLMeasurement;
            DockWindowContextMenu.Items["MergeMeasurement"].Visible = isContainOltLForMerging;

            // Delete's Enabled is only updated while it is visible; otherwise it keeps its earlier
            // value.
            if (isContainOltLMeasurement)
            {
                // A file must keep at least one measurement: selecting the single measurement of a
                // one-measurement file disables Delete, while selecting all measurements of a
                // larger file leaves it enabled.
                if (this.SelectedMeasurements.Count == 1 && this.SelectedMeasurements[0].TestFile.Measurements.Count == 1)
                {
                    DockWindowContextMenu.Items["Delete"].Enabled = false;
                }
                else
                {
                    // More than one selected measurement, or a file with other measurements left,
                    // allows deletion.
                    DockWindowContextMenu.Items["Delete"].Enabled = true;
                }
            }
            //If One OLT Measurement is selected then it cant be merge.
            DockWindowContextMenu.Items["MergeMeasurement"].Enabled = isContainOltLForMerging && this.SelectedMeasurements.Count > 1 && !SelectedType.Contains(",");
        }

        /// <summary>
        /// check supportability for delete
        /// </summary>
        internal bool SupportDeleteMeasurements()
        {
            // Returns false on an empty selection; otherwise true only if every selected
            // measurement reports CanBeDeleted, stopping at the first that does not.
            bool allowDelete = true;
            if (SelectedMeasurements.Count > 0)
            {
                foreach (IMeasurement measurement in SelectedMeasurements)
                {
                    if (!measurement.CanBeDeleted)
                    {
                        allowDelete = false;
                        break;
                    }
                }
            }
            else
            {
                allowDelete = false; //!If no measurement is selected
            }
            return allowDelete;
        }

        /// <summary>
        /// check supportability for merge
        /// </summary>
        internal bool SupportMergeMeasurements()
        {
            // Returns false on an empty selection or when SelectedType contains a comma; otherwise
            // every selected measurement must report CanBeMerged and share the first one's runtime
            // type.
            bool allowMerge = true;

            // A comma in SelectedType rejects merging outright, before any measurement is
            // inspected.
            if (SelectedMeasurements.Count > 0 && !SelectedType.Contains(","))
            {
                //Get InFo of Selected Mesurement ObjType
                Type measureType = SelectedMeasurements[0].GetType();
                //Check all are of same type
                if (SelectedMeasurements.Any(item => !item.CanBeMerged || measureType != item.GetType()))
                {
                    // For example two measurements of the same class that both allow merging pass;
                    // adding one of a different class, or one that cannot be merged, fails the
                    // whole selection.
                    allowMerge = false;
                }
            }
            else
            {
                allowMerge = false; //!If no measurement is selected
            }

            return allowMerge;
        }

        #endregion context menu methods

        #region Private methods

        /// <summary>
        /// Reselects the measurement corresponded to selected meaasurement after redrawing
        /// </summary>
        private void ReselectSelectedMeasurements()
        {
            // All rows are deselected first so only the current SelectedMeasurements end up
            // highlighted after a redraw.
            SetRowsSelected(false);
            if (SelectedMeasurements != null)
            {
                // Each measurement selects at most one row; the break after a match moves on to
                // the next measurement.
                foreach (IMeasurement measurement in this.SelectedMeasurements)
                {
                    foreach (Row row in this.grdMeasurements.Rows)
                    {
                        // Skipping rows already selected lets two measurements with identical file
                        // name and ID land on two different rows. The column and null checks keep
                        // the lookup from failing on a grid that lacks these columns or has empty
                        // cells.
                        if (!row.Selected && this.grdMeasurements.Cols.Contains("FullFileName") && this.grdMeasurements.Cols.Contains("MeasurementID") &&
                            row["FullFileName"] != null && row["MeasurementID"] != null
                             && row["FullFileName"].ToString() == measurement.TestFile.FileName &&
                            row["MeasurementID"].ToString() == measurement.MeasurementWindowInfo.MeasurementId.DisplayValue)
                        {
                            row.Selected = true;
                            break;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Checks the selectd direction and checks its check box
        /// </summary>
        private void SelectDirectionMenuItem()
        {
            // The first selected file's direction is the reference; any file differing from it
            // clears sameDirectionSelected.
            var selctedMeasurementDirection = MeasurementDirection.Unknown;
            var sameDirectionSelected = true;
            bool isDirectionChangeNotSupported = false;
            // With no selected files the reference stays Unknown.
            if (fastReporterHaServices.GetService<IFileWindowServices>().SelectedFiles.Count > 0)
            {
                selctedMeasurementDirection = fastReporterHaServices.GetService<IFileWindowServices>().SelectedFiles[0].Direction;
            }

            // One loop gathers both facts: whether all directions agree and whether any file
            // refuses direction changes.
            foreach (ITestFile item in fastReporterHaServices.GetService<IFileWindowServices>().SelectedFiles)
            {
                if (selctedMeasurementDirection != item.Direction)
                {
                    sameDirectionSelected = false;
                }
                if (!item.IsDirectionChangeSupported)
                {
                    isDirectionChangeNotSupported = true;
                }
            }

            // A single file that does not support direction changes wins over everything else: the
            // item is disabled, both checks are cleared, and the method returns early.
            if (isDirectionChangeNotSupported)
            {
                ((ToolStripMenuItem)DockWindowContextMenu.Items["tsmiDirection"]).Enabled = false;
                ((ToolStripMenuItem)((ToolStripMenuItem)DockWindowContextMenu.Items["tsmiDirection"]).DropDownItems["tsmiAtoB"]).Checked = false;
                ((ToolStripMenuItem)((ToolStripMenuItem)DockWindowContextMenu.Items["tsmiDirection"]).DropDownItems["tsmiBtoA"]).Checked = false;
                return;
            }

            // Otherwise the item needs at least one selected file and at least one selected
            // measurement to be enabled.
            if (fastReporterHaServices.GetService<IFileWindowServices>().SelectedFiles.Count == 0)
            {
                ((ToolStripMenuItem)DockWindowContextMenu.Items["tsmiDirection"]).Enabled = false;
            }
            else if (SelectedMeasurements.Count > 0)
            {
                ((ToolStripMenuItem)DockWindowContextMenu.Items["tsmiDirection"]).Enabled = true;
            }
            else
            {
                ((ToolStripMenuItem)DockWindowContextMenu.Items["tsmiDirection"]).Enabled = false;
            }


            // A check mark is shown only when all selected files share one direction and it is A
            // to B or B to A; mixed or Unknown directions leave both unchecked.
            if (sameDirectionSelected)
            {
                if (selctedMeasurementDirection == MeasurementDirection.AB)
                {
                    ((ToolStripMenuItem)((ToolStripMenuItem)DockWindowContextMenu.Items["tsmiDirection"]).DropDownItems["tsmiAtoB"]).Checked = true;
                    ((ToolStripMenuItem)((ToolStripMenuItem)DockWindowContextMenu.Items["tsmiDirection"]).DropDownItems["tsmiBtoA"]).Checked = false;
                }
                else if (selctedMeasurementDirection == MeasurementDirection.BA)
                {
                    ((ToolStripMenuItem)((ToolStripMenuItem)DockWindowContextMenu.Items["tsmiDirection"]).DropDownItems["tsmiBtoA"]).Checked = true;
                    ((ToolStripMenuItem)((ToolStripMenuItem)DockWindowContextMenu.Items["tsmiDirection"]).DropDownItems["tsmiAtoB"]).Checked = false;
                }
                else
                {
                    ((ToolStripMenuItem)((ToolStripMenuItem)DockWindowContextMenu.Items["tsmiDirection"]).DropDownItems["tsmiBtoA"]).Checked = false;
                    ((ToolStripMenuItem)((ToolStripMenuItem)DockWindowContextMenu.Items["tsmiDirection"]).DropDownItems["tsmiAtoB"]).Checked = false;
                }
            }
            else
            {
                ((ToolStripMenuItem)((ToolStripMenuItem)DockWindowContextMenu.Items["tsmiDirection"]).DropDownItems["tsmiAtoB"]).Checked = false;
                ((ToolStripMenuItem)((ToolStripMenuItem)DockWindowContextMenu.Items["tsmiDirection"]).DropDownItems["tsmiBtoA"]).Checked = false;

            }
        }

        /// <summary>
        /// Selects the rows of the given measurements.
        /// </summary>
        /// <param name="measurements">The Measurements </param>
        private void SetSelectedMeasurementsInternal(List<IMeasurement> measurements)
        {
            // Selecting row -1 clears the current grid selection before rows are marked.
            this.grdMeasurements.Select(-1, 0);//!Dereselect all the rows

            // When the count matches all opened measurements, the whole data range from row 1 to
            // the last row and column is selected in one call instead of matching row by row.
            if (measurements.Count == OpenedMeasurements.Count)
            {
                this.grdMeasurements.Select(1, 0, grdMeasurements.Rows.Count - 1, this.grdMeasurements.Cols.Count - 1, false);
            }
            else
            {
                foreach (IMeasurement measurement in measurements)
                {
                    // Data rows start at index 1, so row 0 is not searched.
                    for (int index = 1; index < this.grdMeasurements.Rows.Count; index++)
                    {
                        // A row matches on file name and on the measurement ID's Value as a
                        // string; the first match is selected and the search moves to the next
                        // measurement.
                        if (this.grdMeasurements.Rows[index]["FullFileName"].ToString().Equals(measurement.TestFile.FileName) && this.grdMeasurements.Rows[index]["MeasurementID"].ToString().Equals(measurement.MeasurementWindowInfo.MeasurementId.Value.ToString()))
                        {
                            this.grdMeasurements.Rows[index].Selected = true;
                            break;
                        }
                    }
                }
            }
        }

        #endregion Private methods

        #region IMeasurementWindow services

        /// <summary>
        /// Detaches the refresh handler while a file is removed, so grid data changes during
        /// removal do not run it.
        /// </summary>
        internal void PerformBeforeFileRemove()
        {                
            this.grdMeasurements.AfterDataRefresh -= new ListChangedEventHandler(grdMeasurements_AfterDataRefresh);
        }

        /// <summary>
        /// Must follow PerformBeforeFileRemove once per call; adding the handler again without a
        /// prior removal would make it run more than once per refresh.
        /// </summary>
        internal void PerformAfterFileRemove()
        {   
            this.grdMeasurements.AfterDataRefresh += new ListChangedEventHandler(grdMeasurements_AfterDataRefresh);
        }

        #endregion

        #region Sorting methods

        /// <summary>
        /// Performs column sorting
        /// </summary>
        private void PerformSortOperation()
        {
            // The refresh handler is detached for the whole sort, since the sort itself changes
            // grid data, and is reattached at the end.
            this.grdMeasurements.AfterDataRefresh -= new ListChangedEventHandler(grdMeasurements_AfterDataRefresh);
            // The file name and ID of each selected row are copied into parallel arrays, in
            // selection order.
            string[] fileNames = new string[grdMeasurements.Rows.Selected.Count];
            string[] measurementIDs = new string[grdMeasurements.Rows.Selected.Count];
            int count = 0;

            foreach (Row row in grdMeasurements.Rows.Selected)
            {
                fileNames[count] = row["FullFileName"].ToString();
                measurementIDs[count] = row["MeasurementID"].ToString();
                count++;
            }

            //!Step 1: Sort Grid
            string columnName = sortedColumn.Name;
            // The scroll position is captured before the grid is changed so it can be put back
            // after the reload.
            Point scrollpoint = grdMeasurements.ScrollPosition;
            // Scroll bars, redraw and auto search are switched off during the sort and restored in
            // step 6.
            this.grdMeasurements.ScrollBars = ScrollBars.None;
            this.grdMeasurements.Redraw = false; //!Prevents paint and Refresh
            this.grdMeasurements.AutoSearch = AutoSearchEnum.None;
            string sortColumnName = "Order";
            DataTable dataTable = (DataTable)grdMeasurements.DataSource;
            // The integer "Order" column is added to the bound table only once; later sorts reuse
            // it.
            DataColumn sortColumn = new DataColumn(sortColumnName, typeof(int));
            if (!dataTable.Columns.Contains(sortColumnName))
            {
                dataTable.Columns.Add(sortColumn);
            }
            // String columns are sorted through the comparer, which fills the Order column, and
            // the grid then sorts on Order instead of the text column itself.
            if (grdMeasurements.Cols[columnName].DataType == typeof(string))
            {

                // These columns are passed to the comparer alongside the column being sorted.
                string[] columnNames = new string[] { "Status", "FiberID", "Type", "TestDateTime" };

                this.fiberIdComparer.SortColumnWithComparer(dataTable, columnName, sortColumnName, columnNames, true);
                // The glyph is hidden here because the sort runs on the helper column; it is shown
                // on the real column in step 5.
                this.grdMeasurements.ShowSort = false;
                this.grdMeasurements.Sort(sortedColumn.Sort, this.grdMeasurements.Cols.IndexOf(sortColumnName));
                HideColumns(sortColumnName);
            }
            else
            {
                // Non-string columns are sorted directly on the clicked column's index.
                this.grdMeasurements.Sort(sortedColumn.Sort, sortedColumn.Index);
                HideColumns(sortColumnName);

            }

            // Rebuilds the DataPool tables in the grid's new row order before the window is
            // reloaded from them.
            UpdateDataTableAfterDragOrSort();
            //!Step 2: Save Column Order
            Dictionary<string, int> columnOrder = new Dictionary<string, int>();
            // Column positions are recorded by name; the first column with a given name wins if
            // names repeat.
            foreach (Column column in grdMeasurements.Cols)
            {
                if (!columnOrder.ContainsKey(column.Name))
                {
                    columnOrder.Add(column.Name, column.Index);
                }
            }

            //!Step 3: Load Data in Grid with Saved Column ORder
            List<IMeasurement> measurements = global::FastReporter.BL.Repository.DataPool.GetMeasurementsByMeasurementWindowData();
            RefreshMeasurementWindow(measurements);
            foreach (KeyValuePair<string, int> order in columnOrder)
            {
                try
                {
                    if (grdMeasurements.Cols.Contains(order.Key))
                    {
                        // Each column is moved back to its saved index; a failing move is ignored
                        // so the remaining columns are still restored.
                        this.grdMeasurements.Cols.Move(grdMeasurements.Cols[order.Key].Index, order.Value);
                    }
                }
                catch (Exception)
                {
                }

            }

            //!Step 5: Highlight Sorted Column
            grdMeasurements.Cols[sortedColumn.Name].Sort = sortedColumn.Sort;
            // sortedColumn is looked up again because the reload can replace the grid's column
            // objects.
            sortedColumn = grdMeasurements.Cols[sortedColumn.Name];

            // Shows the sort glyph on the sorted column in the direction used.
            this.grdMeasurements.ShowSortAt(sortedColumn.Sort, sortedColumn.Index);
            this.grdMeasurements.ShowSort = true;

            //!Step 6: Set Grid Properties to previous value
            this.grdMeasurements.Redraw = true;
            this.grdMeasurements.ScrollBars = ScrollBars.Both;
            this.grdMeasurements.AutoSearch = AutoSearchEnum.FromTop;
            grdMeasurements.ScrollPosition = scrollpoint;
            // Single-column sorting is set again after the reload.
            grdMeasurements.AllowSorting = AllowSortingEnum.SingleColumn;
            // Stores the new row order of the selected rows and notifies the view controller.
            SetOrderedMeasurements(true);

            // A sort changes the saved order, so the project is flagged as modified.
            Project_Control.ProjectHandler.IsProjectModified = true;


            this.grdMeasurements.AfterDataRefresh += new ListChangedEventHandler(grdMeasurements_AfterDataRefresh);
        }

        private void UpdateDataTableAfterDragOrSort()
        {
            // The DataPool's measurement table and hash table are replaced and cleared, then
            // filled again in the grid's current display order.
            global::FastReporter.BL.Repository.DataPool.MeasurementDataTable = new DataTable();
            global::FastReporter.BL.Repository.DataPool.MeasurementHashTable.Clear();
            List<IMeasurement> list = new List<IMeasurement>();
            foreach (Row row in grdMeasurements.Rows)
            {
                // Row 0 is skipped, as in the selection methods, since data rows start at index 1.
                if (row.Index != 0)
                {
                    // Each data row holds its measurement object in the MeasurementColumn cell.
                    IMeasurement measurement = (IMeasurement)row["MeasurementColumn"];
                    list.Add(measurement);
                }
            }
            // Columns are added before the row for each measurement, so every row finds its
            // columns already present.
            foreach (IMeasurement measurement in list)
            {
                global::FastReporter.BL.Repository.DataPool.AddColumnsToMeasurementWindow(measurement);
                global::FastReporter.BL.Repository.DataPool.AddRowToMeasurementWindow(measurement);
            }
        }

        /// <summary>
        /// Shows the selected filter.
        /// </summary>
        private void ShowSelectedFilter()
        {
            // The handler is detached while the combo is set in code, so the programmatic change
            // does not trigger a second column reconfiguration.
            this.cmbFilter.SelectedIndexChanged -= cmbFilter_SelectedIndexChanged;
            // The identifiers window takes its list from the grid's bound data; otherwise the
            // opened measurements are used.
            List<IMeasurement> openedMeasurements = this.IsIdentifiersMeasurementWindow ? GetMeasurementsByIdentifierWindowMeasurementViewData() : OpenedMeasurements;
            // The first filter key of the first measurement is the reference type; First() throws
            // on an empty list or a measurement with no filter entries.
            string indentifierType = openedMeasurements.First().FilterInfo.Keys.First();
            bool isContainsDifferenceType = false;
            foreach (IMeasurement measurement in openedMeasurements)
            {
                // Only the first filter key of each measurement is compared; the inner loop always
                // breaks after one entry.
                foreach (KeyValuePair<string, List<string>> filterInfo in measurement.FilterInfo)
                {
                    if (indentifierType != filterInfo.Key)
                    {
                        isContainsDifferenceType = true;
                    }
                    break;
                }
                if (isContainsDifferenceType)
                {
                    break;
                }
            }

            // In the identifiers window, when all measurements share a type and the certification
            // flag is set, iOLM and OLTS loss types switch to the Certification filter if the
            // combo offers it.
            if (IsIdentifiersMeasurementWindow && !isContainsDifferenceType && isCertFilterSelected)
            {
                if ((indentifierType == "iOLM" || indentifierType == Ralsanex.FastReporter.Common.Properties.Resources.Olts_Loss) && this.cmbFilter.Items.Contains(Ralsanex.FastReporter.Common.Properties.Resources.Certification))
                {
                    indentifierType = Ralsanex.FastReporter.Common.Properties.Resources.Certification;
                    // The flag is cleared, so this switch happens once until the flag is set
                    // again.
                    isCertFilterSelected = false;
                }
            }

            // Mixed types select the All Types entry; a single type selects that type's entry.
            this.cmbFilter.SelectedItem = isContainsDifferenceType ? Ralsanex.FastReporter.HostApplication.Properties.Resources.AllTypes : indentifierType;

            // When the combo ends up with no selected item, filterType keeps its earlier value.
            if(this.cmbFilter.SelectedItem != null)
            {
                this.filterType = this.cmbFilter.SelectedItem.ToString();
            }

            // The column configuration is applied before the handler is reattached and before the
            // columns are displayed.
            SetColumnConfig();
            this.cmbFilter.SelectedIndexChanged += new EventHandler(cmbFilter_SelectedIndexChanged);
            DisplaySelectedColumns();
        }

        /// <summary>
        /// Sets OrderedMeasurements based on selected rows in measurement window
        /// </summary>
        /// <param name="isRefreshRequired">if set to <c>true</c> [is refresh required].</param>
        internal void SetOrderedMeasurements(bool isRefreshRequired)
        {
            // The list is rebuilt from the grid's selected rows, so its order follows the rows as
            // currently displayed, for example after a sort.
            OrderedSelectedMeasurements.Clear();
            foreach (Row row in grdMeasurements.Rows.Selected)
            {
                // The "as" cast adds null for a row whose MeasurementColumn cell is not a
                // measurement.
                OrderedSelectedMeasurements.Add(row["MeasurementColumn"] as IMeasurement);

            }
            // Only with a refresh requested is the view controller told that the order changed.
            if (isRefreshRequired)
                this.fastReporterHaServices.GetService<ViewController>().OnMeasurementsOrderChanged(this);
        }

        #endregion Sorting methods

        #region Event handlers
        private List<IMeasurement> GetMeasurementsByIdentifierWindowMeasurementViewData()
        {
            List<IMeasurement> measurements = new List<IMeasurement>();
            // A data source that is not a DataTable gives an empty list.
            DataTable table = grdMeasurements.DataSource as DataTable;
            if (table != null)
            {
                // Walks the DataTable's own Rows collection and looks up each measurement in the
                // DataPool by file name and ID.
                foreach (DataRow row in table.Rows)
                {
                    string userFilePath = row["FullFileName"].ToString();

                    // The direct cast requires MeasurementID to be stored as an int in the table;
                    // any other stored type throws.
                    int measureId = (int)row["MeasurementID"];
                    IMeasurement measurement = global::FastReporter.BL.Repository.DataPool.GetMeasurementByIdAndFileName(userFilePath, measureId);
                    // Rows whose measurement is no longer in the DataPool are skipped.
                    if (measurement != null)
                    {
                        measurements.Add(measurement);
                    }
                }
            }
            return measurements;

        }
        private void grdMeasurements_LostFocus(object sender, EventArgs e)
        {
            // Selected rows turn gray when the grid loses focus, showing that the selection is not
            // active.
            grdMeasurements.Styles.Highlight.BackColor = System.Drawing.SystemColors.GrayText;
        }

        private void grdMeasurements_GotFocus(object sender, EventArgs e)
        {
            // The blue highlight returns on focus, and the main form is told the measurement
            // window is active.
            grdMeasurements.Styles.Highlight.BackColor = System.Drawing.Color.FromArgb(0, 167, 237);
            this.fastReporterHaServices.GetService<MainForm>().MeasurementOption = true;

            // Apply Sort is enabled here only when measurements are open; with none it is left
            // unchanged.
            if (OpenedMeasurements.Count > 0)
            {
                this.fastReporterHaServices.GetService<MainForm>().EnableDisableMenu("Apply Sort to other Windows", true, "");
            }
        }

        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            UpdateContextMenu();
        }

        public void UpdateContextMenu()
        {
            // RetainActiveTab is set only for the enable/disable pass and reset right after it,
            // before the other menu updates run.
            fastReporterHaServices.GetService<IHaViewControllerServices>().RetainActiveTab = true;
            EnableDisableContextMenuItems();
            fastReporterHaServices.GetService<IHaViewControllerServices>().RetainActiveTab = false;
            UpdateTextOfSetRefContextMenuItem();
            // The direction check runs after the enable/disable pass, so its state reflects the
            // same selection.
            SelectDirectionMenuItem();
            fastReporterHaServices.GetService<ViewController>().EnableApplySortMenuItem();

            if (this.IsIdentifiersMeasurementWindow)
            {
                var identifierWindow = fastReporterHaServices.GetService<IdentifierWindow>();
                if (identifierWindow != null)
                {
                    // The identifier window's Apply Sort item needs a selection and at least one
                    // data row besides row 0.
                    if (SelectedMeasurements.Count > 0 && grdMeasurements.Rows.Count > 1)
                    {
                        identifierWindow.DockWindowContextMenu.Items["tsmiApplySort"].Enabled = true;
                    }
                    else
                    {
                        identifierWindow.DockWindowContextMenu.Items["tsmiApplySort"].Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cmbFilter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reads the combo's current item as the filter type; SelectedItem must not be null
            // here.
            filterType = cmbFilter.SelectedItem.ToString();
            SetColumnConfigForSelectedFilter();
        }

        /// <summary>
        /// identify column configuration based on filter type
        /// </summary>
        private void SetColumnConfigForSelectedFilter()
        { 
            // The configuration is looked up and the columns are shown first; defaults are stored
            // only when no configuration was found for the filter.
            SetColumnConfig();
            DisplaySelectedColumns();
            if(colConfigForSelectedFilter.Count == 0)
            {
                AddFilterColumnsConfiguration();
            }
            // The pass/fail map is drawn last, over the columns just displayed.
            drawPassFailMapOnStandardColumns();
        }

        private void AddFilterColumnsConfiguration()
        {
            var appSettings = fastReporterHaServices.GetService<ApplicationSetting>();
            if (appSettings != null)
            {
                // Works on the settings dictionary and assigns it back to the settings at the end.
                tempContextMenuDictionary = appSettings.MeasurementWindowContextMenuDictionary;
                // An existing entry for the filter type is never overwritten; only a missing one
                // is created.
                if (!tempContextMenuDictionary.ContainsKey(filterType))
                {
                    List<ColumnConfiguration> defaultColumns = new List<ColumnConfiguration>();
                    foreach (Column tempColumn in grdMeasurements.Cols)
                    {
                        // The default entry records caption, width and selected state of each
                        // currently visible column, in grid order.
                        if (tempColumn.Visible)
                        {
                            defaultColumns.Add(new ColumnConfiguration(tempColumn.Caption, tempColumn.Width, tempColumn.Selected));
                        }
                    }
                    tempContextMenuDictionary.Add(filterType, defaultColumns);
                }
                appSettings.MeasurementWindowContextMenuDictionary = tempContextMenuDictionary;
            }
        }
        #endregion


    }
}
