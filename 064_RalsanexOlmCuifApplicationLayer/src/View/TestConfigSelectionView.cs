/*
 * Shows the test configurations in a grid and links the grid to its presenter. The presenter
 * pushes the table, the sort order and the selection in through SetTestConfigurationList,
 * SetSorting and SetSelection. Grid events send choices back through UpdateSelectedFile and
 * UpdateSorting. The selectedFile field keeps the first-cell text of the last row seen, so the
 * same row can be selected again after a sort. The SelectionChanged handler is detached while the
 * code changes the grid itself, so those changes are not reported back to the presenter. OK saves
 * through the presenter and closes the hosting form only when the save succeeds; Cancel and Escape
 * close it directly.
 */
using System;
using System.Data;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Data;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Instrument;
using ListViewItem = System.Windows.Forms.ListViewItem;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    /// <summary>
    /// Implements the test Configuration select view
    /// </summary>
    public class TestConfigSelectionView : Page, IMvpViewTestConfigSelect
    {
        /// <summary>
        /// Field of TestConfigSelectionView
        /// </summary>
        private string selectedFile = string.Empty;

        /// <summary>
        /// Field of TestConfigSelect MvpPresenter
        /// </summary>
        private IMvpPresenterTestConfigSelect presenter;

        /// <summary>
        /// Designer components container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Navigable zone hosting the controls of the view.
        /// </summary>
        private NavigableZone navigableZone;

        /// <summary>
        /// Grid listing the test configurations.
        /// </summary>
        private XGridView dgridFavoriteList;

        /// <summary>
        /// OK button.
        /// </summary>
        private XButton xbtnOK;

        /// <summary>
        /// Cancel button.
        /// </summary>
        private XButton xbtnCancel;

        /// <summary>
        /// Resize grip picture.
        /// </summary>
        private PictureBox picBoxGripStyle;

        /// <summary>
        /// Initializes a new instance of the Favorite Test Configuration View class
        /// </summary>        
        public TestConfigSelectionView()
        {
            // Builds the controls before anything touches them, because every handler wired below
            // refers to the grid built here.
            this.InitializeComponent();
            // Replaces the designer's fixed "Ok" and "Cancel" captions with the resource strings,
            // so this has to run after InitializeComponent.
            this.setControlText();

            dgridFavoriteList.Sorted += new EventHandler(dgridFavoriteList_Sorted);
            // This is the only handler that reports selection changes to the presenter. It is
            // detached and re-attached around every change the code makes to the grid.
            dgridFavoriteList.SelectionChanged += new EventHandler(dgridFavoriteList_SelectionChanged);
            dgridFavoriteList.CellClick += new DataGridViewCellEventHandler(dgridFavoriteList_CellClick);
            dgridFavoriteList.Leave += new EventHandler(dgridFavoriteList_Leave);
            dgridFavoriteList.KeyUp += new KeyEventHandler(dgridFavoriteList_KeyUp);
            // KeyDown maps Return and Escape to the button actions; KeyUp records the selected row
            // after keys such as the arrows have moved the selection.
            dgridFavoriteList.KeyDown += new KeyEventHandler(dgridFavoriteList_KeyDown);
            dgridFavoriteList.GotFocus += new EventHandler(dgridFavoriteList_GotFocus);
            //  Mono's grid makes the bound columns again once it is on the dialog: give them their headers when they are made
            dgridFavoriteList.DataBindingComplete += delegate { if (dgridFavoriteList.DataSource != null) formatColumns(); };
        }

        /// <summary>
        /// Gets or sets the MvpPresenter
        /// </summary>
        public IMvpPresenter MvpPresenter
        {
            // The getter hands back the same object that the setter stored, as the narrower
            // interface.
            get { return this.presenter; }
            // The value is stored with an 'as' cast, so an object that does not implement
            // IMvpPresenterTestConfigSelect leaves the presenter null.
            set { this.presenter = value as IMvpPresenterTestConfigSelect; }
        }

        /// <summary>
        /// Get the winform control.
        /// </summary>
        public Control Control
        {
            // The page is itself the WinForms control that the framework hosts.
            get { return this; }
        }

        /// <summary>
        /// DataGridView keyboard detail.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">KeyEventArgs.</param>
        private void dgridFavoriteList_KeyDown(object sender, KeyEventArgs e)
        {
            // Return confirms as if OK were clicked. Setting Handled stops the grid's default
            // Return behaviour of moving to the next row.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                this.xbtnOK_Click(null, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape cancels as if the Cancel button were clicked; the null sender and
                // arguments are not read by either click handler.
                e.Handled = true;
                this.xbtnCancel_Click(null, null);
            }
        }

        /// <summary>
        /// DataGridView keyboard detail.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">KeyEventArgs.</param>
        private void dgridFavoriteList_KeyUp(object sender, KeyEventArgs e)
        {
            // All three checks must pass before the first cell is read; otherwise selectedFile
            // keeps its previous value.
            if (dgridFavoriteList.SelectedRows.Count > 0 && dgridFavoriteList.SelectedRows[0] != null
                 && dgridFavoriteList.SelectedRows[0].Cells.Count > 0)
            {
                // Only the remembered file name changes here; the presenter is told about it in
                // the SelectionChanged and Leave handlers.
                this.selectedFile = dgridFavoriteList.SelectedRows[0].Cells[0].Value.ToString();
            }
        }

        /// <summary>
        /// Event when the user leave the tab page so that no control will be highlighted.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Event argument.</param>
        private void dgridFavoriteList_Leave(object sender, EventArgs e)
        {
            // Focus is leaving the grid, so the current row is recorded once more before the
            // presenter is updated.
            if (dgridFavoriteList.SelectedRows.Count > 0 && dgridFavoriteList.SelectedRows[0] != null
                 && dgridFavoriteList.SelectedRows[0].Cells.Count > 0)
            {
                this.selectedFile = dgridFavoriteList.SelectedRows[0].Cells[0].Value.ToString();
                // Greys the selection highlight while the grid is unfocused;
                // dgridFavoriteList_GotFocus sets the enabled colour back.
                dgridFavoriteList.RowsDefaultCellStyle.SelectionBackColor = Constants.GRID_DISABLE_COLOR;
            }

            // Runs even when no row is selected, in which case the presenter gets the last
            // remembered name, or an empty string if none was ever recorded.
            presenter.UpdateSelectedFile(selectedFile);
        }

        /// <summary>
        /// Event when the user click the test configuration file.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Event argument.</param>
        private void dgridFavoriteList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on a header or on empty space can leave no row selected, so the count is
            // checked before the row is read.
            if (dgridFavoriteList.SelectedRows.Count != 0)
            {
                if (dgridFavoriteList.SelectedRows[0] != null && dgridFavoriteList.SelectedRows[0].Cells.Count > 0)
                {
                    // Only the file used to restore the selection after a sort is updated; the
                    // click itself does not notify the presenter.
                    this.selectedFile = dgridFavoriteList.SelectedRows[0].Cells[0].Value.ToString();
                }
            }
        }

        /// <summary>
        /// Event when the user change the test configuration file.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Event argument.</param>
        private void dgridFavoriteList_SelectionChanged(object sender, EventArgs e)
        {
            // Fires for user selection only, because the code detaches this handler whenever it
            // changes the selection itself.
            if (dgridFavoriteList.SelectedRows.Count != 0)
            {
                if (dgridFavoriteList.SelectedRows[0] != null && dgridFavoriteList.SelectedRows[0].Cells.Count > 0)
                {
                    // The first cell's text identifies the configuration. It goes straight to the
                    // presenter and does not update selectedFile.
                    this.presenter.UpdateSelectedFile(dgridFavoriteList.SelectedRows[0].Cells[0].Value.ToString());
                }
            }
        }

        /// <summary>
        /// Sorts the contents in the tab.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Event argument.</param>
        private void dgridFavoriteList_Sorted(object sender, EventArgs e)
        {
            // SortOrder None counts as descending, because only Ascending sets the flag.
            bool isAscending = false;
            if (dgridFavoriteList.SortOrder == SortOrder.Ascending)
            {
                isAscending = true;
            }

            // The column is passed by name, and SetSorting looks it up by the same name, so the
            // presenter can replay this order later.
            presenter.UpdateSorting(isAscending, dgridFavoriteList.SortedColumn.Name);
            // Sorting moves the rows, so the row remembered before the sort is found again by its
            // first-cell text and selected.
            this.SetSelection(selectedFile);
        }

        /// <summary>
        /// Event when the user get focus on the tab page.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Event argument.</param>
        private void dgridFavoriteList_GotFocus(object sender, EventArgs e)
        {
            // Restores the normal selection colour that dgridFavoriteList_Leave greyed out.
            dgridFavoriteList.RowsDefaultCellStyle.SelectionBackColor = Constants.GRID_ENABLE_COLOR;
        }

        #region Event

        /// <summary>
        /// Event when the user clicks on the cancel button.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Event argument.</param>
        private void xbtnCancel_Click(object sender, EventArgs e)
        {
            // Closes the form that hosts this page, without saving anything.
            ParentForm.Close();
        }

        /// <summary>
        /// Event when the user clicks on the ok button.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Event argument.</param>
        private void xbtnOK_Click(object sender, EventArgs e)
        {
            // The list model is obtained from the page's work context.
            TestConfigurationListModel testConfigListModel = TestConfigurationListModel.GetInstance(base.WorkContext);
            // The register call with null and the matching unregister call bracket the save, so
            // the model keeps that state only while it runs.
            testConfigListModel.RegisterMvpPresenter(null);
            // Shows the wait cursor during the save, which can be slow and may show a message box.
            Cursor.Current = Cursors.WaitCursor;
            bool saveResult = this.saveSetup();
            testConfigListModel.UnRegisterMvpPresenter(null);
            // The cursor is reset before the result is checked, so it is restored whether the save
            // worked or not.
            Cursor.Current = Cursors.Default;
            // When the save fails, the dialog stays open and saveDataOfTab has already given focus
            // back to the presenter.
            if (saveResult == true)
            {
                ParentForm.Close();
            }
        }

        #endregion

        #region Implementations

        /// <summary>
        /// Sets text to display for the controls in the view.
        /// </summary>
        private void setControlText()
        {
            // Captions come from the resources, so they replace the designer text set in
            // InitializeComponent.
            this.xbtnOK.Text = Properties.Resources.ABOUT_OK;
            this.xbtnCancel.Text = Properties.Resources.BTN_CANCEL;
        }

        /// <summary>
        /// Saves the settings into configuration file.
        /// </summary>
        /// <returns>True if saving is successfully done, else false.</returns> 
        private bool saveSetup()
        {
            bool useOfflineSettings = true;

            // The starting value true is always overwritten by the outcome of saveDataOfTab.
            useOfflineSettings = saveDataOfTab(this.presenter);

            return useOfflineSettings;
        }

        /// <summary>
        /// Saves tab data to configuration file.
        /// </summary>
        /// <param name="presenter">IMvpPresenter</param>
        /// <returns>True if saving is successfully done, else false.</returns> 
        private static bool saveDataOfTab(IMvpPresenter presenter)
        {
            // Starts as false, so a null presenter counts as a failed save and keeps the dialog
            // open.
            bool result = false;
            string errorMessage = string.Empty;

            if (presenter != null)
            {
                DialogResult presenterResult = DialogResult.None;
                // The presenter reports success as the return value and any message through
                // errorMessage; the dialog result it also returns is not read here.
                result = presenter.Save(out errorMessage, out presenterResult);
                // A message is shown whenever the presenter supplies one, even if the save
                // succeeded.
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    // The warning uses the framework's message box with keypad navigation and the
                    // application title from the resources.
                    Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(errorMessage, Properties.Resources.APPLICATION_TITLE,
                        Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK,
                        Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Warning);
                }

                if (!result)
                {
                    // On failure, focus goes back to the presenter so the user can correct the
                    // input.
                    presenter.SetFocus();
                }
            }

            return result;
        }

        /// <summary>
        /// This method help to wrap the text and display them in multi-lines.
        /// </summary>
        private void formatColumns()
        {
            // The cast needs a DataView as the DataSource; SetTestConfigurationList binds the
            // table's DefaultView, which meets this.
            DataTable sourceTable = ((DataView)dgridFavoriteList.DataSource).Table;
            foreach (DataGridViewColumn col in dgridFavoriteList.Columns)
            {
                // Every column first gets automatic sorting and width by displayed cells; the
                // three columns named below then override the width settings.
                col.SortMode = DataGridViewColumnSortMode.Automatic;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                // The header comes from the caption of the table column whose name matches the
                // grid column.
                col.HeaderText = getHeaderText(sourceTable, col);

                switch (col.Name)
                {
                    // The name column has a fixed width of 170 with a minimum of 80, so it does
                    // not change width as rows scroll.
                    case "ColName":
                        col.HeaderCell.Style.WrapMode = DataGridViewTriState.NotSet;
                        col.MinimumWidth = 80;
                        col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        col.Width = 170;
                        break;
                    // The identifiers column has a fixed width of 200 with a minimum of 80.
                    case "ColIdentifiers":
                        col.HeaderCell.Style.WrapMode = DataGridViewTriState.NotSet;
                        col.MinimumWidth = 80;
                        col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        col.Width = 200;
                        break;
                    // The splitter ratio column takes whatever width is left in the grid, but
                    // never less than 110.
                    case "ColSplitterRatio":
                        col.HeaderCell.Style.WrapMode = DataGridViewTriState.NotSet;
                        col.MinimumWidth = 110;
                        col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        break;
                    // Columns with any other name keep the automatic sort and displayed-cell
                    // sizing set above.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Get header text.
        /// </summary>
        /// <param name="sourceTable">DataTable</param>
        /// <param name="column">DataGridViewColumn</param>
        /// <returns>String</returns>
        private static string getHeaderText(DataTable sourceTable, DataGridViewColumn column)
        {
            // Looks the caption up by the grid column's name, so bound column names must match the
            // table's column names.
            return sourceTable.Columns[column.Name].Caption;
        }

        /// <summary>
        /// Displays the avaialble test configurations list in the tab view.
        /// </summary>
        /// <param name="testConfigList">DataTable.</param>
        public void SetTestConfigurationList(VariableDataElement<DataTable> testConfigList)
        {
            // The SelectionChanged handler is detached before rebinding, because rebinding selects
            // a first row and that must not reach the presenter as a user choice.
            dgridFavoriteList.SuspendLayout();
            dgridFavoriteList.SelectionChanged -= new EventHandler(dgridFavoriteList_SelectionChanged);
            try
            {
                // Clearing the source first makes the grid rebuild its columns from the new table
                // instead of keeping the old ones.
                dgridFavoriteList.DataSource = null;
                dgridFavoriteList.DataSource = testConfigList.Value.DefaultView;

                // Formats the columns at once, in addition to the DataBindingComplete handler set
                // in the constructor.
                formatColumns();
                dgridFavoriteList.RowTemplate.Height = 18;
                dgridFavoriteList.ColumnHeadersHeight = 22;
                // Fixes the header height at 22 instead of the AutoSize mode set in the designer.
                dgridFavoriteList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                dgridFavoriteList.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);

                //Configures what the user may change in the data grid.
                dgridFavoriteList.AllowUserToAddRows = false;
                dgridFavoriteList.AllowUserToDeleteRows = false;
                dgridFavoriteList.AllowUserToOrderColumns = false;
                dgridFavoriteList.AllowUserToResizeRows = false;
                // One full row at a time, which matches every handler here reading only
                // SelectedRows[0].
                dgridFavoriteList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgridFavoriteList.MultiSelect = false;
            }
            finally
            {
                // Re-attached in finally, so a failure while binding still leaves selection
                // reporting switched on.
                dgridFavoriteList.SelectionChanged += new EventHandler(dgridFavoriteList_SelectionChanged);
            }
            // Layout resumes only after the handler is back on, and outside the try block.
            dgridFavoriteList.ResumeLayout();
        }

        /// <summary>
        /// Update sorting in the tab view.
        /// </summary>
        /// <param name="sortAscending">Sort Acsending</param>
        /// <param name="sortColumn">SortColumn</param>
        public void SetSorting(bool sortAscending, string sortColumn)
        {
            // Detached so that reordering rows does not report a selection change to the
            // presenter.
            dgridFavoriteList.SelectionChanged -= new EventHandler(dgridFavoriteList_SelectionChanged);
            try
            {
                if (sortAscending)
                {
                    // Sort raises the Sorted event, so dgridFavoriteList_Sorted sends the order
                    // back to the presenter and selects the remembered row again.
                    dgridFavoriteList.Sort(dgridFavoriteList.Columns[sortColumn],
                        System.ComponentModel.ListSortDirection.Ascending);
                }
                else
                {
                    dgridFavoriteList.Sort(dgridFavoriteList.Columns[sortColumn],
                        System.ComponentModel.ListSortDirection.Descending);
                }
            }
            finally
            {
                // Sorted may have run SetSelection, which attached the handler again.
                dgridFavoriteList.SelectionChanged -= new EventHandler(dgridFavoriteList_SelectionChanged);
                // Removing first and then adding leaves exactly one subscription, however many
                // adds ran during the sort.
                dgridFavoriteList.SelectionChanged += new EventHandler(dgridFavoriteList_SelectionChanged);
            }
        }

        /// <summary>
        /// Update the selected file.
        /// </summary>
        /// <param name="selectedFile">Selected File</param>
        public void SetSelection(string selectedFile)
        {
            // Counts rows as they are scanned. For example, with first cells "A", "B", "C" and
            // selectedFile "B", highlightRow gets index 1.
            int rowIndex = 0;
            dgridFavoriteList.SelectionChanged -= new EventHandler(dgridFavoriteList_SelectionChanged);
            try
            {
                foreach (DataGridViewRow row in dgridFavoriteList.Rows)
                {
                    // Matches on the first cell's text only. The first match wins, and if nothing
                    // matches, no row is highlighted.
                    if (row.Cells[0].Value.ToString() == selectedFile)
                    {
                        this.highlightRow(rowIndex);
                        break;
                    }

                    rowIndex++;
                }
            }
            finally
            {
                // highlightRow adds the handler again in its own finally block, so removing before
                // adding keeps the count at one.
                dgridFavoriteList.SelectionChanged -= new EventHandler(dgridFavoriteList_SelectionChanged);
                dgridFavoriteList.SelectionChanged += new EventHandler(dgridFavoriteList_SelectionChanged);
            }
        }

        /// <summary>
        /// Highlighting selected test configuration file.
        /// </summary>
        /// <param name="rowIndex">Row Index</param>
        private void highlightRow(int rowIndex)
        {
            // Detached so that setting CurrentCell does not tell the presenter about a change the
            // code made.
            dgridFavoriteList.SelectionChanged -= new EventHandler(dgridFavoriteList_SelectionChanged);
            try
            {
                if (dgridFavoriteList.Rows.Count > 0)
                {
                    // Setting the current cell to column 0 of the row moves the grid's focus row
                    // there.
                    dgridFavoriteList.CurrentCell = dgridFavoriteList[0, rowIndex];
                    // Keeps selectedFile in step with the highlighted row, so a later sort selects
                    // the same row again.
                    this.selectedFile = dgridFavoriteList.CurrentCell.Value.ToString();
                }
            }
            finally
            {
                // The handler is attached again before the row is selected, so the Selected
                // assignment below runs with it attached.
                dgridFavoriteList.SelectionChanged += new EventHandler(dgridFavoriteList_SelectionChanged);
                // Scrolls so the highlighted row is the first row shown.
                dgridFavoriteList.FirstDisplayedScrollingRowIndex = rowIndex;
                dgridFavoriteList.Rows[rowIndex].Selected = true;
            }
        }

        #endregion

        #region Overridden

        /// <summary>
        /// Create Workspace system.[implementation]
        /// </summary>
        /// <param name="ID">ID</param>
        /// <param name="tag">tag</param>
        public override void OnCreateView(ViewID ID, object tag)
        {
            // The base view is created first, then the zone is set up.
            base.OnCreateView(ID, tag);
            this.navigableZone.ZonePriority = 1;
            // Uses the static root that TestConfigSelectionDialog sets in its constructor before
            // it registers this view. The dialog's OnActivated then turns this manager on and
            // activates the first zone.
            this.navigableZone.ZoneActivationManager = TestConfigSelectionDialog.TestConfigSelectDialogWorkspaceRoot.ZoneActivationManager;
        }

        /// <summary>
        /// Destroy the instance of workspaceBulder.[implementation]
        /// </summary>
        public override void DestroyView()
        {
            if (this.presenter != null)
            {
                // Tells the presenter the view is going away before the base class destroys it;
                // nothing happens when no presenter was set.
                this.presenter.ViewUnloaded();
            }
            base.DestroyView();
        }

        /// <summary>
        /// Review all control to appropriate process based on dialog key.[implementation]
        /// </summary>
        /// <param name="keyData">keyData</param>
        /// <returns>True if it process, else false.</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Escape:
                    // Escape closes the hosting form here, in addition to the grid's own Escape
                    // handling.
                    this.ParentForm.Close();
                    break;
                default:
                    break;
            }

            // Every key, Escape included, still goes to the base class, and its result is
            // returned.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Dispose component and other objects that have been assigned for Favorite Test Configuration View.[implementation]
        /// </summary>
        /// <param name="disposing">Whether the caller needs to dispose the object implicitly, true if explicit else false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on explicit disposal, and only if the
            // designer created one.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Initializes component of Test Configuration Selection View.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
            this.picBoxGripStyle = new System.Windows.Forms.PictureBox();
            this.xbtnOK = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.xbtnCancel = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.dgridFavoriteList = new XGridView();
            this.navigableZone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGripStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgridFavoriteList)).BeginInit();
            this.SuspendLayout();
            //
            // navigableZone
            //
            this.navigableZone.Controls.Add(this.picBoxGripStyle);
            this.navigableZone.Controls.Add(this.xbtnOK);
            this.navigableZone.Controls.Add(this.xbtnCancel);
            this.navigableZone.Controls.Add(this.dgridFavoriteList);
            this.navigableZone.DisableProcessDialogKey = false;
            this.navigableZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigableZone.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navigableZone.HighlightColor = System.Drawing.Color.FromArgb(255, 211, 147);
            this.navigableZone.Location = new System.Drawing.Point(0, 0);
            this.navigableZone.Name = "navigableZone";
            this.navigableZone.Size = new System.Drawing.Size(500, 366);
            this.navigableZone.SupportDownKeyNavigation = true;
            this.navigableZone.SupportLeftKeyNavigation = true;
            this.navigableZone.SupportRightKeyNavigation = true;
            this.navigableZone.SupportUpKeyNavigation = true;
            this.navigableZone.TabIndex = 0;
            //
            // picBoxGripStyle
            //
            this.picBoxGripStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.picBoxGripStyle.Image = Properties.Resources.GripStyle;
            this.picBoxGripStyle.Location = new System.Drawing.Point(487, 353);
            this.picBoxGripStyle.Name = "picBoxGripStyle";
            this.picBoxGripStyle.Size = new System.Drawing.Size(20, 16);
            this.picBoxGripStyle.TabIndex = 15;
            this.picBoxGripStyle.TabStop = false;
            //
            // xbtnOK
            //
            this.xbtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.xbtnOK.AvsRegistrationName = null;
            this.xbtnOK.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xbtnOK.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xbtnOK.Location = new System.Drawing.Point(342, 315);
            this.xbtnOK.Name = "xbtnOK";
            this.xbtnOK.Size = new System.Drawing.Size(75, 32);
            this.xbtnOK.TabIndex = 13;
            this.xbtnOK.UseVisualStyleBackColor = true;
            this.xbtnOK.Click += new System.EventHandler(this.xbtnOK_Click);
            this.xbtnOK.Text = "Ok";
            //
            // xbtnCancel
            //
            this.xbtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.xbtnCancel.AvsRegistrationName = null;
            this.xbtnCancel.CausesValidation = false;
            this.xbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.xbtnCancel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xbtnCancel.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xbtnCancel.Location = new System.Drawing.Point(421, 315);
            this.xbtnCancel.Name = "xbtnCancel";
            this.xbtnCancel.Size = new System.Drawing.Size(75, 32);
            this.xbtnCancel.TabIndex = 14;
            this.xbtnCancel.UseVisualStyleBackColor = true;
            this.xbtnCancel.Click += new System.EventHandler(this.xbtnCancel_Click);
            this.xbtnCancel.Text = "Cancel";
            //
            // dgridFavoriteList
            //
            this.dgridFavoriteList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgridFavoriteList.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dgridFavoriteList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgridFavoriteList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgridFavoriteList.Location = new System.Drawing.Point(4, 4);
            this.dgridFavoriteList.Name = "dgridFavoriteList";
            this.dgridFavoriteList.ReadOnly = true;
            this.dgridFavoriteList.RowHeadersVisible = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgridFavoriteList.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgridFavoriteList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgridFavoriteList.Size = new System.Drawing.Size(492, 308);
            this.dgridFavoriteList.TabIndex = 9;
            //
            // TestConfigSelectionView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navigableZone);
            this.Name = "TestConfigSelectionView";
            this.Size = new System.Drawing.Size(500, 366);
            this.navigableZone.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGripStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgridFavoriteList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
