namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    #region USING DIRECTIVES

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    using Ralsanex.Kernos.String;
    using Ralsanex.Kernos.Trial;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
    using Ralsanex.Olm.Cuif.MvpBase;

    using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
    using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
    using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

    #endregion USING DIRECTIVES

    /// <summary>
    /// Class for View of Test Configurations management
    /// </summary>
    public partial class TestConfigManageView : Page, IMvpViewTestConfigManage
    {
        #region PRIVATE MEMBERS

        /// <summary>
        /// Class presenter
        /// </summary>
        private IMvpPresenterTestConfigManage presenter; //View Testconfig Presenter

        /// <summary>
        /// selected analysisSetup File
        /// </summary>
        private string selectedFile = string.Empty;

        /// <summary>
        /// Index of first element in the list
        /// </summary>
        private const int FIRST_INDEX = 0;

        /// <summary>
        /// Status flag to track whether the form received any modification done or 
        /// clicked on the grid
        /// </summary>
        private bool isDirty = false;

        #endregion PRIVATE MEMBERS

        #region INITIALIZATION

        /// <summary>
        /// Create a new instance of the TestConfigManageView view type.
        /// </summary>
        public TestConfigManageView()
        {
            this.InitializeComponent();
            this.setControlText();

            //Hook up event handlers
            this.dgridFavoriteList.Sorted += new EventHandler(this.dgridFavoriteList_Sorted);
            this.dgridFavoriteList.SelectionChanged += new EventHandler(this.dgridFavoriteList_SelectionChanged);
            this.dgridFavoriteList.CellClick += new DataGridViewCellEventHandler(this.dgridFavoriteList_CellClick);
            this.dgridFavoriteList.Leave += new EventHandler(this.dgridFavoriteList_Leave);
            this.dgridFavoriteList.KeyUp += new KeyEventHandler(this.dgridFavoriteList_KeyUp);
            this.dgridFavoriteList.KeyDown += new KeyEventHandler(this.dgridFavoriteList_KeyDown);
            this.dgridFavoriteList.MouseClick += new MouseEventHandler(this.dgridFavoriteList_MouseClick);
            this.dgridFavoriteList.GotFocus += new EventHandler(this.dgridFavoriteList_GotFocus);
            //  Mono's grid makes the bound columns again once it is on the dialog: give them their headers when they are made
            this.dgridFavoriteList.DataBindingComplete += delegate { if (this.dgridFavoriteList.DataSource != null) this.formatColumns(); };
            // Apply starts disabled and hidden. EnableDisableApplyButton changes only Enabled, so
            // the button stays invisible until something sets Visible.
            this.xbtnApply.Enabled = false;
            this.xbtnApply.Visible = false;
        }
        #endregion INITIALIZATION

        #region PROPERTIES
       
        /// <summary>
        /// Function to set Mvp test configuration management presenter
        /// </summary>
        public IMvpPresenter MvpPresenter
        {
            get 
            {
                return this.presenter;
            }
            set
            {
                // A presenter that does not implement IMvpPresenterTestConfigManage is stored as
                // null.
                this.presenter = value as IMvpPresenterTestConfigManage;
            }
        }

        /// <summary>
        /// Function to get the control Instance
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get
            {
                return this;
            }
        }

        #endregion PROPERTIES

        #region EVENTS

        private void dgridFavoriteList_Leave(object sender, EventArgs e)
        {
            // Row guards like this one protect only the read below. Button handlers index
            // SelectedRows[0] directly and expect a row to be selected.
            if (this.dgridFavoriteList.SelectedRows.Count > 0 &&
                this.dgridFavoriteList.SelectedRows[0] != null &&
                this.dgridFavoriteList.SelectedRows[0].Cells.Count > 0)
            {
                this.selectedFile = this.dgridFavoriteList.SelectedRows[0].Cells[0].Value.ToString();
                // The selection colour is dimmed while the grid has no focus. GotFocus restores
                // the enabled colour.
                this.dgridFavoriteList.RowsDefaultCellStyle.SelectionBackColor = Constants.GRID_DISABLE_COLOR;
            }

            // Reported even when no row is selected, in which case the presenter receives the last
            // known name.
            this.presenter.UpdateSelectedFile(this.selectedFile);
        }

        private void dgridFavoriteList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Marking the key handled stops the grid's default Return behaviour of moving to
                // the next row before the dialog opens.
                e.Handled = true;
                this.xbtnViewModify_Click(null, null);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Checking the button's state keeps the Delete key from bypassing a disabled
                // Delete button.
                if (this.xbtnDelete.Enabled)
                {
                    e.Handled = true;
                    // A null sender skips the focus and key replay at the end of the delete
                    // handler.
                    this.xbtnDelete_Click(null, null);
                }
            }
        }

        private void dgridFavoriteList_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.dgridFavoriteList.SelectedRows.Count > 0 &&
                this.dgridFavoriteList.SelectedRows[0] != null &&
                this.dgridFavoriteList.SelectedRows[0].Cells.Count > 0)
            {
                this.selectedFile = this.dgridFavoriteList.SelectedRows[0].Cells[0].Value.ToString();
            }
        }

        private void dgridFavoriteList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.dgridFavoriteList.SelectedRows.Count > 0 &&
                this.dgridFavoriteList.SelectedRows[0] != null &&
                this.dgridFavoriteList.SelectedRows[0].Cells.Count > 0)
            {
                this.selectedFile = this.dgridFavoriteList.SelectedRows[0].Cells[0].Value.ToString();
            }
        }

        private void dgridFavoriteList_SelectionChanged(object sender, EventArgs e)
        {
            // While a deleted configuration's row is being removed, Mono's grid moves the selection
            // to a row whose configuration the list no longer holds (no value): the model keeps
            // the selection it chose for after the delete.
            if (this.dgridFavoriteList.SelectedRows.Count != 0 &&
                this.dgridFavoriteList.SelectedRows[0] != null &&
                this.dgridFavoriteList.SelectedRows[0].Cells.Count > 0 &&
                this.dgridFavoriteList.SelectedRows[0].Cells[0].Value != null)
            {
                this.presenter.UpdateSelectedFile(this.dgridFavoriteList.SelectedRows[0].Cells[0].Value.ToString());
            }
        }

        private void dgridFavoriteList_Sorted(object sender, EventArgs e)
        {
            if (this.dgridFavoriteList.SelectedRows.Count > 0 &&
                this.dgridFavoriteList.SelectedRows[0] != null &&
                this.dgridFavoriteList.SelectedRows[0].Cells.Count > 0)
            {
                bool isAscending = false;
                if (this.dgridFavoriteList.SortOrder == SortOrder.Ascending)
                {
                    isAscending = true;
                }

                // Sorting reorders the rows, so the previous selection is restored by name from
                // selectedFile and the row that ends up selected is reported back. For example, if
                // "A" was selected at row 0 and a descending sort moves it to row 4, row 4 is
                // reselected.
                this.presenter.UpdateSorting(isAscending, this.dgridFavoriteList.SortedColumn.Name);
                // selectedFile holds the name captured on the last click, key-up, leave or
                // highlight. It is not read from the current row, which after the sort may be a
                // different configuration.
                this.SetSelection(this.selectedFile);
                this.presenter.UpdateSelectedFile(this.dgridFavoriteList.SelectedRows[0].Cells[0].Value.ToString());
            }
        }

        private void dgridFavoriteList_MouseClick(object sender, MouseEventArgs e)
        {
            // Only clicks made while the grid already holds focus mark the view dirty.
            if (this.ActiveControl == this.dgridFavoriteList)
            {
                // If the view is clicked then mark it as dirty
                this.isDirty = true;
            }
        }

        private void dgridFavoriteList_GotFocus(object sender, EventArgs e)
        {
            // Any focus on the grid counts as interaction, so the next Escape is swallowed instead
            // of closing the form.
            isDirty = true;
            this.dgridFavoriteList.RowsDefaultCellStyle.SelectionBackColor = Constants.GRID_ENABLE_COLOR;
        }  

        private void xbtnViewModify_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            TabWorkspaceBuilder tabBuilder = new TabWorkspaceBuilder(
                new ViewID(typeof(TabWorkspace), 
                new ViewContext("TestConfig")),
                false,
                false,
                TabBarPosition.Top,
                Kernos.UI.Framework.Controls.TabBarStyle.OneNote,
                BorderStyle.FixedSingle);
            
            bool isEnabled = true;
            bool isEnabledFlag = true;
            string strMsg = string.Empty;
            bool isFileExists = false;
            // The button caption selects the mode. Modify checks write access and file lock, and
            // passes isEnabled = false to the dialog. View passes true and only checks that the
            // file exists.
            if (this.xbtnViewModify.Text == Resources.TC_MODIFY)
            {
                //Check for the file accessability and for file lock only in case Modify button is pressed.
                if (!this.presenter.IsFileWriteAccess(
                    this.dgridFavoriteList.SelectedRows[0].Cells[0].Value.ToString(), out strMsg, out isFileExists))
                {
                    isEnabledFlag = false;
                }

                isEnabled = false;
            }
            else
            {
                string fileName = this.dgridFavoriteList.SelectedRows[0].Cells[0].Value.ToString();
                // "DefaultSetup" skips the existence check, so it can always be viewed.
                if (string.Compare(fileName, "DefaultSetup") != 0)
                {
                    //Here we dont have to check for the file write access and the file lock as this 
                    //is the view button. We only have to check for the valid setup name or file existance
                    if (!this.presenter.IsFileAlreadyPresent(fileName))
                    {
                        strMsg = string.Format(Resources.MSG_FILE_NOT_EXISTS, fileName);

                        // View never sets isFileExists to true, so the DeleteFile call below is
                        // reached only from the Modify branch.
                        isEnabledFlag = isFileExists = false;
                    }
                }
            }

            if (isEnabledFlag)
            {
                using (AnalysisSetupDialogView temporaryTestConfigDialog =
                    new AnalysisSetupDialogView(this.WorkContext, tabBuilder, isEnabled))
                {
                    // The configuration tabs register with the dialog's own activation manager at
                    // priority 1, so navigation stays inside the modal dialog.
                    tabBuilder.ZoneNavigationPriority = 1;
                    tabBuilder.ZoneActivationManager = temporaryTestConfigDialog.WorkspaceRoot.ZoneActivationManager;
                    temporaryTestConfigDialog.WorkspaceRoot.ZoneActivationManager.Enabled = true;
                    temporaryTestConfigDialog.KeyPreview = true;
                    // The title uses selectedFile rather than the selected row, so it depends on
                    // that field being current.
                    temporaryTestConfigDialog.Text = string.Format("{0} - {1}",
                        Resources.TC_TEST_CONFIGURATION,
                        this.selectedFile);
                    temporaryTestConfigDialog.ShowInTaskbar = false;
                    temporaryTestConfigDialog.ShowDialog(this.WorkContext.Services.
                        GetService<IMainFormService>().GetMainForm());
                }
                
                // Clearing ActiveControl moves focus off the grid after the modal dialog closes,
                // which raises Leave and reports the selection again.
                this.ActiveControl = null;
                Cursor.Current = Cursors.Default;
            }
            else
            {
                MessageBox.ShowWithKeypadNavigation(strMsg, Resources.APPLICATION_NAME,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                if (isFileExists)
                {
                    this.presenter.DeleteFile(
                    this.dgridFavoriteList.SelectedRows[0].Cells[0].Value.ToString(), out strMsg);
                }
            }
        }

        private void xbtnClose_Click(object sender, EventArgs e)
        {
            // Un Register the ModelProvider  is used to avoid the Savesetting popup 
            // as it was causing problem .Only In Test Config Management changed button using it 
            TestConfigurationListModel modelProvider = TestConfigurationListModel.GetInstance(WorkContext);
            // Registration is cleared only for the duration of the save and restored straight
            // after. The same pattern is used around Apply.
            modelProvider.RegisterMvpPresenter(null);
            Cursor.Current = Cursors.WaitCursor;

            ////Pass last selected file before closing the view
            bool isClosed = this.saveSetup();

            modelProvider.UnRegisterMvpPresenter(null);
            Cursor.Current = Cursors.Default;

            // If the closing process is succeeded, close the form, else just return.
            if (isClosed)
            {
                // The form stays open when saving reports it is not closable. In that case
                // saveDataOfTab has already moved focus back to the presenter.
                this.ParentForm.Close();
            }
        }

        private void xbtnDelete_Click(object sender, EventArgs e)
        {
            string strMsg = string.Empty;

            strMsg = string.Format(Resources.MSG_DELETE_CONFIRMATION,
                this.dgridFavoriteList.SelectedRows[0].Cells[0].Value.ToString());

            DialogResult result = MessageBox.ShowWithKeypadNavigation(
                strMsg, Resources.MSG_CONFIRM_DELETION_HEADER, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            
            if (result == DialogResult.Yes)
            {
                if (!this.presenter.DeleteFile(this.dgridFavoriteList.SelectedRows[0].Cells[0].Value.ToString(), out strMsg))
                {
                    MessageBox.ShowWithKeypadNavigation(strMsg, Resources.APPLICATION_NAME,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            //Used to remove row highlighhting by pressing and releasing the key
            //This is to avoid apperaring qued key press on items other than delete button.
            if (sender != null)
            {
                (sender as Button).Focus();
                // This runs only for a real button click. The keyboard path passes a null sender,
                // so no key presses are replayed there.
                SendKeys.Send("{UP}{DOWN}");
            }
        }

        private void xbtnImport_Click(object sender, EventArgs e)
        {
            string strMsg = string.Empty;

            Form mainForm = this.WorkContext.Services.GetService<IMainFormService>().GetMainForm();

            OpenFileDialog openFile = new OpenFileDialog();
            bool refreshRequired = false;
            try
            {
                openFile.Filter = Resources.OLM_CONFIG_FILE_FILTER;
                openFile.CheckFileExists = true;
                openFile.CheckPathExists = true;
                openFile.Multiselect = false;
                openFile.ReadOnlyChecked = false;
                openFile.InitialDirectory = presenter.GetImportPath();
                openFile.Title = Resources.TC_IMPORT;
                
                if (openFile.ShowDialog() == DialogResult.OK)
                {
                    // The main form is repainted before the file is parsed, so the area under the
                    // closed file dialog does not stay blank while loading.
                    mainForm.Refresh();
                    //1. Parse the setup file to ensure importability
                    if (this.presenter.TryLoadingConfig(openFile.FileName, out strMsg))
                    {
                        // The existence check receives the full path chosen in the dialog, while
                        // the prompt below shows the name without its extension.
                        if (!this.presenter.IsFileAlreadyPresent(openFile.FileName))
                        {
                            // 2. If this is not a duplcate file
                            if (!this.presenter.ImportFile(openFile.FileName, out strMsg))
                            {
                                MessageBox.ShowWithKeypadNavigation(strMsg, Resources.APPLICATION_NAME,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                            }
                            else
                            {
                                refreshRequired = true;
                            }
                        }
                        else
                        {
                            // 4 .Prompt a confirmation box for overwriting or not
                            DialogResult resultAnswer = MessageBox.ShowWithKeypadNavigation(
                                string.Format(Resources.MSG_FILE_ALREADY_EXISTS, Path.GetFileNameWithoutExtension(openFile.FileName)),
                                Resources.APPLICATION_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                            //5. Based on user choice then either import the file to Cuif directory by overwriting or cancel
                            if (resultAnswer == DialogResult.Yes)
                            {
                                if (!this.presenter.ImportFile(openFile.FileName, out strMsg))
                                {
                                    MessageBox.ShowWithKeypadNavigation(strMsg, Resources.APPLICATION_NAME, MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                                }
                                else
                                {
                                    refreshRequired = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.ShowWithKeypadNavigation(strMsg, Resources.APPLICATION_NAME, MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    }

                    //Now since it is import of file , we have to refresh teh view
                    if (refreshRequired)
                    {
                        // The name without its extension is what the ColName column holds, so it
                        // is used to find the imported row.
                        this.applyImportedFile(Path.GetFileNameWithoutExtension(openFile.FileName));
                    }
                }
            }
            finally
            {
                openFile.Dispose();
            }
        }

        /// <summary>
        /// The grid's current sort is copied onto the DataView so that row indices in ToTable()
        /// match the order on screen. This requires a sorted column and a selected row. If the name
        /// is not found, row 0 is used.
        /// </summary>
        private void applyImportedFile(string fileName)
        {
            DataView dView = dgridFavoriteList.DataSource as DataView;

            string sortAscDsc = dgridFavoriteList.SortOrder == SortOrder.Ascending ? "asc" : "desc";
            dView.Sort = dgridFavoriteList.SortedColumn.Name + " " + sortAscDsc;
            int selectedItem = FIRST_INDEX;
            DataTable dTable = dView.ToTable();
            foreach (DataRow dRow in dTable.Rows)
            {
                // The match here ignores case, whereas SetSelection compares names exactly.
                if (string.Compare(dRow["ColName"].ToString(), fileName, true, System.Windows.Forms.Application.CurrentCulture) == 0)
                {
                    selectedItem = dTable.Rows.IndexOf(dRow);
                    break;
                }
            }

            //Highlight the newly imported file , only if user agrees for this
            if (this.dgridFavoriteList.SelectedRows[0].Index != selectedItem)
            {
                DialogResult result = MessageBox.ShowWithKeypadNavigation(
                    string.Format(Resources.MSG_IMPORT_FILE_SELECT, fileName),
                    Resources.APPLICATION_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                if (result == DialogResult.Yes)
                {
                    this.dgridFavoriteList[FIRST_INDEX, selectedItem].Selected = true;
                    // Mono's full-row grid selects no row for a selected cell and reports no change: the row is
                    // highlighted as the list does it, so the model's selected file is the imported one.
                    this.highlightRow(selectedItem);
                    // Agreeing to select the imported file also applies it at once.
                    this.xbtnApply_Click(null, null);   // Raised this event so that apply button is clicked when we import the file
                }
            }
        }

        private void xbtnExport_Click(object sender, EventArgs e)
        {
            string strMsg = string.Empty, strNewFile = string.Empty;

            //Get currently selected item from the list and check whether it exists in the cuif folder. 
            string selectedTestConfig = this.dgridFavoriteList.SelectedRows[0].Cells[0].Value.ToString().Trim();            
            // The extension is appended to the trimmed list name to form the suggested file name
            // for export.
            string fileName = string.Format("{0}{1}", selectedTestConfig, ".iolmcfg");

            SaveFileDialog saveFile = new SaveFileDialog();

            saveFile.FileName = fileName;
            saveFile.AddExtension = true;
            saveFile.Filter = Resources.OLM_CONFIG_FILE_FILTER;
            saveFile.Title = Resources.TC_EXPORT;
            saveFile.OverwritePrompt = true;
            saveFile.CheckPathExists = false;
            saveFile.InitialDirectory = presenter.GetExportPath();
            // The source file is checked before the save dialog opens. If it is missing, its entry
            // is removed from the list instead.
            if (this.presenter.IsSetupFileExistsForExport(selectedTestConfig, out strMsg))
            {
                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    strNewFile = saveFile.FileName;
                    // Save file to a specified existing directory.
                    if (!this.presenter.ExportFile(strNewFile, out strMsg))
                    {
                        MessageBox.ShowWithKeypadNavigation(strMsg, Resources.APPLICATION_NAME, MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
                // Returning here means a cancelled save dialog ends the action silently.
                saveFile.Dispose();
                return ;
            }
            else
            {
                MessageBox.ShowWithKeypadNavigation(strMsg, Resources.APPLICATION_NAME, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                this.presenter.DeleteFile(selectedTestConfig.Trim(), out strMsg);
                saveFile.Dispose();
            }
        }

        private void xbtnDuplicate_Click(object sender, EventArgs e)
        {
            string strMsg = string.Empty;
            string newFileName = this.dgridFavoriteList.SelectedRows[0].Cells[0].Value.ToString();

            bool isValidState = true;

            if (string.Compare(newFileName, "DefaultSetup") != 0)
            {
                // The extension is appended before the existence check here, unlike View, which
                // passes the bare name. The error message and DeleteFile also receive the extended
                // name.
                newFileName = string.Format("{0}{1}", newFileName, ".iolmcfg");
                if (!this.presenter.IsFileAlreadyPresent(newFileName))
                {
                    strMsg = string.Format(Resources.MSG_FILE_NOT_EXISTS, newFileName);

                    MessageBox.ShowWithKeypadNavigation(strMsg, Resources.APPLICATION_NAME,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                    this.presenter.DeleteFile(newFileName, out strMsg);

                    isValidState = false;
                }
            }

            if (isValidState)
            {
                DeckWorkspaceBuilder deckBuilder = new DeckWorkspaceBuilder(
                    new ViewID(typeof(DeckWorkspace), new ViewContext("FileModify")),
                    false,
                    false);
                using (FileNameModifyDialog temporaryTestConfigDialog =
                    new FileNameModifyDialog(this.WorkContext, deckBuilder))
                {
                    //Customize the dialog
                    temporaryTestConfigDialog.Text = Resources.TC_DUPLICATE_TEST_CONFIGURATION;
                    temporaryTestConfigDialog.ShowInTaskbar = false;
                    temporaryTestConfigDialog.StartPosition = FormStartPosition.CenterParent;

                    temporaryTestConfigDialog.ShowDialog(this.WorkContext.Services.
                            GetService<IMainFormService>().GetMainForm());
                }
            }
        }

        private void xbtnApply_Click(object sender, EventArgs e)
        {
            string strMsg = string.Empty;

            TestConfigurationListModel modelProvider = TestConfigurationListModel.GetInstance(WorkContext);
            modelProvider.RegisterMvpPresenter(null);

            Cursor.Current = Cursors.WaitCursor;

            this.presenter.SetCurrentSelectedConfig(out strMsg);

            modelProvider.UnRegisterMvpPresenter(null);
            Cursor.Current = Cursors.Default;
            // An empty message from the presenter means the configuration was applied. Apply stays
            // enabled after a warning so it can be retried.
            if (!string.IsNullOrEmpty(strMsg))
            {
                MessageBox.ShowWithKeypadNavigation(strMsg, Resources.APPLICATION_TITLE,
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Warning);
            }
            else
            {
                this.xbtnApply.Enabled = false;
            }
        }
        #endregion EVENTS

        #region PRIVATE METHODS

        private bool saveSetup()
        {
            bool isSaveDone = true;

            isSaveDone = saveDataOfTab(this.presenter);

            return isSaveDone;
        }

        /// <summary>
        /// In charge of save data of corresponding tab
        /// </summary>
        /// <param name="presenter">presenter instance</param>
        /// <returns>true, if succeeded</returns>
        private static bool saveDataOfTab(IMvpPresenter presenter)
        {
            // With no presenter, this returns false and the form is not closed.
            bool isDialogClosable = false;
            string strMsg = string.Empty;
            if (presenter != null)
            {
                DialogResult result;
                // Save the current file and close dialog only if the user does not want to 'Cancel'
                isDialogClosable = presenter.Save(out strMsg, out result);

                if (!string.IsNullOrEmpty(strMsg))
                {
                    MessageBox.ShowWithKeypadNavigation(
                        strMsg, Resources.APPLICATION_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // A false result means the save was cancelled or failed, so focus returns to the
                // presenter's active tab.
                if (!isDialogClosable)
                {
                    // about to return false here (because no save was done)
                    // therefore need to deferr P1C (focus needs to go on the active tab, instead of P2C)
                    presenter.SetFocus();
                }
            }

            return isDialogClosable;
        }

        /// <summary>
        /// Highlight a row
        /// </summary>
        /// <param name="rowIndex">row number</param>
        private void highlightRow(int rowIndex)
        {
            // SelectionChanged is detached so that moving CurrentCell here does not report each
            // step to the presenter. The finally block attaches it again before scrolling and
            // selecting, so the final Selected = true can still reach the presenter.
            this.dgridFavoriteList.SelectionChanged -= 
                new EventHandler(this.dgridFavoriteList_SelectionChanged);
            try
            {
                if (this.dgridFavoriteList.Rows.Count > 0)
                {
                    this.dgridFavoriteList.CurrentCell =
                    this.dgridFavoriteList[0, rowIndex];
                    // selectedFile stays in step with the highlighted row, so a later sort can
                    // restore the same configuration by name.
                    this.selectedFile =
                    this.dgridFavoriteList.CurrentCell.Value.ToString();
                }
            }
            finally
            {
                this.dgridFavoriteList.SelectionChanged +=
                new EventHandler(this.dgridFavoriteList_SelectionChanged);

                // Runs even when the grid has no rows, so rowIndex must already be a valid row
                // index.
                this.dgridFavoriteList.FirstDisplayedScrollingRowIndex = rowIndex;
                this.dgridFavoriteList.Rows[rowIndex].Selected = true;
            }
        }

        /// <summary>
        /// Get a caption name
        /// </summary>
        /// <param name="sourceTable">original table</param>
        /// <param name="column">column</param>
        /// <returns>caption</returns>
        private static string getHeaderText(DataTable sourceTable, DataGridViewColumn column)
        {
            return sourceTable.Columns[column.Name].Caption;
        }

        /// <summary>
        /// Apply format to columns of data table
        /// </summary>
        private void formatColumns()
        {
            // DataSource must be a DataView, as set in SetTestConfigurationList. Header captions
            // come from its underlying table by column name.
            DataTable t = ((DataView)this.dgridFavoriteList.DataSource).Table;
            foreach (DataGridViewColumn column in this.dgridFavoriteList.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.Automatic;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                column.HeaderText = getHeaderText(t, column);

                switch (column.Name)
                {
                    case "ColName":
                        {
                            column.HeaderCell.Style.WrapMode = DataGridViewTriState.NotSet;
                            // Name and identifier columns get fixed widths with no auto-size. The
                            // splitter ratio column fills the remaining space.
                            column.MinimumWidth = 70;
                            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            column.Width = 150;
                            break;
                        }

                    case "ColIdentifiers":
                        {
                            column.HeaderCell.Style.WrapMode = DataGridViewTriState.NotSet;
                            column.MinimumWidth = 70;
                            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            column.Width = 176;
                            break;
                        }

                    case "ColSplitterRatio":
                        {
                            column.HeaderCell.Style.WrapMode = DataGridViewTriState.NotSet;
                            column.MinimumWidth = 100;
                            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Set control's text
        /// </summary>
        private void setControlText()
        {
            this.xbtnDuplicate.Text = Resources.BTN_DUPLICATE;
            this.xbtnImport.Text = Resources.TC_IMPORT + Resources.SYMBOL_THREE_DOTS;
            this.xbtnExport.Text = Resources.TC_EXPORT + Resources.SYMBOL_THREE_DOTS;
            this.xbtnDelete.Text = Resources.BTN_DELETE;            
            this.xbtnClose.Text = Resources.TC_CLOSE;
            this.xbtnApply.Text = Resources.BTN_APPLY;
        }
        #endregion PRIVATE METHODS

        #region PUBLIC METHODS

        /// <summary>
        /// Handling page creation event
        /// </summary>
        /// <param name="ID">View ID specification item</param>
        /// <param name="tag">Context specific information</param>
        public override void OnCreateView(ViewID ID, object tag)
        {
            Cursor.Current = Cursors.WaitCursor;
            //It's wrong to create presenters here.
            base.OnCreateView(ID, tag);
            
            // The zone is attached to the dialog's shared activation manager so keypad navigation
            // can reach it. Priority 0 orders it ahead of zones with a higher value.
            this.navigableZone.ZonePriority = 0;
            this.navigableZone.ZoneActivationManager =
                TestConfigManageDialog.TestConfigManageDialogWorkspaceRoot.ZoneActivationManager;            
        }

        /// <summary>
        /// To set data to view
        /// </summary>
        /// <param name="testConfigList">List of analysis setup</param>
        public void SetTestConfigurationList(VariableDataElement<DataTable> testConfigList)
        {
            this.dgridFavoriteList.SuspendLayout();
            // SelectionChanged is detached while rebinding, so creating and selecting the first
            // row does not report a selection to the presenter.
            this.dgridFavoriteList.SelectionChanged -=
                new EventHandler(this.dgridFavoriteList_SelectionChanged);
            try
            {
                // The source is cleared first, so assigning the new view rebuilds the columns even
                // if the same view object is passed again.
                this.dgridFavoriteList.DataSource = null;
                this.dgridFavoriteList.DataSource = testConfigList.Value.DefaultView;

                this.formatColumns();
                this.dgridFavoriteList.RowTemplate.Height = 18;
                this.dgridFavoriteList.ColumnHeadersHeight = 22;
                this.dgridFavoriteList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                this.dgridFavoriteList.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);
                this.dgridFavoriteList.AllowUserToAddRows = false;
                this.dgridFavoriteList.AllowUserToDeleteRows = false;
                this.dgridFavoriteList.AllowUserToOrderColumns = false;
                this.dgridFavoriteList.AllowUserToResizeRows = false;
                this.dgridFavoriteList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.dgridFavoriteList.MultiSelect = false;
            }
            finally
            {
                this.dgridFavoriteList.SelectionChanged +=
                new EventHandler(this.dgridFavoriteList_SelectionChanged);
            }
            // Layout resumes only after the handler is attached again. An exception before this
            // point leaves layout suspended.
            this.dgridFavoriteList.ResumeLayout();
        }

        /// <summary>
        /// To apply sorting of setting
        /// </summary>
        /// <param name="sortAscending">for sorting</param>
        /// <param name="sortColumn">column</param>
        public void SetSorting(bool sortAscending, string sortColumn)
        {
            // Only SelectionChanged is detached here. Sort still raises Sorted, which calls
            // UpdateSorting and restores the selection.
            this.dgridFavoriteList.SelectionChanged -= 
                new EventHandler(this.dgridFavoriteList_SelectionChanged);
            try
            {
                if (sortAscending)
                {
                    this.dgridFavoriteList.Sort(this.dgridFavoriteList.Columns[sortColumn], ListSortDirection.Ascending);
                }
                else
                {
                    this.dgridFavoriteList.Sort(this.dgridFavoriteList.Columns[sortColumn], ListSortDirection.Descending);
                }
            }
            finally
            {
                // Sorted may have run SetSelection, which attached the handler again.
                this.dgridFavoriteList.SelectionChanged -=
                new EventHandler(this.dgridFavoriteList_SelectionChanged);
                this.dgridFavoriteList.SelectionChanged +=
                new EventHandler(this.dgridFavoriteList_SelectionChanged);
            }
        }

        /// <summary>
        /// Highlight the row of the given file
        /// </summary>
        /// <param name="selectedFile">name of the file to select</param>
        public void SetSelection(string selectedFile)
        {
            // When no row matches, the current selection is left unchanged. Each ColName cell must
            // hold a non-null value.
            int rowIndex = 0;

            this.dgridFavoriteList.SelectionChanged -= 
                new EventHandler(this.dgridFavoriteList_SelectionChanged);
            try
            {
                foreach (DataGridViewRow row in this.dgridFavoriteList.Rows)
                {
                    // This comparison is exact and case-sensitive.
                    if (row.Cells["ColName"].Value.ToString() == selectedFile)
                    {
                        this.highlightRow(rowIndex);
                        break;
                    }

                    rowIndex++;
                }
            }
            finally
            {
                this.dgridFavoriteList.SelectionChanged -=
                new EventHandler(this.dgridFavoriteList_SelectionChanged);
                this.dgridFavoriteList.SelectionChanged +=
                new EventHandler(this.dgridFavoriteList_SelectionChanged);
            }
        }

        /// <summary>
        /// Set Setting's Caption
        /// </summary>
        /// <param name="caption">Button name</param>
        public void SetButtonCaption(string caption)
        {
            this.xbtnViewModify.Text = caption;
        }

        /// <summary>
        /// Called when the view is being destroyed.
        /// </summary>
        public override void DestroyView()
        {
            if (this.presenter != null)
            {
                this.presenter.ViewUnloaded();
            }

            base.DestroyView();
        }

        /// <summary>
        /// Process the Escape or Enter keys if the active control belongs to the view.
        /// </summary>
        /// <param name="keyData">The pressed key data</param>
        /// <returns>Nonzero if we process the keyboard message; otherwise, 0</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // The first Escape after interacting with the grid only clears the dirty flag and
            // consumes the key. The next Escape closes the parent form.
            if (keyData == Keys.Escape)
            {
                if (this.isDirty)
                {
                    this.isDirty = false;

                    return true;
                }

                this.ParentForm.Close();
            }
            else if (keyData == Keys.Return)
            {
                // Return on the grid marks the view dirty and is still passed to the base class.
                if (this.ActiveControl == this.dgridFavoriteList)
                {
                    // User selected the grid view so we need to mark it dirty
                    this.isDirty = true;
                }
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Overriden OnLoad function
        /// </summary>
        /// <param name="e">The arguments for the event</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Cleared after the base load, so focus given during loading does not make the first
            // Escape be ignored.
            this.isDirty = false;
            //  Mono activates no dialog without a window manager: the list is given here the focus that opening
            //  gives it, in which its selected row shows (white, the designer's selection colour, without it)
            this.BeginInvoke((MethodInvoker)delegate { this.dgridFavoriteList.Focus(); this.isDirty = false; });
        }

        /// <summary>
        /// enable disable delete button
        /// </summary>
        public void EnableDisableDeleteButton(bool enable)
        {
            this.xbtnDelete.Enabled = enable;
        }

        /// <summary>
        /// enable disable apply button
        /// </summary>
        public void EnableDisableApplyButton(bool enable)
        {
            this.xbtnApply.Enabled = enable;
        }
        #endregion PUBLIC METHODS
    }
}
