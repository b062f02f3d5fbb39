/*
 * A WinForms user control that fetches a page of measurement files from the server, shows them in
 * a FlexGrid, and lets the user page, sort and filter by column. The constructor wires the context
 * menu, owner-drawn cells and the column filter popup, and restores the saved time period,
 * measurement selection and sort column. LoadBrowerData is the main entry point. It resets paging,
 * restores business-unit choices, fetches the first page through GetECMeasurementList and hands
 * the result to BuildDataSource. Sorting either asks the server for a new ordered page or reorders
 * the loaded rows through a hidden TableIndex column. The sort column, business units and user
 * name are saved in the application settings between sessions.
 */
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.UI;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Ralsanex.FastReporter.ElvoNix.Properties;
using Ralsanex.FastReporter.ElvoNix.Services;
using Ralsanex.FastReporter.ElvoNix.UI;
using PresentationControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.ElvoNix
{
    public partial class ElvoNixBrowser : UserControl
    {
        #region Variables & Constants

        private readonly ToolTip toolTip1 = new ToolTip();
        /// <summary>
        /// Holds one row per grid line. Each fetch clears its rows, and the distance-unit handler
        /// reads the List&lt;MeasurementFile&gt; kept in each row's "FileObjects" column.
        /// SortByColoumn writes each row's sorted position into its "TableIndex" column.
        /// </summary>
        private DataTable dbECTable = new DataTable("ECTable");
        private readonly AuthenticationService objAuthentication = new AuthenticationService();
        private readonly ECOperations objECOperations = new ECOperations();
        /// <summary>
        /// Index one past the last row of the current page. It starts at 100, is reset to 100 by
        /// LoadBrowerData, and SetECPagingVariables sets it to ecStartRowNo plus the number of
        /// distinct test instances on the page.
        /// </summary>
        private int ecEndRowNo = 100;
        private int startSelectionRow = -1;
        /// <summary>
        /// Column the filter popup is working on. The sort handlers use it as the column to sort by
        /// and as the key into dicColumnFilterStrings.
        /// </summary>
        private string strFilterForColName = string.Empty;
        private readonly int diff = 5;
        /// <summary>
        /// Checked filter values, keyed by column name. The remove-all-filters handler empties it
        /// before rebinding the full table.
        /// </summary>
        private readonly Dictionary<string, List<string>> dicFilterCheckedlist = new Dictionary<string, List<string>>();
        private readonly ToolTip setbtnStartTooltip = new ToolTip();
        private readonly ToolTip setbtnPreviousTooltip = new ToolTip();
        private readonly ToolTip setbtnNextTooltip = new ToolTip();
        private readonly ToolTip setbtnEndTooltip = new ToolTip();
        private readonly ToolTip setbtnRefreshTooltip = new ToolTip();
        private readonly ToolTip setbtnApplyTooltip = new ToolTip();
        private readonly ToolTip setbtnShowHideTooltip = new ToolTip();
        private readonly ToolTip setbtnFilterTooltip = new ToolTip();
        private readonly ToolTip setbtnSelectTooltip = new ToolTip();
        private readonly ToolTip setbtnSelectMatchingTooltip = new ToolTip();
        private ToolTip setbtnHideBrowserTooltip = new ToolTip();
        /// <summary>
        /// Restored from settings in the constructor and replaced by the sort handlers, which save
        /// it back. GetECMeasurementList swaps it for "jobid" when it is empty or
        /// CheckForFilterColumns returns false.
        /// </summary>
        private string sortedcolumn = string.Empty;
        /// <summary>
        /// Server sort direction, "ASC" or "DESC". Only the column is saved to settings, so the
        /// direction starts as "ASC" after a restart.
        /// </summary>
        private string sortedOrder = "ASC";
        /// <summary>
        /// Per-column filter strings. A sort on a column sends that column's string to the server
        /// as the file filter and then shows the column's filter icon again.
        /// </summary>
        private readonly Dictionary<string, string> dicColumnFilterStrings = new Dictionary<string, string>();
        #endregion

        #region [ElvoNixBrowser]


        public ElvoNixBrowser()
        {
            InitializeComponent();
            objElvoNixMeniStrip = new ContextMenuStrip();
            objContextMenu = new ECBrowserContextMenu();
            grdElvoNixTable.DrawMode = DrawModeEnum.OwnerDraw;
            grdElvoNixTable.OwnerDrawCell += grdElvoNixTable_OwnerDrawCell;
            objContextMenu.ExportMenuItem.Click += exportAllSelectedMenu_Click;
            objContextMenu.CheckInMenuItem.Click += checkInSingleSelectedMenu_Click;
            objContextMenu.DownloadMenuItem.Click += viewReadOnlySingleSelectedMenu_Click;
            objContextMenu.CheckOutMenuItem.Click += checkOutEditSingleSelectedMenu_Click;
            objContextMenu.DiscardCheckOutMenuItem.Click += discardCheckOutAllSelectedMenu_Click;
            // From here on the strip field refers to the custom menu whose item clicks were wired
            // above.
            this.objElvoNixMeniStrip = this.objContextMenu;
            FillGetMeasurementTypeCombo();
            pnlDateRange.Visible = false;
            // The date pickers default to the last day. The panel holding them starts hidden.
            this.dtFrom.Value = DateTime.Now.AddDays(-1);
            this.dtTo.Value = DateTime.Now;
            dtFrom.Tag = dtFrom.Value;
            dtTo.Tag = dtFrom.Value;
            fillReportOnCombo();
            // A saved time period is used only when the combo, filled just above, still lists it.
            // Otherwise the Last7Days resource is selected.
            if (!String.IsNullOrEmpty(Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.TimePeriod) && cmbReportOn.Items.Contains(Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.TimePeriod))
                this.cmbReportOn.SelectedItem = Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.TimePeriod;
            else
                this.cmbReportOn.SelectedItem = Ralsanex.FastReporter.ElvoNix.Properties.Resources.Last7Days;
            SetMeasurementComboSettings();
            this.filterOnColumnCtr.SortAtoZ += this.filterOnColumnCtr_SortAtoZ;
            this.filterOnColumnCtr.SortZtoA += this.filterOnColumnCtr_SortZtoA;
            this.filterOnColumnCtr.RemoveAllFilter += this.filterOnColumnCtr_RemoveAllFilter;
            this.filterOnColumnCtr.ApplyFilter += this.filterOnColumnCtr_ApplyFilter;
            this.SelectedFiles = new Dictionary<string, string>();
            this.CheckedOutFilesToBeOpened = new List<string>();
            // Distance-unit notifications are subscribed only when the shared service repository
            // is available.
            if (Ralsanex.FastReporter.ElvoNix.Classes.ECServiceRepository.FastReporterHaService != null)
            {
                Ralsanex.FastReporter.ElvoNix.Classes.ECServiceRepository.FastReporterHaService.GetService<IApplicationSetting>().DistanceUnitChanged
                    += ElvoNixBrowser_DistanceUnitChanged;
            }
            SetToolTipsinUI();

            // Puts the selection and hidden-count labels on the same line as the record count
            // label.
            this.lblNumberoftestSelected.Top = this.lblRecords.Top;
            this.lblhiddenMeasurements.Top = this.lblRecords.Top;

            this.pnlButtons.LocationChanged += pnlButtons_LocationChanged;
            // Makes a click on almost any part of the control close the filter popup. See
            // RegisterClick.
            RegisterClick(this);

            // The saved sort column is not checked here. LoadBrowerData shows the sort glyph only
            // if the grid has this column, and GetECMeasurementList may replace it with "jobid".
            sortedcolumn = Properties.Settings.Default.SortByColumn;
        }
        /// <summary>
        /// Business units saved for another user are ignored. For the same user, each saved unit
        /// still in the combo is checked. For example, saved {A, Z} with only A listed checks A
        /// alone. If nothing matched, ALL is checked and the saved selection is replaced by an
        /// empty collection, which LoadBrowerData then saves.
        /// </summary>
        private void SetBuSettings()
        {
            bool matchesFound = false;
            if (Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.ECUser == ECInformation.GetInstance().UserName)
            {
                if (Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.BUSelection != null && Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.BUSelection.Count > 0)
                {
                    foreach (string businessUnit in Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.BUSelection)
                    {
                        if (cmbBusinessUnit.Items.Contains(businessUnit))
                        {
                            ((CheckBox)cmbBusinessUnit.CheckBoxItems[businessUnit]).Checked = true;
                            matchesFound = true;
                        }
                    }
                }
            }
            if (!matchesFound)
            {
                ((CheckBox)cmbBusinessUnit.CheckBoxItems[Ralsanex.FastReporter.ElvoNix.Properties.Resources.ALL]).Checked = true;
                Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.BUSelection = new System.Collections.Specialized.StringCollection();
            }
        }
        /// <summary>
        /// Exact, case-sensitive comparison against built-in measurement types. "OTDR" returns
        /// false, while "otdr" or any type not listed returns true.
        /// </summary>
        bool IsSupportCustomIdentifier(string type)
        {
            return type != "OTDR" && type != "OTDR Bidir" && type != "FasTesT" &&
                type != "IL" && type != "OPM" && type != "CD" &&
                type != "PMD" && type != "FasTesT" && type != "ORL";
        }
        /// <summary>
        /// Saved measurement types still present in the combo are checked again. ALL is checked
        /// only when nothing was saved. If the saved entries match no item, nothing is checked.
        /// </summary>
        private void SetMeasurementComboSettings()
        {

            if (Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.MeasurementSelection != null && Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.MeasurementSelection.Count > 0)
            {
                if (Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.MeasurementSelection != null && Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.MeasurementSelection.Count > 0)
                {
                    foreach (string measurement in Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.MeasurementSelection)
                    {
                        if (cmbGetMeasurementFilter.Items.Contains(measurement))
                        {
                            ((CheckBox)cmbGetMeasurementFilter.CheckBoxItems[measurement]).Checked = true;
                        }
                    }
                }
            }
            else
            {
                ((CheckBox)cmbGetMeasurementFilter.CheckBoxItems[Ralsanex.FastReporter.ElvoNix.Properties.Resources.ALL]).Checked = true;
            }
        }
        private void grdElvoNixTable_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            if (cmbDisplayView.SelectedItem != null && cmbDisplayView.SelectedItem.ToString() != Ralsanex.FastReporter.ElvoNix.Properties.Resources.AllMeasurementType)
            {
                if (grdElvoNixTable.Cols[e.Col].Visible)
                {
                    if (e.Text != null && e.Text.Contains("|"))
                    {
                        string[] values = e.Text.Split("|".ToCharArray());
                        e.DrawCell(DrawCellFlags.Background);
                        int iOffset = 0;
                        Color forColor = Color.Black;
                        CellRange cr = grdElvoNixTable.Selection;
                        // Text is white only when the row lies inside the selection range and the
                        // grid has focus. Otherwise it is black.
                        if (((e.Row >= cr.r1) && (e.Row <= cr.r2)) && grdElvoNixTable.Focused)
                        {
                            forColor = Color.White;
                        }
                        foreach (string strValue in values)
                        {
                            // A brush is created for each line and disposed after drawing.
                            using (SolidBrush brush = new SolidBrush(forColor))
                            {
                                e.Graphics.DrawString(strValue, grdElvoNixTable.Font, brush, new PointF((float)e.Bounds.X, (float)(e.Bounds.Y + iOffset)));
                            }
                            iOffset += 17;
                        }
                        e.DrawCell(DrawCellFlags.Border);
                    }
                }
            }
        }
        private void pnlButtons_LocationChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Recursively hooks item_Click onto every child control. FilterOnColumn instances are
        /// skipped together with all of their children, so clicks inside the popup do not close it.
        /// </summary>
        private void RegisterClick(Control c1)
        {

            foreach (Control c in c1.Controls)
            {
                if (c is FilterOnColumn)
                {
                    continue;
                }
                else
                {
                    if (c.Controls.Count > 0)
                    {
                        c.Click += new EventHandler(item_Click);
                        RegisterClick(c);
                    }
                    else
                        c.Click += new EventHandler(item_Click);
                }
            }
        }
        private void item_Click(Object sender, EventArgs e)
        {
            // The popup stays open only when the click comes from a control with the same name as
            // the popup.
            if (((Control)sender).Name != this.filterOnColumnCtr.Name)
            {
                this.filterOnColumnCtr.Visible = false;
            }
        }
        #endregion



        #region ECServices


        private void ElvoNixBrowser_ECAutoRefreshTimeChanged(object sender, ECAutoRefreshTimeChangedEventArgs e)
        {
            SetAutoRefreshECWarning();
        }

        private void ElvoNixBrowser_ECAutoRefreshEnableChanged(object sender, ECAutoRefreshEnableChangedEventArgs e)
        {
            SetAutoRefreshECWarning();
        }

        #endregion

        #region ElvoNixBrowser.Settings

        /// <summary>
        /// Refreshes everything that shows a distance. The length columns get a new caption from
        /// the same resource lookup, written both to Col.Caption and to grid row 1. The derived
        /// span, link and FasTesT values are then recomputed from the file objects stored in each
        /// table row.
        /// </summary>
        private void ElvoNixBrowser_DistanceUnitChanged(object sender, ContractLayer.ApplicationSettingEventArgs.SelectedDistanceUnitChangedEventArgs e)
        {
            if (baseFilter != null)
                baseFilter.UpdateUI();

            if (grdElvoNixTable.Cols.Contains("Span Length"))
            {
                var caption = GetColStringsFromResourcs("Span Length");
                grdElvoNixTable.Cols["Span Length"].Caption = caption;
                // Row 1 of the grid holds the visible header text, so it is updated alongside the
                // column caption.
                grdElvoNixTable[1, grdElvoNixTable.Cols["Span Length"].Index] = caption;
            }

            if (grdElvoNixTable.Cols.Contains("LinkLength"))
            {
                var caption = GetColStringsFromResourcs("LinkLength");
                grdElvoNixTable.Cols["LinkLength"].Caption = caption;
                grdElvoNixTable[1, grdElvoNixTable.Cols["LinkLength"].Index] = caption;
            }

            if (grdElvoNixTable.Cols.Contains("Length"))
            {
                var caption = GetColStringsFromResourcs("Length");
                grdElvoNixTable.Cols["Length"].Caption = caption;
                grdElvoNixTable[1, grdElvoNixTable.Cols["Length"].Index] = caption;
            }


            foreach (DataRow groupRow in dbECTable.Rows)
            {
                var files = groupRow["FileObjects"] as List<MeasurementFile>;
                if (files != null)
                {
                    foreach (MeasurementFile mFile in files)
                    {
                        // Files without OTDR results still get their link length and FasTesT data
                        // recomputed below.
                        if (mFile.otdr_results != null)
                        {
                            foreach (OtdrResults otdrResult in mFile.otdr_results)
                            {
                                if (otdrResult != null)
                                    UpdateSpanLength(groupRow, otdrResult);
                            }
                        }
                        UpdateLinkLength(mFile, groupRow);
                        FillFastTestSpecficData(mFile, groupRow);
                    }
                }
            }
        }

        #endregion
        #region FilterOnColumn

        private void filterOnColumnCtr_ApplyFilter(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        private void filterOnColumnCtr_RemoveAllFilter(object sender, EventArgs e)
        {
            // Clearing the checked lists and rebinding the whole table shows every loaded row
            // again, so the hidden count is reset to 0.
            this.dicFilterCheckedlist.Clear();
            SetDataTableToGrid(this.dbECTable);
            this.lblhiddenMeasurements.Text = Ralsanex.FastReporter.ElvoNix.Properties.Resources.TestHidden + "0";
        }

        /// <summary>
        /// With CheckForSortedColumns true and every value in the popup checked, a new page is
        /// fetched from the server in descending order and paging is rebuilt. With a partial
        /// selection, or when that check is false, only the loaded rows are reordered locally. The
        /// sort column is then saved and the column's filter icon restored.
        /// </summary>
        private void filterOnColumnCtr_SortZtoA(object sender, EventArgs e)
        {
            sortedcolumn = strFilterForColName;
            sortedOrder = "DESC";
            string subFilter = string.Empty;
            if (dicColumnFilterStrings.ContainsKey(strFilterForColName))
            {
                subFilter = dicColumnFilterStrings[strFilterForColName];
            }
            if (CheckForSortedColumns())
            {
                // A partial selection means some loaded rows are hidden by a column filter.
                // Sorting locally keeps that filtered set instead of refetching.
                if (filterOnColumnCtr.FilterSelectedItemsList.Count != filterOnColumnCtr.FilterAllItemsList.Count)
                {
                    SortByColoumn(SortFlags.Descending, strFilterForColName);
                    RefreshPartialSelectedRows();
                }
                else
                {
                    // The fetch uses sortedcolumn and sortedOrder, which were just set, along with
                    // this column's filter string.
                    GetElvoNixMeasureList(subFilter);
                    BuildDataSource();
                    lblhiddenMeasurements.Text = Ralsanex.FastReporter.ElvoNix.Properties.Resources.TestHidden + "0";
                    SetPaging();
                    SetPageNavigationLables();
                }
            }
            else
            {
                SortByColoumn(SortFlags.Descending, strFilterForColName);
                RefreshPartialSelectedRows();
            }
            if (dicColumnFilterStrings.ContainsKey(strFilterForColName))
            {
                SetFilterImageForColumn(this.grdElvoNixTable.Cols.IndexOf(strFilterForColName));
            }
            // Only the column is persisted. The constructor reads it back, and LoadBrowerData
            // shows it with an ascending glyph.
            Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.SortByColumn = sortedcolumn;
            Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.Save();
            btnFilter.Enabled = true;
        }

        /// <summary>
        /// Same flow as the Z-to-A handler, but with ascending order and "ASC" for the server.
        /// </summary>
        private void filterOnColumnCtr_SortAtoZ(object sender, EventArgs e)
        {
            sortedcolumn = strFilterForColName;
            sortedOrder = "ASC";
            string subFilter = string.Empty;
            if (dicColumnFilterStrings.ContainsKey(strFilterForColName))
            {
                subFilter = dicColumnFilterStrings[strFilterForColName];
            }
            if (CheckForSortedColumns())
            {
                if (filterOnColumnCtr.FilterSelectedItemsList.Count != filterOnColumnCtr.FilterAllItemsList.Count)
                {
                    SortByColoumn(SortFlags.Ascending, strFilterForColName);
                    RefreshPartialSelectedRows();
                }
                else
                {
                    GetElvoNixMeasureList(subFilter);
                    BuildDataSource();
                    lblhiddenMeasurements.Text = Ralsanex.FastReporter.ElvoNix.Properties.Resources.TestHidden + "0";
                    SetPaging();
                    SetPageNavigationLables();
                }
            }
            else
            {
                SortByColoumn(SortFlags.Ascending, strFilterForColName);
                RefreshPartialSelectedRows();
            }
            if (dicColumnFilterStrings.ContainsKey(strFilterForColName))
            {
                SetFilterImageForColumn(this.grdElvoNixTable.Cols.IndexOf(strFilterForColName));
            }
            Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.SortByColumn = sortedcolumn;
            Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.Save();
            btnFilter.Enabled = true;
        }

        /// <summary>
        /// Rows are sorted once with DataComparer, and each row gets its position in that order as
        /// TableIndex. The grid is then sorted on TableIndex with the requested flag. If the
        /// comparer orders values C, A, B as A, B, C, those rows get 2, 0, 1, so ascending shows A,
        /// B, C and descending shows C, B, A.
        /// </summary>
        private void SortByColoumn(SortFlags sortFlag, string sortColoumn)
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            list.AddRange(dbECTable.Rows);
            list.Sort(new DataComparer(sortColoumn));

            foreach (DataRow dRow in dbECTable.Rows)
            {
                dRow["TableIndex"] = list.IndexOf(dRow);
            }
            grdElvoNixTable.Sort(sortFlag, grdElvoNixTable.Cols.IndexOf("TableIndex"));
            // The sort glyph goes on the visible column the user picked, not on the hidden
            // TableIndex column.
            grdElvoNixTable.ShowSortAt(sortFlag, this.grdElvoNixTable.Cols.IndexOf(sortColoumn));
            this.grdElvoNixTable.ShowSort = true;
            SetRowWidth();
        }

        #endregion

        #region Events
        /// <summary>
        /// Functionality which get called when control load
        /// </summary>
        public bool LoadBrowerData()
        {
            // The precision service is fetched and subscribed only on the first load.
            if (ipcs == null)
            {
                ipcs = Ralsanex.FastReporter.ElvoNix.Classes.ECServiceRepository.FastReporterHaService.GetService<IPrecisionService>();
                ipcs.PrecisionChanged += ipcs_PrecisionChanged;
            }

            // Loading always starts at row 0 with a 100-row page.
            ecStartRowNo = 0;
            ecEndRowNo = 100;
            // The handler is detached while the row-count combo is cleared and refilled, so these
            // changes do not start a reload. It is attached again after FillComboBox.
            cmbDispayRows.SelectedIndexChanged -= this.cmbDispayRows_SelectedIndexChanged;
            cmbDispayRows.Items.Clear();
            cmbDispayRows.SelectedItem = "100";
            FillSortByCombo();
            LoadDataGridDataSource();
            btnFilter.Enabled = false;
            btnSelectMatching.Enabled = false;
            FillBusinessUnitCombo();
            // SetBuSettings must run after FillBusinessUnitCombo, because it checks only units
            // already in the combo.
            SetBuSettings();
            // May log in automatically; see GetECMeasurementList. A false result means no login
            // was active, and the paging controls are then reset below.
            bool IsLoggedIn = GetECMeasurementList(String.Empty);
            AuthenticationService service = new AuthenticationService();
            // A separate service instance checks the status after the fetch and logs out unless it
            // reports "Logged In".
            if (service.GetLoginStatus() != "Logged In")
            {
                service.Logout();
            }

            BuildDataSource();
            LoadContextMenuStrip();
            if (!IsLoggedIn)
            {
                ResetControls();
            }

            FillComboBox();
            cmbDispayRows.SelectedIndexChanged += this.cmbDispayRows_SelectedIndexChanged;
            SetPaging();
            SetPageNavigationLables();
            Ralsanex.FastReporter.ElvoNix.Classes.ECServiceRepository.FastReporterHaService.GetService<IProjectSettings>().ECAutoRefreshEnableChanged += ElvoNixBrowser_ECAutoRefreshEnableChanged;
            Ralsanex.FastReporter.ElvoNix.Classes.ECServiceRepository.FastReporterHaService.GetService<IProjectSettings>().ECAutoRefreshTimeChanged += ElvoNixBrowser_ECAutoRefreshTimeChanged;
            SetAutoRefreshECWarning();
            // Saving the current user name lets SetBuSettings restore this user's business units
            // on the next load.
            Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.ECUser = ECInformation.GetInstance().UserName;
            Ralsanex.FastReporter.ElvoNix.Properties.Settings.Default.Save();
            if (grdElvoNixTable.Cols.Contains(sortedcolumn))
            {
                grdElvoNixTable.ShowSortAt(SortFlags.Ascending, this.grdElvoNixTable.Cols.IndexOf(sortedcolumn));
            }
            return IsLoggedIn;
        }

        /// <summary>
        /// Disables all four navigation buttons together with their load states, clears the page
        /// and record labels and sets the hidden count to 0.
        /// </summary>
        private void ResetControls()
        {
            this.btnStart.Enabled = false;
            this.SetLoadFirstPageState(false);
            this.btnPrevious.Enabled = false;
            this.SetLoadPreviousPageState(false);
            this.btnNext.Enabled = false;
            this.SetLoadNextPageState(false);
            this.btnEnd.Enabled = false;
            this.SetLoadLastPageState(false);
            this.lblLastPage.Text = string.Empty;
            this.lblRecords.Text = string.Empty;
            lblhiddenMeasurements.Text = Ralsanex.FastReporter.ElvoNix.Properties.Resources.TestHidden + "0";
        }

        /// <summary>
        /// Counts the distinct testinstanceids on the current page to find the end row, then
        /// derives the page count from the server total. For example, start 200 with 50 distinct
        /// instances gives end 250, and a total of 250 with 100 rows per page gives ceiling(2.5) =
        /// 3 pages. A total of 0, or a row-count text that fails to parse (TryParse then yields 0),
        /// gives 0 pages.
        /// </summary>
        private void SetECPagingVariables()
        {
            int lastRow = 0;
            if (MeasurementFileList != null)
                lastRow = MeasurementFileList
                         .GroupBy(a => a.testinstanceids)
                         .Select(g => g.First())
                         .ToList().Count;

            int allRows = this.ecStartRowNo + lastRow;
            this.ecEndRowNo = allRows;
            int displayRows = ecEndRowNo;
            if (this.cmbDispayRows.SelectedItem != null)
                int.TryParse(this.cmbDispayRows.SelectedItem.ToString(), out displayRows);
            if (ecTotalRowCount > 0 && displayRows > 0)
            {
                double pages = (double)(ecTotalRowCount) / (double)displayRows;
                ecTotalPages = Convert.ToInt32(Math.Ceiling(pages));
            }
            else
            {
                ecTotalPages = 0;
            }
        }

        private void FillSortByCombo()
        {
            // Maps each sortable column title to its data index. A repeated title makes
            // Dictionary.Add throw ArgumentException.
            var dicColumns = new Dictionary<string, string>();
            // This local instance hides the objECOperations field inside this method.
            ECOperations objECOperations = new ECOperations();
            var columns = objECOperations.GetConfigurations();
            var removeList = new List<string>();
            removeList.Add("custom_id_5");
            removeList.Add("custom_id_1");
            removeList.Add("custom_id_2");
            removeList.Add("custom_id_4");
            removeList.Add("custom_id_3");
            removeList.Add("module");
            removeList.Add("version");
            removeList.Add("circuit_id");
            removeList.Add("business_unit");
            removeList.Add("check_out_to_link");
            removeList.Add("modified_by");
            removeList.Add("check_in_comments");

            foreach (ContractLayer.Models.Column col in columns)
            {
                if (col.sortable)
                    dicColumns.Add(col.title, col.dataindex);

            }

        }

        /// <summary>
        /// Shows a busy bar while the server is queried. The bar is closed even if the fetch throws.
        /// </summary>
        private bool GetElvoNixMeasureList(string strFilterName)
        {
            ActivityBar actbar = new ActivityBar(Ralsanex.FastReporter.ElvoNix.Properties.Resources.ActivityBarMessage);
            bool returnState;
            try
            {
                returnState = GetECMeasurementList(strFilterName);
            }
            finally
            {
                actbar.Close();
                actbar.Dispose();
            }
            return returnState;
        }

        /// <summary>
        /// Gets the measurement list from the server
        /// </summary>
        /// <returns></returns>
        private bool GetECMeasurementList(String fileFilter)
        {
            this.CheckedOutFilesToBeOpened.Clear();
            this.SelectedFiles.Clear();
            // Get Measurement Filter Detals and Date Range
            List<string> measurementFilter = GetMeasurementFilterDetails();
            DateRange objDateRange = GetDateRange(cmbReportOn.SelectedItem.ToString());
            dbECTable.Rows.Clear();
            bool returnState = false;
            MeasurementFileList = null;
            try
            {
                string status = objAuthentication.GetLoginStatus();
                ECInformation objECInformation = ECInformation.GetInstance();
                if (!status.Equals("Logged In"))
                {
                    // Automatic login is tried only when both the auto-login and
                    // remember-credentials flags are set.
                    if (objECInformation.LoginAutomatically && objECInformation.RememberCredentials)
                    {
                        objAuthentication.Login(objECInformation.UserName, objECInformation.Password, true, objECInformation.WebUrl);
                        status = objAuthentication.GetLoginStatus();
                    }
                }

                if (status.Equals("Logged In"))
                {
                    List<string> buList = GetSelectedBuList();

                    // Falls back to 100 if nothing is selected. If the selected text does not
                    // parse, TryParse leaves 0.
                    int displayRows = 100;
                    if (this.cmbDispayRows.SelectedItem != null)
                        int.TryParse(this.cmbDispayRows.SelectedItem.ToString(), out displayRows);
                    // The server is never sent an empty sort column; "jobid" ascending is used
                    // instead.
                    if (string.IsNullOrEmpty(this.sortedcolumn) || !CheckForFilterColumns())
                    {
                        sortedcolumn = "jobid";
                        sortedOrder = "ASC";
                    }
                    MeasurementFileList = objECOperations.GetFilesList(this.ecStartRowNo, displayRows, out ecTotalRowCount
                        , measurementFilter, objDateRange, sortedcolumn, sortedOrder, fileFilter, buList);
                    // If the requested start is past the new total, the fetch is repeated from row
                    // 0. For example, start 300 with a filtered total of 120 is fetched again as
                    // the first page.
                    if (this.ecStartRowNo > 0 && this.ecStartRowNo >= ecTotalRowCount)
                    {
                        this.ecStartRowNo = 0;
                        MeasurementFileList = objECOperations.GetFilesList(this.ecStartRowNo, displayRows, out ecTotalRowCount
                        , measurementFilter, objDateRange, sortedcolumn, sortedOrder, fileFilter, buList);
                    }

                    // Paging values are updated only when the server returned a list.
                    if (MeasurementFileList != null)
                    {
                        this.isColFilterOn = true;
                        SetECPagingVariables();
                    }
                    // True means a login was active. It does not mean any files were returned.
                    returnState = true;
                    this.filterOnColumnCtr.Visible = false;
                }
            }
            finally
            {
                // Runs even when the fetch throws, and the exception still reaches the caller.
                Ralsanex.FastReporter.ElvoNix.Classes.ECServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm.Activate();
            }
            return returnState;
        }
        /// <summary>
        /// Null until a fetch succeeds, and set to null again at the start of every fetch.
        /// </summary>
        public List<MeasurementFile> MeasurementFileList { get; set; }
        #endregion
        #region Methods and Functions
        /// <summary>
        /// The column name stays the raw key, such as "Length", so code can look columns up by key.
        /// Only the caption uses the localized text from the same resource lookup the distance-unit
        /// handler uses.
        /// </summary>
        private DataColumn GetECDataColumns(string strCaption, Type objtype)
        {
            DataColumn objColumn = null;
            Type columnType = objtype;
            objColumn = new DataColumn(strCaption, columnType);
            objColumn.Caption = GetColStringsFromResourcs(strCaption);
            objColumn.ColumnName = strCaption;
            return objColumn;
        }
        #endregion

    }
}
