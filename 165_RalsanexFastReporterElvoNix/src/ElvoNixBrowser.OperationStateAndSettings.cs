/*
 * Decides which checkout, check-in, read-only view, discard-checkout and export commands the
 * browser enables: once for all rows ticked in the grid's SelectColumn, and once for the single
 * highlighted row. It also drives the filter toolbar around the grid. SetECOperationsState runs a
 * chain of DataTable.Select filters over the grid's bound table and compares each result with
 * GetSelectedMeasurementCount, so a command is only considered when every ticked row matches;
 * SelectedFiles is filled along the way. btnApply_Click is the reload path: it resets sorting and
 * filter panels, stores the chosen business units, measurement types and time period in
 * Settings.Default, fetches the list, and rebuilds paging and the data source. The combo-filling
 * methods fold "OTDR Bidir" and "iOLM Bidir" into their base types so each type appears once.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Bound;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Ralsanex.FastReporter.ElvoNix.Properties;
using Ralsanex.FastReporter.ElvoNix.Services;
using Ralsanex.FastReporter.ElvoNix.UI;
using PresentationControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.ElvoNix
{
    public partial class ElvoNixBrowser : UserControl
    {
        /// <summary>
        /// Starts as an empty list, so callers can add to it without a null check.
        /// </summary>
        public List<string> CheckedOutFilesToBeOpened { get; set; } = new List<string>();

        /// <summary>
        /// Maps each selected file name to the testinstanceids text of its row. It is keyed by file
        /// name, so when two rows share a file, the first row's ids are kept. SetECOperationsState
        /// clears and refills it, so it only reflects the latest evaluation.
        /// </summary>
        public Dictionary<string, string> SelectedFiles { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Enables the ECPublish Menu's based on the current selection
        /// </summary>
        public void SetECOperationsState()
        {
            // Every command starts disabled and is only turned on by one of the filter blocks
            // below.
            bool allowedcheckout = false;
            bool allowedcheckin = false;
            bool AllowedViewReadOnly = false;
            bool allowExport = false;
            bool alloweddiscardCheckout = false;

            // Cleared first because the blocks below only ever add entries.
            SelectedFiles.Clear();
            int SelectedMeasurementCount = GetSelectedMeasurementCount();
            lblNumberoftestSelected.Text = string.Format(Resources.Selected, SelectedMeasurementCount, ecTotalRowCount);

            // The highlighted row number is saved here and written back after AcceptChanges, so
            // the highlight stays on the same row after the table's pending changes are committed.
            int rowNoRowSel = (grdElvoNixTable).RowSel;
            DataTable dataTable = (grdElvoNixTable).DataSource as DataTable;
            if ((dataTable != null) && ECInformation.GetInstance().IsLoggedIn)
            {
                dataTable.AcceptChanges();
                grdElvoNixTable.RowSel = rowNoRowSel;
                // Nothing is evaluated unless the highlighted row index is at least 2. With no
                // highlight (RowSel of -1) every command stays disabled.
                if (grdElvoNixTable.RowSel > 1)
                {
                    if (grdElvoNixTable.ColSel > -1)
                    {
                        if (grdElvoNixTable[grdElvoNixTable.RowSel, grdElvoNixTable.ColSel].ToString() == "True")
                        {
                            allowedcheckout = false;
                        }
                    }
                    // Checkout candidates are ticked rows whose State is not the checked-out
                    // resource text or is null. The filter text is built by concatenating the
                    // resource string inside single quotes.
                    string RowFilterEditable = "([SelectColumn] = 'True') AND (([State] <> '" + Resources.CheckOut + "') OR [State] is null )";
                    DataRow[] rowsEditable = dataTable.Select(RowFilterEditable);

                    // Each block proceeds only when the filter matches as many rows as
                    // GetSelectedMeasurementCount reports. For example, if the count is 3 and one
                    // ticked row is checked out, this filter returns 2 rows; 2 != 3, so checkout
                    // stays false.
                    if (rowsEditable.Length == SelectedMeasurementCount && SelectedMeasurementCount > 0)
                    {
                        foreach (DataRow row in rowsEditable)
                        {
                            string strFileName = row["FileName"].ToString();
                            string testInstanceids = System.Convert.ToString(row["testinstanceids"]);
                            // If the Permissions cell holds anything other than a
                            // List<Permissions>, the "as" cast gives null, and that row is treated
                            // as having no permission.
                            List<Permissions> list = row["Permissions"] as List<Permissions>;
                            if (!string.IsNullOrEmpty(strFileName))
                            {
                                // A repeated file name skips its row entirely, so that row's
                                // permission is never checked.
                                if (!SelectedFiles.Keys.Contains(strFileName))
                                {
                                    // The first new file without checkout permission sets the flag
                                    // false and ends the loop. Entries already added to
                                    // SelectedFiles stay there.
                                    if (list != null && list.Contains(Permissions.allowedcheckout))
                                    {
                                        SelectedFiles.Add(strFileName, testInstanceids);
                                        allowedcheckout = true;
                                    }
                                    else
                                    {
                                        allowedcheckout = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Read-only view candidates exclude both the downloaded and the checked-out
                    // states, so this filter is stricter than the checkout filter above.
                    string RowFilterViewReadOnly = "([SelectColumn] = 'True') AND (([State] <> '" + Resources.Download + "' AND [State] <> '" + Resources.CheckOut + "') OR [State] is null )";
                    DataRow[] rowsViewReadOnly = dataTable.Select(RowFilterViewReadOnly);

                    if (rowsViewReadOnly.Length == SelectedMeasurementCount && SelectedMeasurementCount > 0)
                    {
                        foreach (DataRow row in rowsViewReadOnly)
                        {
                            string strFileName = row["FileName"].ToString();
                            string testInstanceids = System.Convert.ToString(row["testinstanceids"]);
                            if (!string.IsNullOrEmpty(strFileName))
                            {
                                // No permission is consulted here. Any selection where every
                                // ticked row passes the filter and at least one has a non-empty
                                // file name enables read-only view.
                                AllowedViewReadOnly = true;
                            }
                        }
                    }

                    // Check-in candidates are ticked rows checked out to the current login name.
                    // Single quotes in the name are doubled so the filter expression stays valid
                    // (a'b becomes a''b), and a null login name becomes an empty string.
                    string RowFilterCheckedInFiles = "([SelectColumn] = 'True') AND ([State] = '" + Resources.CheckOut + "') and ([check_out_to_link] = '" + (ECInformation.GetInstance().LoginName ?? string.Empty).Replace("'", "''") + "')";
                    DataRow[] rowsCheckedInFiles = dataTable.Select(RowFilterCheckedInFiles);

                    // When every ticked row is checked out to this user, checkout and read-only
                    // view are forced off, whatever the blocks above decided.
                    if (rowsCheckedInFiles.Length == SelectedMeasurementCount && SelectedMeasurementCount > 0)
                    {
                        allowedcheckout = false;
                        AllowedViewReadOnly = false;
                        foreach (DataRow row in rowsCheckedInFiles)
                        {
                            List<Permissions> list = row["Permissions"] as List<Permissions>;
                            string strFileName = row["FileName"].ToString();
                            string testInstanceids = System.Convert.ToString(row["testinstanceids"]);
                            if (!string.IsNullOrEmpty(strFileName))
                            {
                                if (!SelectedFiles.Keys.Contains(strFileName))
                                {
                                    if (list != null && list.Contains(Permissions.allowedcheckin))
                                    {
                                        // Check-in also needs the file to be open in a view: the
                                        // full path is ElvoNixFilesPath joined with the row's
                                        // file name, compared against the paths of opened windows.
                                        int viewOpenedCount = ECServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().OpenedFileList.Count(n => n.FileName == Path.Combine(CheckInCheckOutOperations.GetInstance().ElvoNixFilesPath, strFileName));

                                        if (viewOpenedCount > 0)
                                        {
                                            SelectedFiles.Add(strFileName, testInstanceids);
                                            allowedcheckin = true;
                                            // Stops at the first row that has no permission or
                                            // whose file is not open, and check-in is then turned
                                            // off for the whole selection.
                                            continue;
                                        }
                                        else
                                        {
                                            // Any selection that passes the check-in count also
                                            // passes the looser discard filter below, so that
                                            // block sets alloweddiscardCheckout again.
                                            alloweddiscardCheckout = false;
                                            allowedcheckin = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        alloweddiscardCheckout = false;
                                        allowedcheckin = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Discard candidates are ticked rows in the checked-out state, no matter which
                    // user holds them.
                    string RowFilterDiscardCheckOutFiles = "([SelectColumn] = 'True') AND ([State] = '" + Resources.CheckOut + "')";
                    DataRow[] rowsDiscardCheckOutFiles = dataTable.Select(RowFilterDiscardCheckOutFiles);

                    if (rowsDiscardCheckOutFiles.Length == SelectedMeasurementCount && SelectedMeasurementCount > 0)
                    {
                        allowedcheckout = false;
                        AllowedViewReadOnly = false;
                        foreach (DataRow row in rowsDiscardCheckOutFiles)
                        {
                            List<Permissions> list = row["Permissions"] as List<Permissions>;
                            string strFileName = row["FileName"].ToString();
                            string testInstanceids = System.Convert.ToString(row["testinstanceids"]);
                            // Permission is checked before the file name. A row with an empty file
                            // name still enables discard if it has the permission, and a repeated
                            // file name is still checked for permission.
                            if (list != null && list.Contains(Permissions.alloweddiscardcheckout))
                            {
                                if (!string.IsNullOrEmpty(strFileName))
                                {
                                    if (!SelectedFiles.Keys.Contains(strFileName))
                                    {
                                        SelectedFiles.Add(strFileName, testInstanceids);
                                    }
                                }
                                alloweddiscardCheckout = true;
                            }
                            else
                            {
                                alloweddiscardCheckout = false;
                                break;
                            }
                        }
                    }

                    // This filter has only the tick condition, so export is enabled for any
                    // non-empty selection whose ticked-row count agrees with
                    // GetSelectedMeasurementCount.
                    string RowFilterExportFiles = "([SelectColumn] = 'True')";
                    DataRow[] rowsExportFiles = dataTable.Select(RowFilterExportFiles);
                    if (rowsExportFiles.Length == SelectedMeasurementCount && SelectedMeasurementCount > 0)
                    {
                        foreach (DataRow row in rowsExportFiles)
                        {
                            string strFileName = row["FileName"].ToString();
                            string testInstanceids = System.Convert.ToString(row["testinstanceids"]);

                            // Get all files for export

                            if (!string.IsNullOrEmpty(strFileName))
                            {
                                if (!SelectedFiles.Keys.Contains(strFileName))
                                {
                                    SelectedFiles.Add(strFileName, testInstanceids);
                                }
                            }
                            // Set for every row, including rows whose file name is empty.
                            allowExport = true;
                        }
                    }
                }
            }

            // All five setters run on every call, including when the table is missing or the user
            // is not logged in. In those cases every command is set to disabled.
            SetCheckInState(allowedcheckin);
            setViewReadOnlyState(AllowedViewReadOnly);
            SetCheckOutEditState(allowedcheckout);
            SetDiscardCheckOutState(alloweddiscardCheckout);
            SetExportState(allowExport);
            // Runs after every re-evaluation, including the path where no filter block ran.
            ECServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.EC_Browser, false);
        }

        /// <summary>
        /// Enables/Disables the ECPublish Menu/Menu Items for the row which has mouse focus
        /// If any column has mouse focus the individual row menus are also enabled.
        /// </summary>
        public void SetECOperationsStateHighlighted()
        {
            List<string> SelectedrowFiles = new List<string>();

            bool allowedcheckout = false;
            bool allowedcheckin = false;
            bool AllowedViewReadOnly = false;
            bool AllowExport = false;
            bool alloweddiscardCheckout = false;

            // Uses the same RowSel > 1 guard, but looks only at the highlighted row, whether or
            // not it is ticked. The result goes to the Single setters.
            if (grdElvoNixTable.RowSel > 1)
            {
                Row selectedRow = grdElvoNixTable.Rows[grdElvoNixTable.RowSel];
                string strFileName = selectedRow["FileName"].ToString();
                List<Permissions> list = selectedRow["Permissions"] as List<Permissions>;
                // The State text is compared with resource strings below. An empty status passes
                // both of the next two conditions.
                string status = selectedRow["State"].ToString();

                if ((status != Resources.CheckOut) || (status == string.Empty))
                {
                    if (!string.IsNullOrEmpty(strFileName))
                    {
                        if (list != null)
                        {
                            if (list.Contains(Permissions.allowedcheckout))
                            {
                                SelectedrowFiles.Add(strFileName);
                                allowedcheckout = true;
                            }
                            else
                            {
                                allowedcheckout = false;
                            }
                        }
                    }
                }
                // Because && binds tighter than ||, this reads as (not downloaded and not checked
                // out) or empty.
                if (status != Resources.Download && status != Resources.CheckOut || status == string.Empty)
                {
                    if (!string.IsNullOrEmpty(strFileName))
                    {
                        if (list != null)
                        {
                            // Unlike the multi-row method, read-only view here requires the
                            // checkout permission.
                            if (list.Contains(Permissions.allowedcheckout))
                            {
                                SelectedrowFiles.Add(strFileName);
                                AllowedViewReadOnly = true;
                            }
                            else
                            {
                                AllowedViewReadOnly = false;
                            }
                        }
                    }
                }

                // This is a plain string comparison with the login name; no quoting is needed
                // because no filter expression is built. Check-in also needs the permission and
                // the file to be open in a view.
                if (status == Resources.CheckOut && selectedRow["check_out_to_link"].ToString() == ECInformation.GetInstance().LoginName)
                {
                    if (list != null)
                    {
                        if (list.Contains(Permissions.allowedcheckin))
                        {
                            int viewOpenedCount = ECServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().OpenedFileList.Count(n => n.FileName == Path.Combine(CheckInCheckOutOperations.GetInstance().ElvoNixFilesPath, strFileName));
                            if (viewOpenedCount > 0)
                            {
                                SelectedrowFiles.Add(strFileName);
                                allowedcheckin = true;
                            }
                        }
                    }
                    else
                    {
                        alloweddiscardCheckout = false;
                    }
                }

                // Discard is offered for any checked-out row, whoever holds it.
                if (status == Resources.CheckOut)
                {
                    if (list != null)
                    {
                        if (list.Contains(Permissions.alloweddiscardcheckout))
                        {
                            if (!string.IsNullOrEmpty(strFileName))
                            {
                                SelectedrowFiles.Add(strFileName);
                            }
                            alloweddiscardCheckout = true;
                        }
                        else
                        {
                            alloweddiscardCheckout = false;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(strFileName))
                {
                    if (!SelectedrowFiles.Contains(strFileName))
                    {
                        SelectedrowFiles.Add(strFileName);
                    }
                }
                // Export is always enabled for a highlighted row past the guard, even when its
                // file name is empty.
                AllowExport = true;
            }
            SetCheckInSingleState(allowedcheckin);
            setViewReadOnlySingleState(AllowedViewReadOnly);
            SetCheckOutEditSingleState(allowedcheckout);
            SetDiscardCheckOutSingleState(alloweddiscardCheckout);
            SetExportSingleState(AllowExport);
        }

        /// <summary>
        /// To check the user input in the cmbCurrentPage and goes to the result page
        /// </summary>
        private void ValidateCurrentPageVal()
        {
            // Text that is not a number makes Convert.ToInt32 throw; the exception is not caught
            // here.
            int currpageVal = System.Convert.ToInt32(cmbCurrentPage.SelectedItem.ToString());
            // Values outside 1..ecTotalPages do nothing. The first and last pages are handed to
            // GoToStartPage and GoToEndPage.
            if (currpageVal <= ecTotalPages && currpageVal >= 1)
            {
                if (currpageVal == 1)
                {
                    this.GoToStartPage();
                }
                else if (currpageVal == ecTotalPages)
                {
                    this.GoToEndPage();
                }
                else
                {
                    int combineCount;
                    // If the rows-per-page text does not parse, combineCount stays 0, and the
                    // start and end rows both become 0.
                    int.TryParse(cmbDispayRows.SelectedItem.ToString(), out combineCount);
                    int currentPageCount = currpageVal - 1;

                    // Example: page 3 with 100 rows per page gives currentPageCount 2,
                    // ecStartRowNo 200 and ecEndRowNo 300.
                    int startCount = (currentPageCount) * combineCount;
                    this.ecStartRowNo = startCount;
                    this.ecEndRowNo = ecStartRowNo + combineCount;

                    // ecCurrentPage and the buttons change only when ElvoNixionError returns true.
                    // A page strictly between the first and the last has neighbours on both sides,
                    // so all four navigation buttons are enabled.
                    if (this.ElvoNixionError())
                    {
                        this.ecCurrentPage = currpageVal;

                        btnStart.Enabled = true;
                        this.SetLoadFirstPageState(true);

                        btnPrevious.Enabled = true;
                        this.SetLoadPreviousPageState(true);

                        btnNext.Enabled = true;
                        this.SetLoadNextPageState(true);

                        btnEnd.Enabled = true;
                        this.SetLoadLastPageState(true);

                        this.SetPageNavigationLables();
                    }
                }
            }
        }

        /// <summary>
        /// Overridden to prevent control from checking its child controls' visibility as repaint is never made after that.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            // Refresh, Invalidate and then Update make the measurement-filter combo repaint at
            // once. Update paints the invalidated area synchronously. Focus then returns to the
            // browser.
            cmbGetMeasurementFilter.Refresh();
            cmbGetMeasurementFilter.Invalidate();
            cmbGetMeasurementFilter.Update();
            Focus();
        }

        /// <summary>
        /// After the cell value change, toggle the CheckBox and publish menu items enabling state
        /// </summary>
        /// <param name="sender">grid object</param>
        /// <param name="e">RowColEventArgs object</param>
        private void grdElvoNixTable_AfterEdit(object sender, RowColEventArgs e)
        {
            // Does nothing unless both the State and SelectColumn columns exist and the service
            // repository is set.
            if (grdElvoNixTable.Cols.Contains("State") && grdElvoNixTable.Cols.Contains("SelectColumn"))
            {
                if (ECServiceRepository.FastReporterHaService != null)
                {
                    // Only edits in the checkbox column run this chain. UpdateTable for the edited
                    // row runs first, then select-all state, then command states, which read the
                    // bound table.
                    if (e.Col == grdElvoNixTable.Cols["SelectColumn"].Index)
                    {
                        this.UpdateTable(e.Row);
                        this.SetSelectAllState();
                        this.SetECOperationsState();
                        this.RefreshPartialSelectedRows();
                    }
                    // This part runs after an edit in any column, keeping btnSelectMatching in
                    // step with whether anything is selected.
                    if (GetSelectedMeasurementCount() > 0)
                    {
                        btnSelectMatching.Enabled = true;
                    }
                    else
                    {
                        btnSelectMatching.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the fill combo measurement types.
        /// </summary>
        private void FillGetMeasurementTypeCombo()
        {
            this.cmbGetMeasurementFilter.Items.Clear();
            // The ALL entry comes first. Its checkbox ticks or clears every other item in
            // cmbGetMeasurementFilter_CheckBoxCheckedChanged. The Bidir variants are not listed;
            // GetMeasurementFilterDetails adds them.
            this.cmbGetMeasurementFilter.Items.Add(Resources.ALL);
            this.cmbGetMeasurementFilter.Items.Add("OTDR");
            this.cmbGetMeasurementFilter.Items.Add("iOLM");
            this.cmbGetMeasurementFilter.Items.Add("FIP");
            this.cmbGetMeasurementFilter.Items.Add("OPM");
            this.cmbGetMeasurementFilter.Items.Add("IL");
            this.cmbGetMeasurementFilter.Items.Add("OLTS FasTesT");
            this.cmbGetMeasurementFilter.Items.Add("FasTesT");
            this.cmbGetMeasurementFilter.Items.Add("ORL");
            this.cmbGetMeasurementFilter.Items.Add("CD");
            this.cmbGetMeasurementFilter.Items.Add("PMD");
        }

        private void fillReportOnCombo()
        {
            this.cmbReportOn.Items.Clear();
            this.cmbReportOn.Items.Add(Resources.Last8Hrs);
            this.cmbReportOn.Items.Add(Resources.Last24Hrs);
            this.cmbReportOn.Items.Add(Resources.Last7Days);
            this.cmbReportOn.Items.Add(Resources.Last30Days);
            this.cmbReportOn.Items.Add(Resources.Last365Days);
            // CustomRange comes last. Only this choice shows the date panel and makes GetDateRange
            // read dtFrom and dtTo.
            this.cmbReportOn.Items.Add(Resources.CustomRange);
        }

        private void button1_Click_1(object sender, System.EventArgs e)
        {
            // Toggles the top panel, and the arrow image follows the new collapsed state.
            splitContainer1.Panel1Collapsed = !splitContainer1.Panel1Collapsed;
            if (splitContainer1.Panel1Collapsed)
            {
                btnShowHide.Image = Resources.DownARROw;
            }
            else
            {
                btnShowHide.Image = Resources.UPARROW;
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // The handler is detached and the button disabled during the reload. It is
                // reattached only after Application.DoEvents in finally, so clicks queued during
                // the load reach no handler and cannot start a nested reload. The finally block
                // runs even after an exception.
                this.btnApply.Click -= new EventHandler(btnApply_Click);
                this.btnApply.Enabled = false;
                this.pnlMeasurementTypeFilter.Controls.Clear();

                sortedOrder = "ASC";
                sortedcolumn = string.Empty;

                // The hidden-measurement counter restarts at zero.
                this.lblhiddenMeasurements.Text = Resources.TestHidden + "0";
                btnFilter.Enabled = false;

                this.btnSelectMatching.Enabled = false;

                // Collapses the filter area: the buttons panel moves to the filter panel's left
                // edge and the filter panel shrinks to zero width, the same layout SetFilterUI
                // sets.
                this.pnlButtons.Location = new Point(this.pnlMeasurementTypeFilter.Left, this.pnlButtons.Location.Y);
                this.pnlMeasurementTypeFilter.Width = 0;

                this.pnlApplyButton.Refresh();

                this.btnSelect.Visible = true;
                btnSelect.Enabled = false;

                chkSelectAll.Checked = false;

                // The ticked business units go into Settings.Default here; they are persisted by
                // the Save call further down.
                SetBusinessSettings();

                // If fetching fails, the method logs out when the login status text is not "Logged
                // In", shows the connection message and resets the controls. Execution then
                // continues with saving settings and rebuilding the grid.
                if (!this.GetElvoNixMeasureList(string.Empty))
                {
                    AuthenticationService authenticationLogic = new AuthenticationService();
                    if (authenticationLogic.GetLoginStatus() != "Logged In")
                    {
                        authenticationLogic.Logout();
                    }
                    MessageBox.Show(Resources.Message_CouldNotConnect, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Table gets defaulted / newly created based on login account, so, disable all controls 
                    this.ResetControls();
                }

                isColFilterOn = true;


                // Throws if no time period is selected; the catch reports that, and the
                // settings are then not saved.
                Settings.Default.TimePeriod = cmbReportOn.SelectedItem.ToString();
                SetMeasurementSetting();
                Settings.Default.ECUser = ECInformation.GetInstance().UserName;
                // Persists everything set above, including BUSelection and MeasurementSelection.
                Settings.Default.Save();

                // The index-changed handler is detached while FillComboBox refills the list and
                // the selection is restored, so those changes don't trigger it. It is reattached
                // after the paging variables are set.
                this.cmbDispayRows.SelectedIndexChanged -= new System.EventHandler(this.cmbDispayRows_SelectedIndexChanged);
                int combinesel = cmbDispayRows.SelectedIndex;
                FillComboBox();
                // The previous index is kept if it still exists. For example, index 2 with only 2
                // items falls back to "100".
                if (cmbDispayRows.Items.Count > combinesel && combinesel >= 0)
                {
                    cmbDispayRows.SelectedIndex = combinesel;
                }
                else
                {
                    cmbDispayRows.SelectedItem = "100";
                }
                SetECPagingVariables();
                this.cmbDispayRows.SelectedIndexChanged += new System.EventHandler(this.cmbDispayRows_SelectedIndexChanged);

                BuildDataSource();
                SetPaging();
                SetPageNavigationLables();
                grdElvoNixTable.ShowSortAt(SortFlags.Ascending, grdElvoNixTable.Cols.IndexOf(sortedcolumn));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Application.DoEvents();
                this.btnApply.Enabled = true;
                this.btnApply.Click += new EventHandler(btnApply_Click);
            }
        }

        private void SetBusinessSettings()
        {
            // An existing collection is reused after clearing; a new one is created when the
            // setting is null. The ALL entry is never stored, and with nothing ticked an empty
            // collection is saved.
            if (Settings.Default.BUSelection != null)
            {
                Settings.Default.BUSelection.Clear();
            }
            else
            {
                Settings.Default.BUSelection = new System.Collections.Specialized.StringCollection();
            }
            foreach (CheckBoxComboBoxItem item in cmbBusinessUnit.CheckBoxItems)
            {
                if (item.Checked)
                {
                    if (item.Text != Resources.ALL)
                    {
                        Settings.Default.BUSelection.Add(item.Text);
                    }
                }

            }
        }

        private void SetMeasurementSetting()
        {
            // Follows the same pattern as SetBusinessSettings, for the measurement-type combo.
            if (Settings.Default.MeasurementSelection != null)
            {
                Settings.Default.MeasurementSelection.Clear();
            }
            else
            {
                Settings.Default.MeasurementSelection = new System.Collections.Specialized.StringCollection();
            }
            foreach (CheckBoxComboBoxItem item in this.cmbGetMeasurementFilter.CheckBoxItems)
            {
                if (item.Checked)
                {
                    if (item.Text != Resources.ALL)
                    {
                        Settings.Default.MeasurementSelection.Add(item.Text);
                    }
                }
            }
        }

        private List<string> GetSelectedBuList()
        {
            List<string> monitoredGroupItemList = new List<string>();

            foreach (CheckBoxComboBoxItem item in cmbBusinessUnit.CheckBoxItems)
            {
                if (item.Checked)
                {
                    if (item.Text != Resources.ALL)
                    {
                        // Texts are trimmed here, while the settings methods store the raw item
                        // text.
                        monitoredGroupItemList.Add(item.Text.Trim());
                    }
                }
            }

            return monitoredGroupItemList;
        }
        private List<string> GetMeasurementFilterDetails()
        {
            List<string> monitoredGroupItemList = new List<string>();

            foreach (CheckBoxComboBoxItem item in this.cmbGetMeasurementFilter.CheckBoxItems)
            {
                if (item.Checked)
                {
                    if (item.Text != Resources.ALL)
                    {
                        monitoredGroupItemList.Add(item.Text.Trim());
                        // The comparison uses the untrimmed text. For example, ticking OTDR and
                        // FIP returns OTDR, OTDR Bidir, FIP.
                        if (item.Text == "OTDR")
                        {
                            monitoredGroupItemList.Add("OTDR Bidir");
                        }
                        else if (item.Text == "iOLM")
                        {
                            monitoredGroupItemList.Add("iOLM Bidir");
                        }
                    }
                }
            }

            return monitoredGroupItemList;
        }

        private void cmbReportOn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For a custom range, the apply panel moves 5 pixels to the right of the date panel;
            // otherwise it takes the date panel's place.
            if (cmbReportOn.SelectedItem.ToString() == Resources.CustomRange)
            {
                this.pnlDateRange.Visible = true;
                this.pnlApplyButton.Left = this.pnlDateRange.Left + this.pnlDateRange.Width + 5;
            }
            else
            {
                this.pnlDateRange.Visible = false;
                this.pnlApplyButton.Left = this.pnlDateRange.Left;
            }
        }
        private void FillDisplayView()
        {
            string selectedView = string.Empty;
            // The current choice is remembered before the items are cleared. It is restored if
            // that type still exists, otherwise the view falls back to AllMeasurementType.
            if (cmbDisplayView.SelectedItem != null)
            {
                selectedView = cmbDisplayView.SelectedItem.ToString();
            }
            this.cmbDisplayView.Items.Clear();

            this.cmbDisplayView.Items.Add(Resources.AllMeasurementType);
            DataTable data = (grdElvoNixTable).DataSource as DataTable;
            if (data != null)
            {
                // Anonymous objects compare by value, so Distinct yields each TestType once. After
                // folding the Bidir types, the Contains check stops "OTDR" and "OTDR Bidir" from
                // both adding "OTDR".
                var distinctTestType = from dRow in data.Rows.Cast<DataRow>() select new { TestType = dRow["TestType"] };
                foreach (var v in distinctTestType.Distinct())
                {
                    string tType = v.TestType.ToString();
                    if (tType == "OTDR Bidir")
                    {
                        tType = "OTDR";
                    }
                    if (tType == "iOLM Bidir")
                    {
                        tType = "iOLM";
                    }
                    if (!this.cmbDisplayView.Items.Contains(tType))
                    {
                        this.cmbDisplayView.Items.Add(tType);
                    }
                }
            }
            if (!string.IsNullOrEmpty(selectedView) && this.cmbDisplayView.Items.Contains(selectedView))
            {
                this.cmbDisplayView.SelectedItem = selectedView;
            }
            else
            {
                this.cmbDisplayView.SelectedItem = Resources.AllMeasurementType;
            }
        }

        private DateRange GetDateRange(string selectedReportOn)
        {
            DateRange selectedDateRange = new DateRange();
            selectedDateRange.TimePeriod = selectedReportOn;
            // Only a custom range carries dates; every other period passes just its TimePeriod
            // text.
            if (selectedReportOn == Resources.CustomRange)
            {
                selectedDateRange.FromDate = dtFrom.Value;
                selectedDateRange.ToDate = dtTo.Value;
            }

            return selectedDateRange;
        }

        private void cmbGetMeasurementFilter_CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkbox = sender as CheckBox;
            if (checkbox != null)
            {
                // Only the ALL checkbox spreads its state, setting every other non-empty item to
                // match. Ticking a single item leaves ALL unchanged.
                if (checkbox.Text == Resources.ALL)
                {
                    foreach (CheckBoxComboBoxItem item in this.cmbGetMeasurementFilter.CheckBoxItems)
                    {
                        if (item.Text != Resources.ALL && item.Text != string.Empty)
                        {
                            item.Checked = checkbox.Checked;
                        }
                    }
                }
            }
            float textSize = 0.0F;
            // Measured on a bitmap, not on the browser: its constructor checks the filter's items, and a window made for
            // the still parentless browser is not moved into the form that holds it later (Mono), so it would stay blank.
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics gr = Graphics.FromImage(bitmap))
            {
                textSize = gr.MeasureString(cmbGetMeasurementFilter.Text, cmbGetMeasurementFilter.Font).Width;
            }
            // A tooltip with the full text is shown only when the combo's text is wider than the
            // control.
            if (textSize > cmbGetMeasurementFilter.Width)
            {
                toolTip1.Active = true;
                toolTip1.AutomaticDelay = 500;
                toolTip1.InitialDelay = 5;
                toolTip1.SetToolTip(this.cmbGetMeasurementFilter, this.cmbGetMeasurementFilter.Text);
            }
            else
            {
                toolTip1.Active = false;
            }
            EnableApplyButton();
        }

        private void cmbSelectMeasurementFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.pnlMeasurementTypeFilter.Controls.Clear();
            // The panel and baseFilter are reset on every change. Text with no branch below, such
            // as "OLTS FasTesT" or "iOLM Bidir", leaves the panel empty and btnSelect as it was.
            baseFilter = null;
            int width = 0;
            if (this.cmbSelectMeasurementFilter.SelectedItem.ToString() == "OTDR" || this.cmbSelectMeasurementFilter.SelectedItem.ToString() == "OTDR Bidir")
            {
                this.baseFilter = new OtdrFilter();
            }
            else if (this.cmbSelectMeasurementFilter.SelectedItem.ToString() == "iOLM")
            {
                this.baseFilter = new OlmFilter();
            }
            else if (this.cmbSelectMeasurementFilter.SelectedItem.ToString() == "FasTesT")
            {
                this.baseFilter = new FastTestFilter();
            }
            else if (this.cmbSelectMeasurementFilter.SelectedItem.ToString() == "IL")
            {
                this.baseFilter = new IlFilter();
            }
            else if (this.cmbSelectMeasurementFilter.SelectedItem.ToString() == "ORL")
            {
                this.baseFilter = new OrlFilter();
            }
            else if (this.cmbSelectMeasurementFilter.SelectedItem.ToString() == "FIP")
            {
                this.baseFilter = new FipFilter();
            }
            else if (this.cmbSelectMeasurementFilter.SelectedItem.ToString() == "CD")
            {
                this.baseFilter = new CdFilter();
            }
            else if (this.cmbSelectMeasurementFilter.SelectedItem.ToString() == "OPM")
            {
                this.baseFilter = new OpmFilter();
            }
            else if (this.cmbSelectMeasurementFilter.SelectedItem.ToString() == "PMD")
            {
                this.baseFilter = new PmdFilter();
            }

            if (this.baseFilter != null)
            {
                // The filter's settings are applied before it is added and docked. The panel is
                // then sized to the filter's width plus 5, and the buttons panel moves to the
                // panel's right edge.
                this.baseFilter.ApplyFilterSetting();
                this.pnlMeasurementTypeFilter.Controls.Add(this.baseFilter);
                width = this.baseFilter.Width;

                this.pnlMeasurementTypeFilter.Location = new Point(this.pnlMeasurementTypeFilter.Left, this.pnlMeasurementTypeFilter.Location.Y);
                this.pnlMeasurementTypeFilter.Size = new Size(width + 5, this.pnlMeasurementTypeFilter.Height);

                this.baseFilter.Dock = DockStyle.Fill;

                this.pnlButtons.Location = new Point(this.pnlMeasurementTypeFilter.Right, this.pnlButtons.Location.Y);

                btnSelect.Enabled = true;
            }
        }

        private void SetFilterUI()
        {
            // Clears the filter UI: the combo is emptied, Select is disabled and the filter area
            // collapses before the type list is rebuilt.
            this.cmbSelectMeasurementFilter.Items.Clear();
            btnSelect.Enabled = false;

            this.pnlMeasurementTypeFilter.Width = 0;
            this.pnlButtons.Location = new Point(this.pnlMeasurementTypeFilter.Left, this.pnlButtons.Location.Y);

            this.pnlMeasurementTypeFilter.Controls.Clear();
            // With the all-types view, the list gets each distinct test type in the table, with
            // the Bidir types folded. Otherwise it holds only the chosen view.
            if (this.cmbDisplayView.SelectedItem.ToString() == Resources.AllMeasurementType)
            {
                DataTable data = (grdElvoNixTable).DataSource as DataTable;
                if (data != null)
                {
                    var distinctTestType = from dRow in data.Rows.Cast<DataRow>() select new { TestType = dRow["TestType"] };

                    foreach (var v in distinctTestType.Distinct())
                    {
                        string tType = v.TestType.ToString();
                        if (tType == "OTDR Bidir")
                        {
                            tType = "OTDR";
                        }
                        if (tType == "iOLM Bidir")
                        {
                            tType = "iOLM";
                        }
                        if (!this.cmbSelectMeasurementFilter.Items.Contains(tType))
                        {
                            this.cmbSelectMeasurementFilter.Items.Add(tType);
                        }
                    }
                }
            }
            else
            {
                this.cmbSelectMeasurementFilter.Items.Add(this.cmbDisplayView.SelectedItem.ToString());
            }
        }
    }
}
