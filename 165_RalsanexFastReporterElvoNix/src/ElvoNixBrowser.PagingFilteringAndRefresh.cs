/*
 * Runs the paging, column filtering, refresh and row selection of the measurement grid. A shared
 * row window (ecStartRowNo, ecEndRowNo, ecTotalRowCount, ecCurrentPage, ecTotalPages) is moved by
 * the page buttons, and ElvoNixionError then refetches the list with the current column filter
 * string and rebuilds the grid. SetPaging derives the current page and button states from that
 * window, and SetPageNavigationLables redraws the page combo and labels, so both follow a fetch. A
 * column-header click opens a filter popup filled from the full fetched table and the shown rows;
 * ApplyFilter then either refetches or narrows dbECTable locally with a DataTable.Select
 * expression built from the per-column checked lists. The select-all checkbox and the per-row
 * checks keep the grid's SelectColumn and dbECTable in step and colour the selected rows.
 */
namespace Ralsanex.FastReporter.ElvoNix
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Data;
    using System.Collections.Generic;
    using Ralsanex.FastReporter.ElvoNix.Services;
    using Ralsanex.FastReporter.Common.UI.Controls;
    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.ElvoNix.UI;
    using System.Collections.Specialized;
    using System.Linq;

    /// <summary>
    /// Elvonix browser control.
    /// </summary>
    public partial class ElvoNixBrowser : UserControl
    {

        /// <summary>
        /// Derives the current page from the end of the row window and sets the enabled state of
        /// each navigation button and its matching load-page state. With no rows everything is
        /// disabled; when the window reaches the total, next and end are turned off; otherwise next
        /// and end are on. In each case first and previous are on unless the page is 1.
        /// </summary>
        private void SetPaging()
        {
            if (ecTotalRowCount == 0)
            {
                ecCurrentPage = 0;
                cmbDispayRows.Enabled = false;
                cmbCurrentPage.Enabled = false;
            }
            else
            {
                // The page size list is filled only by a load or a filter that finds rows; until then the list was
                // fetched with 100 rows a page (GetElvoNixMeasureList), so a refresh that finds the first rows pages by it.
                int rowsPerPage = 100;
                if (cmbDispayRows.SelectedItem != null)
                    int.TryParse(cmbDispayRows.SelectedItem.ToString(), out rowsPerPage);
                // The page is the row window's end divided by the page size, rounded up. With 100
                // rows a page, an end of 200 gives page 2 and an end of 250 gives page 3. If the
                // selected text does not parse, TryParse leaves rowsPerPage at 0, and the division
                // gives infinity.
                double pages = (double)ecEndRowNo / (double)rowsPerPage;
                ecCurrentPage = Convert.ToInt32(Math.Ceiling(pages));
                cmbDispayRows.Enabled = true;
                cmbCurrentPage.Enabled = true;
            }

            // With no rows, every navigation control is disabled and nothing else is evaluated.
            if (ecTotalRowCount == 0)
            {
                this.btnStart.Enabled = false;
                SetLoadFirstPageState(false);
                this.btnPrevious.Enabled = false;
                SetLoadPreviousPageState(false);
                this.btnNext.Enabled = false;
                SetLoadNextPageState(false);
                this.btnEnd.Enabled = false;
                SetLoadLastPageState(false);
                return;
            }
            // The window reaches or passes the total, so this is the last page. The end is clamped
            // to the total here, after ecCurrentPage was already computed from the unclamped end.
            if (ecTotalRowCount <= ecEndRowNo)
            {
                ecEndRowNo = ecTotalRowCount;
                if (ecCurrentPage == 1)
                {
                    this.btnStart.Enabled = false;
                    SetLoadFirstPageState(false);
                    this.btnPrevious.Enabled = false;
                    SetLoadPreviousPageState(false);
                }
                else
                {
                    this.btnStart.Enabled = true;
                    SetLoadFirstPageState(true);
                    this.btnPrevious.Enabled = true;
                    SetLoadPreviousPageState(true);
                }
                this.btnNext.Enabled = false;
                SetLoadNextPageState(false);
                this.btnEnd.Enabled = false;
                SetLoadLastPageState(false);
                return;
            }
            // The window ends before the total, so more pages follow and next and end stay
            // enabled.
            if (ecCurrentPage == 1)
            {
                this.btnStart.Enabled = false;
                SetLoadFirstPageState(false);
                this.btnPrevious.Enabled = false;
                SetLoadPreviousPageState(false);
            }
            else
            {
                this.btnStart.Enabled = true;
                SetLoadFirstPageState(true);
                this.btnPrevious.Enabled = true;
                SetLoadPreviousPageState(true);
            }
            this.btnNext.Enabled = true;
            SetLoadNextPageState(true);
            this.btnEnd.Enabled = true;
            SetLoadLastPageState(true);
        }
        /// <summary>
        /// Refreshes the last-page label, the page combo, the record range and the selected count.
        /// The combo's SelectedIndexChanged handler is detached for the whole update, so filling
        /// the combo and setting its item does not start a page load.
        /// </summary>
        private void SetPageNavigationLables()
        {
            this.cmbCurrentPage.SelectedIndexChanged -= new System.EventHandler(this.cmbCurrentPage_SelectedIndexChanged);
            lblLastPage.Text = string.Format(Properties.Resources.DisplayingLastPage, ecTotalPages.ToString());
            if (ecTotalRowCount > 0)
            {
                FillCurrentPageCombo();
                cmbCurrentPage.SelectedItem = ecCurrentPage.ToString();
                // ecStartRowNo is zero-based, so 1 is added for display. A window from 100 to 200
                // of 250 rows reads as 101, 200 and 250.
                lblRecords.Text = string.Format(Properties.Resources.DisplayingPageOfFrom, ecStartRowNo + 1, ecEndRowNo, ecTotalRowCount);
            }
            else
            {
                lblRecords.Text = Properties.Resources.Norecords;
            }
            int SelectedCount = GetSelectedMeasurementCount();
            lblNumberoftestSelected.Text = string.Format(Properties.Resources.Selected, SelectedCount, ecTotalRowCount);
            this.cmbCurrentPage.SelectedIndexChanged += new System.EventHandler(this.cmbCurrentPage_SelectedIndexChanged);
        }
        /// <summary>
        /// Lists the pages 1 through ecTotalPages as strings, so SetPageNavigationLables selects
        /// the current page by its string form. With zero total pages the combo is left empty.
        /// </summary>
        private void FillCurrentPageCombo()
        {
            this.cmbCurrentPage.Items.Clear();
            for (int i = 1; i <= ecTotalPages; i++)
            {
                cmbCurrentPage.Items.Add(i.ToString());
            }
        }
        /// <summary>
        /// Jumping to a page goes through ValidateCurrentPageVal when AllowForNavigation permits.
        /// Otherwise the combo is set back to the current page with the handler detached, so the
        /// reset does not fire this handler again.
        /// </summary>
        private void cmbCurrentPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (AllowForNavigation())
            {
                ValidateCurrentPageVal();
            }
            else
            {
                this.cmbCurrentPage.SelectedIndexChanged -= new System.EventHandler(this.cmbCurrentPage_SelectedIndexChanged);
                // Combo indexes are zero-based while pages start at 1, so page 3 sits at index 2.
                cmbCurrentPage.SelectedIndex = ecCurrentPage - 1;
                this.cmbCurrentPage.SelectedIndexChanged += new System.EventHandler(this.cmbCurrentPage_SelectedIndexChanged);
            }
        }
        /// <summary>
        /// On a column header, this sets the header context menu and, on a left click while column
        /// filtering is on, opens the filter popup for that column. In the cell area, it sets the
        /// data context menu and labels its Select item for the clicked row.
        /// </summary>
        private void grdElvoNixTable_MouseDown(object sender, MouseEventArgs e)
        {
            // item_Click is removed here and added again at the end, so the grid holds at most one
            // subscription however many mouse-downs occur. Removing a handler that is not attached
            // does nothing.
            this.grdElvoNixTable.Click -= new EventHandler(this.item_Click);
            this.filterOnColumnCtr.Visible = false;
            C1.Win.C1FlexGrid.HitTestInfo hitTestInfo = this.grdElvoNixTable.HitTest(e.X, e.Y);
            // The row under the pointer is kept as the start of a selection, whatever part of the
            // grid was hit.
            startSelectionRow = hitTestInfo.Row;
            if (hitTestInfo.Type == C1.Win.C1FlexGrid.HitTestTypeEnum.ColumnHeader)
            {
                LoadContextMenuStrip();
                this.grdElvoNixTable.ContextMenuStrip = objGridMeniStrip;
                if (e.Button == MouseButtons.Left && isColFilterOn)
                {
                    int filterCol = this.grdElvoNixTable.HitTest(e.X, e.Y).Column;
                    strFilterForColName = this.grdElvoNixTable.Cols[filterCol].Name;
                    // The checkbox column has no value filter, so a click on its header opens no
                    // popup.
                    if (!strFilterForColName.Equals("SelectColumn"))
                    {
                        this.FillColumnFilterListData(filterCol);

                        // The two identifier columns take their popup captions from the FiberID
                        // and CableID resources. Every other column's caption comes from
                        // GetColStringsFromResourcs.
                        if (strFilterForColName == "Identifier2Value")
                        {
                            this.filterOnColumnCtr.FilterColumn = Properties.Resources.FiberID;
                        }
                        else if (strFilterForColName == "Identifier1Value")
                        {
                            this.filterOnColumnCtr.FilterColumn = Properties.Resources.CableID;
                        }
                        else
                        {
                            this.filterOnColumnCtr.FilterColumn = GetColStringsFromResourcs(strFilterForColName);
                        }
                        // Text entered earlier for this column is restored from
                        // dicColumnFilterStrings, which ApplyFilter fills. A column never filtered
                        // starts empty.
                        if (dicColumnFilterStrings.ContainsKey(strFilterForColName))
                        {
                            this.filterOnColumnCtr.SetFilterTextString(dicColumnFilterStrings[strFilterForColName]);
                        }
                        else
                        {
                            this.filterOnColumnCtr.SetFilterTextString(string.Empty);
                        }
                        this.filterOnColumnCtr.Visible = true;
                        this.HideSearchFilterForCol(strFilterForColName);
                        this.filterOnColumnCtr.BringToFront();
                        // When the popup would run past the grid's right edge, it is moved left so
                        // its right edge sits one pixel inside the client area. With a grid 800
                        // wide, a popup 300 wide and a click at x 600, the sum is 900, so the
                        // popup is placed at 800 - 300 - 1 = 499.
                        int x = this.filterOnColumnCtr.Size.Width + e.X;
                        int xpos = e.X;
                        if (x > this.grdElvoNixTable.Size.Width)
                        {
                            xpos = this.grdElvoNixTable.ClientRectangle.Width - this.filterOnColumnCtr.Size.Width - 1;
                        }
                        this.filterOnColumnCtr.Location = new Point(xpos, this.grdElvoNixTable.Location.Y + diff);
                    }
                }
            }
            else
            {
                // A right click on a data cell whose row is not selected moves the cursor there
                // and selects that row alone. The context menu then acts on the row that was
                // clicked rather than on an earlier selection.
                if (this.grdElvoNixTable.MouseRow > 0 && e.Button == MouseButtons.Right && this.grdElvoNixTable.MouseCol >= this.grdElvoNixTable.Cols.Fixed
                    && this.grdElvoNixTable.MouseRow >= this.grdElvoNixTable.Rows.Fixed && !this.grdElvoNixTable.Rows[this.grdElvoNixTable.MouseRow].Selected)
                {
                    this.grdElvoNixTable.Row = this.grdElvoNixTable.MouseRow;
                    this.grdElvoNixTable.RowSel = -1;
                    this.grdElvoNixTable.Rows[this.grdElvoNixTable.MouseRow].Selected = true;
                    this.grdElvoNixTable.Col = this.grdElvoNixTable.MouseCol;
                }
                // The Select item reads Unselect when the row at RowSel is already checked. If
                // RowSel is not positive, or its cell does not parse as a boolean, the item reads
                // Select.
                bool isSelect = false;
                string selectMenu = Properties.Resources.SelectMenu;
                if (this.grdElvoNixTable.RowSel > 0)
                {
                    bool.TryParse(this.grdElvoNixTable[this.grdElvoNixTable.RowSel, "SelectColumn"].ToString(), out isSelect);
                }
                if (isSelect)
                {
                    selectMenu = Properties.Resources.UnselectMenu;
                }
                if (objElvoNixMeniStrip != null && objElvoNixMeniStrip.Items != null && objElvoNixMeniStrip.Items.ContainsKey("Select"))
                {
                    objElvoNixMeniStrip.Items["Select"].Text = selectMenu;
                }
                this.grdElvoNixTable.ContextMenuStrip = objElvoNixMeniStrip;
            }
            this.grdElvoNixTable.Click += new EventHandler(this.item_Click);
        }
        /// <summary>
        /// Fills both popup lists for one column. The full list comes from every fetched row, and
        /// the checked list comes from the rows the grid shows now, so values hidden by a local
        /// filter appear unchecked.
        /// </summary>
        private void FillColumnFilterListData(int columnIndex)
        {
            this.FillColumFilterList(columnIndex);
            this.FillColumFilterCheckedList(columnIndex);
        }
        /// <summary>
        /// Collects the distinct trimmed values of the column across dbECTable. Empty and
        /// whitespace-only values are not listed themselves; instead, a single Blanks entry is
        /// appended at the end.
        /// </summary>
        private void FillColumFilterList(int columnIndex)
        {
            bool isblanksListContains = false;
            DataTable dataTable = dbECTable;
            List<string> fileList = new List<string>();
            foreach (DataRow dr in dataTable.Rows)
            {
                string item = dr[this.grdElvoNixTable.Cols[columnIndex].Name].ToString().Trim();
                // Duplicates are found with a case-sensitive match in the list. "abc" and "ABC"
                // give two entries, while "abc " and "abc" give one after trimming.
                if (!fileList.Contains(item) && !string.IsNullOrEmpty(item))
                {
                    fileList.Add(item);
                }
                if (string.IsNullOrEmpty(item))
                {
                    isblanksListContains = true;
                }
            }
            if (isblanksListContains)
            {
                fileList.Add(Properties.Resources.Blanks);
            }
            this.filterOnColumnCtr.FilterAllItemsList = fileList;
        }
        /// <summary>
        /// Collects values in the same way as FillColumFilterList, but from the grid's current
        /// DataSource. The result goes to AddFilterListItems as the checked set instead of
        /// replacing the full list.
        /// </summary>
        private void FillColumFilterCheckedList(int columnIndex)
        {
            bool isblanksListContains = false;
            DataTable dataTable = this.grdElvoNixTable.DataSource as DataTable;
            List<string> fileList = new List<string>();
            foreach (DataRow dr in dataTable.Rows)
            {
                string item = dr[this.grdElvoNixTable.Cols[columnIndex].Name].ToString().Trim();
                if (!fileList.Contains(item) && !string.IsNullOrEmpty(item))
                {
                    fileList.Add(item);
                }
                if (string.IsNullOrEmpty(item))
                {
                    isblanksListContains = true;
                }
            }
            if (isblanksListContains)
            {
                fileList.Add(Properties.Resources.Blanks);
            }
            this.filterOnColumnCtr.AddFilterListItems(fileList);
        }
        private void btnEnd_Click(object sender, EventArgs e)
        {
            if (AllowForNavigation())
            {
                GoToEndPage();
            }
        }
        /// <summary>
        /// Moves the window to the last page: it starts after all full pages before it and ends at
        /// the total. With 250 rows, 100 a page and 3 pages, the window runs from 200 to 250. The
        /// page number and buttons change only when the refetch succeeds.
        /// </summary>
        public void GoToEndPage()
        {
            int.TryParse(cmbDispayRows.SelectedItem.ToString(), out int rowsPerPage);
            int remRows = (ecTotalPages - 1) * rowsPerPage;
            ecStartRowNo = remRows;
            ecEndRowNo = ecTotalRowCount;
            // ElvoNixionError returns true when the list was fetched. On failure the page number
            // and buttons are left unchanged, and ElvoNixionError has already reset the controls.
            if (ElvoNixionError())
            {
                ecCurrentPage = ecTotalPages;
                this.btnStart.Enabled = true;
                SetLoadFirstPageState(true);
                this.btnPrevious.Enabled = true;
                SetLoadPreviousPageState(true);
                this.btnNext.Enabled = false;
                SetLoadNextPageState(false);
                this.btnEnd.Enabled = false;
                SetLoadLastPageState(false);
                SetPageNavigationLables();
            }
            // After a page change nothing on the page is hidden by a local filter, so the hidden
            // count reads zero.
            lblhiddenMeasurements.Text = Properties.Resources.TestHidden + "0";
        }
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (AllowForNavigation())
            {
                GoToStartPage();
            }
        }
        /// <summary>
        /// Moves the window to the first page. The end is set to the page size without clamping to
        /// the total, so 40 rows at 100 a page give a window from 0 to 100.
        /// </summary>
        public void GoToStartPage()
        {
            int.TryParse(cmbDispayRows.SelectedItem.ToString(), out int rowsPerPage);
            ecStartRowNo = 0;
            ecEndRowNo = rowsPerPage;
            if (ElvoNixionError())
            {
                ecCurrentPage = 1;
                this.btnStart.Enabled = false;
                SetLoadFirstPageState(false);
                this.btnPrevious.Enabled = false;
                SetLoadPreviousPageState(false);
                this.btnNext.Enabled = true;
                SetLoadNextPageState(true);
                this.btnEnd.Enabled = true;
                SetLoadLastPageState(true);
                SetPageNavigationLables();
            }
            lblhiddenMeasurements.Text = Properties.Resources.TestHidden + "0";
        }
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (AllowForNavigation())
            {
                GoToNextPage();
            }
        }
        /// <summary>
        /// Moves the window forward by one page and clamps the end to the total. From a window of
        /// 100 to 200 with 250 rows, the next window is 200 to 250. The start must take the old end
        /// before the end is recomputed from it.
        /// </summary>
        public void GoToNextPage()
        {
            int.TryParse(cmbDispayRows.SelectedItem.ToString(), out int rowsPerPage);
            ecStartRowNo = ecEndRowNo;
            ecEndRowNo = Math.Min(ecStartRowNo + rowsPerPage, ecTotalRowCount);
            if (ElvoNixionError())
            {
                ecCurrentPage += 1;
                this.btnStart.Enabled = true;
                SetLoadFirstPageState(true);
                this.btnPrevious.Enabled = true;
                SetLoadPreviousPageState(true);
                // Reaching the last page turns off next and end. First and previous were turned on
                // above, because any page after a forward move follows another page.
                if (ecCurrentPage == ecTotalPages)
                {
                    this.btnNext.Enabled = false;
                    SetLoadNextPageState(false);
                    this.btnEnd.Enabled = false;
                    SetLoadLastPageState(false);
                }
                SetPageNavigationLables();
            }
            lblhiddenMeasurements.Text = Properties.Resources.TestHidden + "0";
        }
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (AllowForNavigation())
            {
                GoToPreviousPage();
            }
        }
        /// <summary>
        /// Moves the window back by one page. The end is set to the old start before the start is
        /// lowered, so a window of 200 to 250 becomes 100 to 200 at 100 a page. This keeps a short
        /// last page from shortening the page before it.
        /// </summary>
        public void GoToPreviousPage()
        {
            int.TryParse(cmbDispayRows.SelectedItem.ToString(), out int rowsPerPage);
            ecEndRowNo = ecStartRowNo;
            ecStartRowNo = ecStartRowNo - rowsPerPage;
            if (ElvoNixionError())
            {
                ecCurrentPage -= 1;
                this.btnNext.Enabled = true;
                SetLoadNextPageState(true);
                this.btnEnd.Enabled = true;
                SetLoadLastPageState(true);
                if (ecCurrentPage == 1)
                {
                    this.btnStart.Enabled = false;
                    SetLoadFirstPageState(false);
                    this.btnPrevious.Enabled = false;
                    SetLoadPreviousPageState(false);
                }
                SetPageNavigationLables();
            }
            lblhiddenMeasurements.Text = Properties.Resources.TestHidden + "0";
        }

        /// <summary>
        /// Refetches the measurement list with the current column filter string, rebuilds the grid
        /// data, and reports whether the fetch worked. Despite the name, true means success, and
        /// every page and refresh method relies on it.
        /// </summary>
        private bool ElvoNixionError()
        {
            bool gridPopulated = GetElvoNixMeasureList(this.filterOnColumnCtr.FileNameFilterString);
            if (!gridPopulated)
            {
                AuthenticationService authService = new AuthenticationService();
                // A failed fetch logs out through the authentication service when it does not
                // report "Logged In". The user is then told the connection failed, and the
                // controls are reset.
                if (authService.GetLoginStatus() != "Logged In")
                {
                    authService.Logout();
                }
                MessageBox.Show(Properties.Resources.Message_CouldNotConnect, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ResetControls();
            }

            // BuildDataSource runs after a failed fetch as well as after a successful one.
            BuildDataSource();

            if (!string.IsNullOrEmpty(this.filterOnColumnCtr.FileNameFilterString))
            {
                SetFilterImage();
            }

            lblhiddenMeasurements.Text = Properties.Resources.TestHidden + "0";
            return gridPopulated;
        }
        /// <summary>
        /// Clears every column filter and the measurement-type filter, then reloads. ApplyFilter
        /// enables this button, and it is disabled again once nothing remains to clear.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            this.dicFilterCheckedlist.Clear();
            this.filterOnColumnCtr.FileNameFilterString = string.Empty;
            this.dicColumnFilterStrings.Clear();

            this.pnlMeasurementTypeFilter.Controls.Clear();
            // The emptied type panel gets zero width, and the buttons panel moves to its left edge
            // to close the gap.
            this.pnlButtons.Location = new Point(this.pnlMeasurementTypeFilter.Left, this.pnlButtons.Location.Y);
            this.cmbSelectMeasurementFilter.Items.Clear();
            this.cmbSelectMeasurementFilter.SelectedItem = string.Empty;
            this.pnlMeasurementTypeFilter.Width = 0;
            this.pnlApplyButton.Refresh();
            btnSelect.Visible = true;
            btnSelect.Enabled = false;
            // If the box was checked, clearing it fires chkSelectAll_CheckedChanged, which
            // unchecks every row shown before the reload.
            this.chkSelectAll.Checked = false;

            // RefreshBrowser recomputes paging only when the window starts at row 0. SetPaging is
            // therefore called here as well, so the state is rebuilt on any page.
            RefreshBrowser();
            SetPaging();
            SetPageNavigationLables();
            lblhiddenMeasurements.Text = Properties.Resources.TestHidden + "0";
            filterOnColumnCtr.Visible = false;
            this.btnFilter.Enabled = false;
        }
        /// <summary>
        /// Runs once for each request the popup raises through CanProcess. A changed filter on a
        /// column that CheckForFilterColumns accepts goes to the server; any other change narrows
        /// the fetched rows locally. The popup's text is then saved under the column for the next
        /// time the popup opens.
        /// </summary>
        private void ApplyFilter()
        {
            if (this.filterOnColumnCtr.CanProcess)
            {
                try
                {
                    if (this.filterOnColumnCtr.IsFilterModified && CheckForFilterColumns())
                    {
                        ApplyServerFilter();
                    }
                    else
                    {
                        ApplyLocalFilter();
                    }
                    if (dicColumnFilterStrings.ContainsKey(strFilterForColName))
                    {
                        dicColumnFilterStrings[strFilterForColName] = filterOnColumnCtr.FileNameFilterString;
                    }
                    else
                    {
                        dicColumnFilterStrings.Add(strFilterForColName, filterOnColumnCtr.FileNameFilterString);
                    }
                }
                catch (System.Exception)
                {
                }
                // Clearing CanProcess stops the same request from being handled twice, and
                // enabling btnFilter lets the user clear what was just applied.
                this.filterOnColumnCtr.CanProcess = false;
                this.btnFilter.Enabled = true;
            }
        }

        /// <summary>
        /// Refetches the list with the popup's filter string, sorted ascending on the filtered
        /// column, and records the column's checked items. Paging, labels and the filter image are
        /// then rebuilt, and the sort column is saved to the user settings.
        /// </summary>
        private void ApplyServerFilter()
        {
            this.sortedOrder = "ASC";
            this.sortedcolumn = strFilterForColName;
            this.GetElvoNixMeasureList(this.filterOnColumnCtr.FileNameFilterString);
            this.BuildDataSource();
            if (dicFilterCheckedlist.ContainsKey(strFilterForColName))
            {
                dicFilterCheckedlist[strFilterForColName] = this.filterOnColumnCtr.FilterSelectedItemsList;
            }
            else
            {
                dicFilterCheckedlist.Add(strFilterForColName, filterOnColumnCtr.FilterSelectedItemsList);
            }
            lblhiddenMeasurements.Text = Properties.Resources.TestHidden + "0";
            SetPaging();
            SetPageNavigationLables();
            if (!string.IsNullOrEmpty(this.filterOnColumnCtr.FileNameFilterString))
            {
                SetFilterImage();
            }
            Properties.Settings.Default.SortByColumn = sortedcolumn;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Builds a row filter from every column in dicFilterCheckedlist and shows only the
        /// matching rows of dbECTable. Values within a column are joined with OR and columns with
        /// AND, and the Blanks entry becomes an is-null test. With Status checked for OK and
        /// Blanks, and Type checked for A, the result is roughly ([Status] = 'OK' OR [Status] is
        /// null) AND ([Type] = 'A').
        /// </summary>
        private void ApplyLocalFilter()
        {
            // When no item is checked, the grid is left as it is and only the cleanup below runs.
            if (this.filterOnColumnCtr.FilterSelectedItemsList.Count > 0)
            {
                if (dicFilterCheckedlist.ContainsKey(strFilterForColName))
                {
                    dicFilterCheckedlist[strFilterForColName] = this.filterOnColumnCtr.FilterSelectedItemsList;
                }
                else
                {
                    dicFilterCheckedlist.Add(strFilterForColName, filterOnColumnCtr.FilterSelectedItemsList);
                }
                string filterstr = string.Empty;
                foreach (KeyValuePair<string, List<string>> d in dicFilterCheckedlist)
                {
                    string selectedFilterStr = string.Empty;
                    foreach (string items in d.Value)
                    {
                        // Single quotes are doubled because a DataTable filter expression ends a
                        // string literal at a quote; O'Neil becomes 'O''Neil'.
                        string escapedItem = items == null ? items : items.Replace("'", "''");
                        if (string.IsNullOrEmpty(selectedFilterStr))
                        {
                            if (items == Properties.Resources.Blanks)
                            {
                                selectedFilterStr = "[" + d.Key + "] is null ";
                            }
                            else
                            {
                                selectedFilterStr = "[" + d.Key + "] = '" + escapedItem + "' ";
                            }
                        }
                        else
                        {
                            if (items == Properties.Resources.Blanks)
                            {
                                selectedFilterStr = selectedFilterStr + " OR [" + d.Key + "] is null ";
                            }
                            else
                            {
                                selectedFilterStr = selectedFilterStr + " OR [" + d.Key + "] = '" + escapedItem + "'";
                            }
                        }

                    }
                    if (!string.IsNullOrEmpty(selectedFilterStr))
                    {
                        filterstr = string.IsNullOrEmpty(filterstr) ? "(" + selectedFilterStr + ")" : filterstr + " AND (" + selectedFilterStr + ")";
                    }

                }
                // If no row matches, CopyToDataTable throws InvalidOperationException. The grid
                // then stays as it was, and the exception ends in ApplyFilter's catch.
                DataTable dt = dbECTable.Select(filterstr).CopyToDataTable().DefaultView.ToTable();
                //setting  select false to non checked rows
                foreach (DataRow dr in this.dbECTable.Rows)
                {
                    // Rows of the full table that the filter drops are unchecked, so rows hidden
                    // by the filter do not stay selected.
                    int recordId = Convert.ToInt32(dr["TableIndex"]);
                    try
                    {
                        DataRow[] results = dt.Select("TableIndex='" + recordId.ToString() + "'");
                        if (results == null || results.Length <= 0)
                        {
                            dr["SelectColumn"] = false;
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
                this.lblhiddenMeasurements.Visible = true;
                // The hidden count is the number of fetched rows minus the shown rows; 250 fetched
                // and 180 shown gives 70.
                this.lblhiddenMeasurements.Text = Properties.Resources.TestHidden + (dbECTable.Rows.Count - dt.Rows.Count).ToString();
                SetDataTableToGrid(dt);
                SetSelectAllState();
            }

            // Once every value of the column is checked, the column is dropped from the filter set
            // and no longer narrows later filters. This happens after the current filter was
            // applied.
            if (filterOnColumnCtr.FilterSelectedItemsList.Count == filterOnColumnCtr.FilterAllItemsList.Count)
            {
                if (dicFilterCheckedlist.ContainsKey(strFilterForColName))
                {
                    dicFilterCheckedlist.Remove(strFilterForColName);
                }
            }
            SetFilterImage();
        }
        private void grdElvoNixTable_Leave(object sender, EventArgs e)
        {
            this.Refresh();
        }
        /// <summary>
        /// A column width change is saved and the select-all checkbox is placed again.
        /// </summary>
        private void grdElvoNixTable_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            SaveDataGridSettings();
            SetSelectAllLocation();
        }
        /// <summary>
        /// After a column is dragged, the saved column order is emptied; an empty collection is
        /// created first if none exists yet.
        /// </summary>
        private void grdElvoNixTable_AfterDragColumn(object sender, C1.Win.C1FlexGrid.DragRowColEventArgs e)
        {
            if (Properties.Settings.Default.ECBrowColumnOrder != null)
            {
                Properties.Settings.Default.ECBrowColumnOrder.Clear();
            }
            else { Properties.Settings.Default.ECBrowColumnOrder = new StringCollection(); }
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.UpdateECBrowser();
        }
        /// <summary>
        /// Refreshes the ec browser.
        /// </summary>
        public bool UpdateECBrowser()
        {
            // Returns false without reloading when AllowForRefreshing refuses.
            // AutoRefreshECBrowser skips that check.
            bool isUpdated = false;
            if (AllowForRefreshing())
            {
                isUpdated = RefreshBrowser();
            }
            return isUpdated;
        }
        public bool AutoRefreshECBrowser()
        {
            return RefreshBrowser();
        }
        /// <summary>
        /// Reloads the current window and keeps the user's place: the measurement filter item and
        /// the selected grid row are put back after the grid is rebuilt. Returns whether the fetch
        /// succeeded.
        /// </summary>
        private bool RefreshBrowser()
        {
            string listitem = string.Empty;
            if (this.cmbSelectMeasurementFilter.SelectedItem != null)
            {
                listitem = this.cmbSelectMeasurementFilter.SelectedItem.ToString();
            }
            int rowSel = this.grdElvoNixTable.RowSel;
            bool isSucceeded = ElvoNixionError();
            // Paging and button states are recomputed only when the first page is shown. On later
            // pages the state from the last page move is kept.
            if (ecStartRowNo == 0)
            {
                SetPaging();
            }
            SetPageNavigationLables();
            SetECOperationsState();
            // The old row is selected again only after a successful fetch, because a failed one
            // has already reset the controls.
            if (rowSel > 0 && isSucceeded)
            {
                this.grdElvoNixTable.RowSel = rowSel;
                this.grdElvoNixTable.Select(rowSel, 5, true);
                grdElvoNixTable.Focus();
            }
            // The earlier filter item is put back only if the combo still lists it after the
            // reload.
            if (this.cmbSelectMeasurementFilter.Items.Contains(listitem))
            {
                this.cmbSelectMeasurementFilter.SelectedItem = listitem;
            }
            lblhiddenMeasurements.Text = Properties.Resources.TestHidden + "0";
            return isSucceeded;
        }
        /// <summary>
        /// Reloads and redraws the labels without recomputing paging or button states. The fetch
        /// result is not used.
        /// </summary>
        public void RefreshECBrowser()
        {
            this.ElvoNixionError();
            SetPageNavigationLables();
        }
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            SetSelectedStateInGrid(chkSelectAll.Checked);
        }
        /// <summary>
        /// Sets the check on every data row below the fixed rows and copies each one into dbECTable
        /// through UpdateTable. When there is any data row, the select-matching button then follows
        /// the new value, overriding the state UpdateTable left.
        /// </summary>
        private void SetSelectedStateInGrid(bool value)
        {
            int fixedRow = this.grdElvoNixTable.Rows.Fixed;
            for (int i = fixedRow; i < this.grdElvoNixTable.Rows.Count; i++)
            {
                this.grdElvoNixTable[i, this.grdElvoNixTable.Cols["SelectColumn"].Index] = value;
                UpdateTable(i);
            }
            SetECOperationsState();
            SetSelectAllState();
            if (this.grdElvoNixTable.Rows.Count > fixedRow)
            {
                this.btnSelectMatching.Enabled = value;
            }
        }
        /// <summary>
        /// Shows Checked or Unchecked when all data rows agree, and Indeterminate at the first row
        /// that differs. With no data rows, the checkbox is left as it was.
        /// </summary>
        private void SetSelectAllState()
        {
            bool? value;
            value = null;
            // The handler is detached so that setting CheckState here does not run
            // SetSelectedStateInGrid over every row again.
            this.chkSelectAll.CheckedChanged -= new EventHandler(chkSelectAll_CheckedChanged);
            for (int i = this.grdElvoNixTable.Rows.Fixed; i < this.grdElvoNixTable.Rows.Count; i++)
            {
                // bool.Parse throws when a cell's text is not a boolean, and nothing here catches
                // it.
                bool currentValue = bool.Parse(this.grdElvoNixTable[i, this.grdElvoNixTable.Cols["SelectColumn"].Index].ToString());
                if (!value.HasValue)
                {
                    value = currentValue;
                    chkSelectAll.CheckState = (currentValue ? CheckState.Checked : CheckState.Unchecked);
                }
                else
                {
                    if (currentValue != value.Value)
                    {
                        chkSelectAll.CheckState = CheckState.Indeterminate;
                        break;
                    }
                }
            }
            this.chkSelectAll.CheckedChanged += new EventHandler(chkSelectAll_CheckedChanged);
        }
        /// <summary>
        /// Copies the check of grid row i into every dbECTable row with the same TableIndex and
        /// recolours grid row i. The select-matching button follows the last matched value, and
        /// stays off when nothing matches.
        /// </summary>
        private void UpdateTable(int i)
        {
            int Id = Convert.ToInt32(this.grdElvoNixTable.Rows[i]["TableIndex"]);
            try
            {
                bool selectbtn = false;
                // AcceptChanges commits the pending row changes in dbECTable before the lookup.
                // Any exception in this method is absorbed, and the button keeps its previous
                // state.
                dbECTable.AcceptChanges();
                DataRow[] results = dbECTable.Select("TableIndex='" + Id.ToString() + "'");
                foreach (System.Data.DataRow row in results)
                {
                    row["SelectColumn"] = this.grdElvoNixTable.Rows[i][this.grdElvoNixTable.Cols["SelectColumn"].Index];
                    bool value;
                    bool.TryParse(row["SelectColumn"].ToString(), out value);
                    this.PaintPartialSelectedRow(i, value);
                    selectbtn = value;
                }
                this.btnSelectMatching.Enabled = selectbtn;
            }
            catch
            {
            }
        }
        /// <summary>
        /// A checked row takes the PartialSelection style, and an unchecked row goes back to
        /// Normal. The checkbox column's background is set to beige each time a row is unchecked.
        /// </summary>
        private void PaintPartialSelectedRow(int i, bool isselected)
        {
            if (isselected)
            {
                this.grdElvoNixTable.Rows[i].Style = this.grdElvoNixTable.Styles["PartialSelection"];
            }
            else
            {
                this.grdElvoNixTable.Rows[i].Style = this.grdElvoNixTable.Styles.Normal;
                this.grdElvoNixTable.Cols["SelectColumn"].Style.BackColor = Color.Beige;
            }
        }
        /// <summary>
        /// Recolours every data row from its own check. A null or non-boolean cell parses as false
        /// and gets the normal style.
        /// </summary>
        private void RefreshPartialSelectedRows()
        {
            for (int i = grdElvoNixTable.Rows.Fixed; i < grdElvoNixTable.Rows.Count; i++)
            {
                bool value;
                bool.TryParse(this.grdElvoNixTable.Rows[i]["SelectColumn"]?.ToString(), out value);
                PaintPartialSelectedRow(i, value);
            }
        }
    }
}
