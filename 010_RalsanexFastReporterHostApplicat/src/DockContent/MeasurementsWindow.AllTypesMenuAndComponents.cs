/*
 * Handles deleting measurements, the "All types" filter's FileName column toggle, showing and
 * hiding grid columns, reporting whether deletion is currently possible, and building the window's
 * layout and grid context menu. Delete takes each selected file out of the repository pool,
 * removes the selected measurements from it and puts it back. It then rebuilds matching and
 * restores the grid selection, the filter and the identifier tree. The FileName checkbox state is
 * stored per filter in MeasurementsWindowSettings.FilterWiseColumnInfo, read by GetFileNameStatus
 * and written by SetFileNameStatus. FillAllTypesMenus and ShowAllTypesFilterOptionalCols keep the
 * menu check, those settings and the grid column's visibility in step.
 */
using C1.Win.C1FlexGrid;
using FastReporter.BL;
using FastReporter.BL.Models;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.MeasurementMatching;
using Ralsanex.FastReporter.HostApplication.Project_Control;
using Ralsanex.FastReporter.ProductManagement;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Resources;
using System.Windows.Forms;
using DataTable = System.Data.DataTable;
using Resources = Ralsanex.FastReporter.HostApplication.Properties.Resources;

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    internal sealed partial class MeasurementsWindow : DockForm, IMeasurementWindowServices, IDockWindowServices, IMeasurementSelectionService, ISelectionService, ISortData, IEditFeatures
    {
        /// <summary>
        /// The designer component container is released only on an explicit dispose (disposing
        /// true), while the base class call runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Deletes the selected measurements from the selected files after confirmation.
        /// </summary>
        public void Delete()
        {
            // Leaves without doing anything when the feature controller does not allow this
            // operation in basic mode.
            if (!BasicModeSettings.OperationAllowedInBasicMode(fastReporterHaServices.GetService<FeatureController>(), true))
            {
                return;
            }

            bool canDelete = SupportDeleteMeasurements();
            string executenext = string.Empty;
            string strErrorMsg = string.Empty;
            // A single selected measurement that is the only one in its file blocks the delete, so
            // one selection can never empty a file. Two or more selections always pass this check,
            // even when they come from the same file.
            bool selectionAllowsDelete = SelectedMeasurements.Count > 1 || (SelectedMeasurements.Count == 1 && SelectedMeasurements[0].TestFile.Measurements.Count > 1);

            if (canDelete == false || selectionAllowsDelete == false)
            {
                return;
            }

            if (MessageBox.Show(Resources.MessageDeleteConfirmation, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The current filter text is remembered here because the grid is rebuilt below; it
                // is reselected afterwards only if the combo still offers it.
                var currentfilter = cmbFilter.SelectedItem.ToString();

                // The loop runs over the files selected in the files window, and the whole
                // SelectedMeasurements list is passed to each of them.
                foreach (Ralsanex.FastReporter.ContractLayer.ITestFile selectedFile in fastReporterHaServices.GetService<IFileWindowServices>().SelectedFiles)
                {
                    try
                    {
                        // The file leaves the data pool before its measurements change. The
                        // finally block re-adds it under its FileName, so the pool entry is
                        // restored whether DeleteMeasurements succeeds, reports failure or throws.
                        global::FastReporter.BL.Repository.DataPool.DeleteFileFromRepository(selectedFile);

                        if (!selectedFile.DeleteMeasurements(SelectedMeasurements, ref strErrorMsg))
                        {
                            string strErrorTitle = string.Format(Resources.MessageDeleteError, selectedFile.FileName);

                            // With several files, each failure shows a dialog offering OK and OK
                            // to all. Once OK to all is chosen, executenext keeps that text, so
                            // later failures in the same run show no dialog. For example, with
                            // three failing files and OK to all picked at the first, the other two
                            // stay silent.
                            if (fastReporterHaServices.GetService<IFileWindowServices>().SelectedFiles.Count > 1)
                            {
                                if (executenext != Resources.OKtoAll)
                                {
                                    MessageDialog messageBox = new MessageDialog(SystemIcons.Information, Application.ProductName, strErrorTitle, Resources.OK, Resources.OK, Resources.OKtoAll);
                                    messageBox.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>());
                                    executenext = messageBox.SelectedButtonText;
                                }
                            }
                            else
                            {
                                MessageBox.Show(strErrorTitle, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                    catch
                    {
                        // Any exception while processing one file shows a generic error and the
                        // loop moves on to the next file after the finally block runs.
                        MessageBox.Show(Resources.Message_FailtoDeleteMeasurements, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        global::FastReporter.BL.Repository.DataPool.AddFileToRepository(selectedFile.FileName, selectedFile);
                        // After the pool is restored, the files window reloads this file and its
                        // rows are reselected before the next file is handled.
                        fastReporterHaServices.GetService<IFileWindowServices>().Reload(selectedFile);
                        fastReporterHaServices.GetService<FilesWindow>().SetRowsSelected(true);
                    }
                }

                MatchingHandler matchingHandler = fastReporterHaServices.GetService<MatchingHandler>();
                // The matched window table is cleared and then replaced by a new empty table, so
                // UpdateMatching rebuilds matching from nothing rather than from rows of deleted
                // measurements.
                global::FastReporter.BL.Repository.DataPool.MatchedWindowDataTable.Clear();
                global::FastReporter.BL.Repository.DataPool.MatchedWindowDataTable = new DataTable();
                matchingHandler.UpdateMatching(false);

                SetRowsSelected(false);
                // The deleted measurements are closed in this window. When this is the
                // identifiers' measurement window, they are also closed in the main measurements
                // window service.
                CloseSelectedMeasurements();

                if (IsIdentifiersMeasurementWindow)
                {
                    fastReporterHaServices.GetService<MeasurementsWindow>().CloseSelectedMeasurements();
                }

                if (cmbFilter.Items.Contains(currentfilter))
                {
                    cmbFilter.SelectedItem = currentfilter;
                }

                // Rows.Count of 2 or more means the header row plus at least one data row. Row 1
                // is then selected after the previous RowSel is unselected, but only when no
                // identifier tree node is selected.
                if (grdMeasurements.Rows.Count >= 2 && !fastReporterHaServices.GetService<IdentifierWindow>().IsNodeSelected())
                {
                    int icSelectedRow = grdMeasurements.RowSel;

                    if (icSelectedRow != -1)
                    {
                        grdMeasurements.Rows[icSelectedRow].Selected = false; /*unselect row, befre select other*/
                    }

                    grdMeasurements.Rows[1].Selected = true;
                }
                else
                {
                    if (IsIdentifiersMeasurementWindow)
                    {
                        // Only the identifiers' measurement window refreshes the view controller
                        // here, using the selection of the measurement window service.
                        fastReporterHaServices.GetService<Ralsanex.FastReporter.ContractLayer.IHaViewControllerServices>().Refresh(fastReporterHaServices.GetService<IMeasurementWindowServices>().SelectedMeasurements);
                    }
                }

                fastReporterHaServices.GetService<IdentifierWindow>().RefreshTreeView();
                // The tree is refreshed first, then the selection list is read back from the
                // grid's selected rows.
                GetSelectedMeasurementsFromSelectedRows(true);
            }
        }

        private void FillAllTypesMenus()
        {
            // The menu is rebuilt from scratch and gets at most one item, FileName, and only when
            // the grid has that column.
            allTypeContextMenu.Items.Clear();
            if (grdMeasurements.Cols.Contains("FileName"))
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                menuItem.Name = "FileName";
                menuItem.Text = Ralsanex.FastReporter.Common.Properties.Resources.FileName;
                menuItem.CheckOnClick = true;
                // Checked is set before the CheckedChanged handler is attached, so loading the
                // saved state does not trigger a column update.
                menuItem.Checked = GetFileNameStatus();
                menuItem.CheckedChanged += new EventHandler(fillAllTypes_CheckedChanged);
                allTypeContextMenu.Items.Add(menuItem);
            }
        }

        private void fillAllTypes_CheckedChanged(object sender, EventArgs e)
        {
            ShowAllTypesFilterOptionalCols();
        }

        private void ShowAllTypesFilterOptionalCols()
        {
            // This only acts under the All types filter and when the menu holds the FileName item.
            // That item is the only one FillAllTypesMenus adds, so the indexer lookup finds it.
            if (cmbFilter.SelectedItem != null)
            {
                if (cmbFilter.SelectedItem.Equals(Resources.AllTypes) && allTypeContextMenu.Items.Count > 0)
                {
                    // The menu check is first written to every filter's settings. Visibility is
                    // then read back from those settings, so the grid and the stored state cannot
                    // differ.
                    SetFileNameStatus(((ToolStripMenuItem)allTypeContextMenu.Items["FileName"]).Checked);
                    grdMeasurements.Cols["FileName"].Visible = GetFileNameStatus();

                    //Moving FileName right after TestDateTime if it comes before it
                    int TestDateIndex = grdMeasurements.Cols["TestDateTime"].Index;
                    int FileNameIndex = grdMeasurements.Cols["FileName"].Index;

                    // FileName is moved to just after TestDateTime only when it sits before it and
                    // a column exists after TestDateTime; e.g. FileName at 2 and TestDateTime at 4
                    // moves FileName to index 4, with TestDateTime shifting to index 3.
                    if (FileNameIndex < TestDateIndex && grdMeasurements.Cols.Count > (TestDateIndex + 1))
                    {
                        grdMeasurements.Cols.Move(FileNameIndex, TestDateIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Scans every filter and looks only at the first FileName entry in each. An unselected
        /// entry leaves the result unchanged and a selected one sets it to true. For example,
        /// filter A unselected and filter B selected gives true. No FileName entry anywhere gives
        /// false.
        /// </summary>
        private bool GetFileNameStatus()
        {
            bool isFileNameChecked = false;

            foreach (var item in MeasurementsWindowSettings.FilterWiseColumnInfo)
            {
                foreach (ColumnConfiguration col in item.Value)
                {
                    if (col.Name.Equals("FileName"))
                    {
                        if (!col.Selected)
                        {
                            break;
                        }
                        isFileNameChecked = col.Selected;
                        break;
                    }
                }
            }

            return isFileNameChecked;
        }

        /// <summary>
        /// Writes the same value to the first FileName entry of every filter, so GetFileNameStatus
        /// afterwards returns this value whenever any filter has such an entry.
        /// </summary>
        private void SetFileNameStatus(bool fileNameStatus)
        {
            foreach (var item in MeasurementsWindowSettings.FilterWiseColumnInfo)
            {
                foreach (ColumnConfiguration col in item.Value)
                {
                    if (col.Name.Equals("FileName"))
                    {
                        col.Selected = fileNameStatus;
                        break;
                    }
                }
            }
        }

        private string GetiOltsColumnConfig(string strColumnString)
        {
            // Column names are mapped only under the Olts_Loss filter; under any other filter the
            // input comes back unchanged.
            if (filterType.Equals(Ralsanex.FastReporter.Common.Properties.Resources.Olts_Loss))
            {
                // The checks ignore case and run in this order. LossAToB or LossBToA gives "Loss",
                // then Average, then Worst. So "AverageLossAToB" maps to "Loss" because the loss
                // test comes first.
                if (strColumnString.ToLower().Contains("LossAToB".ToLower()) || strColumnString.ToLower().Contains("LossBToA".ToLower()))
                {
                    strColumnString = "Loss";
                }
                else if (strColumnString.ToLower().Contains("Average".ToLower()))
                {
                    strColumnString = "Average";
                }
                else if (strColumnString.ToLower().Contains("Worst".ToLower()))
                {
                    strColumnString = "Worst";
                }
            }
            return strColumnString;
        }

        /// <summary>
        /// Returns the selected rows location (where the mouse right clicked) relative to screen
        /// </summary>
        /// <param name="columnName">Selected Column name. All values will be the same as for each rows</param>
        public Point GetSelectedRowLocationForColumn(string columnName)
        {
            // columnName is not used; the point stored in diagnosticpoint is returned for any
            // column.
            return diagnosticpoint;
        }

        /// <summary>
        /// Hide column from grid. This corresponds to manage column "show/hide"
        /// </summary>
        /// <param name="columnName">column name to hide</param>
        public void HideColumn(string columnName)
        {
            // This needs a bound data source and an existing column. The grid column is hidden
            // even when the current filter's configuration has no entry for it.
            if (grdMeasurements.DataSource != null && grdMeasurements.Cols.Contains(columnName))
            {
                // Now update collection of selected column for this specific measurement type filter
                var colSelected = colConfigForSelectedFilter.Find(c => c.Name == columnName);

                if (colSelected != null)
                {
                    colSelected.Selected = false;
                }

                grdMeasurements.Cols[columnName].Visible = false;
            }
        }

        /// <summary>
        /// Display column ot grid. This corresponds to manage column "show/hide"
        /// </summary>
        /// <param name="columnName">column name to display</param>
        public void ShowColumn(string columnName)
        {
            // Unlike HideColumn, the column must also be listed in filterCollection for the
            // current filterType, so a column that does not belong to the active filter is never
            // shown.
            if (grdMeasurements.DataSource != null && grdMeasurements.Cols.Contains(columnName) && filterCollection.ContainsKey(filterType) && filterCollection[filterType].Contains(columnName))
            {
                // Now update collection of selected column for this specific measurement type filter
                var colSelected = colConfigForSelectedFilter.Find(c => c.Name == columnName);

                if (colSelected != null)
                {
                    colSelected.Selected = true;
                }

                grdMeasurements.Cols[columnName].Visible = true;
            }
        }
        #region IEditFeatures Members

        /// <summary>
        /// Gets the editable type
        /// </summary>
        public EditableFeatureType EditableType
        {
            get
            {
                // Delete is reported when deletion is supported and the selection is not one
                // measurement that is alone in its file. An empty selection also yields Delete
                // here, while Delete() returns early for it.
                bool canDelete = SupportDeleteMeasurements();
                EditableFeatureType editableType = default(EditableFeatureType);
                if (canDelete)
                {
                    if (SelectedMeasurements.Count == 1 && SelectedMeasurements[0].TestFile.Measurements.Count == 1)
                    {
                        editableType = default(EditableFeatureType);
                    }
                    else
                    {
                        editableType = EditableFeatureType.Delete;
                    }
                }
                return editableType;
            }
        }

        /// <summary>
        /// To Paste the copied measurements to the window
        /// </summary>
        public void Paste()
        {
            // We do NOT need to implement this
        }

        #endregion

        /// <summary>
        /// Lays out the window with the filter combo in the split container's first panel and the
        /// grid in the second. The grid is read-only, allows column dragging, uses ListBox-style
        /// row selection and is owner-drawn. Sizes and positions come from the form's resources.
        /// BeginInit/EndInit and the Suspend/ResumeLayout pairs hold layout until all properties
        /// are set. Rows.Count is 1, which leaves only the header row until data is bound.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasurementsWindow));
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.grdMeasurements = new ExtendedGrid();
            this.measurementWindowSplitContainer = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.grdMeasurements)).BeginInit();
            this.measurementWindowSplitContainer.Panel1.SuspendLayout();
            this.measurementWindowSplitContainer.Panel2.SuspendLayout();
            this.measurementWindowSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbFilter
            // 
            resources.ApplyResources(this.cmbFilter, "cmbFilter");
            this.cmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilter.FormattingEnabled = true;
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.TabStop = false;
            this.cmbFilter.SelectedIndexChanged += new System.EventHandler(this.cmbFilter_SelectedIndexChanged);
            // 
            // grdMeasurements
            // 
            this.grdMeasurements.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.Columns;
            this.grdMeasurements.AllowEditing = false;
            resources.ApplyResources(this.grdMeasurements, "grdMeasurements");
            this.grdMeasurements.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.grdMeasurements.ExtendLastCol = true;
            this.grdMeasurements.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.grdMeasurements.Name = "grdMeasurements";
            this.grdMeasurements.Rows.Count = 1;
            this.grdMeasurements.Rows.DefaultSize = 18;
            this.grdMeasurements.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.grdMeasurements.ShowCellLabels = true;
            this.grdMeasurements.StyleInfo = resources.GetString("grdMeasurements.StyleInfo");
            this.grdMeasurements.Click += new System.EventHandler(this.grdMeasurements_Click);
            this.grdMeasurements.GotFocus += new System.EventHandler(this.grdMeasurements_GotFocus);
            this.grdMeasurements.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdMeasurements_MouseDown);
            this.grdMeasurements.LostFocus += new System.EventHandler(this.grdMeasurements_LostFocus);
            this.grdMeasurements.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.grdMeasurements_OwnerDrawCell);
            this.grdMeasurements.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grdMeasurements_MouseUp);
            this.grdMeasurements.BeforeSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.grdMeasurements_BeforeSort);
            this.grdMeasurements.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grdMeasurements_KeyUp);
            // 
            // measurementWindowSplitContainer
            // 
            resources.ApplyResources(this.measurementWindowSplitContainer, "measurementWindowSplitContainer");
            this.measurementWindowSplitContainer.Name = "measurementWindowSplitContainer";
            this.measurementWindowSplitContainer.Panel1.Controls.Add(this.cmbFilter);
            this.measurementWindowSplitContainer.Panel2.Controls.Add(this.grdMeasurements);
            this.measurementWindowSplitContainer.TabStop = false;
            // 
            // MeasurementsWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.measurementWindowSplitContainer);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MeasurementsWindow";
            this.Enter += new System.EventHandler(this.MeasurementsWindow_Enter);
            this.Leave += new System.EventHandler(this.MeasurementsWindow_Leave);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MeasurementsWindow_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MeasurementsWindow_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.grdMeasurements)).EndInit();
            this.measurementWindowSplitContainer.Panel1.ResumeLayout(false);
            this.measurementWindowSplitContainer.Panel2.ResumeLayout(false);
            this.measurementWindowSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void addContextMenuItemsToGrid()
        {
            // Each call creates a new DockWindowContextMenu. Most items share the tsmi_Click
            // handler, while Delete and MergeMeasurement have their own handlers.
            DockWindowContextMenu = new ContextMenuStrip();

            ToolStripMenuItem saveAsItem = new ToolStripMenuItem(Resources.SaveAs);
            saveAsItem.Name = "tsmiSaveAs";
            saveAsItem.Click += new EventHandler(tsmi_Click);
            // Save As and its separator are created hidden.
            saveAsItem.Visible = false;
            DockWindowContextMenu.Items.Add(saveAsItem);

            ToolStripSeparator saveAsSeparator = new ToolStripSeparator();
            saveAsSeparator.Name = "tsmiSaveAsSeparator";
            saveAsSeparator.Visible = false;
            DockWindowContextMenu.Items.Add(saveAsSeparator);

            ToolStripMenuItem setAsReferenceItem = new ToolStripMenuItem(Resources.SetAsReferenceFile);
            setAsReferenceItem.Name = "tsmiSetAsReference";
            setAsReferenceItem.Click += new EventHandler(tsmi_Click);
            // Set as reference is visible only when the feature controller supports projects.
            setAsReferenceItem.Visible = fastReporterHaServices.GetService<FeatureController>().SupportProject;
            DockWindowContextMenu.Items.Add(setAsReferenceItem);

            ToolStripMenuItem directionItem = new ToolStripMenuItem(FastReporterHaServices.CreateInstance().GetService<ResourceManager>().GetString("Direction"));
            directionItem.Enabled = false;
            directionItem.Name = "tsmiDirection";
            // Direction is a disabled parent whose A to B and B to A children are still clickable.
            // MatchOnly means that in a ToolStrip merge this item is only matched against a target
            // item and is never inserted itself.
            directionItem.MergeAction = MergeAction.MatchOnly;

            ToolStripMenuItem aToBItem = new ToolStripMenuItem(Resources.AtoB);
            aToBItem.Name = "tsmiAtoB";
            aToBItem.Click += new EventHandler(tsmi_Click);
            directionItem.DropDownItems.Add(aToBItem);

            ToolStripMenuItem bToAItem = new ToolStripMenuItem(Resources.BtoA);
            bToAItem.Name = "tsmiBtoA";
            bToAItem.Click += new EventHandler(tsmi_Click);
            directionItem.DropDownItems.Add(bToAItem);
            DockWindowContextMenu.Items.Add(directionItem);

            ToolStripSeparator exportSeparator = new ToolStripSeparator();
            exportSeparator.Name = "tsmiExportSeparator";
            DockWindowContextMenu.Items.Add(exportSeparator);

            ToolStripMenuItem applySortItem = new ToolStripMenuItem(Resources.ApplySort);
            applySortItem.Name = "tsmiApplySort";
            applySortItem.Click += new EventHandler(tsmi_Click);
            DockWindowContextMenu.Items.Add(applySortItem);

            DockWindowContextMenu.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem statusItem = new ToolStripMenuItem(Resources.SelectSameStatus);
            statusItem.Name = "tsmiStatus";
            statusItem.Click += new EventHandler(tsmi_Click);
            DockWindowContextMenu.Items.Add(statusItem);

            ToolStripMenuItem fiberItem = new ToolStripMenuItem(Resources.SelectSameIdentifier);
            fiberItem.Name = "tsmiFiber";
            fiberItem.Click += new EventHandler(tsmi_Click);
            DockWindowContextMenu.Items.Add(fiberItem);

            ToolStripMenuItem typeItem = new ToolStripMenuItem(Resources.SelectSameType);
            typeItem.Name = "tsmiType";
            typeItem.Click += new EventHandler(tsmi_Click);
            DockWindowContextMenu.Items.Add(typeItem);

            ToolStripMenuItem dateItem = new ToolStripMenuItem(Resources.SelectSameDate);
            dateItem.Name = "tsmiDate";
            dateItem.Click += new EventHandler(tsmi_Click);
            DockWindowContextMenu.Items.Add(dateItem);

            ToolStripMenuItem multipleItem = new ToolStripMenuItem(Resources.MultipleOptionSelection);
            multipleItem.Name = "tsmiMultiple";
            multipleItem.Click += new EventHandler(tsmi_Click);
            DockWindowContextMenu.Items.Add(multipleItem);

            ToolStripSeparator oltsSeparator = new ToolStripSeparator();
            oltsSeparator.Name = "oltsSeparator";
            DockWindowContextMenu.Items.Add(oltsSeparator);

            ToolStripMenuItem deleteItem = new ToolStripMenuItem(Resources.DeleteMeasurement);
            // The Delete item carries the name "Delete" rather than a tsmi-prefixed name like the
            // other items.
            deleteItem.Name = "Delete";
            deleteItem.Click += new EventHandler(tsmiDelete_Click);
            DockWindowContextMenu.Items.Add(deleteItem);

            ToolStripMenuItem mergeItem = new ToolStripMenuItem(Resources.MergeMeasurement);
            mergeItem.Name = "MergeMeasurement";
            mergeItem.Click += new EventHandler(TsmiMergeMeasurements_Click);
            DockWindowContextMenu.Items.Add(mergeItem);
        }
    }
}
