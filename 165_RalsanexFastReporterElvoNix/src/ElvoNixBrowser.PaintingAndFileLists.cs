namespace Ralsanex.FastReporter.ElvoNix
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using Ralsanex.FastReporter.ElvoNix.Services;

    /// <summary>
    /// Elvonix browser control: paint suspension, the navigation and refresh gates, and the selection helpers its
    /// handlers call.
    /// </summary>
    public partial class ElvoNixBrowser
    {
        /// <summary>
        /// Suspends (true) or resumes (false) painting of the browser while its rows are rebuilt; calls nest, and
        /// painting resumes when the outermost call ends.
        /// </summary>
        private bool FreezePainting
        {
            get { return paintFrozen > 0; }
            set
            {
                if (value && IsHandleCreated && Visible)
                {
                    if (paintFrozen++ == 0)
                    {
                        SendMessage(Handle, WM_SETREDRAW, 0, 0);
                    }
                }
                else if (!value && paintFrozen > 0)
                {
                    if (--paintFrozen == 0)
                    {
                        SendMessage(Handle, WM_SETREDRAW, 1, 0);
                        Invalidate(true);
                    }
                }
            }
        }

        /// <summary>
        /// Paging and page-size changes ask the server for another page, which needs a signed-in session.
        /// </summary>
        private bool AllowForNavigation()
        {
            return ECInformation.GetInstance().IsLoggedIn;
        }

        /// <summary>
        /// A refresh reloads the page from the server, which needs a signed-in session.
        /// </summary>
        private bool AllowForRefreshing()
        {
            return ECInformation.GetInstance().IsLoggedIn;
        }

        /// <summary>
        /// Ticks every row of the grid's highlighted range (after a Shift or Ctrl selection) and pushes each row's
        /// state back through UpdateTable.
        /// </summary>
        private void SetRowsSelected()
        {
            if (!grdElvoNixTable.Cols.Contains("SelectColumn"))
            {
                return;
            }
            int selectCol = grdElvoNixTable.Cols["SelectColumn"].Index;
            var range = grdElvoNixTable.Selection;
            for (int i = Math.Max(range.TopRow, grdElvoNixTable.Rows.Fixed); i <= range.BottomRow && i < grdElvoNixTable.Rows.Count; i++)
            {
                grdElvoNixTable[i, selectCol] = true;
                UpdateTable(i);
            }
            SetECOperationsState();
            SetSelectAllState();
        }

        /// <summary>
        /// Apply asks for files of the checked measurement types, so it is enabled only while at least one is checked.
        /// </summary>
        private void EnableApplyButton()
        {
            bool anyChecked = false;
            foreach (PresentationControls.CheckBoxComboBoxItem item in cmbGetMeasurementFilter.CheckBoxItems)
            {
                anyChecked |= item.Checked;
            }
            btnApply.Enabled = anyChecked;
        }

        /// <summary>
        /// The listed files downloaded read-only, by file name, with their test instance ids (as SelectedFiles holds
        /// them); a project keeps them to download them again.
        /// </summary>
        public Dictionary<string, string> GetReadOnlyFilesList()
        {
            return GetFilesInState("([State] = '" + Properties.Resources.Download.Replace("'", "''") + "')");
        }

        /// <summary>
        /// The listed files checked out to the signed-in user, by file name, with their test instance ids; a project
        /// keeps them to check them out again.
        /// </summary>
        public Dictionary<string, string> GetCheckOutFilesList()
        {
            return GetFilesInState("([State] = '" + Properties.Resources.CheckOut.Replace("'", "''") + "') AND ([check_out_to_link] = '"
                + (ECInformation.GetInstance().LoginName ?? string.Empty).Replace("'", "''") + "')");
        }

        private Dictionary<string, string> GetFilesInState(string rowFilter)
        {
            var files = new Dictionary<string, string>();
            if (dbECTable == null || !dbECTable.Columns.Contains("State") || !dbECTable.Columns.Contains("check_out_to_link"))
            {
                return files;
            }
            foreach (DataRow row in dbECTable.Select(rowFilter))
            {
                string fileName = row["FileName"].ToString();
                if (!string.IsNullOrEmpty(fileName) && !files.ContainsKey(fileName))
                {
                    files.Add(fileName, System.Convert.ToString(row["testinstanceids"]));
                }
            }
            return files;
        }
    }
}
