/*
 * Binds the report settings, each held as a SuiSetting, to the controls laid out in the designer
 * part of this class, and saves the current test report as PDF or text to internal storage or to a
 * USB drive. OnInitializeView fetches the model providers and services, loads the settings
 * objects, proposes a file name and builds the Save To list. LoadStrings then fills in localized
 * text and copies the settings into the controls, and RegisterForEvents decides from connection
 * and test state whether Save is enabled and hooks USB drive notifications. Each control handler
 * writes its edit straight back to its setting, and UnregisterForEvents copies the page's values
 * into the named settings again. The Report_IsSaved flag (m_isReportSave) is recomputed after
 * format, media and file-name changes and after a save, by comparing the last and current file
 * formats with the report generator's close status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Ralsanex.ElvoNix.Pca.Interface;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UIActivityIndicator;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Application.Core;
using DriveDetector = Ralsanex.Protocol.Design.Presentation.DriveDetector;
using ReportStrings = Ralsanex.Protocol.Design.Presentation.LanguageReportGeneration;
using CommonStrings = Ralsanex.Protocol.Design.Presentation.LanguageDesign;
using SaveMedia = Ralsanex.Protocol.Design.Presentation.LanguageReportGeneration;
using SaveAndLoad = Ralsanex.Protocol.Design.Presentation.LanguageSaveAndLoad;


namespace Ralsanex.Protocol.ReportGeneration.UI
{
    [ToolboxItem(false)]
    public partial class ReportConfigPage : ProtocolPage
    {
        /// <summary>
        /// Appended to the typed file name when saving. m_cbFormat index 0 selects the PDF
        /// extension and index 1 selects the text extension.
        /// </summary>
        private const string PDF_EXTENSION = ".pdf";
        private const string TXT_EXTENSION = ".txt";
        /// <summary>
        /// Logo extensions carry no dot because FillReportLogo compares them with the last three
        /// characters of each file name, lower-cased.
        /// </summary>
        private const string M_LOGO_JPG_EXTENSION = "jpg";
        private const string M_LOGO_PNG_EXTENSION = "png";
        private const string M_LOGO_GIF_EXTENSION = "gif";
        private const string M_LOGO_BMP_EXTENSION = "bmp";
        /// <summary>
        /// Strips the localized USB-key label and its following space from a Save To item, which
        /// leaves the bare drive text used as a path.
        /// </summary>
        private const string ONESPACE_SEPRATOR = " ";
        /// <summary>
        /// Each of these setting fields is bound to a named setting in LoadSuiSettings, and the
        /// control event handlers write user edits into them.
        /// </summary>
        private  SuiSetting<String> m_header;
        private  SuiSetting<String> m_title;
        private  SuiSetting<String> m_userInformation;
        private SuiSetting<String> m_reportFileName;
        private  SuiSetting<Boolean> m_isPromptEnabled;
        private  SuiSetting<Boolean> m_isViewReport;
        private  SuiSetting<Int32> m_saveMedia;
        private  SuiSetting<Boolean> m_isLoggerInReport;
        private SuiSetting<Int32> m_reportFormat;
        private SuiSetting<Boolean> m_reportLogoEnable;
        private SuiSetting<String> m_logoType;
        /// <summary>
        /// Bound to "Report_IsSaved". FillReportLogo does not touch it, but format, media,
        /// file-name and save handling recompute it.
        /// </summary>
        private SuiSetting<Boolean> m_isReportSave;
        /// <summary>
        /// Bound to "Report_FileName". ValidateFileName sets it true once the user enters a name
        /// through the virtual keyboard, and OnInitializeView then shows m_userDefinedFileName
        /// instead of a generated name.
        /// </summary>
        private SuiSetting<Boolean> m_isNewFileName;
        private SuiSetting<String> m_jobID;
        private SuiSetting<String> m_contractorName;
        private SuiSetting<String> m_customerName;
        private SuiSetting<String> m_comment;
        private  SuiSetting<String> m_operatorID;
        private SuiSetting<String> m_circuitID;

        /// <summary>
        /// m_fileExtension and m_fileType are always assigned together from the format index, so
        /// the saved extension matches the type handed to the report generator.
        /// </summary>
        private String m_fileExtension;
        private EReportFileType m_fileType;

        private IGlobalizationServices m_globalization;
        private ICommonServicesProvider m_services;
        private FileUtility m_fileUtility;
        /// <summary>
        /// Date-time stamp computed once in OnInitializeView and used as the suffix of the
        /// generated file name.
        /// </summary>
        private String m_newFileName;
        /// <summary>
        /// Static, so it outlives page instances. LoadSuiSettings compares it with the new stamp
        /// and stores the latest stamp in it.
        /// </summary>
        private static String s_mPrevFileName;
    
        /// <summary>
        /// Created in RegisterForEvents. It only sees window messages that
        /// ImportAndExportPage_WndProcCalled forwards to it.
        /// </summary>
        private DriveDetector m_usbDetector;

        /// <summary>
        /// The owning form, when that form implements IWProcProvider; otherwise null, and no
        /// messages reach the drive detector.
        /// </summary>
        IWProcProvider m_wProcProvider;


        /// <summary>
        /// Static, so a name the user typed survives recreation of the page; OnInitializeView shows
        /// it while m_isNewFileName is true.
        /// </summary>
        private static String m_userDefinedFileName;
        /// <summary>
        /// Folder scanned for logo images, set by FillReportLogo. ViewSaveReport also subtracts its
        /// length from the path-length budget.
        /// </summary>
        private String m_directoryPath;
        /// <summary>
        /// Both stay None until the first save. The format handler sets m_currentFileFormat, and
        /// GetCloseReportSaveStatus sets both to m_fileType after a save, so equal values mean the
        /// format has not changed since the last save.
        /// </summary>
        private EReportFileType m_lastFileFormat = EReportFileType.None;
        private EReportFileType m_currentFileFormat = EReportFileType.None;
        
        /// <summary>
        /// Static. It holds the report short name used in the last generated file name, and
        /// OnInitializeView compares it with the current report to decide whether to drop a
        /// user-typed name.
        /// </summary>
        private static String m_currentReportName = "Test";
        /// <summary>
        /// Text of the Save To item at the previous media commit; null until
        /// GetCloseSelectedMediaSaveStatus first runs.
        /// </summary>
        private String m_lastSelectedMediaValue = null;
        /// <summary>
        /// Set true by GetCloseReportSaveStatus after a save and read in
        /// GetCloseSelectedMediaSaveStatus when the media changes.
        /// </summary>
        private bool m_previousSelectedMediaValue;

        /// <summary>
        /// Created in OnInitializeView. Both GetPCAInterfaceState and the Change button use it to
        /// obtain the local PCA service.
        /// </summary>
        IPCAServiceFactory m_factory;

        /// <summary>
        /// Obtained in OnInitializeView; nearly every handler reads connection, test and generator
        /// state through it.
        /// </summary>
        IReportGenerationModelProvider m_modelProvider;
        ICompatibleAppScenarioPresentationModelProvider m_scenarioModelProvider;



        /// <summary>
        /// Only builds the designer controls. Services, settings and model providers are not
        /// available until OnInitializeView runs.
        /// </summary>
        public ReportConfigPage()
        {
             
            InitializeComponent();
            
        }


        /// <summary>
        /// Registers only the report header and title, logo, prompt, view, Save To, logger and
        /// file-name controls; the base registration runs after them.
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            //need to override this method, however each child does not need to register all of their controls
            RegisterControl(m_txtReportHeader);
            RegisterControl(m_txtReportTitle);
            RegisterControl(m_chkLogo);
            RegisterControl(m_chkReportPropmt);
            RegisterControl(m_chkViewReport);
            RegisterControl(m_cbSaveTo);
            RegisterControl(m_chkLoggerInReport);
            RegisterControl(m_txtFileName);
            base.RegisterControlsForAutomation();


        }




        /// <summary>
        /// Enables or disables Save and sets m_isReportSave from remote-session flags and test
        /// state, then hooks window messages and USB drive events. When PDF is the stored format it
        /// also refreshes the logo list.
        /// </summary>
        protected override void RegisterForEvents()
        {
            // The cast yields null when the page model provider does not implement the interface,
            // and the guard then throws before any state is touched.
            ICompatibleAppScenarioPresentationModelProvider modelProvider = PageModelProvider as ICompatibleAppScenarioPresentationModelProvider;

            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            IReportGenerationCapabilities capabilties  = modelProvider.ModuleCapabilities.GetCapabilities<IReportGenerationCapabilities>();

            // With this capability, a remote session (connection, DTS and remote all true) can
            // still save, but only after the test was aborted or completed.
            if (capabilties.ReportGenerationEnabledWhenRemotelyConnected)
            {


                if (m_modelProvider.RscViewStatisticModel.ConnectionStatus && m_modelProvider.RscViewConfigurationModel.DTSStatus && m_modelProvider.RscViewConfigurationModel.RemoteStatus
                    && ((m_modelProvider.TestConditionStatisticModel.TestCondition == ETestCondition.TestConditionAborted) || (m_modelProvider.TestConditionStatisticModel.TestCondition == ETestCondition.TestConditionCompleted)))//when connection is there and DTS and remote is enable
                {
                    // While injection is running the button keeps its current state. Otherwise it
                    // is enabled only when the file name is non-empty.
                    if (!m_modelProvider.TestInjectionModel.RunningStatus)
                    {
                        m_btnSaveReport.Enabled = !m_txtFileName.Text.Equals(string.Empty);
                        
                    }
                    // The saved flag is set true even when injection kept the button state
                    // unchanged.
                    m_isReportSave.Value = true;
                }
                else if ((m_modelProvider.TestConditionStatisticModel.TestCondition == ETestCondition.TestConditionIdle) || (m_modelProvider.TestConditionStatisticModel.TestCondition == ETestCondition.TestConditionInProgress))
                {
                    // An idle or in-progress test disables Save in both branches. Any other
                    // combination leaves the button and the flag as they were.
                    m_btnSaveReport.Enabled = false;
                    m_isReportSave.Value = false;
                }


            }
            else
            {
                if (m_modelProvider.RscViewStatisticModel.ConnectionStatus && m_modelProvider.RscViewConfigurationModel.DTSStatus && m_modelProvider.RscViewConfigurationModel.RemoteStatus)//when connection is there and DTS and remote is enable
                {
                    // Without the capability, a remote session always disables Save, whatever the
                    // test state.
                    m_btnSaveReport.Enabled = false;
                }
                else
                {
                    // When not in a remote session, the same rule applies: a finished test allows
                    // saving and an idle or running test blocks it.
                    if ((m_modelProvider.TestConditionStatisticModel.TestCondition == ETestCondition.TestConditionAborted) || (m_modelProvider.TestConditionStatisticModel.TestCondition == ETestCondition.TestConditionCompleted))
                    {
                        if (!m_modelProvider.TestInjectionModel.RunningStatus)
                        {
                            m_btnSaveReport.Enabled = !m_txtFileName.Text.Equals(string.Empty);
                            
                        }
                        m_isReportSave.Value = true;
                    }
                    else if ((m_modelProvider.TestConditionStatisticModel.TestCondition == ETestCondition.TestConditionIdle) || (m_modelProvider.TestConditionStatisticModel.TestCondition == ETestCondition.TestConditionInProgress))
                    {
                        m_btnSaveReport.Enabled = false;
                        m_isReportSave.Value = false;
                    }
                }
            }

            // FindForm returns null when the page is not on a form; the drive detector is still
            // created with that value.
            Form form = FindForm();
            m_wProcProvider = form as IWProcProvider;
            if (m_wProcProvider != null)
            {
                // Passes every message the form reports through WndProcCalled to the detector's
                // WndProc, which is where the detector's events come from.
                m_wProcProvider.WndProcCalled += ImportAndExportPage_WndProcCalled;
            }

            // associate the watcher's events to some event handling methods
            m_usbDetector = new DriveDetector(form);
            m_usbDetector.DeviceArrived += m_usbDetector_DeviceArrived;
            m_usbDetector.DeviceRemoved += m_usbDetector_DeviceRemoved;
            m_usbDetector.QueryRemove += m_usbDetector_QueryRemove;

            // Index 0 is PDF, the only format that lists logos. The list is cleared first because
            // FillReportLogo only appends items.
            if (m_reportFormat.Value == 0)
            {
                m_cbLogoSelector.Items.Clear();

                FillReportLogo();
            }
        }

        private void ImportAndExportPage_WndProcCalled(ref Message message)
        {
            if (m_usbDetector != null)
            {
                m_usbDetector.WndProc(ref message);
            }
        }

        /// <summary>
        /// Copies the page's values into the named settings before unhooking. It relies on
        /// RegisterForEvents having created m_usbDetector.
        /// </summary>
        protected override void UnregisterForEvents()
        {

            SetDefaultSuiSetting();

            m_usbDetector.DeviceArrived -= m_usbDetector_DeviceArrived;
            m_usbDetector.DeviceRemoved -= m_usbDetector_DeviceRemoved;
            m_usbDetector.QueryRemove -= m_usbDetector_QueryRemove;

            if (m_wProcProvider != null)
            {
                m_wProcProvider.WndProcCalled -= ImportAndExportPage_WndProcCalled;
            }

        }

        /// <summary>
        /// Sets localized labels and appends the format items, PDF first and then Text; the index
        /// checks elsewhere rely on that order. It then copies the settings into the controls.
        /// </summary>
        protected override void LoadStrings()
        {
            m_chkReportPropmt.Text = m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.ReportSettings.ReportPrompt");
            m_txtReportHeader.LabelText = m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.ReportSettings.ReportHeader");
            m_txtReportTitle.LabelText = m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.ReportSettings.ReportTitle");
            m_txtFileName.LabelText = m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.FileName");
            m_chkViewReport.Text = m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.ReportSettings.ViewReport");
            m_cbSaveTo.LabelText = m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.ReportSettings.ReportSaveMedia");

            m_chkLoggerInReport.Text = m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.ReportSettings.LoggerinReport");

            // Items are appended, so ReadSuiSettings below can select m_reportFormat's index only
            // after these two lines have run.
            m_cbFormat.Items.Add(m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.ReportSettings.Type.PDF"));
            m_cbFormat.Items.Add(m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.ReportSettings.Type.Text"));
            m_chkLogo.Text = m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.Logo");
            m_btnSaveReport.Text = m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.Save");
            m_gbSaveReport.Text = m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.Save");
            m_btnDefault.Text = m_globalization.GetString(ReportStrings.ID, "ReportGeneration.RestoreDefault");
            m_gbReportContent.Text = m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportContent");
            m_txtCircuitID.LabelText = m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.JobInformation.CircuitID");
            m_txtJobID.LabelText = m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.JobInformation.JobId");
            m_txtCustomerName.LabelText = m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.JobInformation.Customer");
            m_txtContractorName.LabelText = m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.JobInformation.Contractor");
            m_txtComment.LabelText = m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.JobInformation.Comment");
            m_txtOperatorName.LabelText = m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.JobInformation.OperatorName");
            m_gbJobInformation.Text = m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.JobInformation");
            // Runs before GetPCAInterfaceState, so a PCA-supplied operator name overrides the
            // stored one.
            ReadSuiSettings();
            GetPCAInterfaceState();



        }

        /// <summary>
        /// Chooses the folder for the selected media, lists its image files when PDF is selected,
        /// selects the stored logo or falls back to the first file, and sets the logo checkbox and
        /// combo states. Callers clear m_cbLogoSelector first because this method only adds items.
        /// </summary>
        private void FillReportLogo()
        {
            bool logoAvailable = false;
            String productName;
            // Internal media (index 0) uses the Personal special folder, then the product name,
            // then Reports\Images, and creates that folder when it is missing.
            if (m_saveMedia.Value == 0)
            {
                productName = m_services.ApplicationInfo.ProductManifest.Name;
                m_directoryPath = String.Format("{0}\\{1}\\Reports\\Images", Environment.GetFolderPath(Environment.SpecialFolder.Personal), productName);
                if (!Directory.Exists(m_directoryPath))
                {
                    Directory.CreateDirectory(m_directoryPath);
                }
                m_fileUtility.SeletedMedia = 0;
            }
            else
            {
                // For a USB choice the path is the item text with the label and space removed. If
                // the label were "USB Key", the item "USB Key E:" would become "E:".
                m_cbSaveTo.SelectedIndex = m_saveMedia.Value;
                m_directoryPath = m_cbSaveTo.SelectedItem.ToString().Replace(m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey") + ONESPACE_SEPRATOR, "");
                m_fileUtility.SeletedMedia = 1;
            }
            List<string> filesList = m_fileUtility.GetFileNames(m_directoryPath);
            int index = 0;
            // Logos are listed only for PDF (index 0), so for text the list stays empty and the
            // later branches disable the logo.
            if (m_cbFormat.SelectedIndex == 0)
            {
                foreach (String filename in filesList)
                {
                    // Matches case-insensitively on the last three characters, so "logo.PNG" is
                    // listed and "notes.txt" is not.
                    if ((filename.Substring((filename.Length) - 3, 3).ToLower() == M_LOGO_JPG_EXTENSION) || (filename.Substring((filename.Length) - 3, 3).ToLower() == M_LOGO_GIF_EXTENSION) || (filename.Substring((filename.Length) - 3, 3).ToLower() == M_LOGO_BMP_EXTENSION) || (filename.Substring((filename.Length) - 3, 3).ToLower() == M_LOGO_PNG_EXTENSION))
                    {
                        m_cbLogoSelector.Items.Add(filename);
                    }
                }
                // Compares the stored logo name with each item, ignoring case; when several items
                // match, the last one sets index.
                for (int i = 0; i < m_cbLogoSelector.Items.Count; i++)
                {
                    if (m_logoType.Value.ToUpper() == m_cbLogoSelector.Items[i].ToString().Substring(0, (m_cbLogoSelector.Items[i].ToString().Length)).ToUpper())
                    {
                        logoAvailable = true;
                        index = i;
                    }
                }
            }

           

            // When the stored logo is not among the files, the setting is replaced with the first
            // file, so a later SelectedItem assignment still finds a real entry.
            if (!logoAvailable)
            {
                if (m_cbLogoSelector.Items.Count > 0)
                {
                    m_logoType.Value = m_cbLogoSelector.Items[0].ToString();
                }
               
            }

            // There are four cases. A found logo with PDF and the setting enabled checks the box.
            // A disabled setting turns the combo off and keeps the checkbox usable only if files
            // exist. An enabled setting with files under PDF but no match still checks the box.
            // Everything else turns both off.
            if (logoAvailable && (m_cbLogoSelector.Items.Count>0) && (m_cbFormat.SelectedIndex==0)&&m_reportLogoEnable.Value)
            {
                m_cbLogoSelector.Enabled = true;
                m_chkLogo.Checked = true;
                m_chkLogo.Enabled = true ;
            }
            else if(!m_reportLogoEnable.Value)
            {
                if(m_cbLogoSelector.Items.Count==0)
                {
                    m_cbLogoSelector.Enabled = false;
                    m_chkLogo.Checked = false;
                    m_chkLogo.Enabled = false;
                }
                else
                {
                     // The checkbox state is left as it was here, so the user can re-enable the
                     // logo.
                     m_cbLogoSelector.Enabled = false;                  
                    m_chkLogo.Enabled = true;
                }
            }
            else if((m_cbLogoSelector.Items.Count > 0) && (m_cbFormat.SelectedIndex == 0))
            {
                m_cbLogoSelector.Enabled = true;
                m_chkLogo.Checked = true;
                m_chkLogo.Enabled = true;
                
            }
            else
            {
                m_cbLogoSelector.Enabled = false;
                m_chkLogo.Checked = false;
                m_chkLogo.Enabled = false;
            }

            
            // The combo is editable only when the box is checked and files exist. SelectedItem
            // then points at the stored or fallback name, which the fallback above guarantees is
            // in the list when the list is non-empty.
            m_cbLogoSelector.DisplayState = m_chkLogo.Checked && (m_cbLogoSelector.Items.Count > 0) ? DisplayState.Editable : DisplayState.ReadOnly;
            m_cbLogoSelector.SelectedIndex = index;
            m_cbLogoSelector.SelectedItem = m_logoType.Value;

        }

        /// <summary>
        /// Stores the chosen media index in the field and in the shared setting, recomputes the
        /// saved flag against the previous media, and reloads logos from the new location.
        /// </summary>
        private void m_cbSaveTo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            m_saveMedia.Value = m_cbSaveTo.SelectedIndex;
            m_cbLogoSelector.Items.Clear();
            ((SuiSetting<int>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportSaveMedia")).Value = (Int32)m_saveMedia.Value;
            GetCloseSelectedMediaSaveStatus();
            FillReportLogo();
        }

        /// <summary>
        /// One checkbox drives three application-specific settings plus the combined one.
        /// LoadSuiSettings recomputes the combined value as the OR of the three.
        /// </summary>
        private void m_chkLoggerInReport_CheckedChanged(object sender, EventArgs e)
        {
            SuiSetting<Boolean> suiLoggerInReportForBert = (SuiSetting<Boolean>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("Bert_ViewLoggerInReport");
            SuiSetting<Boolean> suiLoggerInReportForTrafficGen = (SuiSetting<Boolean>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("TrafficGen_ViewLoggerInReport");
            SuiSetting<Boolean> suiLoggerInReportForEtherSam = (SuiSetting<Boolean>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("EtherSam_ViewLoggerInReport");

            suiLoggerInReportForBert.Value = m_chkLoggerInReport.Checked;
            suiLoggerInReportForTrafficGen.Value = m_chkLoggerInReport.Checked;
            suiLoggerInReportForEtherSam.Value = m_chkLoggerInReport.Checked;

            m_isLoggerInReport.Value = m_chkLoggerInReport.Checked;
        }

        /// <summary>
        /// The setting is stored before FillReportLogo runs because that method reads
        /// m_reportLogoEnable to choose its branch.
        /// </summary>
        private void m_chkLogo_CheckedChanged(object sender, EventArgs e)
        {
            m_reportLogoEnable.Value = m_chkLogo.Checked;
            m_cbLogoSelector.DisplayState = m_chkLogo.Checked && (m_cbLogoSelector.Items.Count > 0) ? DisplayState.Editable : DisplayState.ReadOnly;
            m_cbLogoSelector.Items.Clear();

            // FillReportLogo may assign m_chkLogo.Checked. When the value changes, the CheckBox
            // raises CheckedChanged again and this handler re-enters with the new value. For
            // example, an enabled logo with no files is forced to unchecked, and the second pass
            // disables the checkbox.
            FillReportLogo();
            
            
            
            if (m_cbLogoSelector.Items.Count > 0)
            {
                m_cbLogoSelector.SelectedItem = m_logoType.Value;
            }
            
            
      
        }

        /// <summary>
        /// Mirrors the checkbox into its setting; the other copy is written in UnregisterForEvents.
        /// </summary>
        private void m_chkViewReport_CheckedChanged(object sender, EventArgs e)
        {
            m_isViewReport.Value = m_chkViewReport.Checked;
        }

        private void m_chkReportPropmt_CheckedChanged(object sender, EventArgs e)
        {
            m_isPromptEnabled.Value = m_chkReportPropmt.Checked;
        }

        /// <summary>
        /// Sets extension, type and current format from the format index, sets up logo controls for
        /// the format, and recomputes the saved flag.
        /// </summary>
        private void m_cbFormat_SelectionChangeCommitted(object sender, EventArgs e)
        {
            m_reportFormat.Value = m_cbFormat.SelectedIndex;

            switch (m_cbFormat.SelectedIndex)
            {
                case 0:
                    m_fileExtension = PDF_EXTENSION;
                    m_fileType = EReportFileType.PDF;
                    m_currentFileFormat = m_fileType;
                    break;

                case 1:
                    m_fileExtension = TXT_EXTENSION;
                    m_fileType = EReportFileType.TXT;
                    m_currentFileFormat = m_fileType;
                    break;

                default:
                    break;
            }
            // Matches by the localized Text label rather than by index. Setting Checked to false
            // raises m_chkLogo_CheckedChanged when the box was checked, which stores false in
            // m_reportLogoEnable.
            if ((String)m_cbFormat.SelectedItem == WorkContext.Services.GetService<IGlobalizationServices>().GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.ReportSettings.Type.Text"))
            {
                m_cbLogoSelector.DisplayState = DisplayState.ReadOnly;
                m_chkLogo.DisplayState = DisplayState.ReadOnly;
                m_chkLogo.Checked = false;
                
            }
            else
            {
               m_chkLogo.DisplayState = DisplayState.Editable;
               m_cbLogoSelector.DisplayState = m_chkLogo.Checked ? DisplayState.Editable : DisplayState.ReadOnly;
               // When returning to PDF with an empty logo list, the logo is re-enabled and the
               // list refilled so that a logo is offered again.
               if ((m_globalization != null) && (m_cbLogoSelector.Items.Count == 0))
               {
                   m_reportLogoEnable.Value = true;                  
                   FillReportLogo();
                   m_cbLogoSelector.SelectedItem = m_logoType.Value;
               }
             
            }
            // If the format is unchanged since the last save and the generator reports the report
            // file closed, the flag becomes false; any format change makes it true.
            if (((m_lastFileFormat == m_currentFileFormat)) && m_modelProvider.ReportGenerator.FileReportCloseStatus == true)
            {
                m_isReportSave.Value = false;
            }
            else
            {
                m_isReportSave.Value = true;
            }
        }

        private void m_cbLogoSelector_SelectionChangeCommitted(object sender, EventArgs e)
        {
            m_logoType.Value = (String)m_cbLogoSelector.SelectedItem;
        }

        /// <summary>
        /// Restores the text and logger settings to their defaults and reloads the controls;
        /// prompt, view, media, format and logo settings are not reset.
        /// </summary>
        private void m_btnDefault_Click(object sender, EventArgs e)
        {
            LoadDefaultSuiSetting();
        }

        /// <summary>
        /// In a remote session Save is disabled. Otherwise, when injection is not running, Save
        /// follows whether the name is non-empty and the report is marked unsaved. The raw name is
        /// always stored.
        /// </summary>
        private void m_txtFileName_TextChanged(object sender, EventArgs e)
        {
             if (m_modelProvider.RscViewStatisticModel.ConnectionStatus && m_modelProvider.RscViewConfigurationModel.DTSStatus && m_modelProvider.RscViewConfigurationModel.RemoteStatus)//when connection is there and DTS and remote is enable
             {
                 m_btnSaveReport.Enabled = false;
             }
             else
             {
                if (!m_modelProvider.TestInjectionModel.RunningStatus)
                {
                     m_btnSaveReport.Enabled = !m_txtFileName.Text.Equals(string.Empty);
                     m_isReportSave.Value = false;
                }
             }
            m_reportFileName.Value = m_txtFileName.Text;
        }


        /// <summary>
        /// Pushes format and name to the report generator, resolves the media path, saves through a
        /// helper while a busy indicator is shown, optionally opens the file, then disposes the
        /// helper and recomputes the saved flag.
        /// </summary>
        private void m_btnSaveReport_Click(object sender, EventArgs e)
        {
            String savingFileMessage = m_globalization.GetString(LanguageReportGeneration.ID, "ReportGeneration.SavingFile.Message");
            ReportManagerHelper reportManagerHelper = null;
            try
            {
                using (IUIActivityIndicator indicator = DefaultUIActivityIndicator.ScopeIndication(savingFileMessage, FindForm()))
                {
                    m_modelProvider.ReportGenerator.FileType = m_fileType;
                    m_modelProvider.ReportGenerator.ReportNameText = m_txtFileName.Text;
                    // The generator receives the name with its extension, for example "Run1" with
                    // PDF selected becomes "Run1.pdf".
                    m_modelProvider.ReportGenerator.ReportNameText = m_modelProvider.ReportGenerator.ReportNameText + m_fileExtension;
                    // The stored setting also gets the extension here, whereas
                    // m_txtFileName_TextChanged stores the bare text.
                    m_reportFileName.Value = m_txtFileName.Text + m_fileExtension;
                    String selectedMedia = String.Empty;
                    // Index 0 (internal) passes an empty media string to the helper. A USB item
                    // becomes its drive text plus a backslash, so "E:" becomes "E:\".
                    if (m_cbSaveTo.SelectedIndex != 0)
                    {
                        selectedMedia = m_cbSaveTo.SelectedItem.ToString().Replace(m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey") + " ", "");
                        selectedMedia += "\\";
                    }

                    m_saveMedia.Value = m_cbSaveTo.SelectedIndex;
                    ((SuiSetting<int>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportSaveMedia")).Value = (Int32)m_saveMedia.Value;


                    // The helper is created inside the indicator scope, so the indicator is shown
                    // for the duration of the save.
                    reportManagerHelper = new ReportManagerHelper(m_modelProvider.ReportGenerator, WorkContext.Services.GetService<ICommonServicesProvider>(), m_txtFileName.Text, selectedMedia);
                    reportManagerHelper.SaveReportToFile(m_fileExtension);

                }

                // A false flag lets the saved file be opened. A true flag skips opening and is
                // cleared so that the next save starts from false.
                if (!m_modelProvider.ReportGenerator.ReportDirectoryAvailableFreeSpace)
                {
                    // Called inside the try block, before finally disposes the helper, so its
                    // ReportFileName and message box are still usable.
                    ViewSaveReport(reportManagerHelper);
                }
                else
                {
                    m_modelProvider.ReportGenerator.ReportDirectoryAvailableFreeSpace = false;//resetting
                }
            }
            finally
            {
                if (reportManagerHelper != null)
                {
                    reportManagerHelper.Dispose();
                }
            }
            // Reached only when the save path did not throw, because an exception propagates out
            // after the finally block.
            GetCloseReportSaveStatus();

        }
         
        /// <summary>
        /// Opens the saved report maximized, but only when there is a file name, the view setting
        /// is on (a missing setting does not block), the length fits, the generator exists and
        /// reports the file closed, and the file exists. Any failure to start shows a localized
        /// error through the helper.
        /// </summary>
        private void ViewSaveReport( ReportManagerHelper reportManagerHelper)
        {                     
           
            String fileName = reportManagerHelper.ReportFileName;

            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            ISettingManagerService settingManager = this.WorkContext.Services.GetService<ISettingManagerService>();
            SuiSetting<bool> suiViewReport = settingManager.GetSuiSetting("ReportGenerator_ViewReport") as SuiSetting<bool>;
            if (suiViewReport != null && !suiViewReport.Value)
            {
                return;
            }


               // The limit is 260 minus the report directory length: with a 40-character
               // directory, the file name must be shorter than 220 characters. An empty or null
               // directory counts as 0.
               Int32 reportDirectoryPathLength = (string.IsNullOrEmpty(m_directoryPath) ? 0 : m_directoryPath.Length);
                if (fileName.Length < (260 - reportDirectoryPathLength))
                {
                    try
                    {

                        if (m_modelProvider.ReportGenerator == null)
                        {
                            return;
                        }

                        if (m_modelProvider.ReportGenerator.FileReportCloseStatus == false)
                        {
                            return;
                        }


                        if (File.Exists(fileName))
                        {
                            // The process is started with the report file itself as
                            // StartInfo.FileName.
                            Process reportFile = new Process();
                            reportFile.StartInfo.FileName = fileName;
                            reportFile.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                            reportFile.Start();
                        }
                        else
                        {
                            return;
                        }
                    }
                    catch (Exception exception)
                    {
                        String caption = this.m_globalization.GetString(CommonStrings.ID, "Design.Common.Error");
                        String errorMessage = this.m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportOpen.ViewReport");
                        reportManagerHelper.ShowMessgeBox(caption, errorMessage, true);
                    }
                }
           }
        

        /// <summary>
        /// Runs on a media change. If a previous media was recorded and differs, and the format and
        /// close state are unchanged, the flag becomes the inverse of m_previousSelectedMediaValue,
        /// so false after a save. The first call sets true when the report is closed and the format
        /// is unchanged.
        /// </summary>
        private void GetCloseSelectedMediaSaveStatus()
        {
            if (m_lastSelectedMediaValue != null)
            {
                if (((m_cbSaveTo.SelectedItem).ToString() != m_lastSelectedMediaValue))
                {
                    if (m_lastFileFormat == m_currentFileFormat)
                    {
                        if (m_modelProvider.ReportGenerator.FileReportCloseStatus == true)
                        {
                            m_isReportSave.Value = !m_previousSelectedMediaValue;
                        }
                    }
                }
            }
            else if ((m_modelProvider.ReportGenerator.FileReportCloseStatus) && (m_lastFileFormat == m_currentFileFormat))
            {
                m_isReportSave.Value = true;
            }

            // Remembers the current item so the next media change can be compared against it;
            // SelectedItem is expected to be non-null here.
            m_lastSelectedMediaValue = (m_cbSaveTo.SelectedItem).ToString();
        }

        /// <summary>
        /// Recomputes the saved flag after a save. In effect, it is true when both m_fileType and
        /// m_currentFileFormat are None; otherwise it is false when both formats are None or the
        /// generator reports the file closed, and true in every remaining case.
        /// </summary>
        private void GetCloseReportSaveStatus()
        {
            if ((m_fileType == EReportFileType.None) && (m_currentFileFormat == EReportFileType.None))
            {
                m_isReportSave.Value = true;
            }
            else if (((m_lastFileFormat == EReportFileType.None) && (m_currentFileFormat == EReportFileType.None)) || (m_modelProvider.ReportGenerator.FileReportCloseStatus == true))
            {
                m_isReportSave.Value = false;
            }
            else if ((m_lastFileFormat != m_currentFileFormat) && (m_modelProvider.ReportGenerator.FileReportCloseStatus == true))
            {
                m_isReportSave.Value = false;
            }
            else if (((m_lastFileFormat == m_currentFileFormat)) && (m_modelProvider.ReportGenerator.FileReportCloseStatus == true))
            {
                m_isReportSave.Value = false;
            }
            else if (((m_lastFileFormat == m_currentFileFormat)) && (m_modelProvider.ReportGenerator.FileReportCloseStatus == false))
            {
                m_isReportSave.Value = true;
            }
            else
            {
                m_isReportSave.Value = true;
            }
            // Both formats now record the type just saved, which is the baseline the format and
            // media handlers compare against.
            m_lastFileFormat = m_fileType;
            m_currentFileFormat = m_fileType;
            m_previousSelectedMediaValue = true;

        }

        private void m_txtReportHeader_TextChanged(object sender, EventArgs e)
        {
            m_header.Value = m_txtReportHeader.Text;
        }

        private void m_txtReportTitle_TextChanged(object sender, EventArgs e)
        {
            m_title.Value = m_txtReportTitle.Text;
        }

        /// <summary>
        /// Builds the short report name, "_" and the stamp. With short name "Short" and stamp
        /// "..._9_5_7" the result is "Short_..._9_5_7". It also records the short name for the next
        /// page start.
        /// </summary>
        private String GetFileNameFromDateTime()
        {
            m_currentReportName = m_modelProvider.ReportGenerator.ReportShortName;
            return (m_currentReportName + "_" + m_newFileName);
        }

        /// <summary>
        /// The order matters. The stamp must exist before LoadSuiSettings compares it, the settings
        /// must be loaded before m_isNewFileName is read, and m_fileUtility and m_globalization
        /// must be set before MediaSelectionProcess, which uses both.
        /// </summary>
        protected override void OnInitializeView()
        {
            base.OnInitializeView();

            m_modelProvider = ((IProtocolModelProviderProvider)this.PageModelProvider).GetModelProvider<IReportGenerationModelProvider>();
            m_scenarioModelProvider = ((IProtocolModelProviderProvider)this.PageModelProvider).GetModelProvider<ICompatibleAppScenarioPresentationModelProvider>();
            m_services = WorkContext.Services.GetService<ICommonServicesProvider>();

            IClientApplicationInfo clientApplicationInfo = m_services.ApplicationInfo;
            if (clientApplicationInfo != null)
            {
                // Ensures the default logo exists in application data before FillReportLogo scans
                // for logos.
                ReportFormat.CreateDorlerexLogoInApplicationData(clientApplicationInfo.ProductManifest.Name);
            }

            m_newFileName = GetDateTimeForFileName();
            m_factory = new PCAServiceFactory();
            LoadSuiSettings();

            // A report with a different short name from the last generated name drops the
            // user-typed name, so a fresh generated name is shown.
            if (m_currentReportName != m_modelProvider.ReportGenerator.ReportShortName)//This if condition is for resetting flag to false for different report test.
            {
                m_isNewFileName.Value = false;
            }
            m_txtFileName.Text = !m_isNewFileName.Value ? GetFileNameFromDateTime() : m_userDefinedFileName;
            m_fileUtility = new FileUtility(m_services);
            m_globalization = WorkContext.Services.GetService<IGlobalizationServices>();
            MediaSelectionProcess();
            GetPCAInterfaceState();

        }

        /// <summary>
        /// Produces the date as year, month and day, then the hour, minute and second without zero
        /// padding, for example a time of 9:05:07 gives "9_5_7". The "/" in the date pattern is the
        /// culture's date separator, which is why ':', '/', '-' and space are all replaced with
        /// '_'.
        /// </summary>
        static private String GetDateTimeForFileName()
        {
            StringBuilder dateTimeString = new StringBuilder();
            DateTime date = DateTime.Now;

            dateTimeString.Append(DateTime.Now.ToString("yyyy/MM/dd"));
            dateTimeString.Append("_");
            dateTimeString.Append(date.Hour + "/" + date.Minute + "/" + date.Second);
            dateTimeString.Replace(':', '_');
            dateTimeString.Replace('/', '_');
            dateTimeString.Replace('-', '_');
            dateTimeString.Replace(' ', '_');

            return dateTimeString.ToString();
        }

        /// <summary>
        /// Accepts any entry. It also marks the name as user-defined and keeps it in the static
        /// field so it survives the next page start.
        /// </summary>
        private void ValidateFileName(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_txtFileName.Text = textInputValidationArgs.EnteredValue;
            m_isNewFileName.Value = true;
            m_userDefinedFileName = textInputValidationArgs.EnteredValue;
            textInputValidationArgs.IsValid = true;
        }

        /// <summary>
        /// Each validator accepts the entry unconditionally. Assigning Text raises the box's
        /// TextChanged handler, which writes the value into its setting.
        /// </summary>
        private void ValidateReportHeader(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_txtReportHeader.Text = textInputValidationArgs.EnteredValue;
            textInputValidationArgs.IsValid = true;
        }

        /// <summary>
        /// Same pattern as the header: the entered title is accepted and flows to m_title through
        /// m_txtReportTitle_TextChanged.
        /// </summary>
        private void ValidateReportTitle(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_txtReportTitle.Text = textInputValidationArgs.EnteredValue;
            textInputValidationArgs.IsValid = true;
        }

        /// <summary>
        /// The job ID reaches m_jobID through m_txtJobID_TextChanged.
        /// </summary>
        private void ValidateJobID(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_txtJobID.Text = textInputValidationArgs.EnteredValue;
            textInputValidationArgs.IsValid = true;
        }

        /// <summary>
        /// The customer name reaches m_customerName through its TextChanged handler.
        /// </summary>
        private void ValidateCustomerName(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_txtCustomerName.Text = textInputValidationArgs.EnteredValue;
            textInputValidationArgs.IsValid = true;
        }

        /// <summary>
        /// The contractor name reaches m_contractorName through its TextChanged handler.
        /// </summary>
        private void ValidateContractorName(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_txtContractorName.Text = textInputValidationArgs.EnteredValue;
            textInputValidationArgs.IsValid = true;
        }

        /// <summary>
        /// The comment reaches m_comment through its TextChanged handler; the keyboard limits it to
        /// 256 characters, as does the designer's MaxLength.
        /// </summary>
        private void ValidateComment(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_txtComment.Text = textInputValidationArgs.EnteredValue;
            textInputValidationArgs.IsValid = true;
        }

        /// <summary>
        /// The circuit ID reaches m_circuitID through its TextChanged handler.
        /// </summary>
        private void ValidateCircuitID(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_txtCircuitID.Text = textInputValidationArgs.EnteredValue;
            textInputValidationArgs.IsValid = true;
        }

        /// <summary>
        /// The operator name reaches m_operatorID through m_txtOperatorID_TextChanged, and when PCA
        /// makes the box read-only this path only updates the text.
        /// </summary>
        private void ValidateOperatorID(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_txtOperatorName.Text = textInputValidationArgs.EnteredValue;
            textInputValidationArgs.IsValid = true;
        }

        /// <summary>
        /// Attaches a virtual-keyboard input manager to each text box. Lengths are 128 for the file
        /// name, 256 for the comment and 30 for the rest, the same as the designer MaxLength except
        /// for the file name, which sets none there.
        /// </summary>
        private void SetVirtualKeyboard()
        {
            VirtualKeyboardFactory keyboardFactory = new VirtualKeyboardFactory();
            m_txtFileName.TextInputManager = keyboardFactory.CreateStringTextInputManager(128, m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.FileName"), ValidateFileName);
            m_txtReportHeader.TextInputManager = keyboardFactory.CreateStringTextInputManager(30, m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.ReportSettings.ReportHeader"), ValidateReportHeader);
            m_txtReportTitle.TextInputManager = keyboardFactory.CreateStringTextInputManager(30, m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.ReportSettings.ReportTitle"), ValidateReportTitle);
            m_txtJobID.TextInputManager = keyboardFactory.CreateStringTextInputManager(30, m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.JobInformation.JobId"), ValidateJobID);
            m_txtCustomerName.TextInputManager = keyboardFactory.CreateStringTextInputManager(30, m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.JobInformation.Customer"), ValidateCustomerName);
            m_txtContractorName.TextInputManager = keyboardFactory.CreateStringTextInputManager(30, m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.JobInformation.Contractor"), ValidateContractorName);
            m_txtComment.TextInputManager = keyboardFactory.CreateStringTextInputManager(256, m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.JobInformation.Comment"), ValidateComment);
            m_txtOperatorName.TextInputManager = keyboardFactory.CreateStringTextInputManager(30, m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.JobInformation.OperatorName"), ValidateOperatorID);
            m_txtCircuitID.TextInputManager = keyboardFactory.CreateStringTextInputManager(30, m_globalization.GetString(ReportStrings.ID, "ReportGeneration.ReportGenerator.JobInformation.CircuitID"), ValidateCircuitID);
        }

        /// <summary>
        /// The logger option is shown only for the Bert, frame-analyzer and RFC 2544 application
        /// types. Keyboards are attached here, after m_globalization has been set.
        /// </summary>
        protected override void OnShowViewCompleted(IViewInfo displayInfo)
        {
            EApplicationType applicationType = m_modelProvider.SimplifiedTestConfigurationModel.ApplicationType;
            this.m_chkLoggerInReport.Visible = (applicationType == EApplicationType.ApplicationTypeBert ||
                                                 applicationType  == EApplicationType.ApplicationTypeFrameAnalyzer ||
                                                 applicationType == EApplicationType.ApplicationTypeRFC2544);
            SetVirtualKeyboard();
        }

        /// <summary>
        /// Resets the text settings and all four logger settings, then ReadSuiSettings pushes the
        /// defaults into the controls.
        /// </summary>
        private void LoadDefaultSuiSetting()
        {
            ISettingManagerService settingManagerService = this.WorkContext.Services.GetService<ISettingManagerService>();
            settingManagerService.ResetSetting(m_header);
            settingManagerService.ResetSetting(m_title);
            settingManagerService.ResetSetting(m_userInformation);
            settingManagerService.ResetSetting(m_reportFileName);
            settingManagerService.ResetSetting(m_jobID);
            settingManagerService.ResetSetting(m_customerName);
            settingManagerService.ResetSetting(m_contractorName);
            settingManagerService.ResetSetting(m_comment);
            settingManagerService.ResetSetting(m_operatorID);
            settingManagerService.ResetSetting(m_circuitID);
            settingManagerService.ResetSetting("Bert_ViewLoggerInReport");
            settingManagerService.ResetSetting("TrafficGen_ViewLoggerInReport");
            settingManagerService.ResetSetting("EtherSam_ViewLoggerInReport");
            // The combined logger setting is reset directly as well, so it does not depend on the
            // OR recomputation in LoadSuiSettings.
            settingManagerService.ResetSetting(m_isLoggerInReport);
           
            ReadSuiSettings();
        }

        private void SetDefaultSuiSetting()
        {
            ((SuiSetting<Boolean>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportPrompt")).Value = m_isPromptEnabled.Value;
            ((SuiSetting<Boolean>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ViewReport")).Value = m_isViewReport.Value;
            ((SuiSetting<String>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ShortReportHeader")).Value = (String)m_header.Value;
            ((SuiSetting<String>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportTitle")).Value = (String)m_title.Value;
            ((SuiSetting<String>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_UserInformation")).Value = m_userInformation.Value;
            ((SuiSetting<Int32>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportSaveMedia")).Value = m_saveMedia.Value;
            ((SuiSetting<Int32>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportFormat")).Value = m_reportFormat.Value;
            ((SuiSetting<Boolean>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportLogoEnable")).Value = m_reportLogoEnable.Value;
            ((SuiSetting<Boolean>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("BertTrafficGenEtherSam_ViewLoggerInReport")).Value = m_isLoggerInReport.Value;
            ((SuiSetting<String>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_LogoType")).Value = m_logoType.Value;
            ((SuiSetting<String>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportFileName")).Value = m_reportFileName.Value;

            ((SuiSetting<String>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_JobID")).Value = m_jobID.Value;
            ((SuiSetting<String>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_CustomerName")).Value = (String)m_customerName.Value;
            ((SuiSetting<String>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ContractorName")).Value = (String)m_contractorName.Value;
            ((SuiSetting<String>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_Comment")).Value = m_comment.Value;
            ((SuiSetting<String>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_OperatorID")).Value = (String)m_operatorID.Value;
            ((SuiSetting<String>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_CircuitID")).Value = (String)m_circuitID.Value;
        }

        /// <summary>
        /// Fetches every named setting into its field, clears the saved flag, and derives the
        /// combined logger flag from the three application-specific ones.
        /// </summary>
        private void LoadSuiSettings()
        {
            m_isPromptEnabled = (SuiSetting<Boolean>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportPrompt");
            m_isViewReport = (SuiSetting<Boolean>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ViewReport");
            m_header = (SuiSetting<String>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ShortReportHeader");
            m_title = (SuiSetting<String>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportTitle");
            m_userInformation = (SuiSetting<String>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_UserInformation");
            m_saveMedia = (SuiSetting<Int32>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportSaveMedia");
            m_reportFormat = (SuiSetting<Int32>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportFormat");
            m_reportLogoEnable = (SuiSetting<Boolean>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportLogoEnable");
            m_logoType = (SuiSetting<String>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_LogoType");
            m_isReportSave = (SuiSetting<Boolean>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("Report_IsSaved");
            m_isNewFileName = (SuiSetting<Boolean>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("Report_FileName");
            m_reportFileName = (SuiSetting<String>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportFileName");

            m_jobID = (SuiSetting<String>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_JobID");
            m_customerName = (SuiSetting<String>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_CustomerName");
            m_contractorName = (SuiSetting<String>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ContractorName");
            m_comment = (SuiSetting<String>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_Comment");
            m_operatorID = (SuiSetting<String>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_OperatorID");
            m_circuitID = (SuiSetting<String>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_CircuitID");

            m_isLoggerInReport = (SuiSetting<Boolean>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("BertTrafficGenEtherSam_ViewLoggerInReport");
            // The saved flag is cleared on every load, whether or not the stamp changed; the
            // comparison below mainly updates the static previous stamp.
            m_isReportSave.Value = false;
            if ( m_newFileName != s_mPrevFileName )
            {
                m_isReportSave.Value = false;
                s_mPrevFileName = m_newFileName;
            }

            SuiSetting<Boolean> suiLoggerInReportForBert = (SuiSetting<Boolean>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("Bert_ViewLoggerInReport");
            SuiSetting<Boolean> suiLoggerInReportForTrafficGen = (SuiSetting<Boolean>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("TrafficGen_ViewLoggerInReport");
            SuiSetting<Boolean> suiLoggerInReportForEtherSam = (SuiSetting<Boolean>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("EtherSam_ViewLoggerInReport");

            //if any of the suisetting values is true, then m_isLoggerInReport SuiSetting value is also true, otherwise false
            if((suiLoggerInReportForBert.Value==true) ||(suiLoggerInReportForTrafficGen.Value==true)|| (suiLoggerInReportForEtherSam.Value == true))
            {
               m_isLoggerInReport.Value=true;  
            }
            else
            {
                m_isLoggerInReport.Value=false; 
            }

        }

        /// <summary>
        /// Copies settings into controls. Save To is set only when the list already has items. Text
        /// format forces the logo off and stores false, so the logo checkbox assignment below reads
        /// false.
        /// </summary>
        private void ReadSuiSettings()
        {
            m_chkReportPropmt.CheckState = m_isPromptEnabled.Value ? CheckState.Checked : CheckState.Unchecked;
            m_chkViewReport.CheckState = m_isViewReport.Value ? CheckState.Checked : CheckState.Unchecked;
          
            if (m_cbSaveTo.Items.Count > 0)
            {
                // The stored media index is applied as-is here; MediaSelectionProcess clamps
                // out-of-range values when it rebuilds the list.
                m_cbSaveTo.SelectedIndex = m_saveMedia.Value;
            }
            m_chkLoggerInReport.CheckState = m_isLoggerInReport.Value ? CheckState.Checked : CheckState.Unchecked;
            m_cbFormat.SelectedIndex = m_reportFormat.Value;
            if (m_cbFormat.Items.Count > 0)
            {
                if (m_cbFormat.SelectedIndex == 0)
                {
                    m_fileExtension = PDF_EXTENSION;
                    m_fileType = EReportFileType.PDF;
                }
                else
                {
                    m_fileExtension = TXT_EXTENSION;
                    m_fileType = EReportFileType.TXT;
                    m_cbLogoSelector.DisplayState = DisplayState.ReadOnly;
                    m_chkLogo.DisplayState = DisplayState.ReadOnly;
                    m_chkLogo.Checked = false;
                    m_reportLogoEnable.Value = false;

                }
            }
           
            
            // Assigning CheckState raises the checkbox handlers when the value changes, and they
            // write the same value back into the settings.
            m_chkLogo.CheckState = m_reportLogoEnable.Value ? CheckState.Checked : CheckState.Unchecked;
            if (!m_chkLogo.Checked)
            {
                m_cbLogoSelector.DisplayState = DisplayState.ReadOnly;
            }
            if (m_cbLogoSelector.Items.Count > 0)
            {
                m_cbLogoSelector.SelectedItem = m_logoType.Value;
            }
           

            // Each Text assignment raises the matching TextChanged handler, which writes the value
            // back into the setting it came from.
            m_txtReportHeader.Text = m_header.Value;
            m_txtReportTitle.Text = m_title.Value;

            m_txtJobID.Text = m_jobID.Value;
            m_txtContractorName.Text = m_contractorName.Value;
            m_txtOperatorName.Text = m_operatorID.Value;
            m_txtCircuitID.Text = m_circuitID.Value;
            m_txtCustomerName.Text = m_customerName.Value;
            m_txtComment.Text = m_comment.Value;
        }

        /// <summary>
        /// Arrival, removal and query-remove all rebuild the media list and logos behind a
        /// localized busy indicator.
        /// </summary>
        private void m_usbDetector_DeviceArrived(object sender, DriveDetectorEventArgs e)
        {
            String usbDetectedBeforeLoadingMessage = m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey.Attached");
            using (DefaultUIActivityIndicator.ScopeIndication(usbDetectedBeforeLoadingMessage, FindForm(), true))
            {
                
                MediaSelectionProcess();
            }
        }

        private void m_usbDetector_DeviceRemoved(object sender, DriveDetectorEventArgs e)
        {
            String usbDetectedBeforeLoadingMessage = m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey.Detached");
            using (DefaultUIActivityIndicator.ScopeIndication(usbDetectedBeforeLoadingMessage, FindForm(), true))
            {
                
                MediaSelectionProcess();
            }
        }

        private void m_usbDetector_QueryRemove(object sender, DriveDetectorEventArgs e)
        {
            String usbDetectedBeforeLoadingMessage = m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey.Detached");
            using (DefaultUIActivityIndicator.ScopeIndication(usbDetectedBeforeLoadingMessage, FindForm(), true))
            {
                MediaSelectionProcess();
            }
        }

        /// <summary>
        /// Rebuilds Save To with internal storage first and then one "label drive" item per USB
        /// drive, keeps the earlier choice when it still exists, saves the index to the shared
        /// setting and reloads logos.
        /// </summary>
        private void MediaSelectionProcess()
        {

            int lastMediaSelected = m_saveMedia.Value;
            m_fileUtility.MediaDetection();
            MediaSelection();
            m_fileUtility.MediaDetection();
            m_cbSaveTo.Items.Clear();
            m_cbSaveTo.Items.Add(m_globalization.GetString(SaveMedia.ID, "ReportGeneration.Presentation.SaveMedia.InternalFlash"));
            if (m_fileUtility.IsUsbPresent)
            {
                String[] driveList = m_fileUtility.ReturnDriveList();
                for (Int32 count = 0; count < driveList.Length; count++)
                {
                    m_cbSaveTo.Items.Add(m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey") + " " + driveList[count].Replace("\\", ""));
                }

                m_cbSaveTo.SelectedIndex = m_saveMedia.Value;

            }

            // A previous index past the new list or equal to -1 falls back to internal storage.
            // For example, index 2 with one of two sticks removed gives 2 items, so index 0 is
            // used.
            if ((lastMediaSelected >= m_cbSaveTo.Items.Count) || (lastMediaSelected == -1))
            {
                m_cbSaveTo.SelectedIndex = 0;
            }
            else
            {
                m_cbSaveTo.SelectedIndex = lastMediaSelected;
            }
            ((SuiSetting<int>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportSaveMedia")).Value = (Int32)m_cbSaveTo.SelectedIndex;
            m_saveMedia.Value = ((SuiSetting<Int32>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("ReportGenerator_ReportSaveMedia")).Value;
            m_cbLogoSelector.Items.Clear();
            FillReportLogo();
        }

        /// <summary>
        /// Fills the same list as MediaSelectionProcess, running on the UI thread through Invoke
        /// when called from another thread. Exceptions are swallowed, leaving whatever items were
        /// added.
        /// </summary>
        private void MediaSelection()
        {
            if (InvokeRequired)
            {
                Invoke(new System.Windows.Forms.MethodInvoker(MediaSelection));
                return;
            }
            try
            {
                m_cbSaveTo.Items.Clear();
                m_cbSaveTo.Items.Add(m_globalization.GetString(SaveMedia.ID, "ReportGeneration.Presentation.SaveMedia.InternalFlash"));
                if (m_fileUtility.IsUsbPresent)
                {
                    String[] driveList = m_fileUtility.ReturnDriveList();
                    for (Int32 count = 0; count < driveList.Length; count++)
                    {
                        m_cbSaveTo.Items.Add(m_globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.UsbKey") + " " + driveList[count].Replace("\\", ""));
                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Shows the PCA operator-name dialog modally and disposes it, then re-reads the operator
        /// name from the service.
        /// </summary>
        public void m_btnChange_Click(object sender, EventArgs e)
        {
            IPCAService service = m_factory.CreateLocalPcaService();
            using (Form dlg = m_factory.CreateChangeOperatorNameForm(service))
            {
                dlg.ShowDialog();
            }
            GetPCAInterfaceState();
        }

        /// <summary>
        /// When a PCA service exists, ElvoNix is enabled and the module is valid for the scenario,
        /// the operator name comes from the service, is read-only and the Change button is shown.
        /// Otherwise the box is editable and the button hidden. A null service changes nothing, and
        /// any exception is shown in a message box.
        /// </summary>
        void GetPCAInterfaceState()
        {
            IPCAService service = m_factory.CreateLocalPcaService();
            try
            {
                if (service != null)
                {
                    // if the PCA App is running and the report generation module fits in the PCA configuration
                    // ie scenario supported by PCA && module exists in PCA Product
                    if (service.IsElvoNixEnabled &&                                             
                        ReportManagerHelper.IsValidModule(m_scenarioModelProvider.ModuleCapabilities))    
                    {
                        m_txtOperatorName.Text = service.OperatorName;
                        m_txtOperatorName.ReadOnly = true;
                        m_btnChange.Visible = true;
                    }
                    else
                    {
                        m_txtOperatorName.ReadOnly = false;
                        m_btnChange.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show (ex.Message);
            }
        }

        /// <summary>
        /// These handlers copy each job-information box into its setting on every change, including
        /// changes made by ReadSuiSettings and the validators.
        /// </summary>
        private void m_txtJobID_TextChanged(object sender, EventArgs e)
        {
            m_jobID.Value = m_txtJobID.Text;
        }

        private void m_txtContractorName_TextChanged(object sender, EventArgs e)
        {
            m_contractorName.Value = m_txtContractorName.Text;
        }

        /// <summary>
        /// The operator-name box writes into m_operatorID, whose setting is named
        /// "ReportGenerator_OperatorID".
        /// </summary>
        private void m_txtOperatorID_TextChanged(object sender, EventArgs e)
        {
            m_operatorID.Value = m_txtOperatorName.Text;
        }

        private void m_txtCircuitID_TextChanged(object sender, EventArgs e)
        {
            m_circuitID.Value = m_txtCircuitID.Text;
        }

        private void m_txtCustomerName_TextChanged(object sender, EventArgs e)
        {
            m_customerName.Value = m_txtCustomerName.Text;
        }

        private void m_txtComment_TextChanged(object sender, EventArgs e)
        {
            m_comment.Value = m_txtComment.Text;
        }

    }
}
