/*
 * Manages record selection in the browser grid, validation of the from/to date pickers, and the
 * enabled state of EC operations. It also runs single-file operations on the grid's current row. A
 * row counts as selected when its "SelectColumn" cell reads as a true boolean. Selection handlers
 * change that cell, then call UpdateTable per row, SetSelectAllState, SetECOperationsState and
 * RefreshGridSelection so row styles and commands match it. Each EC state setter sends its flag to
 * the host view-controller service and to the same-named item in the browser's own menu strip.
 * Single-file operations read the FileName cell of the row at RowSel and pass it to the ElvoNix
 * service.
 */
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Ralsanex.FastReporter.ElvoNix.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.ElvoNix
{
    public partial class ElvoNixBrowser : UserControl
    {
        /// <summary>
        /// Selection through the filter runs only when a filter object exists. The row refresh,
        /// button states and styling that follow run in every case. The message box appears only
        /// when at least one row ended up selected, while the label is updated even for zero.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (baseFilter != null)
            {
                // Filter settings are saved before the filter marks rows in the grid.
                this.baseFilter.SaveFilterSetting();
                baseFilter.SelectRecords(grdElvoNixTable);
                int countSelected = GetSelectedMeasurementCount();
                lblNumberoftestSelected.Text = string.Format(Properties.Resources.Selected, countSelected, ecTotalRowCount);
                if (countSelected > 0)
                {
                    MessageBox.Show(string.Format(Properties.Resources.FilesSelected, countSelected, ecTotalRowCount));
                }
            }
            SetSelectAllState();
            // Starting at Rows.Fixed skips header rows, so UpdateTable only sees data rows.
            for (int i = grdElvoNixTable.Rows.Fixed; i < grdElvoNixTable.Rows.Count; i++)
            {
                UpdateTable(i);
            }
            SetECOperationsState();
            RefreshGridSelection();
            // The count is taken again after the per-row updates, and Select Matching stays
            // disabled while nothing is selected.
            btnSelectMatching.Enabled = GetSelectedMeasurementCount() > 0;
            btnFilter.Enabled= true;
        }

        /// <summary>
        /// Counts data rows whose SelectColumn cell, as a string, equals true.ToString(), which is
        /// "True". The comparison is ordinal, so a cell holding the string "true" is not counted.
        /// Null cells are skipped. Example: cells True, null, False, True give 2.
        /// </summary>
        private int GetSelectedMeasurementCount()
        {
            var selectedMeasurementsCount = 0;
            for (int i = grdElvoNixTable.Rows.Fixed; i < grdElvoNixTable.Rows.Count; i++)
            {
                var row = grdElvoNixTable.Rows[i];
                if (row["SelectColumn"] != null)
                {
                    if (row["SelectColumn"].ToString() == true.ToString())
                    {
                        selectedMeasurementsCount++;
                    }
                }
            }
            return selectedMeasurementsCount;
        }

        /// <summary>
        /// Validates the from-date, comparing date parts only so times of day are ignored. The
        /// to-before-from check runs first, then the ten-years-back limit. On either failure the
        /// picker is reset to the value kept in its Tag, the last accepted date, and e.Cancel keeps
        /// focus in the control. The cast needs Tag to already hold a DateTime. Example: a
        /// from-date eleven years before today passes the first check if dtTo is later, then fails
        /// the second.
        /// </summary>
        private void dt_Validating(object sender, CancelEventArgs e)
        {
            DateTime dtMin = DateTime.Now.AddYears(-10);
            DateTime dtFromValue = dtFrom.Value;
            if (dtTo.Value.Date.CompareTo(dtFromValue.Date) < 0)
            {
                MessageBox.Show(Properties.Resources.MessageDateGraterThanCurrentDate, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                dtFrom.Value = (DateTime)dtFrom.Tag;
                e.Cancel = true;
            }
            else if (dtFromValue.Date.CompareTo(dtMin.Date) < 0)
            {
                MessageBox.Show(Properties.Resources.MessageDateLessaThan10Years, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                dtFrom.Value = (DateTime)dtFrom.Tag;
                e.Cancel = true;
            }
            else
            {
                // Storing the accepted value in Tag gives the next failed validation a value to
                // fall back to.
                dtFrom.Tag = dtFrom.Value;
            }
        }

        /// <summary>
        /// Same Tag-based fallback as the from-date: a to-date earlier than the from-date, by date
        /// only, is rejected and reverted to the last accepted to-date.
        /// </summary>
        private void dtTo_Validating(object sender, CancelEventArgs e)
        {
            if (dtTo.Value.Date.CompareTo(dtFrom.Value.Date) < 0)
            {
                MessageBox.Show(Properties.Resources.Message_DateBeforeFromDate, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                dtTo.Value = (DateTime)dtTo.Tag;
                e.Cancel = true;
            }
            else
            {
                dtTo.Tag = dtTo.Value;
            }
        }

        /// <summary>
        /// Marks rows through MatchingSelection, then reports and refreshes the same way as
        /// btnSelect_Click. This handler does not call SetECOperationsState or
        /// RefreshGridSelection.
        /// </summary>
        private void btnSelectMatching_Click(object sender, EventArgs e)
        {
            MatchingSelection.SelectMeasurementsBasedOnMatching(this.grdElvoNixTable);
            int countSelected = GetSelectedMeasurementCount();
            lblNumberoftestSelected.Text = string.Format(Properties.Resources.Selected, countSelected, ecTotalRowCount);
            if (countSelected > 0)
            {
                MessageBox.Show(string.Format(Properties.Resources.FilesSelected, countSelected, ecTotalRowCount));
            }
            for (int i = grdElvoNixTable.Rows.Fixed; i < grdElvoNixTable.Rows.Count; i++)
            {
                UpdateTable(i);
            }
            SetSelectAllState();
            // The count is taken again here, after the per-row updates.
            btnSelectMatching.Enabled = GetSelectedMeasurementCount() > 0;
        }

        /// <summary>
        /// True only when the name is non-empty and a file with that name exists in the directory
        /// returned by SetDirectory. If strFileName is an absolute path, Path.Combine returns it
        /// unchanged and the directory is not used.
        /// </summary>
        bool IsDownLoadState(string strFileName)
        {
            bool bIsDownLoadState = false;
            if (!string.IsNullOrEmpty(strFileName))
            {
                string strDrive = CheckInCheckOutOperations.GetInstance().SetDirectory();
                string strFilePath = Path.Combine(strDrive, strFileName);
                if (File.Exists(strFilePath))
                {
                    bIsDownLoadState = true;
                }
            }
            return bIsDownLoadState;
        }

        private void grdElvoNixTable_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void filterOnColumnCtr_VisibleChanged(object sender, EventArgs e)
        {
        }
        private void btnHideBrowser_Click(object sender, EventArgs e)
        {
            // The null-conditional call means nothing happens when no handler is attached.
            HideButtonClicked?.Invoke(this, e);
        }

        #region EC Operations UI ENABLE DISABLE

        /// <summary>
        /// Looks the item up by its Name key in the browser's menu strip. A null strip, an empty
        /// item list or an unknown name leaves everything unchanged without error.
        /// </summary>
        private void SetDorlerexConnMenuState(string strMenuName, bool value)
        {
            if (objElvoNixMeniStrip != null)
            {
                if (objElvoNixMeniStrip.Items != null && objElvoNixMeniStrip.Items.Count > 0)
                {
                    if (objElvoNixMeniStrip.Items.ContainsKey(strMenuName))
                        objElvoNixMeniStrip.Items[strMenuName].Enabled = value;
                }
            }
        }
        /// <summary>
        /// Each setter below pairs one ECOperationsFormat value for the host service with one menu
        /// item name for the local strip, so both places get the same enabled flag.
        /// </summary>
        private void SetCheckInState(bool value)
        {
            ECServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.CheckIn, value);
            SetDorlerexConnMenuState("CheckIn", value);
        }
        private void SetCheckInSingleState(bool value)
        {
            ECServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.CheckInSingle, value);
            SetDorlerexConnMenuState("CheckInSingleSelected", value);
        }
        private void setViewReadOnlyState(bool value)
        {
            ECServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.View, value);
            SetDorlerexConnMenuState("ViewReadOnly", value);
        }
        /// <summary>
        /// The host service receives ECOperationsFormat.Download here, while the local item changed
        /// is "ViewReadOnlySingleSelected".
        /// </summary>
        private void setViewReadOnlySingleState(bool value)
        {
            ECServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.Download, value);
            SetDorlerexConnMenuState("ViewReadOnlySingleSelected", value);
        }
        private void SetCheckOutEditState(bool value)
        {
            ECServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.CheckOut, value);
            SetDorlerexConnMenuState("CheckOut", value);
        }
        private void SetCheckOutEditSingleState(bool value)
        {
            ECServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.CheckOutSingle, value);
            SetDorlerexConnMenuState("CheckOutEditSingleSelected", value);
        }
        private void SetDiscardCheckOutState(bool value)
        {
            ECServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.DiscardCheckOut, value);
            SetDorlerexConnMenuState("DiscardCheckOut", value);
        }
        private void SetDiscardCheckOutSingleState(bool value)
        {
            ECServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.DiscardCheckOutSingle, value);
            SetDorlerexConnMenuState("DiscardCheckOutSingleSelected", value);
        }
        private void SetExportState(bool value)
        {
            ECServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.Export, value);
            SetDorlerexConnMenuState("ExportEC", value);
        }
        private void SetExportSingleState(bool value)
        {
            ECServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.ExportSingle, value);
            SetDorlerexConnMenuState("ExportSingleSelected", value);
        }
        private void SetLoadFirstPageState(bool value)
        {
            ECServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.LoadFirstPage, value);
            SetDorlerexConnMenuState("LoadFirstPage", value);
        }
        private void SetLoadLastPageState(bool value)
        {
            ECServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.LoadLastPage, value);
            SetDorlerexConnMenuState("LoadLastPage", value);
        }
        private void SetLoadNextPageState(bool value)
        {
            ECServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.LoadNextPage, value);
            SetDorlerexConnMenuState("LoadNextPage", value);
        }
        private void SetLoadPreviousPageState(bool value)
        {
            ECServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().EnableDisableEC_Operations(ECOperationsFormat.LoadPreviousPage, value);
            SetDorlerexConnMenuState("LoadPreviousPage", value);
        }

        /// <summary>
        /// Each button has its own ToolTip component, and every text comes from the resources.
        /// </summary>
        private void SetToolTipsinUI()
        {
            setbtnStartTooltip.SetToolTip(btnStart, Properties.Resources.StartButtonToolTip);
            setbtnPreviousTooltip.SetToolTip(btnPrevious, Properties.Resources.PreviousButtonToolTip);
            setbtnNextTooltip.SetToolTip(btnNext, Properties.Resources.NextButtonToolTip);
            setbtnEndTooltip.SetToolTip(btnEnd, Properties.Resources.EndButtonToolTip);
            setbtnRefreshTooltip.SetToolTip(btnRefresh, Properties.Resources.RefreshButtonToolTip);
            setbtnApplyTooltip.SetToolTip(btnApply, Properties.Resources.ApplyButtonToolTip);
            setbtnShowHideTooltip.SetToolTip(btnShowHide, Properties.Resources.ShowHideButtonToolTip);
            setbtnFilterTooltip.SetToolTip(btnFilter, Properties.Resources.FilterButtonToolTip);
            setbtnSelectTooltip.SetToolTip(btnSelect, Properties.Resources.SelectButtonToolTip);
            setbtnSelectMatchingTooltip.SetToolTip(btnSelectMatching, Properties.Resources.SelectMatchingButtonToolTip);
        }

        /// <summary>
        /// Reads the auto-refresh flag and interval from project settings. When enabled, the label
        /// shows the interval inside the warning message and the link offers "Disable". Otherwise
        /// it shows the second warning text and the link offers "Enable".
        /// </summary>
        private void SetAutoRefreshECWarning()
        {
            string autoRefreshString = string.Empty;
            bool autoRefreshEnable =
                ECServiceRepository.FastReporterHaService.GetService<IProjectSettings>()
                    .ECAutoRefreshEnable;
            autoRefreshString =
                ECServiceRepository.FastReporterHaService.GetService<IProjectSettings>()
                    .ECAutoRefreshTime
                    .ToString();
            if (autoRefreshEnable)
            {
                lblAutoRefresh.Text = string.Format(Properties.Resources.ECAutoRefreshWarning_Message,
                    autoRefreshString);
                linkAutoRefresh.Text = Properties.Resources.Disable;
            }
            else
            {
                lblAutoRefresh.Text = Properties.Resources.ECBrowserAutoRefresh_Warning2;
                linkAutoRefresh.Text = Properties.Resources.Enable;
            }
            // The link is placed 5 pixels right of the label, on the same Y, using the label's
            // size after its new text has been set. Calling this before the text is set would
            // position the link against the old width.
            linkAutoRefresh.Location = new Point(lblAutoRefresh.Location.X + lblAutoRefresh.Size.Width + 5,
                lblAutoRefresh.Location.Y);
        }
        /// <summary>
        /// Branches on the link's visible text, so it depends on SetAutoRefreshECWarning having set
        /// that text. "Enable" opens the project properties. Any other text flips
        /// ECAutoRefreshEnable, which turns it off when the link read "Disable". The label is not
        /// refreshed here.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (linkAutoRefresh.Text == Properties.Resources.Enable)
            {
                ECServiceRepository.FastReporterHaService.GetService<IProjectSettings>()
                    .ShowProjectProperties();
            }
            else
            {
                ECServiceRepository.FastReporterHaService.GetService<IProjectSettings>()
                    .ECAutoRefreshEnable =
                    !ECServiceRepository.FastReporterHaService.GetService<IProjectSettings>()
                        .ECAutoRefreshEnable;
            }
        }
        #endregion

        /// <summary>
        /// Both public methods delegate to the boolean overload of SetSelectedStateInGrid.
        /// </summary>
        public void SetUnSelectStateInGrid()
        {
            SetSelectedStateInGrid(false);
        }
        public void SetSelectedStateInGrid()
        {
            SetSelectedStateInGrid(true);
        }
        /// <summary>
        /// Flips each data row's grid highlight and its SelectColumn value. A row whose cell text
        /// does not parse as a boolean still has its highlight flipped, but its SelectColumn stays
        /// as is and UpdateTable is not called for it.
        /// </summary>
        public void InvertSelectionInGrid()
        {
            var fixedIndex = grdElvoNixTable.Rows.Fixed;
            for (int i = fixedIndex; i < grdElvoNixTable.Rows.Count; i++)
            {
                grdElvoNixTable.Rows[i].Selected = !grdElvoNixTable.Rows[i].Selected;
                bool value = false;
                if (bool.TryParse(grdElvoNixTable[i, grdElvoNixTable.Cols["SelectColumn"].Index].ToString(),
                    out value))
                {
                    grdElvoNixTable[i, grdElvoNixTable.Cols["SelectColumn"].Index] = !value;
                    UpdateTable(i);
                }
            }

            _ = grdElvoNixTable.Rows.Selected.Count;
            // Repaints the grid before the EC operation and select-all states are recomputed.
            grdElvoNixTable.Update();
            SetECOperationsState();
            SetSelectAllState();
        }
        /// <summary>
        /// Toggles SelectColumn only for the row at RowSel. The RowSel &gt; 0 test excludes row 0
        /// and the -1 that RowSel holds when no row is current. An unparsable cell leaves
        /// everything untouched.
        /// </summary>
        public void SelectGridRow()
        {
            if (grdElvoNixTable.RowSel > 0)
            {
                var currentValue = false;
                if (bool.TryParse(grdElvoNixTable[grdElvoNixTable.RowSel,
                    grdElvoNixTable.Cols["SelectColumn"].Index].ToString(), out currentValue))
                {
                    grdElvoNixTable[grdElvoNixTable.RowSel,
                        grdElvoNixTable.Cols["SelectColumn"].Index] = !currentValue;
                    UpdateTable(grdElvoNixTable.RowSel);
                    SetECOperationsState();
                    SetSelectAllState();
                }
            }
        }

        private void flpDisplayInformation_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Exports only the file of the current row, through ExportSingleFile.
        /// </summary>
        private void exportAllSelectedMenu_Click(object sender, EventArgs e)
        {
            ExportSingleFile();
        }
        /// <summary>
        /// This method and the four single-file methods below read FileName from the row at RowSel.
        /// They need RowSel to point at a valid row and rely on the service to act on that one
        /// file.
        /// </summary>
        public void ExportSingleFile()
        {
            var fileName = grdElvoNixTable.Rows[grdElvoNixTable.RowSel]["FileName"].ToString();
            ECServiceRepository.FastReporterHaService.GetService<IElvoNixServices>().ExportSingleFile(fileName);
        }

        private void discardCheckOutAllSelectedMenu_Click(object sender, EventArgs e)
        {
            DiscardCheckOutSingleFile();
        }
        public void DiscardCheckOutSingleFile()
        {
            var fileName = grdElvoNixTable.Rows[grdElvoNixTable.RowSel]["FileName"].ToString();
            ECServiceRepository.FastReporterHaService.GetService<IElvoNixServices>().DiscardCheckOutSingleFile(fileName);
        }

        private void checkOutEditSingleSelectedMenu_Click(object sender, EventArgs e)
        {
            CheckOutSingleFile();
        }
        public void CheckOutSingleFile()
        {
            var fileName = grdElvoNixTable.Rows[grdElvoNixTable.RowSel]["FileName"].ToString();
            ECServiceRepository.FastReporterHaService.GetService<IElvoNixServices>().CheckOutSingleFile(fileName);
        }

        private void viewReadOnlySingleSelectedMenu_Click(object sender, EventArgs e)
        {
            DownloadSingleFile();
        }
        public void DownloadSingleFile()
        {
            var fileName = grdElvoNixTable.Rows[grdElvoNixTable.RowSel]["FileName"].ToString();
            ECServiceRepository.FastReporterHaService.GetService<IElvoNixServices>().DownloadSingleFile(fileName);
        }


        private void checkInSingleSelectedMenu_Click(object sender, EventArgs e)
        {
            CheckInSingleFile();
        }

        public void CheckInSingleFile()
        {
            var fileName = grdElvoNixTable.Rows[grdElvoNixTable.RowSel]["FileName"].ToString();
            ECServiceRepository.FastReporterHaService.GetService<IElvoNixServices>().CheckInSingleFile(fileName);
        }

        /// <summary>
        /// Scrolling hides the column filter popup unless the event comes from the popup control
        /// itself, identified by matching Name.
        /// </summary>
        private void grdElvoNixTable_BeforeScroll(object sender, RangeEventArgs e)
        {
            if (((Control)sender).Name != filterOnColumnCtr.Name)
            {
                filterOnColumnCtr.Visible = false;
            }
        }
        /// <summary>
        /// Visibility of the search box and of sorting both depend on strFilterForColName, the
        /// column the popup is currently open for.
        /// </summary>
        private void HideSearchFilterForCol(string strColumn)
        {
            var isFilterColumn = false;
            if (CheckForFilterColumns())
                isFilterColumn = true;

            filterOnColumnCtr.HideSearchByName(isFilterColumn);
            filterOnColumnCtr.EnableSort(CheckForSortedColumns());
        }

        /// <summary>
        /// KeyValue 71 is Keys.G, so Ctrl+G moves selected rows to the top. Releasing Shift or Ctrl
        /// on its own re-syncs the selected rows through SetRowsSelected.
        /// </summary>
        private void grdElvoNixTable_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyValue == 71)
            {
                MoveSelectedDataClose();
            }
            else if (e.KeyCode == Keys.ShiftKey)
            {
                SetRowsSelected();
            }
            else if (e.KeyCode == Keys.ControlKey)
            {
                SetRowsSelected();
            }
        }

        /// <summary>
        /// Reorders data rows so selected ones come first, followed by the unselected ones. Each
        /// row's values for all columns are copied into one of two dictionaries keyed by row index,
        /// and only then written back. Writing in place without the copy would overwrite rows not
        /// yet read. Only cell values move, not styles or highlight flags, which is why
        /// RefreshGridSelection runs at the end. Example: rows A (selected), B, C (selected) become
        /// A, C, B.
        /// </summary>
        public void MoveSelectedDataClose()
        {
            // An active sort on a column with index above 0 is handled first by calling Sort with
            // SortFlags.None on that column.
            if (grdElvoNixTable.SortColumn != null && grdElvoNixTable.SortColumn.Index > 0)
                grdElvoNixTable.Sort(SortFlags.None, grdElvoNixTable.SortColumn.Index);

            var selectedRowData = new Dictionary<int, List<object>>();
            var unSelectedRowData = new Dictionary<int, List<object>>();
            for (int row = grdElvoNixTable.Rows.Fixed; row < grdElvoNixTable.Rows.Count; row++)
            {
                var rowData = new List<object>();
                for (int col = 0; col < grdElvoNixTable.Cols.Count; col++)
                {
                    rowData.Add(grdElvoNixTable.Rows[row][col]);
                }
                var retValue = false;
                // A null or unparsable SelectColumn leaves retValue false, so the row is grouped
                // with the unselected ones.
                bool.TryParse(grdElvoNixTable.Rows[row]["SelectColumn"]?.ToString(), out retValue);
                if (retValue)
                    selectedRowData.Add(grdElvoNixTable.Rows[row].Index, rowData);
                else
                    unSelectedRowData.Add(grdElvoNixTable.Rows[row].Index, rowData);
            }

            // Writing starts at the first data row, and selected rows fill the grid before
            // unselected ones. The two groups together hold every data row, so index never passes
            // Rows.Count.
            int index = grdElvoNixTable.Rows.Fixed;
            foreach (KeyValuePair<int, List<object>> data in selectedRowData)
            {
                var rowItem = grdElvoNixTable.Rows[index];
                var dataValue = data.Value;
                foreach (C1.Win.C1FlexGrid.Column col in grdElvoNixTable.Cols)
                {
                    rowItem[col.Index] = dataValue[col.Index];
                }
                index++;
            }
            foreach (KeyValuePair<int, List<object>> data in unSelectedRowData)
            {
                var rowItem = grdElvoNixTable.Rows[index];
                var dataValue = data.Value;
                foreach (C1.Win.C1FlexGrid.Column col in grdElvoNixTable.Cols)
                {
                    rowItem[col.Index] = dataValue[col.Index];
                }
                index++;
            }
            RefreshGridSelection();
        }
        /// <summary>
        /// Styles each data row from its SelectColumn value: selected rows use the
        /// "PartialSelection" style and others use Normal. A null or unparsable cell counts as
        /// unselected.
        /// </summary>
        public void RefreshGridSelection()
        {
            for (int i = grdElvoNixTable.Rows.Fixed; i < grdElvoNixTable.Rows.Count; i++)
            {
                var currentSelected = false;
                bool.TryParse(grdElvoNixTable.Rows[i]["SelectColumn"]?.ToString(), out currentSelected);
                if (currentSelected)
                {
                    grdElvoNixTable.Rows[i].Style = grdElvoNixTable.Styles["PartialSelection"];
                }
                else
                {
                    grdElvoNixTable.Rows[i].Style = grdElvoNixTable.Styles.Normal;
                    // This sets the back colour of the whole SelectColumn column style, not only
                    // this row's cell. It repeats for every unselected row with the same result.
                    grdElvoNixTable.Cols["SelectColumn"].Style.BackColor = Color.Beige;
                }
            }
        }


        /// <summary>
        /// Puts the filter icon on every column except SelectColumn. It goes in row 0, or row 1 for
        /// columns accepted by CheckForIdentifiersColumn, CheckForOtdrColumn or CheckForIolmColumn.
        /// </summary>
        void SetFilterImageForAllCols()
        {
            Image FilterImage = Properties.Resources.ApplyFilter;
            foreach (C1.Win.C1FlexGrid.Column col in grdElvoNixTable.Cols)
            {
                if (col.Name != "SelectColumn")
                {
                    var index = 0;
                    if (CheckForIdentifiersColumn(col.Name) || CheckForOtdrColumn(col.Name) || CheckForIolmColumn(col.Name))
                    {
                        index = 1;
                    }

                    grdElvoNixTable.SetCellImage(index, col.Index, FilterImage);
                }
            }
        }

        /// <summary>
        /// True when strFilterForColName exactly matches, case-sensitively, one of these thirteen
        /// column names. These are the columns whose popup allows sorting.
        /// </summary>
        private bool CheckForSortedColumns()
        {
            return new[]
            {
                "FileName",
                "jobid",
                "TestType",
                "operator_name",
                "customername",
                "contractorname",
                "check_out_to_link",
                "timestamp",
                "modified_by",
                "check_in_comments",
                "business_unit",
                "Identifier1Value",
                "Identifier2Value",
            }.Any(strFilterForColName.Equals);
        }

        /// <summary>
        /// Filtering is allowed for every sortable column plus Identifier3Value to
        /// Identifier5Value. Those three can therefore be filtered but not sorted.
        /// </summary>
        private bool CheckForFilterColumns()
        {
            return CheckForSortedColumns() || strFilterForColName.Equals("Identifier3Value")
                   || strFilterForColName.Equals("Identifier4Value")
                   || strFilterForColName.Equals("Identifier5Value");
        }

        /// <summary>
        /// Returns true for any name except the three listed, compared case-sensitively. Example:
        /// "FileName" gives true, "Permissions" gives false, and "permissions" gives true.
        /// </summary>
        private bool CheckForHidingColumns(string strColName)
        {
            return !strColName.Equals("TableIndex")
                   && !strColName.Equals("Permissions")
                   && !strColName.Equals("FileObjects");
        }


    }

}
