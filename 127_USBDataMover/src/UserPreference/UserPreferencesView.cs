/*
 * Shows the user's preferred folders in a one-column grid and lets the user add or remove folders,
 * while the list itself lives in an IApplicationService taken from the work context. OnCreateView
 * subscribes to the service's RefreshUserPreferenceView event and fills the grid. The add and
 * remove buttons change the service's list and fire that event, which comes back to this view's
 * handler to clear and refill the grid. CellEnter stores the selected row in the service, and the
 * remove button uses that index.
 */
namespace USBDataMover.UserPreference
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using global::USBDataMover.DialogAndMessageBox;
    using global::USBDataMover.Service;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.Windows.Controls;

    // view of user preferences
    public class UserPreferencesView : NavigableZonePage
    {
        private readonly IContainer components;
        private DataGridView m_userPreferencedataGridView;
        private DataGridViewTextBoxColumn m_column1;
        private XButton m_btnAddFolder;
        private XButton m_btnRemoveFolder;
        private XButton m_btnClose;
        private FolderBrowserDialog AddfolderBrowserDialog;

        private IApplicationService m_userPreferencesService;

        // initialize a new instance of UserPreferencesView class
        public UserPreferencesView()
        {
            InitializeComponent();
        }

        // release the resources used by the view
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // The service is shared through the work context and can outlive this view, so the
            // handler is detached here; left attached, a later refresh would write to a disposed
            // grid.
            if (disposing && m_userPreferencesService != null)
            {
                m_userPreferencesService.RefreshUserPreferenceView -= new EventHandler(UserPreferences_RefreshUserPreferenceView);
            }

            base.Dispose(disposing);
        }

        // view layout
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingRowsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UserPreferencesView));
            m_userPreferencedataGridView = new DataGridView();
            m_column1 = new DataGridViewTextBoxColumn();
            m_btnAddFolder = new XButton();
            m_btnRemoveFolder = new XButton();
            m_btnClose = new XButton();
            AddfolderBrowserDialog = new FolderBrowserDialog();
            ((ISupportInitialize)m_userPreferencedataGridView).BeginInit();
            SuspendLayout();

            // m_userPreferencedataGridView
            m_userPreferencedataGridView.AllowUserToAddRows = false;
            m_userPreferencedataGridView.AllowUserToDeleteRows = false;
            m_userPreferencedataGridView.AllowUserToOrderColumns = true;
            m_userPreferencedataGridView.AllowUserToResizeColumns = false;
            m_userPreferencedataGridView.AllowUserToResizeRows = false;
            alternatingRowsStyle.BackColor = Color.FromArgb(242, 242, 242);
            alternatingRowsStyle.Font = new Font("Tahoma", 9.75f);
            m_userPreferencedataGridView.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            m_userPreferencedataGridView.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            m_userPreferencedataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            m_userPreferencedataGridView.ColumnHeadersVisible = false;
            m_userPreferencedataGridView.Columns.AddRange(new DataGridViewColumn[] { m_column1 });
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = Color.FromArgb(242, 242, 242);
            defaultCellStyle.Font = new Font("Tahoma", 9.75f);
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            m_userPreferencedataGridView.DefaultCellStyle = defaultCellStyle;
            m_userPreferencedataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
            resources.ApplyResources(m_userPreferencedataGridView, "m_userPreferencedataGridView");
            m_userPreferencedataGridView.MultiSelect = false;
            m_userPreferencedataGridView.Name = "m_userPreferencedataGridView";
            m_userPreferencedataGridView.ReadOnly = true;
            rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersStyle.BackColor = Color.FromArgb(242, 242, 242);
            rowHeadersStyle.Font = new Font("Tahoma", 9.75f);
            rowHeadersStyle.ForeColor = SystemColors.WindowText;
            rowHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeadersStyle.WrapMode = DataGridViewTriState.True;
            m_userPreferencedataGridView.RowHeadersDefaultCellStyle = rowHeadersStyle;
            m_userPreferencedataGridView.RowHeadersVisible = false;
            m_userPreferencedataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            rowsStyle.BackColor = Color.FromArgb(242, 242, 242);
            rowsStyle.Font = new Font("Tahoma", 9.75f);
            m_userPreferencedataGridView.RowsDefaultCellStyle = rowsStyle;
            m_userPreferencedataGridView.RowTemplate.Height = 32;
            m_userPreferencedataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_userPreferencedataGridView.ShowCellErrors = false;
            m_userPreferencedataGridView.ShowCellToolTips = false;
            m_userPreferencedataGridView.ShowEditingIcon = false;
            m_userPreferencedataGridView.ShowRowErrors = false;
            m_userPreferencedataGridView.KeyDown += new KeyEventHandler(m_userPreferencedataGridView_KeyDown);
            m_userPreferencedataGridView.CellEnter += new DataGridViewCellEventHandler(UserPreferencedataGridView_CellEnter);

            // m_column1
            resources.ApplyResources(m_column1, "m_column1");
            m_column1.Name = "m_column1";
            m_column1.ReadOnly = true;

            // m_btnAddFolder
            m_btnAddFolder.AvsRegistrationName = null;
            resources.ApplyResources(m_btnAddFolder, "m_btnAddFolder");
            m_btnAddFolder.ForeColor = Color.FromArgb(0, 0, 0);
            m_btnAddFolder.Name = "m_btnAddFolder";
            m_btnAddFolder.Text = Properties.Resources.Button_AddFolder;
            m_btnAddFolder.UseVisualStyleBackColor = true;
            m_btnAddFolder.Click += new EventHandler(m_btnAddFolder_Click);

            // m_btnRemoveFolder
            m_btnRemoveFolder.AvsRegistrationName = null;
            resources.ApplyResources(m_btnRemoveFolder, "m_btnRemoveFolder");
            m_btnRemoveFolder.ForeColor = Color.FromArgb(0, 0, 0);
            m_btnRemoveFolder.Name = "m_btnRemoveFolder";
            m_btnRemoveFolder.Text = Properties.Resources.Button_RemoveFolder;
            m_btnRemoveFolder.UseVisualStyleBackColor = true;
            m_btnRemoveFolder.Click += new EventHandler(m_btnRemoveFolder_Click);

            // m_btnClose
            m_btnClose.AvsRegistrationName = null;
            resources.ApplyResources(m_btnClose, "m_btnClose");
            m_btnClose.ForeColor = Color.FromArgb(0, 0, 0);
            m_btnClose.Name = "m_btnClose";
            m_btnClose.Text = Properties.Resources.Button_Close;
            m_btnClose.UseVisualStyleBackColor = true;
            m_btnClose.Click += new EventHandler(m_btnClose_Click);

            // UserPreferencesView
            BackColor = Color.FromArgb(242, 242, 242);
            Controls.Add(m_btnAddFolder);
            Controls.Add(m_btnRemoveFolder);
            Controls.Add(m_btnClose);
            Controls.Add(m_userPreferencedataGridView);
            resources.ApplyResources(this, "$this");
            Name = "UserPreferencesView";
            ((ISupportInitialize)m_userPreferencedataGridView).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Runs the OnApplicationCreateView hook before the base class, then looks up the service
        /// registered under ApplicationServiceName.
        /// </summary>
        public override void OnCreateView(ViewID id, object tag)
        {
            OnApplicationCreateView(id, tag);
            base.OnCreateView(id, tag);
            // user preferences service

            m_userPreferencesService = WorkContext.Services.GetService<IApplicationService>(USBDataMoverConstants.ServiceNames.ApplicationServiceName);

            // This handler is attached once per view and is removed when the view is disposed.
            m_userPreferencesService.RefreshUserPreferenceView -= new EventHandler(UserPreferences_RefreshUserPreferenceView);
            // Removing first, with a delegate equal to any earlier one (same method and instance),
            // keeps repeated OnCreateView calls from stacking handlers that would refill the grid
            // several times.
            m_userPreferencesService.RefreshUserPreferenceView += new EventHandler(UserPreferences_RefreshUserPreferenceView);

            // clear the data grid view
            m_userPreferencedataGridView.Rows.Clear();
            // The service builds its folder list first, because UpdateFolderList reads
            // UserPreferenceFolderList.
            m_userPreferencesService.MakeExistingUserFolderList();
            UpdateFolderList();
            m_userPreferencesService.UserPreferenceDataGridRowIndex = 0;
            UpdateRemoveFolderButton();
        }

        [CoverageExclude]
        protected virtual void OnApplicationCreateView(ViewID ID, object tag)
        {
        }

        // refresh the user preferences form
        private void UserPreferences_RefreshUserPreferenceView(object sender, EventArgs e)
        {
            // clear the data grid view
            m_userPreferencedataGridView.Rows.Clear();
            UpdateFolderList();
            // Unlike OnCreateView, this does not rebuild the service's list, so the grid shows
            // what the service holds after an add or remove; the index returns to 0 because the
            // refill drops the selection.
            m_userPreferencesService.UserPreferenceDataGridRowIndex = 0;
        }

        // loads the folder list contained in user preferences xml file
        public void UpdateFolderList()
        {
            int rowAdded = 0;

            // Rows.Add throws when the grid has no columns, so the column is put back if it is
            // missing.
            if (m_userPreferencedataGridView.Columns.Count == 0)
            {
                // add column to the data grid
                m_userPreferencedataGridView.Columns.AddRange(m_column1);
            }

            // adding the folders to the grid
            foreach (Folders folders in m_userPreferencesService.UserPreferenceFolderList)
            {
                // add a row in user data path grid view
                rowAdded = m_userPreferencedataGridView.Rows.Add();
                // Only the shown text is shortened to TooLongLength (75) characters; rows follow
                // list order, so a grid row index equals the position in the service's list, which
                // the remove button relies on.
                m_userPreferencedataGridView.Rows[rowAdded].Cells[0].Value = m_userPreferencesService.TruncatePath(folders.FolderName, USBDataMoverConstants.TooLongLength);
            }
        }

        // data grid view cell enter event
        private void UserPreferencedataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            m_userPreferencesService.UserPreferenceDataGridRowIndex = e.RowIndex;
        }

        // user pressed F1 key
        private void m_userPreferencedataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1 && WorkContext.Services.IsRegistered<IHelpActivationService>())
            {
                WorkContext.Services.GetService<IHelpActivationService>(ApplicationServices.HelpActivationService).ShowHelpPage();
            }
        }

        // add folder method
        private void m_btnAddFolder_Click(object sender, EventArgs e)
        {
            // Anything but OK, such as Cancel, leaves the list untouched.
            if (DlgBox.ShowDialog(AddfolderBrowserDialog) == DialogResult.OK) // select the child folder
            {
                // add the selected folder to the user preference list and also to user preferences xml file
                m_userPreferencesService.AddFolderToUserPreferenceList(new Folders(AddfolderBrowserDialog.SelectedPath, true));

                // sort the children to required order
                m_userPreferencesService.MakeUniqueList();
                m_userPreferencesService.Fire_RefreshUserPreferenceView();
                UpdateRemoveFolderButton();
            }
        }

        // remove folder method
        private void m_btnRemoveFolder_Click(object sender, EventArgs e)
        {
            // remove the selected folder from the user preference list and also from user preferences xml file
            m_userPreferencesService.RemoveFolderFromUserPreferenceList(m_userPreferencesService.UserPreferenceDataGridRowIndex);
            // Uses the index last set by CellEnter or reset by a refresh; with three folders and
            // the third row entered, index 2 removes the third folder, and the refresh that
            // follows sets the index back to 0.
            m_userPreferencesService.Fire_RefreshUserPreferenceView();
            UpdateRemoveFolderButton();
        }

        // enable/disable remove folder button
        private void UpdateRemoveFolderButton()
        {
            if (m_btnRemoveFolder != null)
            {
                // An empty list disables the button, so remove cannot be clicked with nothing to
                // remove.
                m_btnRemoveFolder.Enabled = !(m_userPreferencesService.UserPreferenceFolderListCount == 0);
            }
        }

        // close button event
        private void m_btnClose_Click(object sender, EventArgs e)
        {
            // The main view is told to refresh before the close event fires.
            m_userPreferencesService.Fire_RefreshUsbDataMoverMainView();
            m_userPreferencesService.Fire_UserPreferenceClose();
        }
    }
}
