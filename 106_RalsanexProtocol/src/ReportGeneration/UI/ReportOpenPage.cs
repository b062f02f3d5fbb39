/*
 * Lets the user pick a storage medium (internal flash or an attached USB drive), lists the report
 * files found there and opens the chosen one with its associated program. The media combo box
 * drives everything: its selection handler stores the chosen index in two settings, works out the
 * folder and refills the file list, and the open button builds a path from that folder and the
 * selected row. OnInitializeView must run before the rest, because it creates the globalization
 * service, file utility and media setting that the handlers use. Drive arrival and removal
 * messages reach the page through the parent form's window procedure and rebuild the media list
 * each time.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.UIActivityIndicator;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Selnerix.Windows.Controls;
using DriveDetector = Ralsanex.Protocol.Design.Presentation.DriveDetector;

namespace Ralsanex.Protocol.ReportGeneration.UI
{
    [ToolboxItem(false)]
    public partial class ReportOpenPage : ProtocolPage
    {
        #region Constatnts
        /// <summary>
        /// Separates the USB caption from the drive name in combo items; the selection handler
        /// strips the same caption plus this separator, so both sides must match.
        /// </summary>
        const string ONESPACE_SEPRATOR                                      = " ";
        #endregion

        #region Private Data Members

        /// <summary>
        /// Folder whose report files are shown; set by the media selection handler and read when
        /// building the path to open.
        /// </summary>
        private string m_directoryPath;
        private DriveDetector m_usbDetector = null;
        private FileUtility m_fileUtility;
        /// <summary>
        /// The "SaveAndLoad_MediaSelector" setting, holding a combo index; it is rewritten on every
        /// selection change and is used to restore the selection when USB drives are present.
        /// </summary>
        private SuiSetting<int> m_saveMedia;
        private IGlobalizationServices m_globalization = null;
        /// <summary>
        /// Kept so UnregisterForEvents can detach from the same form it attached to.
        /// </summary>
        private IWProcProvider m_wProcProvider;
        private ICompatibleAppScenarioPresentationModelProvider m_scenarioModelProvider;
        #endregion

        public ReportOpenPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Register the Event Handler.
        /// </summary>
        protected override void RegisterForEvents()
        {
            // The detector and the message relay are both tied to the hosting form, so this needs
            // the page to be already parented.
            Form parentForm = this.FindForm();

            m_wProcProvider = parentForm as IWProcProvider;
            if (m_wProcProvider != null)
            {
                // The form forwards its window messages here, and they are passed on to the
                // detector, which is how drive changes are seen.
                m_wProcProvider.WndProcCalled += ImportAndExportPage_WndProcCalled;
            }

            m_usbDetector = new DriveDetector(parentForm);
            m_usbDetector.DeviceArrived += new DriveDetectorEventHandler(m_usbDetector_DeviceArrived);
            m_usbDetector.DeviceRemoved += new DriveDetectorEventHandler(m_usbDetector_DeviceRemoved);
            m_usbDetector.QueryRemove += new DriveDetectorEventHandler(m_usbDetector_QueryRemove);
        }

        /// <summary>
        /// Passes each form message to the detector; nothing happens until RegisterForEvents has
        /// created it.
        /// </summary>
        private void ImportAndExportPage_WndProcCalled(ref Message message)
        {
            if (m_usbDetector != null)
            {
                m_usbDetector.WndProc(ref message);
            }
        }

        /// <summary>
        /// UnRegister from Events.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            // Only the handlers are detached; the detector and provider stay referenced, so
            // registering again creates a new detector.
            if (m_usbDetector != null)
            {
                m_usbDetector.DeviceArrived -= m_usbDetector_DeviceArrived;
                m_usbDetector.DeviceRemoved -= m_usbDetector_DeviceRemoved;
                m_usbDetector.QueryRemove   -= m_usbDetector_QueryRemove;
            }

            if (m_wProcProvider != null)
            {
                m_wProcProvider.WndProcCalled -= ImportAndExportPage_WndProcCalled;
            }
        }

        /// <summary>
        /// Opens the selected report; with no selection the activity indicator is shown and nothing
        /// else happens.
        /// </summary>
        private void m_btnOpen_Click(object sender, EventArgs e)
        {
            String message = m_globalization.GetString(LanguageReportGeneration.ID, "ReportGeneration.OpenFile.Message");
            using (DefaultUIActivityIndicator.ScopeIndication(message, this.FindForm()))
            {
                if (m_dgvFileList.SelectedItems.Count > 0)
                {                   
                    // Joins the current folder, the selected row's text and the text of its first
                    // sub-item with a backslash and a dot, e.g. "E:" + "\\" + "Run1" + "." + "pdf"
                    // gives "E:\\Run1.pdf".
                    ViewReport(m_directoryPath + "\\" + m_dgvFileList.Items[m_dgvFileList.SelectedIndex].Text + "." + m_dgvFileList.Items[m_dgvFileList.SelectedIndex].SubItems[0].Text);
                }
            }
        }

        /// <summary>
        ///  Loads the static strings.
        /// </summary>
        protected override void LoadStrings()
        {
            m_btnOpen.Text = m_globalization.GetString(LanguageReportGeneration.ID, "ReportGeneration.Open");

            // Media selection caption            
            m_lblMedia.Text = m_globalization.GetString(LanguageReportGeneration.ID, "ReportGeneration.ReportOpen.Media");                    
        }

        /// <summary>
        /// All three detector events do the same rebuild of the media list, shown under a busy
        /// indicator with the attached or detached message.
        /// </summary>
        void m_usbDetector_QueryRemove(object sender, DriveDetectorEventArgs e)
        {
            String message = m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey.Detached");
            using (DefaultUIActivityIndicator.ScopeIndication(message, this.FindForm(), true))
            {
                MediaSelectionProcess();
            }
        }

        void m_usbDetector_DeviceRemoved(object sender, DriveDetectorEventArgs e)
        {
            String message = m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey.Detached");
            using (DefaultUIActivityIndicator.ScopeIndication(message, this.FindForm(), true))
            {
                MediaSelectionProcess();
            }
        }

        void m_usbDetector_DeviceArrived(object sender, DriveDetectorEventArgs e)
        {
            String message = m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey.Attached");
            using (DefaultUIActivityIndicator.ScopeIndication(message, this.FindForm(), true))
            {
                MediaSelectionProcess();
            }
        }

        /// <summary>
        /// Writes the new index to both media settings so later rebuilds restore it, then works out
        /// the folder for that medium and relists its files.
        /// </summary>
        private void m_cbMediaSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_saveMedia.Value = m_cbMediaSelector.SelectedIndex;
            ((SuiSetting<int>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportSaveMedia")).Value = m_saveMedia.Value;                        

            //Internal flash setting
            if (m_cbMediaSelector.SelectedIndex == 0)
            {
                string productName     = m_scenarioModelProvider.ProductManifest.Name;
                // Index 0 is always internal flash, which maps to a Reports folder under the
                // user's Personal folder named after the product, e.g. product "X" gives
                // "<Personal>\\X\\Reports".
                m_directoryPath        = string.Format("{0}\\{1}\\Reports", Environment.GetFolderPath(Environment.SpecialFolder.Personal), productName);
                m_fileUtility.SeletedMedia = 0;
            }
            
            //USB Setting
            else
            {
                if (m_cbMediaSelector.SelectedItem != null)
                {
                    // Recovers the drive from the item text by removing the USB caption and
                    // separator, e.g. "<UsbKey> E:" becomes "E:"; with no item selected the folder
                    // stays unchanged.
                    m_directoryPath        = m_cbMediaSelector.SelectedItem.ToString().Replace(m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey") + ONESPACE_SEPRATOR, "");
                    m_fileUtility.SeletedMedia = 1;
                }
            }
            FillFileNameListControl(m_directoryPath);
        }

        private void m_dgvFileList_Click(object sender, EventArgs e)
        {
            // The open button starts disabled and is enabled only after the list has been clicked.
            m_btnOpen.Enabled = true;
        }

        /// <summary>
        /// Clears the list and adds one row per file, splitting each name at its last dot into base
        /// name and extension columns; an empty or null file list leaves the list empty.
        /// </summary>
        private void FillFileNameListControl(string directory)
        {
            m_fileUtility.ImportExportFileTypeSelected = FileUtility.ImportExportFileType.Report;

            List<string> fileList = m_fileUtility.GetFileNames(directory);
            m_dgvFileList.Items.Clear();
            if (null != fileList  && fileList.Count > 0)
            {
                foreach (string file in fileList)
                {
                    string[] fileDetail                         = { file.Remove(file.LastIndexOf('.')), file.Substring(file.LastIndexOf('.') + 1) };
                    XListViewItem item                          = new XListViewItem(fileDetail[0]);
                    item.SubItems.Add(new XListViewSubItem(fileDetail[1]));
                    m_dgvFileList.Items.Add(item);
                }
                m_dgvFileList.Refresh();
            }
        }
        
        /// <summary>
        /// Sets the name and format columns; it turns selection on, which the designer had left
        /// off.
        /// </summary>
        private void InitializeListViewColumns()
        {
            XColumnHeader columnFileName                    = new XColumnHeader(m_globalization.GetString(LanguageReportGeneration.ID, "ReportGeneration.ReportFile"));
            columnFileName.Width                            = 450;
            XColumnHeader columnReportFormat                = new XColumnHeader(m_globalization.GetString(LanguageReportGeneration.ID, "ReportGeneration.ReportFormat"));
            columnReportFormat.Width                        = 100;            
            m_dgvFileList.Columns.Add(columnFileName);
            m_dgvFileList.Columns.Add(columnReportFormat);
            m_dgvFileList.Selectable                        = true;
            m_dgvFileList.ItemHeight                        = 32;
            m_dgvFileList.ScrollerControl                   = m_scrollerControl;
            m_dgvFileList.Columns[0].Font                   = new Font("Tahoma", 9.25f);
            m_dgvFileList.Columns[1].Font                   = new Font("Tahoma", 9.25f);
        }
        
        /// <summary>
        /// Rebuilds the combo items on the UI thread, re-invoking itself when called from another
        /// thread; any exception while rebuilding is caught and ignored.
        /// </summary>
        private void MediaSelection()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(MediaSelection));
                return;
            }

            m_fileUtility.SeletedMedia = m_cbMediaSelector.SelectedIndex;
            try
            {
                SetMediaSelector();
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Starts the file with its associated program only if it exists; a Win32Exception from
        /// Process.Start is shown in an error box instead of propagating.
        /// </summary>
        private void ViewReport(string filename)
        {

            try
            {
                if (File.Exists(filename))
                {
                    Process.Start(filename);
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                m_globalization = WorkContext.Services.GetService<IGlobalizationServices>();
                String messageTitle = m_globalization.GetString(LanguageReportGeneration.ID, "Design.Common.Error");
                Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(ex.Message, messageTitle, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Restores the stored report media index, redetects drives, rebuilds the items and then
        /// selects the stored index again, falling back to internal flash when it is -1 or past the
        /// end.
        /// </summary>
        private void MediaSelectionProcess()
        {            
            int savedMediaSelectorIndex     = ((SuiSetting<int>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportSaveMedia")).Value;
            if (m_cbMediaSelector.SelectedIndex != savedMediaSelectorIndex)
            {
                m_cbMediaSelector.SelectedIndex = savedMediaSelectorIndex;
            }
            m_fileUtility.MediaDetection();
            MediaSelection();
            // Example: stored index 2 with only flash and one USB drive gives two items, so 2 >= 2
            // and index 0 is chosen.
            if (savedMediaSelectorIndex >= m_cbMediaSelector.Items.Count || savedMediaSelectorIndex == -1)
            {
                m_cbMediaSelector.SelectedIndex = 0;
            }
            else
            {
                m_cbMediaSelector.SelectedIndex = savedMediaSelectorIndex;
            }
        }

        /// <summary>
        /// Item 0 is internal flash; each USB drive follows as the USB caption, a space and the
        /// drive name without backslashes, e.g. "E:\\" becomes "E:".
        /// </summary>
        private void SetMediaSelector()
        {
            m_cbMediaSelector.Items.Clear();
            m_cbMediaSelector.Items.Add(m_globalization.GetString(LanguageReportGeneration.ID, "ReportGeneration.Presentation.SaveMedia.InternalFlash"));
            if (m_fileUtility.IsUsbPresent)
            {
                string[] driveList  = m_fileUtility.ReturnDriveList();
                for (int driveIndex = 0; driveIndex < driveList.Length; driveIndex++)
                {
                    m_cbMediaSelector.Items.Add(m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey") + ONESPACE_SEPRATOR + driveList[driveIndex].Replace("\\", ""));
                }
                m_fileUtility.SeletedMedia          = m_saveMedia.Value;
                // With drives present the MediaSelector setting picks the item; without them flash
                // is forced.
                m_cbMediaSelector.SelectedIndex     = m_saveMedia.Value;
            }
            else
            {
                m_fileUtility.SeletedMedia          = 0;
                m_cbMediaSelector.SelectedIndex     = 0;
            }
        }

        /// <summary>
        /// Order matters: globalization is needed by the column captions, and the file utility and
        /// media setting must exist before MediaSelectionProcess, because changing the combo
        /// selection runs the handler that uses them.
        /// </summary>
        protected override void OnInitializeView()
        {
            base.OnInitializeView();
            m_globalization                 = WorkContext.Services.GetService<IGlobalizationServices>();
            m_scenarioModelProvider         = PageModelProvider as ICompatibleAppScenarioPresentationModelProvider;
            Guard.ThrowIfParamNull(m_scenarioModelProvider, "m_scenarioModelProvider");
            InitializeListViewColumns();
            m_fileUtility                   = new FileUtility(this.WorkContext.Services.GetService<ICommonServicesProvider>());
            m_saveMedia                     = (SuiSetting<int>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("SaveAndLoad_MediaSelector");            
            MediaSelectionProcess();
            m_btnOpen.Enabled                               = false;
            // Applies the stored report media index once more after the open button is disabled;
            // changing the selection relists files for that medium.
            int savedMediaSelectorIndex     = ((SuiSetting<int>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportSaveMedia")).Value;
            if (m_cbMediaSelector.SelectedIndex != savedMediaSelectorIndex)
            {
                m_cbMediaSelector.SelectedIndex = savedMediaSelectorIndex;
            }            
        }
        /// <summary>
        /// Disposes the designer component container, if there is one, before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);  
        }
    }
}
