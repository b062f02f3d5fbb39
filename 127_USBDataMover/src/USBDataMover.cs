/*
 * Runs a page where the user ticks source folders and picks a removable drive as the destination
 * for a copy or move. The source grid mirrors two lists held by the application service: data
 * folders first, then user preference folders. A grid row index therefore maps back to a list
 * index by subtracting the data folder count. Drive arrival and removal events from a USB
 * detector, plus refresh, enable and disable events from the application and copy/move services,
 * rebuild the grids and re-check whether copy and move may be used. OnCreateView must run before
 * any handler that reads the application service; preferences are loaded there and written back on
 * a background thread when the view is destroyed.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using USBDataMover.Properties;
using System.Threading;
using USBDataMover.Service;
using System.Collections.Specialized;

using Ralsanex.Kernos.UI.Framework;
#endregion



namespace USBDataMover
{
    /// <summary>
    /// USBDataMover class wich handles first view of the application
    /// </summary>
    public class USBDataMover : NavigableZonePage    
    {
        /// <summary>
        /// Being readonly and set to null, this container only matters to Dispose, which releases
        /// it when it is non-null.
        /// </summary>
        private readonly System.ComponentModel.IContainer m_components = null;
        /// <summary>
        /// Two columns per row: cell 0 holds a checkbox image and cell 1 holds the folder name,
        /// filled by UpdateSourceFolderList.
        /// </summary>
        private DataGridView m_sourceFolders;
        private Label m_lblSourceFolders;
        private Label m_lblDestinationMedia;
        /// <summary>
        /// One text column per row holding a drive's formatted name; a row's index is what gets
        /// stored as the chosen destination.
        /// </summary>
        private DataGridView m_destinationMedia;
        private Label m_lblCopyButton;
        private Label m_lblMoveButton;
        private DataGridViewTextBoxColumn m_column3;
        /// <summary>
        /// Image column that shows the selected or not-selected checkbox picture; clicks anywhere
        /// on the row toggle it, not only on this cell.
        /// </summary>
        private DataGridViewImageColumn m_column1;
        private DataGridViewTextBoxColumn m_column2;
        /// <summary>
        /// Created in the constructor, so drive events can arrive before OnCreateView has set up
        /// the application service.
        /// </summary>
        private readonly USBDetector m_usbDetector;
        /// <summary>
        /// Assigned in OnCreateView; every handler and list builder below reads its folder and
        /// media lists, so they rely on that call having run.
        /// </summary>
        private IApplicationService m_applicationService;
        /// <summary>
        /// Created and registered anew by RegisterCopyMoveService in each OnCreateView and removed
        /// by name in DestroyView.
        /// </summary>
        private ICopyMoveService m_copyMoveService;

        public USBDataMover()
            : base()
        {
            // Controls must exist before ResizeControls moves them and before the detector
            // handlers can touch the grids.
            InitializeComponent();
                                        
            // Overrides the positions loaded from resources in InitializeComponent, for the
            // platforms that ResizeControls knows.
            ResizeControls();     
       
            //Add event handlers for Drive recognition
            m_usbDetector = new USBDetector();
            // Arrival adds the drive to the media list and rebuilds the destination grid.
            m_usbDetector.DeviceArrived += new DriveDetectorEventHandler(OnDriveArrived);
            // Removal also rebuilds the source grid, since the existing user folder list is
            // recomputed after a drive goes away.
            m_usbDetector.DeviceRemoved += new DriveDetectorEventHandler(OnDriveRemoved);

            //Hide Move button
            m_lblMoveButton.Visible = false; 

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (m_components != null))
            {
                // Releases the container's components before the base class disposes the control
                // itself.
                m_components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Place and size controls according to the current platform.
        /// </summary>
        public void ResizeControls()
        {
            // FTB200V2 and FTB500 share one layout and return early, so the default-platform
            // branch below is never reached for them.
            if (ApplicationInfoServices.CurrentSupportedPlatform == SupportedUIPlatform.FTB200V2 ||
                ApplicationInfoServices.CurrentSupportedPlatform == SupportedUIPlatform.FTB500)
            {
                // Source grid gets 225 pixels of height here against 213 on the default platform,
                // and the destination grid 115 against 129.
                m_sourceFolders.Location = new Point(15, 29);
                m_sourceFolders.Size = new Size(730, 225);
                m_lblSourceFolders.Location = new Point(15, 9);
                m_lblSourceFolders.Size = new Size(99, 16);
                m_lblDestinationMedia.Location = new Point(15, 265);
                m_lblDestinationMedia.Size = new Size(114, 16);
                m_destinationMedia.Location = new Point(15, 285);
                m_destinationMedia.Size = new Size(730, 115);
                m_lblCopyButton.Location = new Point(15, 405);
                m_lblCopyButton.Size = new Size(730, 16);
                m_lblMoveButton.Location = new Point(15, 425);
                m_lblMoveButton.Size = new Size(730, 32);
                return;
            }

            // Only the enum's default value gets this second layout; any other platform keeps the
            // sizes applied from resources.
            if (ApplicationInfoServices.CurrentSupportedPlatform == default(SupportedUIPlatform))
            {
                m_sourceFolders.Location = new Point(15, 29);
                m_sourceFolders.Size = new Size(732, 213);
                m_lblSourceFolders.Location = new Point(15, 9);
                m_lblSourceFolders.Size = new Size(99, 16);
                m_lblDestinationMedia.Location = new Point(15, 246);
                m_lblDestinationMedia.Size = new Size(114, 16);
                m_destinationMedia.Location = new Point(15, 268);
                m_destinationMedia.Size = new Size(732, 129);
                m_lblCopyButton.Location = new Point(15, 400);
                // Copy label is 761 wide here while the grids are 732, unlike the first layout
                // where all are 730.
                m_lblCopyButton.Size = new Size(761, 16);
                m_lblMoveButton.Location = new Point(15, 420);
                m_lblMoveButton.Size = new Size(729, 32);
            }
        }

        /// <summary>
        /// Creates and lays out the controls of the view.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle sourceAlternatingRowsStyle = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(USBDataMover));
            DataGridViewCellStyle sourceDefaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle sourceRowsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle destinationAlternatingRowsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle destinationRowsStyle = new DataGridViewCellStyle();
            m_sourceFolders = new DataGridView();
            m_column1 = new DataGridViewImageColumn();
            m_column2 = new DataGridViewTextBoxColumn();
            m_lblSourceFolders = new Label();
            m_lblDestinationMedia = new Label();
            m_destinationMedia = new DataGridView();
            m_column3 = new DataGridViewTextBoxColumn();
            m_lblCopyButton = new Label();
            m_lblMoveButton = new Label();
            ((System.ComponentModel.ISupportInitialize)(m_sourceFolders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_destinationMedia)).BeginInit();
            SuspendLayout();
            // 
            // m_sourceFolders
            // 
            m_sourceFolders.AccessibleDescription = null;
            m_sourceFolders.AccessibleName = null;
            m_sourceFolders.AllowUserToAddRows = false;
            m_sourceFolders.AllowUserToDeleteRows = false;
            m_sourceFolders.AllowUserToResizeColumns = false;
            m_sourceFolders.AllowUserToResizeRows = false;
            sourceAlternatingRowsStyle.BackColor = Color.FromArgb(242, 242, 242);
            sourceAlternatingRowsStyle.Font = new Font("Tahoma", 9.75F);
            m_sourceFolders.AlternatingRowsDefaultCellStyle = sourceAlternatingRowsStyle;
            resources.ApplyResources(m_sourceFolders, "m_sourceFolders");
            m_sourceFolders.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            m_sourceFolders.BackgroundImage = null;
            m_sourceFolders.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            m_sourceFolders.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            m_sourceFolders.ColumnHeadersVisible = false;
            m_sourceFolders.Columns.AddRange(new DataGridViewColumn[] {
                m_column1,
                m_column2});
            sourceDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            sourceDefaultCellStyle.BackColor = Color.FromArgb(242, 242, 242);
            sourceDefaultCellStyle.Font = new Font("Tahoma", 9.75F);
            sourceDefaultCellStyle.ForeColor = SystemColors.ControlText;
            sourceDefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            sourceDefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            sourceDefaultCellStyle.WrapMode = DataGridViewTriState.False;
            m_sourceFolders.DefaultCellStyle = sourceDefaultCellStyle;
            m_sourceFolders.EditMode = DataGridViewEditMode.EditOnEnter;
            m_sourceFolders.Font = null;
            m_sourceFolders.MinimumSize = new Size(100, 0);
            m_sourceFolders.MultiSelect = false;
            m_sourceFolders.Name = "m_sourceFolders";
            m_sourceFolders.RowHeadersVisible = false;
            m_sourceFolders.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            sourceRowsStyle.BackColor = Color.FromArgb(242, 242, 242);
            m_sourceFolders.RowsDefaultCellStyle = sourceRowsStyle;
            m_sourceFolders.RowTemplate.Height = 32;
            m_sourceFolders.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_sourceFolders.ShowCellErrors = false;
            m_sourceFolders.ShowCellToolTips = false;
            m_sourceFolders.ShowEditingIcon = false;
            m_sourceFolders.ShowRowErrors = false;
            m_sourceFolders.CellMouseClick += new DataGridViewCellMouseEventHandler(SourceFolders_CellMouseClick);
            m_sourceFolders.KeyDown += new KeyEventHandler(m_sourceFolders_KeyDown);
            m_sourceFolders.MouseEnter += new EventHandler(m_sourceFolders_MouseEnter);
            // 
            // m_column1
            // 
            m_column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            m_column1.FillWeight = 50.76142F;
            m_column1.Frozen = true;
            resources.ApplyResources(m_column1, "m_column1");
            m_column1.Name = "m_column1";
            m_column1.Resizable = DataGridViewTriState.False;
            // 
            // m_column2
            // 
            m_column2.FillWeight = 149.2386F;
            resources.ApplyResources(m_column2, "m_column2");
            m_column2.Name = "m_column2";
            // 
            // m_lblSourceFolders
            // 
            m_lblSourceFolders.AccessibleDescription = null;
            m_lblSourceFolders.AccessibleName = null;
            resources.ApplyResources(m_lblSourceFolders, "m_lblSourceFolders");
            m_lblSourceFolders.Font = null;
            m_lblSourceFolders.Name = "m_lblSourceFolders";
            // 
            // m_lblDestinationMedia
            // 
            m_lblDestinationMedia.AccessibleDescription = null;
            m_lblDestinationMedia.AccessibleName = null;
            resources.ApplyResources(m_lblDestinationMedia, "m_lblDestinationMedia");
            m_lblDestinationMedia.Font = null;
            m_lblDestinationMedia.Name = "m_lblDestinationMedia";
            // 
            // m_destinationMedia
            // 
            m_destinationMedia.AccessibleDescription = null;
            m_destinationMedia.AccessibleName = null;
            m_destinationMedia.AllowUserToAddRows = false;
            m_destinationMedia.AllowUserToDeleteRows = false;
            m_destinationMedia.AllowUserToResizeColumns = false;
            m_destinationMedia.AllowUserToResizeRows = false;
            destinationAlternatingRowsStyle.Font = new Font("Tahoma", 9.75F);
            m_destinationMedia.AlternatingRowsDefaultCellStyle = destinationAlternatingRowsStyle;
            resources.ApplyResources(m_destinationMedia, "m_destinationMedia");
            m_destinationMedia.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            m_destinationMedia.BackgroundImage = null;
            m_destinationMedia.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            m_destinationMedia.ColumnHeadersVisible = false;
            m_destinationMedia.Columns.AddRange(new DataGridViewColumn[] {
                m_column3});
            m_destinationMedia.EditMode = DataGridViewEditMode.EditOnEnter;
            // Rows read-only from the start: Mono opens an empty editor on a row as it is added,
            // before UpdateDestinationMediaList sets its text and makes it read-only.
            m_destinationMedia.ReadOnly = true;
            m_destinationMedia.Font = null;
            m_destinationMedia.MinimumSize = new Size(100, 0);
            m_destinationMedia.MultiSelect = false;
            m_destinationMedia.Name = "m_destinationMedia";
            m_destinationMedia.RowHeadersVisible = false;
            destinationRowsStyle.BackColor = Color.FromArgb(242, 242, 242);
            m_destinationMedia.RowsDefaultCellStyle = destinationRowsStyle;
            m_destinationMedia.RowTemplate.Height = 32;
            m_destinationMedia.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_destinationMedia.ShowCellErrors = false;
            m_destinationMedia.ShowCellToolTips = false;
            m_destinationMedia.ShowEditingIcon = false;
            m_destinationMedia.ShowRowErrors = false;
            m_destinationMedia.CellMouseClick += new DataGridViewCellMouseEventHandler(DestinationMedia_CellMouseClick);
            m_destinationMedia.RowEnter += new DataGridViewCellEventHandler(m_destinationMedia_RowEnter);
            m_destinationMedia.MouseEnter += new EventHandler(m_destinationMedia_MouseEnter);
            // 
            // m_column3
            // 
            resources.ApplyResources(m_column3, "m_column3");
            m_column3.Name = "m_column3";
            // 
            // m_lblCopyButton
            // 
            m_lblCopyButton.AccessibleDescription = null;
            m_lblCopyButton.AccessibleName = null;
            resources.ApplyResources(m_lblCopyButton, "m_lblCopyButton");
            m_lblCopyButton.Font = null;
            m_lblCopyButton.Name = "m_lblCopyButton";
            // 
            // m_lblMoveButton
            // 
            m_lblMoveButton.AccessibleDescription = null;
            m_lblMoveButton.AccessibleName = null;
            resources.ApplyResources(m_lblMoveButton, "m_lblMoveButton");
            m_lblMoveButton.Font = null;
            m_lblMoveButton.Name = "m_lblMoveButton";
            // 
            // USBDataMover
            // 
            AccessibleDescription = null;
            AccessibleName = null;
            resources.ApplyResources(this, "$this");
            BackColor = Color.FromArgb(242, 242, 242);
            BackgroundImage = null;
            Controls.Add(m_lblMoveButton);
            Controls.Add(m_lblCopyButton);
            Controls.Add(m_destinationMedia);
            Controls.Add(m_lblDestinationMedia);
            Controls.Add(m_lblSourceFolders);
            Controls.Add(m_sourceFolders);
            MinimumSize = new Size(128, 356);
            Name = "USBDataMover";
            ((System.ComponentModel.ISupportInitialize)(m_sourceFolders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_destinationMedia)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Called when the view is created.
        /// </summary>
        public override void OnCreateView(ViewID id, object tag)
        {
            // The overridable hook runs before the base class so a derived page can prepare state
            // before the base view setup.
            OnApplicationCreateView(id, tag);
            base.OnCreateView(id, tag);

            // Get the application service
            m_applicationService = WorkContext.Services.GetService<IApplicationService>(USBDataMoverConstants.ServiceNames.ApplicationServiceName);
            // Subscribing right after fetching the service means any refresh raised during the
            // setup steps below already rebuilds the source grid.
            m_applicationService.RefreshUsbDataMoverMainView += new EventHandler(applicationService_RefreshUSBDataMoverMainView);

            //get list of Data Folders
            m_applicationService.CreateDataFolderList();
            // Preferences must be added to the service's user preference list before
            // MakeExistingUserFolderList works on that list.
            LoadUserPreferenceData();
            // Runs between loading the saved folders and drawing them, so the grid shows the list
            // as this call leaves it.
            m_applicationService.MakeExistingUserFolderList();
            // Rows are built data folders first, then preference folders;
            // SourceDataGrideSelectionEvent depends on that order.
            UpdateSourceFolderList();

            //Set Removable media List
            OnLoadUpdateRemovalbeMediaList();
            //show available removable media ( if USB key has been inserted initially)
            UpdateDestinationMediaList();

            // Update Copy and Move Buttons enable/disable state
            UpdateCopyMoveButtonState();

            // Register Copy/Move service.
            RegisterCopyMoveService();

            // RegisterCopyMoveService must have run first, since these subscriptions go to the
            // instance it just created.
            m_copyMoveService.DisableUsbDataMoverMainView += new EventHandler(m_copyMoveService_DisableUSBDataMoverMainView);
            m_copyMoveService.EnableUsbDataMoverMainView += new EventHandler(m_copyMoveService_EnableUSBDataMoverMainView);
        }

        /// <summary>
        /// Called when view is created
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="tag"></param>
        [CoverageExcludeAttribute]
        protected virtual void OnApplicationCreateView(ViewID ID, object tag)
        {

        }

        /// <summary>
        /// Register Copy/Move service.
        /// </summary>
        private void RegisterCopyMoveService()
        {
            // A fresh service per view creation, registered under a fixed name so
            // UnRegisterCopyMoveService can remove it by that name alone.
            m_copyMoveService = new CopyMoveService();
            WorkContext.Services.RegisterService(m_copyMoveService, typeof(ICopyMoveService), USBDataMoverConstants.ServiceNames.CopyMoveServiceName);
        }

        /// <summary>
        /// UnRegisters the Copy/Move service.
        /// </summary>
        private void UnRegisterCopyMoveService()
        {
            // Removes by name only; the m_copyMoveService field and its event subscriptions are
            // left as they are.
            WorkContext.Services.UnregisterService(USBDataMoverConstants.ServiceNames.CopyMoveServiceName);
        }        

        /// <summary>
        /// Update Copy Button enable option. if any data to copy and pen drive inserted. enable
        /// else disable copy button
        /// </summary>
        private void UpdateCopyMoveButtonState()
        {
            //if no of drives inserted is greater than zero and data to copy is greater than zero then enable copy button
            if ((m_applicationService.RemovableMediaList.Count > 0) && (CheckDataFolderUserPreferenceFolderSelected()))
            {
                // Example: one drive in the media list and one ticked preference folder enables
                // both; zero drives disables them whatever is ticked.
                USBDataMoverInitializer.GetInstance().EnableCopyMoveButton(true);
                return;
            }

            // Reached when no drive is listed or nothing is ticked in either folder list.
            USBDataMoverInitializer.GetInstance().EnableCopyMoveButton(false);
        }
                
        /// <summary>
        /// Check whether data  folders and user preference folder list has any item to copy/move, return true if it has items
        /// ot return false if it has not
        /// </summary>
        /// <returns></returns>
        private bool CheckDataFolderUserPreferenceFolderSelected()
        {
            // Stops at the first ticked folder; if both lists are empty or nothing is ticked, the
            // method returns false.
            foreach (Folders item in m_applicationService.DataFolders)
            {
                if (item.IsSelected == true)
                    return true;
            }

            // Preference folders count the same as data folders for enabling copy and move.
            foreach (Folders preferenceFolder in m_applicationService.UserPreferenceFolderList)
            {
                if (preferenceFolder.IsSelected == true)
                    return true;
            }

            // False is what keeps the buttons disabled in UpdateCopyMoveButtonState.
            return false;
        }

        /// <summary>
        /// Sets Removable media List for first time and shows in the user interface.
        /// </summary>       
        private void OnLoadUpdateRemovalbeMediaList()
        {
            // Scans all drives once at view creation; later drives reach the list through
            // OnDriveArrived instead.
            DriveInfo[] allDrives = DriveInfo.GetDrives();
            string fileName=string.Empty;
            string textToDisplay = string.Empty;

            // Only drives whose type name is exactly "Removable" are listed; fixed, network and
            // optical drives are skipped.
            foreach (DriveInfo drv in allDrives)
            {
                //make list of removable media 
                if (drv.DriveType.ToString().Equals("Removable"))
                {
                    fileName = drv.Name;
                    // Drops the trailing backslash so the display shows "(E:)" for the root "E:\".
                    fileName = fileName.Substring(0, fileName.LastIndexOf('\\'));

                    // Example: root "E:\" with volume label "DATA" gives "(E:) DATA"; an empty
                    // label leaves "(E:) " with a trailing space.
                    textToDisplay = "(" + fileName + ")" + " " + drv.VolumeLabel;

                    //add removable media object in removable media list
                    m_applicationService.AddRemovableMediaToList(drv.Name.ToString(), textToDisplay, drv.AvailableFreeSpace);                  
                }
            }
        }
                
        /// <summary>
        /// Event handler for enabling user interface.
        /// </summary>
        void m_copyMoveService_EnableUSBDataMoverMainView(object sender, EventArgs e)
        {
            // Restores white background and black text, undoing the grey look set by the disable
            // handler.
            m_sourceFolders.BackColor = Color.White;
            m_sourceFolders.ForeColor = System.Drawing.Color.Black;
            m_sourceFolders.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            m_sourceFolders.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            m_lblSourceFolders.Enabled = true;

            // The destination grid is re-enabled before the labels, but the source grid only at
            // the end of this handler.
            m_destinationMedia.Enabled = true;
            m_destinationMedia.BackColor = System.Drawing.Color.White;
            m_destinationMedia.ForeColor = System.Drawing.Color.Black;
            m_destinationMedia.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            m_destinationMedia.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            m_lblDestinationMedia.Enabled = true;

            // Both labels are enabled unconditionally here; UpdateCopyMoveButtonState then decides
            // through the initializer whether copy and move are usable.
            m_lblCopyButton.Enabled = true;
            m_lblMoveButton.Enabled = true;
            m_sourceFolders.Enabled = true;
            // Needed because selections or drives may have changed while the view was disabled.
            UpdateCopyMoveButtonState();
        }

        /// <summary>
        /// Event handler for Disabling user interface.
        /// </summary>        
        void m_copyMoveService_DisableUSBDataMoverMainView(object sender, EventArgs e)
        {
            // Greys the grids by colouring text and selection dark grey on white, so a selected
            // row no longer stands out while disabled.
            m_sourceFolders.Enabled = false;
            m_sourceFolders.BackColor = Color.White;
            m_sourceFolders.ForeColor = System.Drawing.Color.DarkGray;
            m_sourceFolders.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
            m_sourceFolders.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.DarkGray; 
            m_lblSourceFolders.Enabled = false;
  
            m_destinationMedia.Enabled = false;
            m_destinationMedia.BackColor = System.Drawing.Color.White;
            m_destinationMedia.ForeColor = System.Drawing.Color.DarkGray;
            m_destinationMedia.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
            m_destinationMedia.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.DarkGray;
            m_lblDestinationMedia.Enabled = false;

            // Disables the labels directly without going through the initializer's
            // EnableCopyMoveButton.
            m_lblCopyButton.Enabled = false;
            m_lblMoveButton.Enabled = false;            
        }

        /// <summary>
        /// Refresh User interface after update triggered by any service
        /// </summary>
        void applicationService_RefreshUSBDataMoverMainView(object sender, EventArgs e)
        {
            // Rebuilds from the service's lists, so any change the service made to them is shown
            // and the button state re-checked.
            m_sourceFolders.Rows.Clear();
            UpdateSourceFolderList();
            UpdateCopyMoveButtonState();
        }

        /// <summary>
        /// Update user interface source folder list which contains data folders as well as user preference folder list
        /// </summary>
        public void UpdateSourceFolderList()
        {
            // Holds the index of the row just added, used to fill that row's cells.
            int localVar=0;
            m_sourceFolders.Rows.Clear();

            //show data tracking folders
            foreach (Folders item in m_applicationService.DataFolders)
            {                
                localVar = m_sourceFolders.Rows.Add();

                // Cell 0 shows a checkbox picture that mirrors the folder's IsSelected flag;
                // toggling happens in SourceDataGrideSelectionEvent.
                if (item.IsSelected == true)
                    m_sourceFolders.Rows[localVar].Cells[0].Value = Resources.CheckboxSelected;
                else
                    m_sourceFolders.Rows[localVar].Cells[0].Value = Resources.CheckboxNot_Selected;

                // Only the last path segment is shown; a folder whose name equals the Documents
                // resource string is shown with the SharedDocuments text instead.
                m_sourceFolders.Rows[localVar].Cells[1].Value = Path.GetFileName(item.FolderName).Equals(Resources.Documents) ? Resources.SharedDocuments : Path.GetFileName(item.FolderName);
                // Read-only rows stop the EditOnEnter grid from opening an editor when a row is
                // clicked.
                m_sourceFolders.Rows[localVar].ReadOnly = true;
            }
       
            //show user preference folders
            m_applicationService.MakeDataAnduserPreferenceFolderUniqueList();
            // Called before the loop so the preference rows reflect the list as
            // MakeDataAnduserPreferenceFolderUniqueList leaves it.
            foreach (Folders item in m_applicationService.UserPreferenceFolderList)
            {
                localVar = m_sourceFolders.Rows.Add();

                if (item.IsSelected == true)
                    m_sourceFolders.Rows[localVar].Cells[0].Value = Resources.CheckboxSelected;
                else
                    m_sourceFolders.Rows[localVar].Cells[0].Value = Resources.CheckboxNot_Selected;

                // Preference folders show a truncated full path, not just the last segment as data
                // folders do.
                m_sourceFolders.Rows[localVar].Cells[1].Value = m_applicationService.TruncatePath(item.FolderName, USBDataMoverConstants.TooLongLength - 10);
                m_sourceFolders.Rows[localVar].ReadOnly = true;
            }            
        }

        /// <summary>
        /// Update destinatoin media list.
        /// </summary>
        public void UpdateDestinationMediaList()
        {
            // Index of the row just added, used to fill its name cell.
            int localVar = 0;
            m_destinationMedia.Rows.Clear();
            foreach (RemovableMedia item in m_applicationService.RemovableMediaList)
            {
                // Rows are appended in the order of the service's media list, so grid row i is
                // media list entry i.
                localVar = m_destinationMedia.Rows.Add();
                m_destinationMedia.Rows[localVar].Cells[0].Value = item.FormatedRemovableMediaName;
                m_destinationMedia.Rows[localVar].ReadOnly = true;
                // Whenever the list is non-empty the first row ends up selected and the stored
                // destination index is reset to 0; with an empty list the stored index is left
                // unchanged.
                m_destinationMedia.Rows[0].Selected = true;
                //global varible containing selected row index of destaination media changed to 0
                m_applicationService.DestinationMediaGrideRowIndex = 0;
            }            
        }

        /// <summary>
        /// Call for source data grid selection event when soure data grid is clicked.
        /// </summary>
        private void SourceFolders_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Any cell click toggles the whole row, not only clicks on the checkbox image.
            SourceDataGrideSelectionEvent(e.RowIndex);
        }

        /// <summary>
        /// Update Source Data Grid on soource data grid selection event on clicking on check box of any
        /// data folders or user preferenece list folders.
        /// </summary>        
        private void SourceDataGrideSelectionEvent(int iRowIndex)
        {
            // Negative row indexes are ignored before any list is indexed.
            if (iRowIndex < 0)
                return;

            //for any selection of row index is less than data folder count
            if (iRowIndex + 1 <= m_applicationService.DataFoldersCount)
            {
                // Example: with 2 data folders, row 1 passes 1 + 1 <= 2 and toggles data folder 1,
                // while row 2 falls to the else branch.
                if (m_applicationService.DataFolders[iRowIndex].IsSelected == true)
                {
                    // The picture and the IsSelected flag are flipped together so the grid and the
                    // service's list stay in step.
                    m_sourceFolders.Rows[iRowIndex].Cells[0].Value = Resources.CheckboxNot_Selected;
                    m_applicationService.DataFolders[iRowIndex].IsSelected = false;
                }
                else
                {
                    m_sourceFolders.Rows[iRowIndex].Cells[0].Value = Resources.CheckboxSelected;
                    m_applicationService.DataFolders[iRowIndex].IsSelected = true;
                }
            }
            else //selection belongs to user preference folders
            {
                //subtract data folder count from row index to get User preference folder index
                int rowindex = iRowIndex - m_applicationService.DataFoldersCount;

                // Example: with 2 data folders, grid row 3 maps to preference folder 3 - 2 = 1.
                if (m_applicationService.UserPreferenceFolderList[rowindex].IsSelected == true)
                {
                    m_sourceFolders.Rows[iRowIndex].Cells[0].Value = Resources.CheckboxNot_Selected;
                    m_applicationService.UserPreferenceFolderList[rowindex].IsSelected = false;
                }
                else
                {
                    m_sourceFolders.Rows[iRowIndex].Cells[0].Value = Resources.CheckboxSelected;
                    m_applicationService.UserPreferenceFolderList[rowindex].IsSelected = true;
                }
            }

            // A toggle can add the first or clear the last ticked folder, so the button state is
            // re-checked every time.
            UpdateCopyMoveButtonState();
        }

        #region Drive Data Handler functions

        /// <summary>
        /// Event Handler function called when any drive is attached
        /// </summary>
        private void OnDriveArrived(object sender, DriveDetectorEventArgs e)
        {
            // Display text that starts as "(E:)" with no volume label.
            string text = string.Empty;
            string temp = e.m_drive;
            long availableFreeBytes, totalBytes, totalFreeBytes;
            // Free space from the file system is the fallback used when GetDrives does not list
            // this root.
            global::USBDataMover.Move.MoveView.GetDiskFreeSpaceEx(e.m_drive, out availableFreeBytes, out totalBytes, out totalFreeBytes);
            double availableFreeSpce = availableFreeBytes;

            // Same trimming as at load, "E:\" to "E:". If the drive is not found in GetDrives, as
            // for a folder standing in for a drive, the media keeps its name and the free space of its file system.
            temp = temp.Substring(0, temp.LastIndexOf('\\'));
            text = "(" + temp + ")";
            DriveInfo[] allDrives = DriveInfo.GetDrives();

            //code to get volume name for attached drive.
            foreach (DriveInfo drv in allDrives)
            {
                // The match is on the full root including its trailing backslash, so the label and
                // DriveInfo's free space apply only on an exact match.
                if (e.m_drive == drv.Name)
                {
                    text = "(" + temp + ") " + drv.VolumeLabel;
                    availableFreeSpce = drv.AvailableFreeSpace;
                }
            }
            // The original root with its backslash is stored, which is the key OnDriveRemoved
            // passes back when removing.
            m_applicationService.AddRemovableMediaToList(e.m_drive, text, availableFreeSpce);
            
            // Rebuilding selects the first row and resets the destination index to 0, so a new
            // drive can change the chosen destination.
            UpdateDestinationMediaList();

            UpdateCopyMoveButtonState();
        }
        
        /// <summary>
        /// Event Handler function when any drive is removed
        /// </summary>
        private void OnDriveRemoved(object sender, DriveDetectorEventArgs e)
        {
            // Uses the same root string that OnDriveArrived or the initial scan added.
            m_applicationService.RemoveRemovableMediaFromList(e.m_drive);
            
            UpdateDestinationMediaList();
            // Recomputed after removal and shown through UpdateSourceFolderList, which rebuilds
            // the source grid.
            m_applicationService.MakeExistingUserFolderList();            
            UpdateSourceFolderList();
            // Removing the last drive disables copy and move here.
            UpdateCopyMoveButtonState();
        }
                
        #endregion

        /// <summary>
        /// Called whe destroying view. Also saving User Preference data
        /// </summary>
        public override void DestroyView()
        {            
            // The save runs on its own thread so DestroyView continues to unregister and tear down
            // without waiting for Settings.Save.
            Thread soft_thread = new Thread(new ThreadStart(this.SaveUserPreferences));                        
            soft_thread.Priority = ThreadPriority.Highest;
            soft_thread.Start();      

            // Unregisters by name so a later OnCreateView can register a new service under the
            // same name.
            UnRegisterCopyMoveService();

            base.DestroyView();
        }

        /// <summary>
        /// Caution thread must have its priority set before Start()
        /// </summary>
        private void SaveUserPreferences()
        {            
            //reset settings
            Settings.Default.SourceFolders = new StringCollection();
            // Both collections are rebuilt from scratch so entries no longer in the user
            // preference list are not kept.
            Settings.Default.SourceFolderIsSelected = new StringCollection();

            // A separate ApplicationService instance; the folder lists read below come from
            // m_applicationService.
            ApplicationService applicationService = new ApplicationService();                                   

            //Set Preference of Data Tracking Folders
            foreach (Folders item in m_applicationService.DataFolders)
            {
                // Only the Personal folder and the shared folder have stored flags; a data folder
                // matching neither path is not saved.
                if (item.FolderName == Environment.GetFolderPath(Environment.SpecialFolder.Personal))
                {
                    // Data folders are stored as two booleans matched by path, not as entries in
                    // SourceFolders.
                    Settings.Default.MyDocumentsIsSelected = item.IsSelected;
                }
                else if (item.FolderName == m_applicationService.GetSharedFolderPath())
                {
                    Settings.Default.SharedDocumentsIsSelected = item.IsSelected;
                }
            }

            //tracking folders
            foreach (Folders item in m_applicationService.UserPreferenceFolderList)
            {
                // The two collections are written in step, so index i in each describes the same
                // folder, as LoadUserPreferenceData expects.
                Settings.Default.SourceFolders.Add(item.FolderName);
                // bool.ToString writes "True" or "False", the only forms StringToBool maps back to
                // a value.
                Settings.Default.SourceFolderIsSelected.Add(item.IsSelected.ToString());
            }

            // Persists everything set above in one save.
            Settings.Default.Save();
        }

        /// <summary>
        /// Load user preference data.Called when view is created
        /// </summary>
        private void LoadUserPreferenceData()
        {            
            // Upgrade runs before the reads below, so they see whatever it carries into the
            // current settings.
            Settings.Default.Upgrade();

            // These empty collections are replaced by the values read from settings just below.
            StringCollection srcFolders = new StringCollection();
            StringCollection srcFoldersSelect = new StringCollection();

            //tracking folders
            srcFolders = (StringCollection)(Settings.Default["SourceFolders"]); 
            // Either setting may be null when nothing has been saved yet; the check below then
            // skips loading.
            srcFoldersSelect = (StringCollection)(Settings.Default["SourceFolderIsSelected"]);

            // Loads nothing unless both collections exist; entries are paired by index as
            // SaveUserPreferences wrote them.
            if ((srcFolders != null) && (srcFoldersSelect != null))
            {
                for (int i = 0; i < srcFolders.Count; i++)
                {
                    // Each saved folder is added with its saved tick state; the MyDocuments and
                    // SharedDocuments flags are not read here.
                    m_applicationService.AddFolderToUserPreferenceList(new Folders(srcFolders[i], StringToBool(srcFoldersSelect[i])));
                }
            }
        }

        /// <summary>
        /// String to bool
        /// </summary>
        private static bool StringToBool(string str)
        {
            // Case-sensitive: only "True" gives true, so "true", "False", an empty string or any
            // other text all give false.
            if (str.Equals("True"))
                return true;
            else if (str.Equals("False"))
                return false;
            else
                return false;
        }

        /// <summary>
        /// Destination Media Selection Index Changed
        /// </summary>
        private void DestinationMedia_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //set against which removable media copy is to take place
            m_applicationService.DestinationMediaGrideRowIndex = e.RowIndex;
        }

        /// <summary>
        /// On Mouse Entering Source Folders
        /// </summary>
        private void m_sourceFolders_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On Mouse Entering Destination Media
        /// </summary>
        void m_destinationMedia_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keyboard or programmatic row changes also update the destination, not only mouse clicks.
        /// </summary>
        private void m_destinationMedia_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            //set against which removable media copy is to take place
            m_applicationService.DestinationMediaGrideRowIndex = e.RowIndex;
        }
 
        /// <summary>
        /// Keydown event handler for source tracking folders
        /// </summary>
        private void m_sourceFolders_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            //set default operation for space bar on software
            if (e.KeyCode == Keys.Space)
            {                
                // With full-row selection and MultiSelect off, the first selected cell's row is
                // the current row, so Space toggles it like a click.
                SourceDataGrideSelectionEvent(m_sourceFolders.SelectedCells[0].RowIndex);
            }
        }
    }
}
