/*
 * Lets the user save the current instrument configuration as a .cfg file on internal flash or a
 * USB drive, load a listed file back, and restore factory defaults. OnInitializeView builds the
 * file utility, reads the persisted media index and file name, and fills the media combo through
 * MediaSelectionProcess. A change in the combo recomputes the directory and refills the file list,
 * and clicking a row copies its name into the text box that both Save and Load read. Load,
 * rollback and factory restore run on a pool thread while the UI thread pumps messages, all inside
 * a critical operation. The form's window messages reach a DriveDetector so that plugging or
 * removing a USB key rebuilds the media choices, and two connection statistic models decide
 * whether Restore Default is enabled.
 */
namespace Ralsanex.Protocol.SaveAndLoad.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Kernos.UI.Framework.TextInput;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.A300.Ethernet;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.Framework;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Application.UIActivityIndicator;
    using Ralsanex.Protocol.Design.UI;
    using Ralsanex.Protocol.Ethernet.Framework;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
    using Ralsanex.Protocol.Services.UI.Controls;
    using Ralsanex.Kernos.Framework.Core;
    using Action = System.Action;
    using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
    using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
    using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

    /// <summary>
    /// Save and load configuration page
    /// </summary>
    [ToolboxItem(false)]
    public class SaveAndLoadConfigurationPage : ProtocolPage
    {
        /// <summary>
        /// Chooses which of the two connection flags UpdateRscViewStatistic overwrites; the enabled
        /// state of Restore Default is always recomputed from both flags.
        /// </summary>
        private enum ConnectionType
        {
            RSCConnection,
            RSCThirdPartyConnection
        }

        #region Constants

        /// <summary>
        /// Default file name prefix.
        /// </summary>
        private const string DEFAULT_FILENAME_PREFIX = "Configuration_";
        /// <summary>
        /// Looked for as a substring of the save exception's message in m_btnSave_Click to pick a
        /// localized disk-full message; any other message is shown exactly as thrown.
        /// </summary>
        private const string MEMORY_EXCEPTION = "There is not enough space on the disk.";
        #endregion

        #region private member variables
        /// <summary>
        /// Set by m_cbMediaSelector_SelectedIndexChanged to the flash configuration folder for
        /// index 0, or to the drive text with the USB label stripped otherwise; used whenever the
        /// file list is refilled, including after a save.
        /// </summary>
        private string m_directoryPath;
        /// <summary>
        /// Created in RegisterForEvents for the host form; it raises arrival, removal and
        /// query-remove events only from the window messages forwarded by
        /// ImportAndExportPage_WndProcCalled.
        /// </summary>
        private Ralsanex.Protocol.Design.Presentation.DriveDetector m_usbDetector;
        /// <summary>
        /// Created in OnInitializeView and shared by every operation; it carries the selected
        /// media, the flash and USB directories, the file type for listing and the IsSuccess result
        /// read after a load.
        /// </summary>
        private Ralsanex.Protocol.Design.Presentation.FileUtility m_fileUtility;
        /// <summary>
        /// Persisted file name shown in m_txtSave; it is replaced by a newly generated default name
        /// after each media refresh and after each save attempt.
        /// </summary>
        private Ralsanex.Protocol.Design.Presentation.CF.SuiSetting<string> m_savedFileName;
        /// <summary>
        /// Persisted combo index; it is applied to the combo only while a USB drive is present and
        /// is updated only when the user changes the selection.
        /// </summary>
        private Ralsanex.Protocol.Design.Presentation.CF.SuiSetting<int> m_saveMedia;
        private Ralsanex.Protocol.Design.Presentation.IGlobalizationServices m_globalization;
        /// <summary>
        /// Null when the host form does not implement IWProcProvider; then no window messages reach
        /// m_usbDetector.
        /// </summary>
        private IWProcProvider m_wProcProvider;
        private ISaveLoadToolBarItemModelProvider m_modelProvider;
        private IProtocolInstrumentServicesModelProvider m_protocolInstrumentServices;
        private ICompatibleAppScenarioPresentationModelProvider m_scenarioPresentationMp;
        private Ralsanex.Protocol.Instrument.Interop.IRscViewStatistic m_rscViewStatistic;
        private Ralsanex.Protocol.Instrument.Interop.IRscThirdPartyStatistic m_rscThirdPartyStatistic;
        /// <summary>
        /// Last reported RSC and third-party connection states; Restore Default is enabled only
        /// while both are false.
        /// </summary>
        private bool m_rscConnectionStatus;
        private bool m_rscThirdPartyConnectionStatus;
        /// <summary>
        /// Copy of m_txtSave.Text taken on the UI thread in m_btnLoad_Click so that
        /// PerformLoadOperation on the worker thread never reads the control.
        /// </summary>
        private string m_loadFileName;
        private System.ComponentModel.IContainer components;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbFactoryDefault;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnRestoreDefaultConfiguration;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnSave;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnLoad;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblFileName;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbMediaSelector;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblMediaSelector;
        /// <summary>
        /// Shows configuration file names without their extension; its Selectable flag is turned on
        /// in InitializeDataGridColumns.
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView m_dgvFileList;
        private Ralsanex.Kernos.Windows.Controls.ScrollerControl m_scrollerControl;
        /// <summary>
        /// Holds both the name to save under and, after a row is clicked, the name to load, so
        /// editing it after selecting a row changes which file Load opens.
        /// </summary>
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtSave;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox m_chkRestoreDefaultAtStartUp;
        #endregion private member variables

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SaveAndLoadConfigurationPage"/> class.
        /// </summary>
        public SaveAndLoadConfigurationPage()
        {
            // Only creates the controls and wires their events; globalization, file utility,
            // models and strings are attached later in OnInitializeView,
            // OnApplicationConnectModels and LoadStrings.
            InitializeComponent();
        }
        #endregion


        #region Overriden functions
        protected override void RegisterControlsForAutomation()
        {
            this.RegisterControl(this.m_txtSave);
            this.RegisterControl(this.m_cbMediaSelector);
            this.RegisterControl(this.m_btnRestoreDefaultConfiguration);
            this.RegisterControl(this.m_chkRestoreDefaultAtStartUp);
            // Page-specific controls are registered before the base class registers its own.
            base.RegisterControlsForAutomation();
        }
        /// <summary>
        /// Registers events
        /// </summary>
        protected override void RegisterForEvents()
        {
            // The page must already sit on a form here; that form supplies the window messages and
            // is also handed to the DriveDetector.
            Form myForm = this.FindForm();
            m_wProcProvider = myForm as IWProcProvider;
            if (m_wProcProvider != null)
            {
                // Every window message of the host form is passed on to the detector through this
                // handler.
                m_wProcProvider.WndProcCalled += new WProcEventHandler(this.ImportAndExportPage_WndProcCalled);
            }

            this.m_usbDetector = new Ralsanex.Protocol.Design.Presentation.DriveDetector(myForm);
            this.m_usbDetector.DeviceArrived += new Ralsanex.Protocol.Design.Presentation.DriveDetectorEventHandler(this.m_usbDetector_DeviceArrived);
            this.m_usbDetector.DeviceRemoved += new Ralsanex.Protocol.Design.Presentation.DriveDetectorEventHandler(this.m_usbDetector_DeviceRemoved);
            this.m_usbDetector.QueryRemove += new Ralsanex.Protocol.Design.Presentation.DriveDetectorEventHandler(this.m_usbDetector_QueryRemove);

            // m_modelProvider is read here, so OnApplicationConnectModels must have run before
            // RegisterForEvents.
            m_rscViewStatistic = m_modelProvider.RscViewStatisticModel;
            m_rscThirdPartyStatistic = m_modelProvider.RscThirdPartyStatisticModel;

            if (m_rscViewStatistic != null)
            {
                ((Ralsanex.Protocol.Design.Instrument.IBaseObjectNotification)m_rscViewStatistic).BaseObjectChanged += new Ralsanex.Protocol.Design.Instrument.NotifyObjectChangedEventHandler(this.SaveAndLoadConfigurationPage_rscViewStatisticBaseObjectChanged);
                // Calling the handler once with the current object sets the Restore Default button
                // from the present connection state instead of waiting for the first change.
                this.SaveAndLoadConfigurationPage_rscViewStatisticBaseObjectChanged(this, new Ralsanex.Protocol.Design.Instrument.NotifyObjectChangedEventArgs(m_rscViewStatistic));
            }
            if (m_rscThirdPartyStatistic != null)
            {
                ((Ralsanex.Protocol.Design.Instrument.IBaseObjectNotification)m_rscThirdPartyStatistic).BaseObjectChanged += new Ralsanex.Protocol.Design.Instrument.NotifyObjectChangedEventHandler(this.SaveAndLoadConfigurationPage_rscThirdPartyStatisticBaseObjectChanged);
                // Same immediate synchronisation for the third-party connection flag.
                this.SaveAndLoadConfigurationPage_rscThirdPartyStatisticBaseObjectChanged(this, new Ralsanex.Protocol.Design.Instrument.NotifyObjectChangedEventArgs(m_rscThirdPartyStatistic));
            }

            // SetVirtualKeyboard reads m_globalization, which is only assigned in
            // OnInitializeView.
            SetVirtualKeyboard();
        }


        /// <summary>
        /// Does nothing when no detector exists, so messages arriving before RegisterForEvents or
        /// after the detector is cleared are ignored.
        /// </summary>
        private void ImportAndExportPage_WndProcCalled(ref Message message)
        {
            if (this.m_usbDetector != null)
            {
                this.m_usbDetector.WndProc(ref message);
            }
        }


        /// <summary>
        /// Unregisters events
        /// </summary>
        protected override void UnregisterForEvents()
        {
            // Removing a newly created delegate works because C# delegate equality compares target
            // and method, so it matches the one added in RegisterForEvents.
            if (m_rscViewStatistic != null)
            {
                ((Ralsanex.Protocol.Design.Instrument.IBaseObjectNotification)m_rscViewStatistic).BaseObjectChanged -= new Ralsanex.Protocol.Design.Instrument.NotifyObjectChangedEventHandler(this.SaveAndLoadConfigurationPage_rscViewStatisticBaseObjectChanged);
                // Clearing the field makes a second UnregisterForEvents call skip this model.
                m_rscViewStatistic = null;
            }
            if (m_rscThirdPartyStatistic != null)
            {
                ((Ralsanex.Protocol.Design.Instrument.IBaseObjectNotification)m_rscThirdPartyStatistic).BaseObjectChanged -= new Ralsanex.Protocol.Design.Instrument.NotifyObjectChangedEventHandler(this.SaveAndLoadConfigurationPage_rscThirdPartyStatisticBaseObjectChanged);
                m_rscThirdPartyStatistic = null;
            }
            if (this.m_usbDetector != null)
            {
                this.m_usbDetector.DeviceArrived -= new Ralsanex.Protocol.Design.Presentation.DriveDetectorEventHandler(this.m_usbDetector_DeviceArrived);
                this.m_usbDetector.DeviceRemoved -= new Ralsanex.Protocol.Design.Presentation.DriveDetectorEventHandler(this.m_usbDetector_DeviceRemoved);
                this.m_usbDetector.QueryRemove -= new Ralsanex.Protocol.Design.Presentation.DriveDetectorEventHandler(this.m_usbDetector_QueryRemove);
            }
            if (m_wProcProvider != null)
            {
                m_wProcProvider.WndProcCalled -= new WProcEventHandler(this.ImportAndExportPage_WndProcCalled);
            }
        }


        /// <summary>
        /// Loads strings for the page.
        /// </summary>
        protected override void LoadStrings()
        {
            this.m_txtSave.LabelText = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.FileName");
            this.m_cbMediaSelector.LabelText = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageReportGeneration.ID, "ReportGeneration.ReportGenerator.ReportSettings.SaveMedia");
            this.m_btnLoad.Text = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.LoadConfigButton");
            this.m_btnSave.Text = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.SaveConfigButton");
            // The button's label and its caption come from two different resource tables, one for
            // the message title and one for the button text.
            this.m_btnRestoreDefaultConfiguration.LabelText = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageDesign.ID, "Design.Presentation.Message.RestoreDefault.Title");
            this.m_chkRestoreDefaultAtStartUp.Text = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageDesign.ID, "Design.Presentation.RestoreDefaultAtStartup");

            this.m_gbFactoryDefault.Text = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.FactoryDefault");
            this.m_btnRestoreDefaultConfiguration.Text = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageReportGeneration.ID, "ReportGeneration.RestoreDefault");
        }

        /// <summary>
        /// Stores the new state in the flag chosen by connectionType, then recomputes the button
        /// from both flags; for example third-party true and RSC false disables it, and a later
        /// third-party false enables it again.
        /// </summary>
        private void UpdateRscViewStatistic(bool connectionStatus, ConnectionType connectionType)
        {
            switch (connectionType)
            {
                case ConnectionType.RSCThirdPartyConnection:
                    m_rscThirdPartyConnectionStatus = connectionStatus;
                    break;

                case ConnectionType.RSCConnection:
                    m_rscConnectionStatus = connectionStatus;
                    break;
            }

            this.m_btnRestoreDefaultConfiguration.Enabled = !m_rscThirdPartyConnectionStatus && !m_rscConnectionStatus;
        }

        /// <summary>
        /// Model notifications may arrive off the UI thread, so the update is marshalled through
        /// the main form; a base object of another type is ignored.
        /// </summary>
        private void SaveAndLoadConfigurationPage_rscViewStatisticBaseObjectChanged(object sender, Ralsanex.Protocol.Design.Instrument.NotifyObjectChangedEventArgs e)
        {
            // The main form is looked up through the service on each notification rather than
            // cached.
            Form mainForm = this.WorkContext.Services.GetService<Ralsanex.Kernos.UI.Framework.IMainFormService>().GetMainForm();
            Ralsanex.Protocol.Instrument.Interop.IRscViewStatistic baseObject = e.BaseObject as Ralsanex.Protocol.Instrument.Interop.IRscViewStatistic;

            if (baseObject != null)
            {
                if (mainForm.InvokeRequired)
                {
                    // Invoke is synchronous, so the notifying thread waits until the UI thread has
                    // updated the flag and the button.
                    mainForm.Invoke(new UpdateRscViewStatisticDelegate(UpdateRscViewStatistic), new object[] { baseObject.ConnectionStatus, ConnectionType.RSCConnection });
                }
                else
                {
                    UpdateRscViewStatistic(baseObject.ConnectionStatus, ConnectionType.RSCConnection);
                }
            }
        }

        /// <summary>
        /// Mirror of the RSC handler that reports ThirdPartyConnectionStatus under the third-party
        /// connection type.
        /// </summary>
        private void SaveAndLoadConfigurationPage_rscThirdPartyStatisticBaseObjectChanged(object sender, Ralsanex.Protocol.Design.Instrument.NotifyObjectChangedEventArgs e)
        {
            Form mainForm = this.WorkContext.Services.GetService<Ralsanex.Kernos.UI.Framework.IMainFormService>().GetMainForm();
            Ralsanex.Protocol.Instrument.Interop.IRscThirdPartyStatistic baseObject = e.BaseObject as Ralsanex.Protocol.Instrument.Interop.IRscThirdPartyStatistic;

            if (baseObject != null)
            {
                if (mainForm.InvokeRequired)
                {
                    mainForm.Invoke(new UpdateRscViewStatisticDelegate(UpdateRscViewStatistic), new object[] { baseObject.ThirdPartyConnectionStatus, ConnectionType.RSCThirdPartyConnection });
                }
                else
                {
                    UpdateRscViewStatistic(baseObject.ThirdPartyConnectionStatus, ConnectionType.RSCThirdPartyConnection);
                }
            }
        }

        /// <summary>
        /// Signature used to pass UpdateRscViewStatistic to Control.Invoke; the boxed arguments in
        /// the object array must follow this parameter order.
        /// </summary>
        private delegate void UpdateRscViewStatisticDelegate(bool connectionStatus, ConnectionType conectionType);

        /// <summary>
        /// Disables or enables the whole page as well as the two buttons; Save stays disabled while
        /// the text box is blank, for example "  " trims to length 0, even when value is true.
        /// </summary>
        private void setSaveAndLoadButtonsEnabled(bool value)
        {
            Enabled = value;
            m_btnLoad.Enabled = value;
            m_btnSave.Enabled = (m_txtSave.Text.Trim().Length <= 0) ? false : value;
        }

        /// <summary>
        /// Depending on the media data, sets the media selector and savemedia properly 
        /// </summary>
        private void setMediaSelector()
        {
            // Refreshes IsUsbPresent and the drive list before the combo is rebuilt from them.
            m_fileUtility.MediaDetection();
            if (m_savedFileName != null)
            {
                m_txtSave.Text = m_savedFileName.Value;
            }
            // The combo is rebuilt from scratch: index 0 is always internal flash and each USB
            // drive is appended as the localized USB label, a space and the drive with backslashes
            // removed, so "E:\" becomes " E:" after the label.
            m_cbMediaSelector.Items.Clear();
            m_cbMediaSelector.Items.Add(m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.InternalFlash"));
            if (m_fileUtility.IsUsbPresent)
            {
                string[] drive = m_fileUtility.ReturnDriveList();
                for (int count = 0; count < drive.Length; count++)
                {
                    this.m_cbMediaSelector.Items.Add(m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey") + " " + drive[count].Replace("\\", ""));
                }
                // Reapplies the persisted index, which raises SelectedIndexChanged and so
                // recomputes the directory and refills the list; any exception here is caught in
                // MediaSelectionProcess.
                this.m_cbMediaSelector.SelectedIndex = m_saveMedia.Value;
                m_fileUtility.SeletedMedia = m_saveMedia.Value;
            }
            else
            {
                // Without a USB drive the combo falls back to flash while the persisted index is
                // left as it was, so it is reapplied when a drive returns.
                this.m_cbMediaSelector.SelectedIndex = 0;
                m_fileUtility.SeletedMedia = 0;
            }
        }

        /// <summary>
        /// Fills up the xlistview control with list of files present in the selected directory path
        /// </summary>
        /// <param name="directoryPath">directory path</param>
        private void FillFileNameListControl(string directoryPath)
        {
            // The file type must be set to Config before GetFileNames so that the listing targets
            // configuration files.
            m_fileUtility.ImportExportFileTypeSelected = Ralsanex.Protocol.Design.Presentation.FileUtility.ImportExportFileType.Config;

            List<string> fileList = m_fileUtility.GetFileNames(directoryPath);
            this.m_dgvFileList.Items.Clear();
            // A null or empty result leaves the list cleared.
            if (fileList != null && fileList.Count > 0)
            {
                foreach (string filename in fileList)
                {  
                    // The extension is cut at the last dot, so "Configuration_3.cfg" shows as
                    // "Configuration_3" and "a.b.cfg" shows as "a.b".
                    XListViewItem item = new XListViewItem(filename.Remove(filename.LastIndexOf('.')));
                    this.m_dgvFileList.Items.Add(item);

                }
            }
            // Load is enabled only while a row is selected; after the list has just been rebuilt
            // this normally leaves it disabled until a row is picked.
            m_btnLoad.Enabled = (this.m_dgvFileList.SelectedItems.Count > 0);

        }

        /// <summary>
        /// Detector events can arrive on another thread, so the method re-runs itself synchronously
        /// on the UI thread and returns.
        /// </summary>
        private void MediaSelectionProcess()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(MediaSelectionProcess));
                return;
            }
            try
            {
                // Rebuilding the combo may raise SelectedIndexChanged, which sets m_directoryPath
                // and refills the file list before the steps below.
                setMediaSelector();
                m_fileUtility.SeletedMedia = m_cbMediaSelector.SelectedIndex;
                // SetDirectory works from the SeletedMedia value assigned just above.
                m_fileUtility.SetDirectory();
                // A fresh default name with the configuration prefix replaces the stored name, so
                // any name typed before a media change is discarded.
                m_savedFileName.Value = m_fileUtility.GetFileToSaveDefaultName(DEFAULT_FILENAME_PREFIX, ".cfg");
                if (m_savedFileName !=  null)
                {
                    m_txtSave.Text = m_savedFileName.Value;
                }
            }
            catch (Exception)
            {
                if (m_savedFileName != null)
                {
                    m_txtSave.Text = m_savedFileName.Value;
                }               
            }

        }

        /// <summary>
        /// Used to create the column to add the files list
        /// </summary>
        private void InitializeDataGridColumns()
        {
            // A single column titled with the localized file-name string; its width of 555 fits
            // the 556-pixel list.
            Ralsanex.Selnerix.Windows.Controls.XColumnHeader ch1 = new Ralsanex.Selnerix.Windows.Controls.XColumnHeader(m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.FileName"));
            ch1.Width = 555;
            this.m_dgvFileList.Columns.Add(ch1);
            // The designer leaves the list unselectable; it is switched on here so rows can be
            // picked for loading.
            this.m_dgvFileList.Selectable = true;
            this.m_dgvFileList.ItemHeight = 20; this.m_dgvFileList.ScrollerControl = this.m_scrollerControl;
            this.m_dgvFileList.Columns[0].Font = new System.Drawing.Font("Tahoma", 9.25f);
        }

        /// <summary>
        /// Called to validate the file name text
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="textInputValidationArgs">event arguments</param>
        private void ValidateFileName(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // Every entry is accepted and stored in the persisted setting; any other limit comes
            // from the text input manager that calls this method.
            m_savedFileName.Value = textInputValidationArgs.EnteredValue;
            textInputValidationArgs.IsValid = true;
        }

        #endregion

        #region event handler

        /// <summary>
        /// Method to set virtual keyboard for the file name
        /// </summary>
        private void SetVirtualKeyboard()
        {
            VirtualKeyboardFactory vkVirtualKeyboardFactory = new VirtualKeyboardFactory();
            // The text input manager calls ValidateFileName with each value the user enters on the
            // virtual keyboard.
            this.m_txtSave.TextInputManager = (Ralsanex.Kernos.Windows.Controls.ITextInputManager)vkVirtualKeyboardFactory.CreateStringTextInputManager(30, m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageReportGeneration.ID, "ReportGeneration.ReportGenerator.FileName"), new TextInputValidationMethod(ValidateFileName));
        }

        /// <summary>
        /// Event handler for m_txtSave textchanged event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void m_txtSave_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text counts as empty and disables Save.
            m_btnSave.Enabled = m_txtSave.Text.Trim().Length > 0;
        }

        /// <summary>
        /// Event handler for Media selector selected index changed event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void m_cbMediaSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 means internal flash: the directory becomes the Personal folder, the product
            // manifest name and "Configuration", joined with backslashes.
            if (m_cbMediaSelector.SelectedIndex == 0)
            {
                string currentApplicationName = WorkContext.Services.GetService<Ralsanex.Protocol.Design.Presentation.ICommonServicesProvider>().ApplicationInfo.ProductManifest.Name;
                m_directoryPath = string.Format("{0}\\{1}\\{2}", Environment.GetFolderPath(Environment.SpecialFolder.Personal), currentApplicationName, "Configuration");
                // MaxLength leaves room for the folder and the ".cfg" extension within 253
                // characters; for a 40-character flash path it is 253 - (40 + 4) = 209.
                this.m_txtSave.MaxLength = 253 - (m_fileUtility.DirectoryPathFlash.Length + ".cfg".Length);
                m_fileUtility.SeletedMedia = 0;
                m_saveMedia.Value = m_cbMediaSelector.SelectedIndex;
            }
            else
            {
                object drive = this.m_cbMediaSelector.SelectedItem;
                if (drive != null)
                {
                    // Stripping the localized USB label and its trailing space leaves only the
                    // drive, so "label E:" gives "E:".
                    m_directoryPath = drive.ToString().Replace(m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey") + " ", "");
                    this.m_txtSave.MaxLength = 253 - (m_fileUtility.DirectoryPathUsb.Length + ".cfg".Length);
                    // Every USB drive maps to media 1; which drive is used is carried by the
                    // directory path, not by this value.
                    m_fileUtility.SeletedMedia = 1;
                    m_saveMedia.Value = m_cbMediaSelector.SelectedIndex;
                }
            }
            // The list is refilled on every change; when a non-zero index has no selected item,
            // m_directoryPath keeps its previous value.
            FillFileNameListControl(m_directoryPath);
        }

        /// <summary>
        /// Event handler for m_btnSave click event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void m_btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // While the critical operation is active, the USB event handlers skip their
                // activity indicator; the finally block ends it on every path, including the early
                // return.
                WorkContext.Services.GetService<ICriticalOperationManager>().StartCriticalOperation();

                string msg;
                string caption;
                bool save = true;
                List<XListViewItem> selectedItems = this.m_dgvFileList.SelectedItems;
                // More than one selected row is refused with a message before anything is written.
                if (selectedItems.Count > 1)
                {
                    msg = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.Save.MultipleSelection.ErrMsg");
                    string temp = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.Selection.Save.Title");
                    string errTitle = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.Selection.ErrMsg.Caption");
                    MessageBox.ShowWithKeypadNavigation(msg, temp, errTitle, MessageBoxButtons.OK, MessageBoxIcon.Question, this.FindForm());
                    return;
                }
                string filepath;
                object drive = this.m_cbMediaSelector.SelectedItem;
                // For a USB drive, DirectoryPathUsb is rebuilt from the combo text with a trailing
                // backslash, so "E:" becomes "E:\"; flash uses DirectoryPathFlash unchanged.
                if (m_cbMediaSelector.SelectedIndex != 0 && drive != null)
                {
                    m_fileUtility.DirectoryPathUsb = drive.ToString().Replace(m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey") + " ", "");
                    m_fileUtility.DirectoryPathUsb += "\\";
                    filepath = m_fileUtility.DirectoryPathUsb;
                }
                else
                {
                    filepath = m_fileUtility.DirectoryPathFlash;
                }

                // Asks before overwriting an existing file of the same name; answering No only
                // clears the save flag, so nothing is written and the list is not refreshed.
                if (!string.IsNullOrEmpty(this.m_txtSave.Text) && File.Exists(filepath + this.m_txtSave.Text + ".cfg"))
                {
                    msg = string.Format(m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.Save.Question.Message"), this.m_txtSave.Text);
                    caption = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.Save.Question.Title");
                    DialogResult rescode = MessageBox.ShowWithKeypadNavigation(msg, caption, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    this.FindForm());
                    if (rescode == DialogResult.No)
                    {
                        save = false;
                    }
                }

                // An empty name does nothing at all, not even a message.
                if (!string.IsNullOrEmpty(this.m_txtSave.Text))
                {
                    if (save)
                    {
                        IProgressUIActivityIndicator progressIndicator = new ProgressUIActivityIndicator();
                        progressIndicator.StartActivityIndicator(m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.FileTypeSave.Config.WaitMessage"), this.FindForm());
                        // The page is disabled for the save; the progress values are fixed
                        // milestones, not measured progress.
                        setSaveAndLoadButtonsEnabled(false);
                        progressIndicator.Value = 15;
                        try
                        {
                            // Unlike Load, the save runs synchronously on the UI thread.
                            m_fileUtility.SaveXml(m_txtSave.Text, m_protocolInstrumentServices, m_scenarioPresentationMp.ModuleManifest);
                            progressIndicator.Value = 50;
                        }
                        catch (Exception ex)
                        {
                            // On failure the indicator is stopped and nulled, so the later
                            // progress updates are skipped while the remaining steps still run.
                            progressIndicator.Value = 100;
                            progressIndicator.StopActivityIndicator();
                            progressIndicator = null;
                            // A disk-full error is recognised by the message substring and shown
                            // in localized form; any other error shows its own message.
                            msg = (ex.Message.Contains(MEMORY_EXCEPTION)) ? m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.Save.Memory.SaveErrMsg") : ex.Message;
                            string caption1 = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.Save.Memory.ErrTitle");
                            string errTitle = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.Selection.ErrMsg.Caption");
                            MessageBox.ShowWithKeypadNavigation(msg, caption1, errTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, this.FindForm());
                        }
                        // After success or failure the next default name is generated and shown,
                        // and the page is re-enabled.
                        m_savedFileName.Value = m_fileUtility.GetFileToSaveDefaultName(DEFAULT_FILENAME_PREFIX, ".cfg");
                        if (progressIndicator != null) { progressIndicator.Value = 75; };
                        if (m_savedFileName != null) { m_txtSave.Text = m_savedFileName.Value;};
                        this.m_dgvFileList.Enabled = true;
                        if (progressIndicator != null) { progressIndicator.Value = 80; };
                        setSaveAndLoadButtonsEnabled(true);
                        if (progressIndicator != null) { progressIndicator.Value = 90; };
                        // Refreshes the list from m_directoryPath, the directory chosen at the
                        // last combo change, so a newly saved file appears.
                        FillFileNameListControl(m_directoryPath);
                        if (progressIndicator != null)
                        {
                            progressIndicator.Value = 100;
                            progressIndicator.StopActivityIndicator();
                        }
                    }
                }
            }
            finally
            {
                WorkContext.Services.GetService<ICriticalOperationManager>().StopCriticalOperation();
            }
        }

        /// <summary>
        /// Event handler for m_btnLoad click event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void m_btnLoad_Click(object sender, EventArgs e)
        {
            try
            {
                string msg = String.Empty;
                string errTitle = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.Selection.ErrMsg.Caption");
                List<XListViewItem> selectedItems = this.m_dgvFileList.SelectedItems;
                // Exactly one selected row is required; on zero or several, the method shows a
                // message and returns, and the finally block still re-enables the buttons.
                if (selectedItems.Count != 1)
                {
                    msg = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.Selection.ErrMsg");
                    string title = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.Selection.Load.Title");
                    MessageBox.ShowWithKeypadNavigation(msg, title, errTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, this.FindForm());
                    return;
                }

                WorkContext.Services.GetService<ICriticalOperationManager>().StartCriticalOperation();
                // Disabling the page before the message pump below stops the user from starting
                // another operation while the load runs.
                setSaveAndLoadButtonsEnabled(false);

                ViewID testApplicationViewID = WorkContext.Services.GetService<IApplicationShellSetupTabWorkspaceViewIdAccessor>().TestApplicationSelectionViewID;
                // The test application selection view is shown before the load starts.
                WorkContext.Services.GetService<IViewActivationService>().LoadView(testApplicationViewID);

                IProgressUIActivityIndicator progressIndicator = new ProgressUIActivityIndicator();
                progressIndicator.MarqueeAnimationSpeed = 50;
                progressIndicator.ProgressIndicatorStyle = ProgressBarStyle.Marquee;
                progressIndicator.StartActivityIndicator(m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.FileTypeLoad.Config.WaitMessage"), this.FindForm());

                bool exceptionThrown = false;
                bool rollBackRequired = false;
                // The name is copied on the UI thread; the worker reads only m_loadFileName.
                m_loadFileName = m_txtSave.Text;

                // The lambda writes msg, exceptionThrown and rollBackRequired through closure
                // capture; the UI thread reads them only after the worker has completed.
                Action loadAction = () =>
                {
                    try
                    {
                        PerformLoadOperation();
                    }
                    catch (SaveAndLoadException)
                    {
                        msg = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.Load.File.ErrMsg");
                        exceptionThrown = true;
                        rollBackRequired = true;
                    }
                    catch (Exception)
                    {
                        msg = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.Load.File.ErrMsg");
                        exceptionThrown = true;
                    }
                };

                // Delegate.BeginInvoke runs the load on a thread-pool thread; the loop keeps the
                // UI responsive with DoEvents and yields with Thread.Sleep(0) until it finishes.
                IAsyncResult asyncResult = loadAction.BeginInvoke(null, null);
                while (!asyncResult.IsCompleted)
                {
                    Application.DoEvents();
                    Thread.Sleep(0);
                }

                // The load counts as failed when the file utility reports no success even without
                // an exception, in which case the generic load error text is used.
                if (!m_fileUtility.IsSuccess || exceptionThrown)
                {
                    progressIndicator.StopActivityIndicator();
                    if (rollBackRequired)
                    {
                        // The rollback runs before the error message is shown, with its own
                        // progress indicator.
                        PerformRollBackOperation();
                    }

                    msg = (exceptionThrown == true) ? msg : m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.Load.File.ErrMsg");
                    string title = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.Load.File.ErrTitle");
                    MessageBox.ShowWithKeypadNavigation(msg, title, errTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, this.FindForm());
                }
                else
                {
                    msg = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.FileTypeLoad.Config.LoadedMessage");
                    string title = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.FileTypeLoad.Config.LoadedTitle");
                    progressIndicator.StopActivityIndicator();
                    // On success the default configuration page is opened first and the
                    // confirmation is shown afterwards.
                    JumpToDefaultConfigPage();
                    MessageBox.ShowWithKeypadNavigation(msg, title, errTitle, MessageBoxButtons.OK, MessageBoxIcon.Information, this.FindForm());
                }
            }
            finally
            {
                // Runs after every path, including the early return for a bad selection.
                setSaveAndLoadButtonsEnabled(true);
                WorkContext.Services.GetService<ICriticalOperationManager>().StopCriticalOperation();
            }
        }

        /// <summary>
        /// Opens the default configuration view only when its ID is non-null, registered and not
        /// already loaded; otherwise it does nothing.
        /// </summary>
        private void JumpToDefaultConfigPage()
        {
            ViewID defaultConfigPageID = WorkContext.Services.GetService<IDefaultConfigPageIDGetter>().DefaultConfigPageID;
            if (defaultConfigPageID != null)
            {
                if (WorkContext.Services.GetService<IRegisteredViewProviderService>().GetRegisteredViews().Contains(defaultConfigPageID))
                {
                    if (!WorkContext.Services.GetService<IViewActivationService>().IsViewLoaded(defaultConfigPageID))
                    {
                        WorkContext.Services.GetService<IViewActivationService>().LoadView(defaultConfigPageID);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread started by m_btnLoad_Click. The file name is taken from
        /// m_loadFileName, which m_btnLoad_Click copies on the UI thread from m_txtSave, which
        /// selectFromFileList fills from the chosen list row.
        /// SetRscViewConfigParameters is passed in as a callback for LoadXml.
        /// </summary>
        private void PerformLoadOperation()
        {
            // Media 0 maps to flash and every other value maps to USB.
            m_fileUtility.SelectedDeviceType = (m_fileUtility.SeletedMedia == 0) ? Ralsanex.Protocol.Design.Presentation.FileUtility.DeviceType.Flash : Ralsanex.Protocol.Design.Presentation.FileUtility.DeviceType.USB;
            m_fileUtility.FileLoadPath = m_fileUtility.DirectoryPathUsb;
            // SetRscViewConfigParameters is handed to LoadXml as a callback together with the
            // instrument services and module manifest.
            m_fileUtility.LoadXml(m_loadFileName, m_protocolInstrumentServices, m_scenarioPresentationMp.ModuleManifest, new Action(SetRscViewConfigParameters));
        }

        /// <summary>
        /// Undoes a failed load on a pool thread while the UI thread pumps messages, in the same
        /// way as the load itself.
        /// </summary>
        private void PerformRollBackOperation()
        {
            Action rollBackAction = () =>
            {
                try
                {
                    // Any rollback exception is swallowed so that the finally block below always
                    // gets to stop a configuration load that is still in progress.
                    try
                    {
                        m_protocolInstrumentServices.RollBackTestConfiguration(0);
                    }
                    catch (Exception)
                    {
                    }
                }
                finally
                {
                    // Runs whether the rollback succeeded or threw.
                    IDbDirectorConfigurationLoadOperationManagerProcessor dirConfigLoadOperationMgrProcessor = m_protocolInstrumentServices.DirConfigLoadOperationMgrProcessor;

                    if (dirConfigLoadOperationMgrProcessor.IsConfigurationLoadOperationInProgress())
                    {
                        dirConfigLoadOperationMgrProcessor.StopConfigurationLoadOperation();
                    }
                }

            };

            IProgressUIActivityIndicator progressIndicator = new ProgressUIActivityIndicator();

            try
            {
                progressIndicator.StartActivityIndicator(m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.Load.File.Revert.WaitMessage"), this.FindForm());
                progressIndicator.MarqueeAnimationSpeed = 50;
                progressIndicator.ProgressIndicatorStyle = ProgressBarStyle.Marquee;
                IAsyncResult reason = rollBackAction.BeginInvoke(null, null);
                while (!reason.IsCompleted)
                {
                    Application.DoEvents();
                    Thread.Sleep(0);
                }
            }
            finally
            {
                // The indicator is stopped even if starting it or waiting for the rollback throws.
                progressIndicator.StopActivityIndicator();
            }
        }

        /// <summary>
        /// Clears RemoteStatus for every application type, and for the FTTX and OLT Nano types also
        /// DTSStatus; each flag is written only when it is currently true.
        /// </summary>
        private void SetRscViewConfigParameters()
        {
            try
            {
                switch (m_modelProvider.SimplifiedTestConfigurationModel.ApplicationType)
                {
                    case Ralsanex.Protocol.Instrument.Interop.EApplicationType.ApplicationTypeFttx:
                    case Ralsanex.Protocol.Instrument.Interop.EApplicationType.ApplicationTypeOltNano:
                        if (m_modelProvider.RscViewConfigurationModel.RemoteStatus)
                        {
                            m_modelProvider.RscViewConfigurationModel.RemoteStatus = false;
                        }
                        if (m_modelProvider.RscViewConfigurationModel.DTSStatus)
                        {
                            m_modelProvider.RscViewConfigurationModel.DTSStatus = false;
                        }
                        break;
                    default:
                        if (m_modelProvider.RscViewConfigurationModel.RemoteStatus)
                        {
                            m_modelProvider.RscViewConfigurationModel.RemoteStatus = false;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(string.Format("Exception while setting RscViewConfig before restore to factory default : {0}", e.Message));
            }
        }

        /// <summary>
        /// Event handler for m_btnRestoreDefault click event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void m_btnRestoreDefault_Click(object sender, EventArgs e)
        {
            // Decides what the finally block does: a No answer returns with nothing to undo, while
            // Yes always leads to navigation, re-enabling and ending the critical operation.
            bool dialogYesClicked = false;
            try
            {
                string msg = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.Copy.Memory.RestoreDefaultErrMess");
                string caption = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.Copy.Memory.RestoreDefaultTitle"); 
                DialogResult dialogResult = MessageBox.ShowWithKeypadNavigation(msg, caption, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    this.FindForm());
                dialogYesClicked = dialogResult == DialogResult.Yes;
                if (!dialogYesClicked)
                {
                    return;
                }

                setSaveAndLoadButtonsEnabled(false);

                IRestoreToFactoryDefaultService restoreToFactoryDefaultService = WorkContext.Services.GetService<IRestoreToFactoryDefaultService>();
                // A missing service throws here; because dialogYesClicked is already true, the
                // finally block still re-enables the page.
                Ralsanex.Kernos.Framework.Core.Guard.ThrowIfParamNull(restoreToFactoryDefaultService, "restoreToFactoryDefaultService");

                WorkContext.Services.GetService<ICriticalOperationManager>().StartCriticalOperation();

                Action restoreFactoryDefaultAction = () =>
                {
                    try
                    {
                        // Failures are only traced; the user is not told whether the restore
                        // succeeded.
                        restoreToFactoryDefaultService.RestoreToFactoryDefault();
                    }
                    catch (Exception exception)
                    {
                        Trace.WriteLine(string.Format("Exception while performing RestoreToFactoryDefault operation : {0}", exception.Message));
                    }

                };

                // The using block disposes the indicator once the worker has finished.
                using (IProgressUIActivityIndicator progressIndicator = new ProgressUIActivityIndicator() {MarqueeAnimationSpeed = 50, ProgressIndicatorStyle = ProgressBarStyle.Marquee})
                {
                    ViewID testApplicationViewID = WorkContext.Services.GetService<IApplicationShellSetupTabWorkspaceViewIdAccessor>().TestApplicationSelectionViewID;
                    // The view switch happens before the indicator is started and the restore
                    // begins.
                    WorkContext.Services.GetService<IViewActivationService>().LoadView(testApplicationViewID);
                    progressIndicator.StartActivityIndicator(Ralsanex.Protocol.Design.Presentation.LanguageDesign.Design_Presentation_Message_RestoreDefault_InProgress, this.FindForm());
                    // The same thread-pool-plus-message-pump pattern as Load keeps the UI
                    // responsive during the restore.
                    IAsyncResult asyncResult = restoreFactoryDefaultAction.BeginInvoke(null, null);
                    while (!asyncResult.IsCompleted)
                    {
                        Application.DoEvents();
                        Thread.Sleep(0);
                    }
                }
            }
            finally
            {
                if (dialogYesClicked)
                {
                    JumpToDefaultConfigPage();
                    setSaveAndLoadButtonsEnabled(true);
                    WorkContext.Services.GetService<ICriticalOperationManager>().StopCriticalOperation();
                }
            }
        }

        private void m_chkRestoreDefaultAtStartUp_CheckedChanged(object sender, EventArgs e)
        {
            // Every toggle is written straight to the shell initialization settings model.
            m_scenarioPresentationMp.DbShellInitializationSettingsOperation.ConfirmationRequiredBeforeRestore = m_chkRestoreDefaultAtStartUp.Checked;
        }

        /// <summary>
        /// Event handler for m_dgvFileList click event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void m_dgvFileList_Click(object sender, EventArgs e)
        {
            selectFromFileList();
        }

        /// <summary>
        /// Event handler for EndEditMode of m_dgvFileList
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void m_dgvFileList_EndEditMode(object sender, EventArgs e)
        {
            selectFromFileList();
        }

        /// <summary>
        /// Method to call when selecting from the FileList
        /// </summary>
        private void selectFromFileList()
        {
            // Copies the first selected row, a name without extension, into the text box; that
            // text is what Load opens and what Save would overwrite after confirmation.
            if (this.m_dgvFileList.SelectedItems.Count > 0)
            {
                this.m_txtSave.Text = this.m_dgvFileList.SelectedItems[0].Text;
                m_btnLoad.Enabled = true;
            }
        }

        /// <summary>
        /// Event handler for usbdetector device queryremove event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void m_usbDetector_QueryRemove(object sender, Ralsanex.Protocol.Design.Presentation.DriveDetectorEventArgs e)
        {
            string message = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey.Detached");
            // QueryRemove shows the same detached message as DeviceRemoved; the indicator is shown
            // only when no critical operation runs, but the media list is refreshed in both cases.
            if (!WorkContext.Services.GetService<ICriticalOperationManager>().IsCriticalOperationInProgress)
            {
                using (DefaultUIActivityIndicator.ScopeIndication(message, this.FindForm(), true))
                {
                    MediaSelectionProcess();
                }
            }
            else
            {
                MediaSelectionProcess();
            }
        }

        /// <summary>
        /// Event handler for usbdetector device removed event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void m_usbDetector_DeviceRemoved(object sender, Ralsanex.Protocol.Design.Presentation.DriveDetectorEventArgs e)
        {
            string message = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey.Detached");
            // Same handling as QueryRemove: the indicator is skipped during a critical operation
            // and the media list is always refreshed.
            if (!WorkContext.Services.GetService<ICriticalOperationManager>().IsCriticalOperationInProgress)
            {
                using (DefaultUIActivityIndicator.ScopeIndication(message, this.FindForm(), true))
                {
                    MediaSelectionProcess();
                }
            }
            else
            {
                MediaSelectionProcess();
            }
        }

        /// <summary>
        /// Event handler for usbdetector device arrived event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void m_usbDetector_DeviceArrived(object sender, Ralsanex.Protocol.Design.Presentation.DriveDetectorEventArgs e)
        {
            string message = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey.Attached");
            // Attached variant of the same pattern, so a newly inserted drive appears in the combo
            // at once.
            if (!WorkContext.Services.GetService<ICriticalOperationManager>().IsCriticalOperationInProgress)
            {
                using (DefaultUIActivityIndicator.ScopeIndication(message, this.FindForm(), true))
                {
                    MediaSelectionProcess();
                }
            }
            else
            {
                MediaSelectionProcess();
            }
        }

        #endregion

        #region overriden functions

        /// <summary>
        /// Initializes the view.
        /// </summary>
        protected override void OnInitializeView()
        {
            // m_globalization must be assigned before InitializeDataGridColumns, which reads the
            // column title from it.
            base.OnInitializeView();
            Ralsanex.Protocol.Design.Presentation.ICommonServicesProvider commonServices = this.WorkContext.Services.GetService<Ralsanex.Protocol.Design.Presentation.ICommonServicesProvider>();
            this.m_globalization = commonServices.Globalization;

            this.m_fileUtility = new Ralsanex.Protocol.Design.Presentation.FileUtility(commonServices);
            this.InitializeDataGridColumns();
            // Both settings are cast to their concrete generic types; a stored setting of another
            // type would throw InvalidCastException.
            m_saveMedia = (Ralsanex.Protocol.Design.Presentation.CF.SuiSetting<int>)commonServices.SettingManager.GetSuiSetting("SaveAndLoad_MediaSelector");
            m_savedFileName = (Ralsanex.Protocol.Design.Presentation.CF.SuiSetting<string>)commonServices.SettingManager.GetSuiSetting("SaveAndLoad_FileName");
            // ".cfg".TrimStart('.') yields "cfg", so here the extension is passed without its dot.
            m_savedFileName.Value = m_fileUtility.GetFileToSaveDefaultName(DEFAULT_FILENAME_PREFIX, ".cfg".TrimStart(new char[] { '.' }));
            m_savedFileName.Value = m_fileUtility.GetFileToSaveDefaultName(DEFAULT_FILENAME_PREFIX, ".cfg".TrimStart(new char[] { '.' }));
            // Populates the media combo and file list, then keeps Load disabled until a row is
            // chosen.
            MediaSelectionProcess();
            this.m_btnLoad.Enabled = false;
        }

        /// <summary>
        /// Connects the models needed by this page.
        /// </summary>
        /// <param name="modelProvider">A provider of all the models needed by this page</param>
        protected sealed override void OnApplicationConnectModels(Ralsanex.Protocol.Design.Presentation.IPageModelProvider modelProvider)
        {
            //Application specific model
            this.m_modelProvider = base.PageModelProvider.GetModelProvider<ISaveLoadToolBarItemModelProvider>();
            // Instrument services and the scenario model provider are used by save, load, rollback
            // and the start-up checkbox.
            this.m_protocolInstrumentServices = base.PageModelProvider.GetModelProvider<IProtocolInstrumentServicesModelProvider>();
            this.m_scenarioPresentationMp = base.PageModelProvider.GetModelProvider<ICompatibleAppScenarioPresentationModelProvider>();
            // Delivers each change of the shell initialization settings model instantly to
            // OnFactoryDefaultSettingsReceivedHandler.
            this.ModelDistributionOrder.Add(
                Distribution.Of(
                this.m_scenarioPresentationMp.DbShellInitializationSettingsID)
                .To(OnFactoryDefaultSettingsReceivedHandler)
                .At(DeliveryRate.Instant));
        }

        private void OnFactoryDefaultSettingsReceivedHandler(IModelID modelId, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObject dataModel)
        {
            IDbShellInitializationSettings settings = dataModel as IDbShellInitializationSettings;
            // Any model of another type raises an ApplicationException rather than being ignored.
            Ralsanex.Kernos.Framework.Core.Guard.ThrowIfTrue(settings == null, new ApplicationException("dataModel must be of type IDbFactoryDefaultSettings"));
            // Setting Checked to a different value raises CheckedChanged, which writes the same
            // value back to the settings model.
            m_chkRestoreDefaultAtStartUp.Checked = settings.ConfirmationRequiredBeforeRestore.Value;
        }

        private void m_txtSave_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // The persisted setting's setter may throw on an unacceptable name; the event is
                // not cancelled, but the user sees an error and focus is sent back to the text
                // box.
                m_savedFileName.Value = m_txtSave.Text;
            }
            catch (Exception )
            {
                string msg = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.CorrectFileNameErrorMessage");
                string title = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.CorrectFileNameErrorDescription");
                string errTitle = m_globalization.GetString(Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad.ID, "SaveAndLoad.Selection.ErrMsg.Caption");
                MessageBox.ShowWithKeypadNavigation(msg, title, errTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, this.FindForm());
                m_txtSave.Focus();
            }
        }
        #endregion // Overriden functions

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; detector and model subscriptions are
            // released in UnregisterForEvents.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gbFactoryDefault = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_chkRestoreDefaultAtStartUp = new Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox();
            this.m_btnRestoreDefaultConfiguration = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_btnSave = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_btnLoad = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_lblFileName = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbMediaSelector = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblMediaSelector = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_dgvFileList = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
            this.m_scrollerControl = new Ralsanex.Kernos.Windows.Controls.ScrollerControl();
            this.m_txtSave = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_gbFactoryDefault.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbFactoryDefault
            // 
            this.m_gbFactoryDefault.AvsRegistrationName = null;
            this.m_gbFactoryDefault.ControlIDString = "FactoryDefaultGroup";
            this.m_gbFactoryDefault.Controls.Add(this.m_chkRestoreDefaultAtStartUp);
            this.m_gbFactoryDefault.Controls.Add(this.m_btnRestoreDefaultConfiguration);
            this.m_gbFactoryDefault.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbFactoryDefault.Location = new System.Drawing.Point(5, 270);
            this.m_gbFactoryDefault.Name = "m_gbFactoryDefault";
            this.m_gbFactoryDefault.Size = new System.Drawing.Size(602, 57);
            this.m_gbFactoryDefault.TabIndex = 48;
            this.m_gbFactoryDefault.TabStop = false;
            this.m_gbFactoryDefault.Text = "Factory Default";
            // 
            // m_chkRestoreDefaultAtStartUp
            // 
            this.m_chkRestoreDefaultAtStartUp.AvsRegistrationName = null;
            this.m_chkRestoreDefaultAtStartUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkRestoreDefaultAtStartUp.ControlIDString = "RestoreDefaultAtStartUpCheckBox";
            this.m_chkRestoreDefaultAtStartUp.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_chkRestoreDefaultAtStartUp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkRestoreDefaultAtStartUp.Label = null;
            this.m_chkRestoreDefaultAtStartUp.Location = new System.Drawing.Point(6, 23);
            this.m_chkRestoreDefaultAtStartUp.Name = "m_chkRestoreDefaultAtStartUp";
            this.m_chkRestoreDefaultAtStartUp.PaintSelection = false;
            this.m_chkRestoreDefaultAtStartUp.Size = new System.Drawing.Size(439, 21);
            this.m_chkRestoreDefaultAtStartUp.TabIndex = 57;
            this.m_chkRestoreDefaultAtStartUp.UseVisualStyleBackColor = true;
            this.m_chkRestoreDefaultAtStartUp.CheckedChanged += new System.EventHandler(m_chkRestoreDefaultAtStartUp_CheckedChanged);
            // 
            // m_btnRestoreDefaultConfiguration
            // 
            this.m_btnRestoreDefaultConfiguration.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnRestoreDefaultConfiguration.AnimationFrameDuration = 100;
            this.m_btnRestoreDefaultConfiguration.AnimationOnClick = false;
            this.m_btnRestoreDefaultConfiguration.AvsRegistrationName = null;
            this.m_btnRestoreDefaultConfiguration.ControlIDString = "RestoreDefaultConfiguration";
            this.m_btnRestoreDefaultConfiguration.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnRestoreDefaultConfiguration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnRestoreDefaultConfiguration.Label = null;
            this.m_btnRestoreDefaultConfiguration.Location = new System.Drawing.Point(451, 16);
            this.m_btnRestoreDefaultConfiguration.Name = "m_btnRestoreDefaultConfiguration";
            this.m_btnRestoreDefaultConfiguration.NumberOfAnimationFrames = 10;
            this.m_btnRestoreDefaultConfiguration.RepeatKeyboardClick = false;
            this.m_btnRestoreDefaultConfiguration.RepeatMouseClick = false;
            this.m_btnRestoreDefaultConfiguration.Size = new System.Drawing.Size(143, 32);
            this.m_btnRestoreDefaultConfiguration.TabIndex = 48;
            this.m_btnRestoreDefaultConfiguration.Text = "Restore Default";
            this.m_btnRestoreDefaultConfiguration.UseVisualStyleBackColor = true;
            this.m_btnRestoreDefaultConfiguration.Click += new System.EventHandler(this.m_btnRestoreDefault_Click);
            // 
            // m_btnSave
            // 
            this.m_btnSave.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnSave.AnimationFrameDuration = 100;
            this.m_btnSave.AnimationOnClick = false;
            this.m_btnSave.AvsRegistrationName = null;
            this.m_btnSave.ControlIDString = "Save";
            this.m_btnSave.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnSave.Label = null;
            this.m_btnSave.Location = new System.Drawing.Point(368, 35);
            this.m_btnSave.Name = "m_btnSave";
            this.m_btnSave.NumberOfAnimationFrames = 10;
            this.m_btnSave.RepeatKeyboardClick = false;
            this.m_btnSave.RepeatMouseClick = false;
            this.m_btnSave.Size = new System.Drawing.Size(117, 32);
            this.m_btnSave.TabIndex = 54;
            this.m_btnSave.Text = "Save Config";
            this.m_btnSave.UseVisualStyleBackColor = true;
            this.m_btnSave.Click += new System.EventHandler(this.m_btnSave_Click);
            // 
            // m_btnLoad
            // 
            this.m_btnLoad.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnLoad.AnimationFrameDuration = 100;
            this.m_btnLoad.AnimationOnClick = false;
            this.m_btnLoad.AvsRegistrationName = null;
            this.m_btnLoad.ControlIDString = "Load";
            this.m_btnLoad.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnLoad.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnLoad.Label = null;
            this.m_btnLoad.Location = new System.Drawing.Point(489, 35);
            this.m_btnLoad.Name = "m_btnLoad";
            this.m_btnLoad.NumberOfAnimationFrames = 10;
            this.m_btnLoad.RepeatKeyboardClick = false;
            this.m_btnLoad.RepeatMouseClick = false;
            this.m_btnLoad.Size = new System.Drawing.Size(116, 32);
            this.m_btnLoad.TabIndex = 53;
            this.m_btnLoad.Text = "Load Config";
            this.m_btnLoad.UseVisualStyleBackColor = true;
            this.m_btnLoad.Click += new System.EventHandler(this.m_btnLoad_Click);
            // 
            // m_lblFileName
            // 
            this.m_lblFileName.AutoSize = true;
            this.m_lblFileName.AvsRegistrationName = null;
            this.m_lblFileName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblFileName.ControlIDString = "FileNameLabel";
            this.m_lblFileName.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFileName.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblFileName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblFileName.Location = new System.Drawing.Point(291, 11);
            this.m_lblFileName.Name = "m_lblFileName";
            this.m_lblFileName.Size = new System.Drawing.Size(65, 16);
            this.m_lblFileName.TabIndex = 50;
            this.m_lblFileName.Text = "File Name";
            // 
            // m_cbMediaSelector
            // 
            this.m_cbMediaSelector.AvsRegistrationName = null;
            this.m_cbMediaSelector.BackColor = System.Drawing.Color.White;
            this.m_cbMediaSelector.ControlIDString = "MediaSelectorSelection";
            this.m_cbMediaSelector.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbMediaSelector.DropDownHeight = 243;
            this.m_cbMediaSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbMediaSelector.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbMediaSelector.FormattingEnabled = true;
            this.m_cbMediaSelector.Label = this.m_lblMediaSelector;
            this.m_cbMediaSelector.Location = new System.Drawing.Point(97, 8);
            this.m_cbMediaSelector.Name = "m_cbMediaSelector";
            this.m_cbMediaSelector.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbMediaSelector.ReadOnly = false;
            this.m_cbMediaSelector.Size = new System.Drawing.Size(188, 23);
            this.m_cbMediaSelector.TabIndex = 51;
            this.m_cbMediaSelector.SelectedIndexChanged += new System.EventHandler(this.m_cbMediaSelector_SelectedIndexChanged);
            // 
            // m_lblMediaSelector
            // 
            this.m_lblMediaSelector.AutoSize = true;
            this.m_lblMediaSelector.AvsRegistrationName = null;
            this.m_lblMediaSelector.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblMediaSelector.ControlIDString = "MediaSelectorLabel";
            this.m_lblMediaSelector.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblMediaSelector.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblMediaSelector.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblMediaSelector.Location = new System.Drawing.Point(5, 11);
            this.m_lblMediaSelector.Name = "m_lblMediaSelector";
            this.m_lblMediaSelector.Size = new System.Drawing.Size(93, 16);
            this.m_lblMediaSelector.TabIndex = 49;
            this.m_lblMediaSelector.Text = "Media Selector";
            // 
            // m_dgvFileList
            // 
            this.m_dgvFileList.AlignmentHeader = System.Drawing.StringAlignment.Near;
            this.m_dgvFileList.AlignmentItems = System.Drawing.StringAlignment.Near;
            this.m_dgvFileList.AllowKeypadNavigation = true;
            this.m_dgvFileList.AutoAlternateRowsBackColor = false;
            this.m_dgvFileList.AutoScroll = true;
            this.m_dgvFileList.ColumnHeadersHeight = 30;
            this.m_dgvFileList.CursorNavigation = true;
            this.m_dgvFileList.DrawEditionArrow = true;
            this.m_dgvFileList.ItemHeight = 20;
            this.m_dgvFileList.Location = new System.Drawing.Point(5, 73);
            this.m_dgvFileList.MultiSelectable = false;
            this.m_dgvFileList.Name = "m_dgvFileList";
            this.m_dgvFileList.ScrollerControl = this.m_scrollerControl;
            this.m_dgvFileList.Selectable = false;
            this.m_dgvFileList.SelectItemOnMouseMove = false;
            this.m_dgvFileList.ShowColumnHeaders = true;
            this.m_dgvFileList.Size = new System.Drawing.Size(556, 193);
            this.m_dgvFileList.TabIndex = 71;
            this.m_dgvFileList.Text = "xSortableDetailedListView1";
            this.m_dgvFileList.TimedUpdates = false;
            this.m_dgvFileList.UpdatesInterval = 1000;
            this.m_dgvFileList.Click += new System.EventHandler(this.m_dgvFileList_Click);
            this.m_dgvFileList.EndEditMode += new System.EventHandler(this.m_dgvFileList_EndEditMode);
            // 
            // m_scrollerControl
            // 
            this.m_scrollerControl.AvsRegistrationName = null;
            this.m_scrollerControl.LineScrolling = true;
            this.m_scrollerControl.Location = new System.Drawing.Point(558, 73);
            this.m_scrollerControl.MaxPosition = 0;
            this.m_scrollerControl.Name = "m_scrollerControl";
            this.m_scrollerControl.Size = new System.Drawing.Size(50, 193);
            this.m_scrollerControl.TabIndex = 72;
            this.m_scrollerControl.TabStop = false;
            // 
            // m_txtSave
            // 
            this.m_txtSave.AvsRegistrationName = null;
            this.m_txtSave.ControlIDString = "a200CompUITextBox1";
            this.m_txtSave.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtSave.Label = this.m_lblFileName;
            this.m_txtSave.Location = new System.Drawing.Point(368, 8);
            this.m_txtSave.Name = "m_txtSave";
            this.m_txtSave.Size = new System.Drawing.Size(237, 21);
            this.m_txtSave.TabIndex = 56;
            this.m_txtSave.TextInputManager = null;
            this.m_txtSave.TextChanged += new System.EventHandler(this.m_txtSave_TextChanged);
            this.m_txtSave.Validating += new System.ComponentModel.CancelEventHandler(this.m_txtSave_Validating);
            // 
            // SaveAndLoadConfigurationPage
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_scrollerControl);
            this.Controls.Add(this.m_txtSave);
            this.Controls.Add(this.m_dgvFileList);
            this.Controls.Add(this.m_btnSave);
            this.Controls.Add(this.m_btnLoad);
            this.Controls.Add(this.m_cbMediaSelector);
            this.Controls.Add(this.m_lblMediaSelector);
            this.Controls.Add(this.m_lblFileName);
            this.Controls.Add(this.m_gbFactoryDefault);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SaveAndLoadConfigurationPage";
            this.Size = new System.Drawing.Size(616, 360);
            this.m_gbFactoryDefault.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
