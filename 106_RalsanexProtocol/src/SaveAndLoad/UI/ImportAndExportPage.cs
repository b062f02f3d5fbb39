/*
 * Shows a checkable list of files from the internal flash folder or a USB drive, and lets the user
 * copy the checked files to another medium or delete them. The media combo drives everything. Its
 * SelectedIndexChanged handler recomputes m_directoryPath, stores the index in a setting, refills
 * the file list and rebuilds the copy-to combo. A drive detector fed with the hosting form's
 * window messages runs MediaSelectionProcess on USB arrival or removal, which detects media again,
 * restores the saved index and rebuilds both combos and the list. PopUpName, compared with
 * localized popup names, switches between configuration mode with one file type and report mode
 * with report and image types. The handlers rely on m_globalization and m_fileUtility, which
 * OnInitializeView creates.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Selnerix.Windows.Controls;
namespace Ralsanex.Protocol.SaveAndLoad.UI
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.UIActivityIndicator;
    using Ralsanex.Protocol.DetectionTypes;
    using Ralsanex.Protocol.Services.UI.Controls;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Design.Presentation.CF;
    using Ralsanex.Protocol.Design.UI;
    using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
    using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
    using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

    /// <summary>
    /// This class is UI class for ImportAndExport page
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public abstract class ImportAndExportPage : Design.UI.ProtocolPage
    {
        #region Fields
        /// <summary>
        /// Prefix given to the file utility when it builds the default save file name stored in
        /// m_savedFileName.
        /// </summary>
        private const string DEFAULT_FILENAME_PREFIX = "Configuration_";
        /// <summary>
        /// Media type text compared against the file utility's SelectedMediaType when no USB drive
        /// is present.
        /// </summary>
        private const string M_FILE_LIST_STATUS = "Internal Flash";
        /// <summary>
        /// Type tag passed to ExportFiles in report mode when file type index 1 is selected.
        /// </summary>
        private const string IMAGE = "Image";
        /// <summary>
        /// Type tag passed to ExportFiles in configuration mode when file type index 0 is selected.
        /// </summary>
        private const string CONFIGURATION = "Config";
        /// <summary>
        /// Type tag passed to ExportFiles in report mode when file type index 0 is selected.
        /// </summary>
        private const string REPORT = "Report";
        /// <summary>
        /// Folder whose files are listed, set by SetFolderPath. It is either an internal flash
        /// subfolder without a trailing backslash, or a USB drive root such as "E:".
        /// FillFileNameListControl and the copy size lookup both read it.
        /// </summary>
        private string m_directoryPath;
        /// <summary>
        /// Persisted file type index. It is loaded only in the report branch of OnInitializeView
        /// and written by SetSelectedFileType in report mode.
        /// </summary>
        private SuiSetting<int> m_fileType;
        /// <summary>
        /// Persisted default save file name, rewritten from the file utility in OnInitializeView
        /// and again in every MediaSelection pass.
        /// </summary>
        private SuiSetting<string> m_savedFileName;
        /// <summary>
        /// Persisted media setting; while a USB drive is present, FillMediaSelectorAndCopyToMedia
        /// copies its value into the file utility's SeletedMedia.
        /// </summary>
        private SuiSetting<int> m_saveMedia;
        /// <summary>
        /// Helper created in OnInitializeView that holds USB presence, the drive list, the selected
        /// media and the selected file type shared by all handlers.
        /// </summary>
        private Design.Presentation.FileUtility m_fileUtility;
        /// <summary>
        /// Created in RegisterForEvents on the parent form; it only sees window messages that
        /// ImportAndExportPage_WndProcCalled forwards to it.
        /// </summary>
        private DriveDetector m_usbDetector;
        /// <summary>
        /// The parent form if it implements IWProcProvider, otherwise null; kept so
        /// UnregisterForEvents can detach the same handler.
        /// </summary>
        private IWProcProvider m_wProcProvider;
        private IGlobalizationServices m_globalization;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Source media combo: item 0 is internal flash, and each further item is the localized USB
        /// label, a space and a drive such as "E:".
        /// </summary>
        private A200CompUIComboBox m_cbMediaSelector;
        private A200CompUILabel m_lblMediaSelector;
        private A200CompUIButton m_btnCopy;
        private A200CompUILabel m_lblCopyTo;
        /// <summary>
        /// Copy target combo holding every source media item except the one currently selected as
        /// the source.
        /// </summary>
        private A200CompUIComboBox m_cbCopyToMediaSelector;
        private A200CompUIButton m_btnSelUnselAll;
        /// <summary>
        /// Checkable file list; the item text is the file name without extension, and the code
        /// reads the extension from SubItems[0].
        /// </summary>
        private XSortableDetailedListView m_dgvFileList;
        private A200CompUIButton m_btnDelete;
        private ScrollerControl m_scrollerControl;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_dgcFileNames;
        private A200CompUIComboBox m_cbFileType;
        private A200CompUILabel m_lblFileType;
        #endregion

        #region Constructor 
        /// <summary>
        /// This constructor calls InitializeComponents method and initializes member variables.
        /// </summary>
        public ImportAndExportPage()
        {
            // Creates and places every control before any other member touches them.
            this.InitializeComponent();
            // Every mode check compares this value with a localized popup name, so configuration
            // or report behaviour depends on what it holds.
            this.PopUpName = string.Empty;
        }
        #endregion

        #region PopUpName property
        /// <summary>
        /// Gets or sets popup name
        /// </summary>
        protected string PopUpName { get; set; }
        #endregion PopUpName property

        #region Public methods

        /// <summary>
        /// Registers controls for automation.
        /// </summary>
        protected sealed override void RegisterControlsForAutomation()
        {
            // Registers the labels, combos and the Select and Copy buttons with the automation
            // layer, then lets the base page register its own controls.
            this.RegisterControl(this.m_lblCopyTo);
            this.RegisterControl(this.m_lblMediaSelector);
            this.RegisterControl(this.m_cbCopyToMediaSelector);
            this.RegisterControl(this.m_btnSelUnselAll);
            this.RegisterControl(this.m_btnCopy);
            this.RegisterControl(this.m_cbMediaSelector);
            this.RegisterControl(this.m_cbFileType);
            base.RegisterControlsForAutomation();
        }

        /// <summary>
        /// Registers for events.
        /// </summary>
        protected sealed override void RegisterForEvents()
        {
            // The page has to sit on a form already, because both the window message hook and the
            // detector are tied to it.
            Form parent = this.FindForm();
            // Window messages reach the detector only when the form implements IWProcProvider;
            // otherwise no forwarding is hooked.
            this.m_wProcProvider = parent as IWProcProvider;
            if (this.m_wProcProvider != null)
            {
                this.m_wProcProvider.WndProcCalled += this.ImportAndExportPage_WndProcCalled;
            }

            /// register device arrived, removal and query for remove events
            this.m_usbDetector = new Design.Presentation.DriveDetector(parent);
            // All three detector events run MediaSelectionProcess inside an activity indicator,
            // differing only in the message shown.
            this.m_usbDetector.DeviceArrived += this.m_usbDetector_DeviceArrived;
            this.m_usbDetector.DeviceRemoved += this.m_usbDetector_DeviceRemoved;
            this.m_usbDetector.QueryRemove += this.m_usbDetector_QueryRemove;
            // Fills the list from whatever m_directoryPath currently holds.
            this.FillFileNameListControl();
        }

        /// <summary>
        /// IWProc handler
        /// </summary>
        /// <param name="message">Message</param>
        private void ImportAndExportPage_WndProcCalled(ref Message message)
        {
            // The null check covers messages that arrive before RegisterForEvents has created the
            // detector.
            if (this.m_usbDetector != null)
            {
                // The message is passed by reference so the detector can inspect or change it
                // before the form continues processing.
                this.m_usbDetector.WndProc(ref message);
            }
        }

        /// <summary>
        /// Unregister for events.
        /// </summary>
        protected sealed override void UnregisterForEvents()
        {
            // Unregistering device arrived, removal and query for remove events
            if (this.m_usbDetector != null)
            {
                // Detaches the same three handlers that RegisterForEvents attached; the detector
                // object itself stays assigned.
                this.m_usbDetector.DeviceArrived -= this.m_usbDetector_DeviceArrived;
                this.m_usbDetector.DeviceRemoved -= this.m_usbDetector_DeviceRemoved;
                this.m_usbDetector.QueryRemove -= this.m_usbDetector_QueryRemove;
            }

            // Null when the parent form did not implement IWProcProvider, in which case nothing
            // was attached.
            if (this.m_wProcProvider != null)
            {
                this.m_wProcProvider.WndProcCalled -= this.ImportAndExportPage_WndProcCalled;
            }
        }

        /// <summary>
        /// Load text strings from Language file to UI.
        /// </summary>
        protected sealed override void LoadStrings()
        {
            /// load media selector display value into UI
            SuiSetting<int> mediaSaveSettings = (global::Ralsanex.Protocol.Design.Presentation.CF.SuiSetting<int>)(WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportSaveMedia"));
            // Restores the saved source media index; setting it raises SelectedIndexChanged, which
            // recomputes the folder and refills the list.
            this.m_cbMediaSelector.SelectedIndex = mediaSaveSettings.Value;
            // This label text comes from the report generation language set, while the other texts
            // come from the save and load set.
            this.m_cbMediaSelector.LabelText = this.m_globalization.GetString(LanguageReportGeneration.ID, "ReportGeneration.ReportGenerator.ReportSettings.SaveMedia");
            this.m_cbCopyToMediaSelector.LabelText = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.CopyTo");
            this.m_btnSelUnselAll.Text = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.SelectAllButton");
            this.m_btnCopy.Text = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Copy");
            this.m_btnDelete.Text = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.DeleteButton");
            this.m_lblFileType.Text = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.FileType");
        }

        /// <summary>
        /// This is an event handler for USBDetector_QueryRemove event arg
        /// This is the messages to system when the user query to remove device
        /// </summary>        
        /// <param name="sender">Object sender</param>
        /// <param name="e">DriveDetectorEventArgs</param>        
        private void m_usbDetector_QueryRemove(object sender, DriveDetectorEventArgs e)
        {
            // A remove request shows the same "Detached" message as an actual removal.
            string message = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey.Detached");
            // The indicator stays visible until the using block disposes it, which covers the
            // whole media refresh.
            using (DefaultUIActivityIndicator.ScopeIndication(
                message,
                this.FindForm(),
                true))
            {
                // Detects media again and rebuilds the combos and the list while the drive is
                // still reported as present.
                this.MediaSelectionProcess();
            }
        }

        /// <summary>
        /// Event handler for Usb device removed event.
        /// This message send to system when device removed.
        /// </summary>        
        /// <param name="sender">Object sender</param>
        /// <param name="e">DriveDetectorEventArgs</param>
        private void m_usbDetector_DeviceRemoved(object sender, DriveDetectorEventArgs e)
        {
            // Uses the same detached message as the query-remove handler.
            string message = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey.Detached");
            using (DefaultUIActivityIndicator.ScopeIndication(
                message,
                this.FindForm(),
                true))
            {
                // Detects media again so the removed drive disappears from both combos and the
                // list is refilled.
                this.MediaSelectionProcess();
            }
        }

        /// <summary>
        /// Event handler for Usb device arrived.
        /// This message send to system when device arrived.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">DriveDetectorEventArgs</param>
        private void m_usbDetector_DeviceArrived(object sender, DriveDetectorEventArgs e)
        {
            // Uses the attached message; the refresh that follows adds the new drive to the media
            // combos.
            string message = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey.Attached");
            using (DefaultUIActivityIndicator.ScopeIndication(
                message,
                this.FindForm(),
                true))
            {
                // Detects media again so the new drive appears in both combos.
                this.MediaSelectionProcess();
            }
        }

        /// <summary>
        /// The method to handle the SelectedIndexChanged event of the media selection combo box
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">System event args</param>
        private void m_cbMediaSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The folder must be recomputed first so that FillFileNameListControl, called later,
            // lists the newly selected medium.
            this.SetFolderPath();

            // storing the selected media type
            this.m_fileUtility.SelectedMediaType = this.m_cbMediaSelector.SelectedItem.ToString();

            // Runs before the copy-to list is rebuilt, so it compares the new source index with
            // the old copy-to index.
            UpdateButtonState();

            ((Ralsanex.Protocol.Design.Presentation.CF.SuiSetting<int>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportSaveMedia")).Value =
                this.m_cbMediaSelector.SelectedIndex == 0 ? this.m_cbMediaSelector.SelectedIndex : this.m_cbMediaSelector.SelectedIndex;
            // The new index has just been stored in the ReportGenerator_ReportSaveMedia setting,
            // which MediaSelectionProcess and FillMediaSelectorAndCopyToMedia restore later.
            this.FillFileNameListControl();

            //calling the method to add all the medias available to the copy to media when the value in media changes
            this.m_cbCopyToMediaSelector.Items.Clear();
            // Example: with items [Internal Flash, USB E:, USB F:] and index 1 selected, the
            // copy-to combo receives [Internal Flash, USB F:].
            for (int iCounter = 0; iCounter < this.m_cbMediaSelector.Items.Count; iCounter++)
            {
                if (iCounter != this.m_cbMediaSelector.SelectedIndex)
                {
                    this.m_cbCopyToMediaSelector.Items.Add(this.m_cbMediaSelector.Items[iCounter]);
                }
            }

            // Select the first copy-to media
            if (this.m_cbCopyToMediaSelector.Items.Count > 0)
            {
                // Selecting index 0 sets a default target; this programmatic change does not raise
                // SelectionChangeCommitted.
                this.m_cbCopyToMediaSelector.SelectedIndex = 0;
            }

            // Stores the source media text again once the copy-to list has been rebuilt.
            this.m_fileUtility.SelectedMediaType = this.m_cbMediaSelector.SelectedItem.ToString();
        }

        /// <summary>
        /// This method handles the SelectionChangeCommitted event of the copy to media combo box
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">System event args</param>
        private void m_cbCopyToMediaSelector_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted fires only on a user choice, so changes made in code do not
            // pass through here.
            UpdateButtonState();
        }

        /// <summary>
        /// This method handles the message of Select.UnSel All button clicked and calls the methods to select or 
        /// unselect accordingly
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">System event args</param>
        private void m_btnSelUnselAll_Click(object sender, EventArgs e)
        {
            // Works as a toggle: if any item is checked, every item is unchecked; if none is
            // checked, every item is checked. Example: three items with one checked end up all
            // unchecked.
            if (this.GetIfRowsSelected())
            {
                this.m_btnUnSelAll_Click();
            }
            else
            {
                this.m_btnSelAll_Click();
            }
            // Repaints the list so the new check marks show at once.
            this.m_dgvFileList.Refresh();
        }

        /// <summary>
        /// The method to Select all files
        /// </summary>
        private void m_btnSelAll_Click()
        {
            // Sets Checked on each item in list order.
            for (int i = 0; i < this.m_dgvFileList.Items.Count; i++)
            {
                this.m_dgvFileList.Items[i].Checked = true;
            }
        }

        /// <summary>
        /// The method to Unselect all files
        /// </summary>
        private void m_btnUnSelAll_Click()
        {
            // Clears Checked on each item in list order.
            for (int i = 0; i < this.m_dgvFileList.Items.Count; i++)
            {
                this.m_dgvFileList.Items[i].Checked = false;
            }
        }

        /// <summary>
        /// The method to handle the file type change selection 
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">System event args</param>
        private void m_cbFileType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Changing the file type changes the internal flash subfolder, so the path is rebuilt
            // before the list is refilled; the fill also stores the new type through
            // SetSelectedFileType.
            this.SetFolderPath();
            this.FillFileNameListControl();
        }

        /// <summary>
        /// This method handles the message of copy button clicked and calls the method for copying the selected files
        /// to the target media
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">System event args</param>
        private void m_btnCopy_Click(object sender, EventArgs e)
        {
            // Running total in bytes of every checked file, compared later with the drive's free
            // space.
            long fileSize = 0;
            List<string> selectedFileNames = new List<string>();
            try
            {
                // The critical operation starts before the checks, and the outer finally stops it
                // even on the early returns below.
                this.WorkContext.Services.GetService<Protocol.Design.UI.ICriticalOperationManager>().StartCriticalOperation();
                // Copying needs a USB drive on one side, so without one the user gets a warning
                // and nothing is copied.
                if (!this.m_fileUtility.IsUsbPresent)
                {
                    string msg = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Export.UsbKey.ErrMsg");
                    string selectionTitle = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Export.UsbKey.ErrTitle");
                    string title = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "ImportAndExport.Selection.ErrMsg.Title");
                    MessageBox.ShowWithKeypadNavigation(msg, selectionTitle, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // With no checked item, the user is warned and nothing is copied.
                if (this.GetCheckedRowCount() <= 0)
                {
                    string msg = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Selection.ErrMsg");
                    string selectionTitle = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Selection.Export.Title");
                    string title = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "ImportAndExport.Selection.ErrMsg.Title");
                    MessageBox.ShowWithKeypadNavigation(msg, selectionTitle, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // For each checked item, rebuilds "name.ext" from the two columns (for example
                // "Config_1" and "cfg" give "Config_1.cfg") and adds its size to the total.
                for (int i = 0; i < this.m_dgvFileList.Items.Count; i++)
                {
                    if (this.m_dgvFileList.Items[i].Checked)
                    {
                        selectedFileNames.Add(this.m_dgvFileList.Items[i].Text + "." + this.m_dgvFileList.Items[i].SubItems[0].Text);
                        // Sizes are looked up in the selected source folder, using each file's
                        // own extension.
                        fileSize = fileSize + Ralsanex.Protocol.Design.Presentation.FileUtility.GetFileSize(this.m_directoryPath + @"\" + this.m_dgvFileList.Items[i].Text + "." + this.m_dgvFileList.Items[i].SubItems[0].Text);
                    }
                }

                // copyToPath receives the source folder given to ExportFiles, copyToPathUsb the
                // target folder, and copyFromPath the drive whose free space is checked.
                string copyFromPath = string.Empty;
                string copyToPath = string.Empty;
                string copyToPathUsb = string.Empty;
                // Index 0 means internal flash, so the folder comes from the mode and file type,
                // with a trailing backslash.
                if (this.m_cbMediaSelector.SelectedIndex == 0)
                {
                    copyToPath = this.GetInternalFlashDirectory();
                }
                else
                {
                    object selectedItem = this.m_cbMediaSelector.SelectedItem;
                    if (selectedItem != null)
                    {                       
                        // Removes the localized USB label and its space from the item text and
                        // appends a backslash, so "<label> E:" becomes "E:\".
                        copyToPath = selectedItem.ToString().Replace((this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey") + " "), string.Empty);
                        copyToPath = copyToPath + @"\";
                    }                    
                }

                // The target paths are set only when the two combos show different media;
                // otherwise copyFromPath and copyToPathUsb stay empty.
                if (this.m_cbCopyToMediaSelector.SelectedItem.ToString() != this.m_cbMediaSelector.SelectedItem.ToString())
                {
                    // With a USB source, the checked drive is the one holding the Personal folder,
                    // and the target is the internal flash folder.
                    if (this.m_cbMediaSelector.SelectedIndex != 0)
                    {
                        copyFromPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        // Keeps the text before the first colon; for example
                        // "C:\Users\x\Documents" gives "C".
                        copyFromPath = copyFromPath.Substring(0, copyFromPath.IndexOf(':'));
                        copyToPathUsb = this.GetInternalFlashDirectory();
                    }
                    else
                    {
                        // With an internal flash source, both the checked drive and the target
                        // come from the copy-to item; only the target gets a trailing backslash,
                        // as in "E:" and "E:\".
                        object selectedCopyItem = this.m_cbCopyToMediaSelector.SelectedItem;
                        if (selectedCopyItem != null)
                        {
                            copyFromPath = selectedCopyItem.ToString().Replace((this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey") + " "), string.Empty);
                            copyToPathUsb = selectedCopyItem.ToString().Replace((this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey") + " "), string.Empty);
                            copyToPathUsb = copyToPathUsb + @"\";
                        }                       
                    }
                }

                // The copy is refused when free space is less than or equal to the total size, but
                // only while a USB drive is still present.
                if ((this.m_fileUtility.GetDriveFreeSpace(copyFromPath) <= fileSize) && this.m_fileUtility.IsUsbPresent)
                {
                    string message_err = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Copy.Memory.ErrMsg");
                    string title_err = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Copy.Memory.ErrTitle");
                    MessageBox.ShowWithKeypadNavigation(message_err, title_err, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                try
                {
                    string type = string.Empty;
                    // Configuration mode maps file type 0 to CONFIGURATION; report mode maps 0 to
                    // REPORT and 1 to IMAGE. Any other index leaves the type empty.
                    if (this.PopUpName == this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.SaveAndLoadPopUpName"))
                    {
                        if (this.m_cbFileType.SelectedIndex == 0)
                        {
                            type = CONFIGURATION;
                        }
                    }
                    else
                    {
                        switch (this.m_cbFileType.SelectedIndex)
                        {
                            case 0:
                                type = REPORT;
                                break;
                            case 1:
                                type = IMAGE;
                                break;
                        }
                    }

                    // Passes the names, the source folder, the target folder, the type and the
                    // owning form to the file utility, which performs the copy.
                    this.m_fileUtility.ExportFiles(selectedFileNames, copyToPath, copyToPathUsb, type, this.FindForm());
                }
                catch (NullReferenceException)
                {
                    // A NullReferenceException from the export is reported as a USB problem, and
                    // the media combos are rebuilt to match the drives that remain.
                    string message_err = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Export.UsbKey.ErrMsg");
                    string title_err = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Export.UsbKey.ErrTitle");
                    string title = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "ImportAndExport.Selection.ErrMsg.Title");
                    MessageBox.ShowWithKeypadNavigation(message_err, title_err, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.FillMediaSelectorAndCopyToMedia();
                }
                catch (Exception ex)
                {
                    // Other exceptions are sorted by their message text: a "device is no longer
                    // available" message gets the USB warning, and anything else gets the memory
                    // warning.
                    if (ex.Message.Contains("device is no longer available"))
                    {
                        string message_err = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Export.UsbKey.ErrMsg");
                        string title_err = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Export.UsbKey.ErrTitle");
                        string title = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "ImportAndExport.Selection.ErrMsg.Title");
                        MessageBox.ShowWithKeypadNavigation(message_err, title_err, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        string message_err = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Copy.Memory.ErrMsg");
                        string title_err = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Copy.Memory.ErrTitle");
                        MessageBox.ShowWithKeypadNavigation(message_err, title_err, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            finally
            {
                // Ends the critical operation on every path, including the early returns and both
                // catch blocks.
                this.WorkContext.Services.GetService<Protocol.Design.UI.ICriticalOperationManager>().StopCriticalOperation();
            }
        }

        /// <summary>
        /// This method handles the message of delete button clicked and displays confirmation message for deleting the 
        /// existing files when the user selects yes deletes the selected files.
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">System event args</param>
        private void m_btnDelete_Click(object sender, EventArgs e)
        {
            string text, title;
            string dir = string.Empty;            
            // The empty-selection check comes before the critical operation starts, so this path
            // needs no matching stop.
            if (this.GetCheckedRowCount() <= 0)
            {
                text = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Selection.ErrMsg");
                title = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Selection.Delete.Title");
                string selectionTitle = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "ImportAndExport.Selection.ErrMsg.Title");
                MessageBox.ShowWithKeypadNavigation(text, title, selectionTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // Started inside the try so that the finally below always ends it.
                this.WorkContext.Services.GetService<Protocol.Design.UI.ICriticalOperationManager>().StartCriticalOperation();
                text = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Delete.Message");
                title = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Delete.Title");
                // Files are deleted only after the user answers Yes; on No the method falls
                // through to the button update.
                DialogResult dlgResult = MessageBox.ShowWithKeypadNavigation(text, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgResult == DialogResult.Yes)
                {
                    // Builds the folder the same way as in the copy handler: internal flash with a
                    // trailing backslash, or the USB item text stripped of its label plus a
                    // backslash.
                    if (this.m_cbMediaSelector.SelectedIndex == 0)
                    {
                        dir = this.GetInternalFlashDirectory();
                    }
                    else
                    {
                        object selectedItem = this.m_cbMediaSelector.SelectedItem;
                        if (selectedItem != null)
                        {
                            dir = selectedItem.ToString().Replace(string.Format("{0} ", this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey")), string.Empty);
                            dir = string.Format("{0}{1}", dir, @"\");
                        }                        
                    }

                    // Read-only files get a warning each and stay in the list; every other checked
                    // file is deleted from disk and its item removed from the list.
                    foreach (XListViewItem item in this.m_dgvFileList.CheckedItems)
                    {
                        // Example: folder "E:\", text "Config_1" and extension "cfg" give
                        // "E:\Config_1.cfg".
                        string fileName = string.Format("{0}{1}.{2}", dir, item.Text, item.SubItems[0].Text);
                        bool IsReadOnlyFlag = IsFileReadOnly(fileName);
                        if (IsReadOnlyFlag)
                        {
                            title = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Delete.ErrTitle");
                            text = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Delete.ErrMessage");
                            MessageBox.ShowWithKeypadNavigation(text, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);                            
                        }
                        else
                        {
                            // An IOException here jumps to the catch below, so any checked files
                            // after the failing one are left untouched.
                            System.IO.File.Delete(fileName);
                            // Removing the item keeps the list in step with the files still on
                            // disk.
                            this.m_dgvFileList.Items.Remove(item);
                        }
                    }

                    // Marks the list for repainting once all removals are done.
                    this.m_dgvFileList.Invalidate();                    
                }
            }
            catch (System.IO.IOException ex)
            {
                // The text of the IOException itself is shown as the message, next to localized
                // titles.
                text = ex.Message;
                title = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Selection.Delete.Title");
                string selectionTitle = this.m_globalization.GetString(LanguageSaveAndLoad.ID, "ImportAndExport.Selection.ErrMsg.Title");
                MessageBox.ShowWithKeypadNavigation(text, title, selectionTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.WorkContext.Services.GetService<Protocol.Design.UI.ICriticalOperationManager>().StopCriticalOperation();
            }

            // Runs after every outcome, including a No answer or an IOException, so the buttons
            // match the remaining items.
            this.UpdateButtonState();
        }

        /// <summary>
        /// This method returns the file information about the file to find if it is readonly or hidden.
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <returns>true if read only and false for not read only files.</returns>
        private static bool IsFileReadOnly(string fileName)
        {
            // FileInfo.IsReadOnly also returns true for a file that does not exist, so a missing
            // file gets the read-only warning instead of a delete.
            System.IO.FileInfo fileInformation = new System.IO.FileInfo(fileName);
            return fileInformation.IsReadOnly;
        }

        /// <summary>
        /// This is the method to handle the event of the checkbox change value
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">System event args</param>
        private void ImportAndExportPage_CheckedChanged(object sender, EventArgs e)
        {
            // If any item is checked, Delete is enabled; Copy and the copy-to combo are enabled as
            // well when a USB drive is present. If none is checked, all three are disabled.
            if (this.m_dgvFileList.CheckedItems.Count > 0)
            {
                if (!this.m_fileUtility.IsUsbPresent)
                {
                    this.m_btnDelete.Enabled = true;
                }
                else
                {
                    this.m_btnCopy.Enabled = true;
                    this.m_btnDelete.Enabled = true;
                    this.m_cbCopyToMediaSelector.Enabled = true;
                }
            }
            else
            {
                this.m_btnCopy.Enabled = false;
                this.m_btnDelete.Enabled = false;
                this.m_cbCopyToMediaSelector.Enabled = false;
            }

            // Keeps the file utility's media type in step with the source combo after each check
            // change.
            this.m_fileUtility.SelectedMediaType = this.m_cbMediaSelector.SelectedItem.ToString();
        }

        /// <summary>
        /// The method to get the config file repository
        /// </summary>
        /// <returns>The directory path of the config repository</returns>
        private string GetInternalFlashDirectory()
        {
            // Stays empty for a report file type index other than 0 or 1, in which case the method
            // returns a lone backslash.
            string directoryPath = string.Empty;

            // The product name from the application manifest becomes the folder under the Personal
            // folder.
            string productName = this.WorkContext.Services.GetService<Protocol.Design.Presentation.ICommonServicesProvider>().ApplicationInfo.ProductManifest.Name;
            if (this.PopUpName == this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.SaveAndLoadPopUpName"))
            {
                // Configuration mode lists files from "<Personal>\<product>\Configuration".
                directoryPath = string.Format(
                    @"{0}\{1}\Configuration",
                    Environment.GetFolderPath(Environment.SpecialFolder.Personal), productName);
            }
            else
            {
                // Report mode chooses "Reports" for index 0 or "Reports\Images" for index 1.
                switch (this.m_cbFileType.SelectedIndex)
                {
                    case 0:
                        directoryPath = string.Format(
                        @"{0}\{1}\Reports",
                        Environment.GetFolderPath(Environment.SpecialFolder.Personal), productName);
                        break;
                    case 1:
                        directoryPath = string.Format(
                           @"{0}\{1}\Reports\Images",
                           Environment.GetFolderPath(Environment.SpecialFolder.Personal), productName);
                        break;
                }
            }

            // The trailing backslash lets callers append "name.ext" directly.
            return directoryPath + @"\";
        }

        /// <summary>
        /// This method returns the checked row count to check whether files are selected or not.
        /// </summary>
        /// <returns>The rows count</returns>
        private int GetCheckedRowCount()
        {
            // Counts every checked item; the copy and delete handlers treat a count of 0 or less
            // as no selection.
            int checkedRowCount = 0;
            for (int i = 0; i < this.m_dgvFileList.Items.Count; i++)
            {
                if (this.m_dgvFileList.Items[i].Checked)
                {
                    checkedRowCount++;
                }
            }

            return checkedRowCount;
        }

        /// <summary>
        /// Sets the selected File Type
        /// </summary>
        private void SetSelectedFileType()
        {
            // This check compares against the report popup name, while most other mode checks
            // compare against the save and load popup name.
            if (this.PopUpName == this.m_globalization.GetString(LanguageReportGeneration.ID, "ReportGeneration.ReportPopUpName"))
            {
                // Stores the file type index in the persisted setting; m_fileType is assigned only
                // in the report branch of OnInitializeView.
                this.m_fileType.Value = this.m_cbFileType.SelectedIndex;

                switch (this.m_cbFileType.SelectedIndex)
                {
                    case 0:
                        this.m_fileUtility.ImportExportFileTypeSelected = Design.Presentation.FileUtility.ImportExportFileType.Report;
                        break;
                    case 1:
                        this.m_fileUtility.ImportExportFileTypeSelected = Design.Presentation.FileUtility.ImportExportFileType.Image;
                        break;
                }
            }
            else
            {
                // Any other PopUpName selects the Config type, whatever the file type combo shows.
                this.m_fileUtility.ImportExportFileTypeSelected = Design.Presentation.FileUtility.ImportExportFileType.Config;
            }
        }

        /// <summary>
        /// The method to check if any rows selected 
        /// </summary>
        /// <returns>Returns boolean which checks if any rows selected</returns>
        private bool GetIfRowsSelected()
        {
            // Stops at the first checked item, so the toggle needs no full count.
            for (int iCounter = 0; iCounter <= this.m_dgvFileList.Items.Count - 1; iCounter++)
            {
                if (this.m_dgvFileList.Items[iCounter].Checked)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets the Folder Path
        /// </summary>
        private void SetFolderPath()
        {
            // Index 0 builds the internal flash folder without a trailing backslash, unlike
            // GetInternalFlashDirectory.
            if (this.m_cbMediaSelector.SelectedIndex == 0)
            {
                string productName =
                    this.WorkContext.Services.GetService<Protocol.Design.Presentation.ICommonServicesProvider>().ApplicationInfo.ProductManifest.Name;
                if (this.PopUpName == this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.SaveAndLoadPopUpName"))
                {
                    this.m_directoryPath = string.Format(@"{0}\{1}\Configuration", Environment.GetFolderPath(Environment.SpecialFolder.Personal), productName);
                }
                else
                {
                    switch (this.m_cbFileType.SelectedIndex)
                    {
                        case 0:
                            this.m_directoryPath = string.Format(@"{0}\{1}\Reports", Environment.GetFolderPath(Environment.SpecialFolder.Personal), productName);
                            break;

                        case 1:
                            this.m_directoryPath = string.Format(
                           @"{0}\{1}\Reports\Images",
                           Environment.GetFolderPath(Environment.SpecialFolder.Personal), productName);
                            break;
                    }
                }
            }
            else
            {
                object selectedItem = this.m_cbMediaSelector.SelectedItem;
                if (selectedItem != null)
                {
                    // A USB source becomes the bare drive, for example "<label> E:" becomes "E:";
                    // the copy size lookup adds the separating backslash itself.
                    this.m_directoryPath = selectedItem.ToString().Replace(this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey") + " ", string.Empty);
                }
            }
        }

        /// <summary>
        /// This method is used to detect the storage media and fill the file list control
        /// if drive arrival,removal and query for remove events are triggered.
        /// </summary>
        private void MediaSelectionProcess()
        {
            // Refreshes the file utility's view of the attached drives before the combos are
            // rebuilt.
            this.m_fileUtility.MediaDetection();
            int saveMediaValue = ((Ralsanex.Protocol.Design.Presentation.CF.SuiSetting<int>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportSaveMedia")).Value;
            // Setting the index raises SelectedIndexChanged, which refills the folder path, the
            // list and the copy-to combo.
            if (this.m_cbMediaSelector.SelectedIndex != saveMediaValue)
            {
                this.m_cbMediaSelector.SelectedIndex = saveMediaValue;
            }

            // Rebuilds both combos and the list on the UI thread.
            this.MediaSelection();
            // With a USB drive present, only the copy-to combo is re-enabled, and only if items
            // are checked; without one, both copy controls are disabled.
            if (this.m_fileUtility.IsUsbPresent)
            {
                if (this.m_dgvFileList.CheckedItems.Count > 0)
                {
                    this.m_cbCopyToMediaSelector.Enabled = true;
                }
            }
            else
            {
                this.m_cbCopyToMediaSelector.Enabled = false;
                this.m_btnCopy.Enabled = false;
            }
        }

        /// <summary>
        /// Shows start of screen with  copy to media selection
        /// </summary>
        private void MediaSelection()
        {
            // When called from a thread other than the control's, the method runs itself again on
            // the UI thread through Invoke and returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.MediaSelection));
                return;
            }

            try
            {
                // Sets the file utility's directory first, then the default name, the combos, the
                // list and the buttons, in that order.
                this.m_fileUtility.SetDirectory();
                // Recomputes the default configuration file name now that the media may have
                // changed.
                this.m_savedFileName.Value = this.m_fileUtility.GetFileToSaveDefaultName(DEFAULT_FILENAME_PREFIX, ".cfg");
                this.FillMediaSelectorAndCopyToMedia();
                this.FillFileNameListControl();
                // Records the source index that the rebuild left selected.
                this.m_fileUtility.SeletedMedia = this.m_cbMediaSelector.SelectedIndex;
                this.UpdateButtonState();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This method initialize the listview columns
        /// </summary>
        private void InitializeListViewColumns()
        {
            // Two columns: file name, 455 pixels wide, and format, 100 pixels wide, both with
            // localized headers.
            XColumnHeader fileName = new XColumnHeader(this.m_globalization.GetString(LanguageReportGeneration.ID, "ReportGeneration.ReportFile"));            
            fileName.Width = 455;
            XColumnHeader fileNameExtension = new XColumnHeader(this.m_globalization.GetString(LanguageReportGeneration.ID, "ReportGeneration.ReportFormat"));
            fileNameExtension.Width = 100;
            this.m_dgvFileList.Columns.Add(fileName);
            this.m_dgvFileList.Columns.Add(fileNameExtension);
            // Turns on item selection, overriding the designer's false.
            this.m_dgvFileList.Selectable = true;
            this.m_dgvFileList.ItemHeight = 32;
            this.m_dgvFileList.ScrollerControl = this.m_scrollerControl;
            this.m_dgvFileList.Columns[0].Font = new System.Drawing.Font("Tahoma", 9.25f);
            this.m_dgvFileList.Columns[1].Font = new System.Drawing.Font("Tahoma", 9.25f);
        }

        /// <summary>
        /// Called on initialization of view
        /// </summary>
        protected sealed override void OnInitializeView()
        {
            // The base view is initialized first; the globalization service must then be fetched
            // before any localized string below is read.
            base.OnInitializeView();
            this.m_globalization = this.WorkContext.Services.GetService<Protocol.Design.Presentation.IGlobalizationServices>();
            // Configuration mode offers a single file type; report mode offers report and image
            // types, with the index restored from the "ReportGenerator_FileType" setting.
            if (this.PopUpName == this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.SaveAndLoadPopUpName"))
            {
                this.m_cbFileType.Items.Clear();
                this.m_cbFileType.Items.Add(this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.FileType.Config"));
                this.m_cbFileType.SelectedIndex = 0;
            }
            else
            {
                this.m_cbFileType.Items.Clear();
                this.m_cbFileType.Items.Add(this.m_globalization.GetString(LanguageReportGeneration.ID, "ReportGeneration.FileType.Report"));
                this.m_cbFileType.Items.Add(this.m_globalization.GetString(LanguageReportGeneration.ID, "ReportGeneration.FileType.Image"));
                this.m_fileType = (global::Ralsanex.Protocol.Design.Presentation.CF.SuiSetting<int>)(WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_FileType"));
                this.m_cbFileType.SelectedIndex = this.m_fileType.Value;
            }

            // The columns must exist before any fill adds items.
            this.InitializeListViewColumns();
            // The file utility must exist before MediaSelectionProcess, which detects media
            // through it.
            this.m_fileUtility = new Design.Presentation.FileUtility(
                this.WorkContext.Services.GetService<Protocol.Design.Presentation.ICommonServicesProvider>());
            // Persisted settings are looked up by name from the setting manager and cast to their
            // typed form.
            this.m_saveMedia = (global::Ralsanex.Protocol.Design.Presentation.CF.SuiSetting<int>)(WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("SaveAndLoad_MediaSelector"));
            this.m_savedFileName = (global::Ralsanex.Protocol.Design.Presentation.CF.SuiSetting<string>)(WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("SaveAndLoad_FileName"));
            this.m_savedFileName.Value = this.m_fileUtility.GetFileToSaveDefaultName(DEFAULT_FILENAME_PREFIX, "cfg");
            // Detects media and fills the combos and the list for the first time.
            this.MediaSelectionProcess();
            // Applies the saved source index again after the media rebuild.
            int saveMediaValue = ((Ralsanex.Protocol.Design.Presentation.CF.SuiSetting<int>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportSaveMedia")).Value;
            if (this.m_cbMediaSelector.SelectedIndex != saveMediaValue)
            {
                this.m_cbMediaSelector.SelectedIndex = saveMediaValue;
            }
        }

        /// <summary>
        /// Called when the page model is being connected to the presenter.
        /// </summary>
        /// <param name="modelProvider">Link to the presenter.</param>
        protected sealed override void OnApplicationConnectModels(IPageModelProvider modelProvider)
        {
        }

        /// <summary>
        /// This method fills the list of Media and Copy-To-Media controls in the UI
        /// </summary>
        private void FillMediaSelectorAndCopyToMedia()
        {
            // Rebuilds the source combo from scratch, with internal flash always at index 0.
            this.m_cbMediaSelector.Items.Clear();
            this.m_cbMediaSelector.Items.Add(this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.InternalFlash"));

            // USB drives are listed, and the saved index restored, only while a USB drive is
            // present.
            if (this.m_fileUtility.IsUsbPresent)
            {
                // Passes the persisted save media value to the file utility.
                this.m_fileUtility.SeletedMedia = this.m_saveMedia.Value;
                string[] usbDriveList = this.m_fileUtility.ReturnDriveList();
                for (int count = 0; count < usbDriveList.Length; count++)
                {
                    // Each drive is shown as the USB label, a space and the drive with its
                    // backslashes removed; for example "E:\" becomes "<label> E:".
                    this.m_cbMediaSelector.Items.Add(this.m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey") + " " + usbDriveList[count].Replace(@"\", string.Empty));
                }

                // Restores the saved index, which raises SelectedIndexChanged when it differs.
                int mediaSaveSettings = ((Ralsanex.Protocol.Design.Presentation.CF.SuiSetting<int>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportSaveMedia")).Value;
                if (this.m_cbMediaSelector.SelectedIndex != mediaSaveSettings)
                {
                    this.m_cbMediaSelector.SelectedIndex = mediaSaveSettings;
                }

                // Falls back to internal flash when nothing ended up selected.
                if (this.m_cbMediaSelector.SelectedIndex == -1)
                {
                    this.m_cbMediaSelector.SelectedIndex = 0;
                }
                // Copy-to receives every source item except the selected one, as in the
                // SelectedIndexChanged handler.
                this.m_cbCopyToMediaSelector.Items.Clear();
                for (int iCounter = 0; iCounter < this.m_cbMediaSelector.Items.Count; iCounter++)
                {
                    if (iCounter != this.m_cbMediaSelector.SelectedIndex)
                    {
                        this.m_cbCopyToMediaSelector.Items.Add(this.m_cbMediaSelector.Items[iCounter]);
                    }
                }

                // Select the first copy-to media
                if (this.m_cbCopyToMediaSelector.Items.Count > 0)
                {
                    // Defaults the target to the first remaining item.
                    this.m_cbCopyToMediaSelector.SelectedIndex = 0;
                }
            }
            else
            {
                // Without a USB drive, the source falls back to index 0.
                if (this.m_cbMediaSelector.SelectedIndex != 0)
                {
                    this.m_cbMediaSelector.SelectedIndex = this.m_fileUtility.SelectedMediaType == M_FILE_LIST_STATUS ? 0 : 0;
                }

                // Records internal flash as the selected media.
                this.m_fileUtility.SeletedMedia = 0;
            }

            // Sets the copy-to selection to index 1 when the source is internal flash, and to
            // index 0 otherwise.
            this.m_cbCopyToMediaSelector.SelectedIndex = this.m_cbMediaSelector.SelectedIndex == 0 ? 1 : 0;
            // Refills the list for the source that is now selected.
            this.FillFileNameListControl();
        }

        /// <summary>
        /// This method fills the list of items in the file list control
        /// </summary>
        private void FillFileNameListControl()
        {
            // Sets the file utility's file type and the persisted type before the file names are
            // read.
            this.SetSelectedFileType();

            // Reads the names in m_directoryPath as the file utility returns them.
            List<string> fileNames = this.m_fileUtility.GetFileNames(this.m_directoryPath);
            // Checkboxes are switched off, the items cleared, then checkboxes switched back on,
            // with a refresh after each switch.
            this.m_dgvFileList.CheckBoxes = false;
            this.m_dgvFileList.Refresh();
            this.m_dgvFileList.Items.Clear();
            this.m_dgvFileList.CheckBoxes = true;
            this.m_dgvFileList.Refresh();
            // A null result leaves the list empty.
            if (fileNames != null)
            {
                for (int iCounter = 0; iCounter < fileNames.Count; iCounter++)
                {
                    // Splits at the last dot: "Config_1.backup.cfg" becomes name "Config_1.backup"
                    // and extension "cfg".
                    XListViewItem lvItem = new XListViewItem(fileNames[iCounter].Remove(fileNames[iCounter].LastIndexOf('.')));
                    lvItem.SubItems.Add(new XListViewSubItem(fileNames[iCounter].Substring(fileNames[iCounter].LastIndexOf('.') + 1)));
                    this.m_dgvFileList.Items.Add(lvItem);
                    // Hooks each new item to the check handler so the buttons follow every check
                    // change.
                    this.m_dgvFileList.Items[iCounter].CheckedChanged += this.ImportAndExportPage_CheckedChanged;
                }
            }

            this.m_dgvFileList.Refresh();
            // Updates the buttons for the new item and checked counts.
            this.UpdateButtonState();
        }

        /// <summary>
        /// The method to enable/disable buttons based on the state of the controls
        /// </summary>
        private void UpdateButtonState()
        {
            // Copy is allowed only when the two combos have different selected indexes; the
            // indexes refer to different item lists.
            bool isCopyEnabled = true;

            if (this.m_cbMediaSelector.SelectedIndex == this.m_cbCopyToMediaSelector.SelectedIndex)
            {
                isCopyEnabled = false;
            }

            // With no items, the select toggle, Copy and Delete are all disabled.
            if (this.m_dgvFileList.Items.Count == 0)
            {
                this.m_btnSelUnselAll.Enabled = false;
                this.m_btnCopy.Enabled = false;
                this.m_btnDelete.Enabled = false;
            }
            else if (this.m_dgvFileList.CheckedItems.Count <= 0)
            {
                this.m_btnSelUnselAll.Enabled = true;
                this.m_btnCopy.Enabled = false;
                this.m_btnDelete.Enabled = false;
                this.m_cbCopyToMediaSelector.Enabled = false;
            }
            else
            {
                this.m_btnSelUnselAll.Enabled = true;
                this.m_btnCopy.Enabled = isCopyEnabled;
                this.m_btnDelete.Enabled = true;
            }

            // This final block overrides the buttons set above: with items checked, Delete is
            // enabled, and Copy and copy-to too when USB is present. Example: one item checked
            // with USB present enables Copy even if isCopyEnabled is false.
            if (this.m_dgvFileList.CheckedItems.Count > 0)
            {
                if (!this.m_fileUtility.IsUsbPresent)
                {
                    this.m_btnDelete.Enabled = true;
                    return;
                }

                this.m_btnCopy.Enabled = true;
                this.m_btnDelete.Enabled = true;
                this.m_cbCopyToMediaSelector.Enabled = true;
                return;
            }

            // Reached only when no item is checked, so all copy and delete controls end up
            // disabled.
            this.m_btnCopy.Enabled = false;
            this.m_btnDelete.Enabled = false;
            this.m_cbCopyToMediaSelector.Enabled = false;
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only on an explicit dispose and only when it has
            // been created.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base class disposes the page's controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnSelUnselAll = new A200CompUIButton();
            this.m_cbCopyToMediaSelector = new A200CompUIComboBox();
            this.m_lblCopyTo = new A200CompUILabel();
            this.m_btnCopy = new A200CompUIButton();
            this.m_cbMediaSelector = new A200CompUIComboBox();
            this.m_lblMediaSelector = new A200CompUILabel();
            this.m_dgvFileList = new XSortableDetailedListView();
            this.m_scrollerControl = new ScrollerControl();
            this.m_btnDelete = new A200CompUIButton();
            this.m_dgcFileNames = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_cbFileType = new A200CompUIComboBox();
            this.m_lblFileType = new A200CompUILabel();
            this.SuspendLayout();
            // 
            // m_btnSelUnselAll
            // 
            this.m_btnSelUnselAll.AvsRegistrationName = null;
            this.m_btnSelUnselAll.ControlIDString = "SelUnselAll";
            this.m_btnSelUnselAll.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnSelUnselAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnSelUnselAll.Label = null;
            this.m_btnSelUnselAll.Location = new System.Drawing.Point(496, 8);
            this.m_btnSelUnselAll.Name = "m_btnSelUnselAll";
            this.m_btnSelUnselAll.Size = new System.Drawing.Size(107, 32);
            this.m_btnSelUnselAll.TabIndex = 48;
            this.m_btnSelUnselAll.Text = "Sel./UnSel. All";
            this.m_btnSelUnselAll.UseVisualStyleBackColor = true;
            this.m_btnSelUnselAll.Click += new System.EventHandler(this.m_btnSelUnselAll_Click);
            // 
            // m_cbCopyToMediaSelector
            // 
            this.m_cbCopyToMediaSelector.AvsRegistrationName = null;
            this.m_cbCopyToMediaSelector.ControlIDString = "MedialSelector";
            this.m_cbCopyToMediaSelector.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbCopyToMediaSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbCopyToMediaSelector.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbCopyToMediaSelector.FormattingEnabled = true;
            this.m_cbCopyToMediaSelector.Label = this.m_lblCopyTo;
            this.m_cbCopyToMediaSelector.Location = new System.Drawing.Point(67, 285);
            this.m_cbCopyToMediaSelector.Name = "m_cbCopyToMediaSelector";
            this.m_cbCopyToMediaSelector.Size = new System.Drawing.Size(288, 23);
            this.m_cbCopyToMediaSelector.TabIndex = 47;
            this.m_cbCopyToMediaSelector.SelectionChangeCommitted += new System.EventHandler(this.m_cbCopyToMediaSelector_SelectionChangeCommitted);
            // 
            // m_lblCopyTo
            // 
            this.m_lblCopyTo.AutoSize = true;
            this.m_lblCopyTo.AvsRegistrationName = null;
            this.m_lblCopyTo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblCopyTo.ControlIDString = "Copyto";
            this.m_lblCopyTo.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblCopyTo.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblCopyTo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblCopyTo.Location = new System.Drawing.Point(5, 288);
            this.m_lblCopyTo.Name = "m_lblCopyTo";
            this.m_lblCopyTo.Size = new System.Drawing.Size(55, 16);
            this.m_lblCopyTo.TabIndex = 38;
            this.m_lblCopyTo.Text = "Copy To";
            // 
            // m_btnCopy
            // 
            this.m_btnCopy.AvsRegistrationName = null;
            this.m_btnCopy.ControlIDString = "RestoreDefault";
            this.m_btnCopy.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnCopy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnCopy.Label = null;
            this.m_btnCopy.Location = new System.Drawing.Point(382, 279);
            this.m_btnCopy.Name = "m_btnCopy";
            this.m_btnCopy.Size = new System.Drawing.Size(107, 32);
            this.m_btnCopy.TabIndex = 36;
            this.m_btnCopy.Text = "Copy";
            this.m_btnCopy.UseVisualStyleBackColor = true;
            this.m_btnCopy.Click += new System.EventHandler(this.m_btnCopy_Click);
            // 
            // m_cbMediaSelector
            // 
            this.m_cbMediaSelector.AvsRegistrationName = null;
            this.m_cbMediaSelector.ControlIDString = "MediaSelector";
            this.m_cbMediaSelector.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbMediaSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbMediaSelector.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbMediaSelector.FormattingEnabled = true;
            this.m_cbMediaSelector.Label = this.m_lblMediaSelector;
            this.m_cbMediaSelector.Location = new System.Drawing.Point(67, 14);
            this.m_cbMediaSelector.Name = "m_cbMediaSelector";
            this.m_cbMediaSelector.Size = new System.Drawing.Size(171, 23);
            this.m_cbMediaSelector.TabIndex = 29;
            this.m_cbMediaSelector.SelectedIndexChanged += new System.EventHandler(this.m_cbMediaSelector_SelectedIndexChanged);
            // 
            // m_lblMediaSelector
            // 
            this.m_lblMediaSelector.AutoSize = true;
            this.m_lblMediaSelector.AvsRegistrationName = null;
            this.m_lblMediaSelector.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblMediaSelector.ControlIDString = "MedialSelectorOptions";
            this.m_lblMediaSelector.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblMediaSelector.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblMediaSelector.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblMediaSelector.Location = new System.Drawing.Point(5, 17);
            this.m_lblMediaSelector.Name = "m_lblMediaSelector";
            this.m_lblMediaSelector.Size = new System.Drawing.Size(42, 16);
            this.m_lblMediaSelector.TabIndex = 26;
            this.m_lblMediaSelector.Text = "Media";
            // 
            // m_dgvFileList
            // 
            this.m_dgvFileList.AlignmentHeader = System.Drawing.StringAlignment.Near;
            this.m_dgvFileList.AlignmentItems = System.Drawing.StringAlignment.Near;
            this.m_dgvFileList.AutoAlternateRowsBackColor = false;
            this.m_dgvFileList.CheckBoxes = true;
            this.m_dgvFileList.ColumnHeadersHeight = 30;
            this.m_dgvFileList.DrawEditionArrow = true;
            this.m_dgvFileList.ItemHeight = 32;
            this.m_dgvFileList.Location = new System.Drawing.Point(5, 46);
            this.m_dgvFileList.MultiSelectable = false;
            this.m_dgvFileList.Name = "m_dgvFileList";
            this.m_dgvFileList.ScrollerControl = this.m_scrollerControl;
            this.m_dgvFileList.Selectable = false;
            this.m_dgvFileList.SelectItemOnMouseMove = false;
            this.m_dgvFileList.ShowColumnHeaders = true;
            this.m_dgvFileList.Size = new System.Drawing.Size(554, 225);
            this.m_dgvFileList.TabIndex = 71;
            this.m_dgvFileList.Text = "xSortableDetailedListView1";
            this.m_dgvFileList.TimedUpdates = false;
            this.m_dgvFileList.UpdatesInterval = 1000;
            this.m_dgvFileList.AllowKeypadNavigation = true;
            this.m_dgvFileList.CursorNavigation = true;
            // 
            // m_scrollerControl
            // 
            this.m_scrollerControl.AvsRegistrationName = null;
            this.m_scrollerControl.LineScrolling = true;
            this.m_scrollerControl.Location = new System.Drawing.Point(556, 46);
            this.m_scrollerControl.MaxPosition = 0;
            this.m_scrollerControl.Name = "m_scrollerControl";
            this.m_scrollerControl.Size = new System.Drawing.Size(50, 225);
            this.m_scrollerControl.TabIndex = 72;
            this.m_scrollerControl.TabStop = false;
            // 
            // m_btnDelete
            // 
            this.m_btnDelete.AvsRegistrationName = null;
            this.m_btnDelete.ControlIDString = "Delete";
            this.m_btnDelete.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnDelete.Label = null;
            this.m_btnDelete.Location = new System.Drawing.Point(496, 279);
            this.m_btnDelete.Name = "m_btnDelete";
            this.m_btnDelete.Size = new System.Drawing.Size(107, 32);
            this.m_btnDelete.TabIndex = 51;
            this.m_btnDelete.Text = "Delete";
            this.m_btnDelete.UseVisualStyleBackColor = true;
            this.m_btnDelete.Click += new System.EventHandler(this.m_btnDelete_Click);
            // 
            // m_dgcFileNames
            // 
            this.m_dgcFileNames.HeaderText = "File Column";
            this.m_dgcFileNames.Name = "m_dgcFileNames";
            this.m_dgcFileNames.ReadOnly = true;
            this.m_dgcFileNames.Width = 550;
            // 
            // m_cbFileType
            // 
            this.m_cbFileType.AvsRegistrationName = null;
            this.m_cbFileType.ControlIDString = "MediaSelector";
            this.m_cbFileType.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbFileType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbFileType.FormattingEnabled = true;
            this.m_cbFileType.Label = this.m_lblFileType;
            this.m_cbFileType.Location = new System.Drawing.Point(309, 14);
            this.m_cbFileType.Name = "m_cbFileType";
            this.m_cbFileType.Size = new System.Drawing.Size(161, 23);
            this.m_cbFileType.TabIndex = 74;
            this.m_cbFileType.SelectionChangeCommitted += new System.EventHandler(this.m_cbFileType_SelectionChangeCommitted);
            // 
            // m_lblFileType
            // 
            this.m_lblFileType.AutoSize = true;
            this.m_lblFileType.AvsRegistrationName = null;
            this.m_lblFileType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblFileType.ControlIDString = "MedialSelectorOptions";
            this.m_lblFileType.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFileType.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblFileType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblFileType.Location = new System.Drawing.Point(247, 17);
            this.m_lblFileType.Name = "a200CompUILabel1";
            this.m_lblFileType.Size = new System.Drawing.Size(60, 16);
            this.m_lblFileType.TabIndex = 73;
            // 
            // ImportAndExportPage
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_scrollerControl);
            this.Controls.Add(this.m_dgvFileList);
            this.Controls.Add(this.m_cbFileType);
            this.Controls.Add(this.m_lblFileType);
            this.Controls.Add(this.m_btnDelete);
            this.Controls.Add(this.m_btnSelUnselAll);
            this.Controls.Add(this.m_cbCopyToMediaSelector);
            this.Controls.Add(this.m_lblCopyTo);
            this.Controls.Add(this.m_btnCopy);
            this.Controls.Add(this.m_cbMediaSelector);
            this.Controls.Add(this.m_lblMediaSelector);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ImportAndExportPage";
            this.Size = new System.Drawing.Size(616, 360);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
