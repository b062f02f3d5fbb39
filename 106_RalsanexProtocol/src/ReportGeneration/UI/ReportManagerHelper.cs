/*
 * Builds a report through the generator passed in, then writes its text either to a USB path or to
 * a per-product Reports folder under the user's Personal folder. The constructor picks the
 * destination and its free space, subscribes to the generator's finished event, starts generation
 * and then copies the report header fields from settings. SaveReportToFile later blocks on an
 * AutoResetEvent until that event has captured the report text. It then checks free space, asks
 * before overwriting, writes the file and may copy it to the PCA directory. Message boxes go
 * through Form.Invoke whenever the caller is not on the main form's thread.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Kernos;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Design.DataExtractor;
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.ElvoNix.Pca.Interface;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Protocol.ReportGeneration.UI
{
    /// <summary>
    /// Generates a report and saves it to the USB key or the internal flash.
    /// </summary>
    public class ReportManagerHelper
    {
        /// <summary>
        /// Matches ShowMessgeBox so it can be passed to Form.Invoke. Arguments are positional, so
        /// the array given to Invoke reaches ShowMessgeBox as title, message and isError.
        /// </summary>
        private delegate void CallShowMethod(string message, string title, bool isError);
        /// <summary>
        /// Matches checkForDeviceToSave so the Yes/No prompt can run on the UI thread through
        /// Form.Invoke; the caller casts the boxed DialogResult back.
        /// </summary>
        private delegate DialogResult CallCheckDeviceMethod(string message, string title);
       
        private IReportGenerator m_reportGenerator;
        /// <summary>
        /// Signalled by the finished handler. As an AutoResetEvent, each Set releases one WaitOne
        /// and then resets; a signal raised while nobody waits stays pending for the next wait.
        /// </summary>
        AutoResetEvent m_reportCreated = new AutoResetEvent(false);
        /// <summary>
        /// Report text captured in the finished handler; it stays empty if generation ended with
        /// IsGenerate false.
        /// </summary>
        private string m_reportData = string.Empty;
        private SuiSetting<bool> m_bBertDisplayLogReport;
        private SuiSetting<bool> m_bTrafficGenDisplayLogReport;
        private SuiSetting<bool> m_bEthersamDisplayLogReport;
        private SuiSetting<bool> m_isLoggerInReport;      
        private SuiSetting<bool> m_isReportSave;
        private string m_reportFileName;
        private string m_reportViewFilename;
        private readonly string m_directoryPath = string.Empty;
        private const string TXT_EXTENSION = ".txt";
        /// <summary>
        /// False when no storage destination was chosen. The constructor then stops before
        /// subscribing or generating, and SaveReportToFile returns at once.
        /// </summary>
        private readonly bool m_getReportDirPathResult = false;
        /// <summary>
        /// Free bytes on the chosen drive, compared with the encoded report size before any write.
        /// </summary>
        private readonly long m_driveAvailableSpace;
        private readonly string m_usbPath;
        /// <summary>
        /// Report manager constructor to set initial vars.
        /// </summary>
        /// <param name="reportGenerator">report generator.</param>
        /// <param name="servicesProvider">services provider</param>
        /// <param name="text">to which file report is saved</param>
        public ReportManagerHelper(IReportGenerator reportGenerator, ICommonServicesProvider servicesProvider, string text, string usbPath)
        {
            // A null generator or provider throws here. usbPath is not checked; Directory.Exists
            // returns false for null, so a null path leads to the internal flash prompt.
            Guard.ThrowIfParamNull(reportGenerator, "reportGenerator");
            Guard.ThrowIfParamNull(servicesProvider, "servicesProvider");
            Services = servicesProvider;
            m_usbPath = usbPath;
            // The settings and destination lookups read Services, and getReportDirectoryPath reads
            // m_reportGenerator, so these assignments must stay ahead of those calls.
            checkFeatureAndSuiSettings();
            m_reportGenerator = reportGenerator;
            m_reportGenerator.USBDrive = usbPath;
            // Readonly fields can be passed by ref only inside a constructor. This call may show a
            // Yes/No prompt when the USB destination is not usable.
            m_getReportDirPathResult = getReportDirectoryPath(ref m_directoryPath, ref m_driveAvailableSpace);
            // if storage device not available then return..
            if (!m_getReportDirPathResult)
                return;
            // set usb path..
            m_reportGenerator.USBPath = usbPath;
            // The handler is attached before Generate so that the finished event raised by this
            // generation reaches it.
            m_reportGenerator.ReportGenerationFinished += new EventHandler(m_reportGenerator_ReportCreated);
          
            // A null name falls back to one built from the short name and the current time. A
            // non-null name is used as given, with or without an extension.
            m_reportFileName = text ?? GetFileNameFromDateTime(reportGenerator);
            // The image path sits in the same directory as the report; for example, name "R1"
            // gives "<dir>\R1_image".
            m_reportGenerator.ReportImagePath = Path.Combine(m_directoryPath, string.Format("{0}_image", m_reportFileName));
            m_reportGenerator.Generate();
            // Load the reports default settings from SuiSettings.
            LoadDefaultSettings();
        }

        /// <summary>
        /// Copies the single combined logger setting into the three per-test logger settings, so
        /// right after this call all three equal it. If any of the five settings is missing or not
        /// a bool setting, the "as" cast yields null and the Value access throws.
        /// </summary>
        private void checkFeatureAndSuiSettings()
        {
            // Initialize SuiSettings variables.          
            m_isReportSave = Services.SettingManager.GetSuiSetting("Report_IsSaved") as SuiSetting<bool>;
            m_isLoggerInReport = Services.SettingManager.GetSuiSetting("BertTrafficGenEtherSam_ViewLoggerInReport") as SuiSetting<bool>;
            m_bBertDisplayLogReport = Services.SettingManager.GetSuiSetting("Bert_ViewLoggerInReport") as SuiSetting<bool>;
            m_bTrafficGenDisplayLogReport = Services.SettingManager.GetSuiSetting("TrafficGen_ViewLoggerInReport") as SuiSetting<bool>;
            m_bEthersamDisplayLogReport = Services.SettingManager.GetSuiSetting("EtherSam_ViewLoggerInReport") as SuiSetting<bool>;

            if (m_isLoggerInReport.Value)
            {
                m_bBertDisplayLogReport.Value = true;
                m_bTrafficGenDisplayLogReport.Value = true;
                m_bEthersamDisplayLogReport.Value = true;
            }
            else
            {
                m_bBertDisplayLogReport.Value = false;
                m_bTrafficGenDisplayLogReport.Value = false;
                m_bEthersamDisplayLogReport.Value = false;
            }
        }
        
        /// <summary>
        /// The result has the form ShortName_yyyy_MM_dd_H_m_s. Hour, minute and second are not
        /// zero-padded, so 9:05:07 becomes "9_5_7". The date part and the time part come from two
        /// separate reads of the clock.
        /// </summary>
        private static string GetFileNameFromDateTime(IReportGenerator reportGenerator)
        {
            StringBuilder generatedFileName = new StringBuilder();
            DateTime dateTime = DateTime.Now;
            generatedFileName.Append(reportGenerator.ReportShortName);
            generatedFileName.Append("");
            generatedFileName.Append("_");
            // In a format string, "/" is the culture's date separator. The '/' and '-' forms are
            // turned into underscores below; any other separator is kept.
            generatedFileName.Append(DateTime.Now.ToString("yyyy/MM/dd"));
            generatedFileName.Append("_");
            generatedFileName.Append(dateTime.Hour + "/" + dateTime.Minute + "/" + dateTime.Second);

            //Remove whitespace
            generatedFileName.Replace(':', '_');
            generatedFileName.Replace('/', '_');
            generatedFileName.Replace('-', '_');
            generatedFileName.Replace(' ', '_');

            return generatedFileName.ToString();
        }

        /// <summary>
        /// Blocks the caller only while generation has not reported success. If the finished event
        /// already fired, its pending signal lets WaitOne return at once.
        /// </summary>
        private void WaitForReportCreation()
        {
            if (!m_reportGenerator.IsGenerate)
            {
                m_reportCreated.WaitOne();
            }
        }

        /// <summary>
        /// Copies nine string settings into the generator's ReportInformation. A missing setting,
        /// or one that is not a string setting, gives null from the cast and throws on Value.
        /// </summary>
        private void LoadDefaultSettings()
        {
            // Load default settings.
            string reportShortHeader = (Services.SettingManager.GetSuiSetting("ReportGenerator_ShortReportHeader") as SuiSetting<string>).Value;
            string reportTitle = (Services.SettingManager.GetSuiSetting("ReportGenerator_ReportTitle") as SuiSetting<string>).Value;
            string reportFileName = (Services.SettingManager.GetSuiSetting("ReportGenerator_ReportFileName") as SuiSetting<string>).Value;
            string reportJobID = (Services.SettingManager.GetSuiSetting("ReportGenerator_JobID") as SuiSetting<string>).Value;
            string reportCustomerName = (Services.SettingManager.GetSuiSetting("ReportGenerator_CustomerName") as SuiSetting<string>).Value;
            string reportContractorName = (Services.SettingManager.GetSuiSetting("ReportGenerator_ContractorName") as SuiSetting<string>).Value;
            string reportComment = (Services.SettingManager.GetSuiSetting("ReportGenerator_Comment") as SuiSetting<string>).Value;
            string reportOperatorName = (Services.SettingManager.GetSuiSetting("ReportGenerator_OperatorID") as SuiSetting<string>).Value;
            string reportCicruitID = (Services.SettingManager.GetSuiSetting("ReportGenerator_CircuitID") as SuiSetting<string>).Value;

            m_reportGenerator.ReportInformation.JobID = reportJobID;
            m_reportGenerator.ReportInformation.CircuitID = reportCicruitID;
            m_reportGenerator.ReportInformation.Comment = reportComment;
            m_reportGenerator.ReportInformation.CustomerName = reportCustomerName;
            m_reportGenerator.ReportInformation.ContractorName = reportContractorName;
            m_reportGenerator.ReportInformation.OperatorName = reportOperatorName;
            m_reportGenerator.ReportInformation.ReportHeader = reportShortHeader;
            m_reportGenerator.ReportInformation.ReportTitle = reportTitle;
            m_reportGenerator.ReportInformation.ReportFileName = reportFileName;
        }
        /// <summary>
        /// Saves the report data to the file which includes HTML/XML data by the user on the specified location.
        /// </summary>
        public void SaveReportToFile(string fileExtension)
        {
            IGlobalizationServices globalization = Services.Globalization;
            CallShowMethod callShowDelegate = new CallShowMethod(ShowMessgeBox);
            Form mainForm = Services.MainFormService.GetMainForm();

            // if storage device not available then return..
            if (!m_getReportDirPathResult)
                return;

            // After the wait, m_reportData holds the generated text. If generation ended without
            // success, the IsGenerate check below returns with nothing written.
            WaitForReportCreation();
            string reportFileName_ = m_reportFileName;
            // The extension is added only when it appears nowhere in the name; for example, "R1"
            // with ".txt" gives "R1.txt", and "R1.txt" stays unchanged.
            if (reportFileName_.IndexOf(fileExtension) == -1)
            {
                reportFileName_ = reportFileName_ + fileExtension;
            }

            if (!m_reportGenerator.IsGenerate)
                return;

            try
            {
                // Get the report content.
                string reportContent = m_reportData;

                // Get unicode encoded report content.
                UnicodeEncoding unicode = new UnicodeEncoding();
                // UnicodeEncoding is UTF-16 at two bytes per code unit, so a 1,000-character
                // report counts as 2,000 bytes in the space check.
                byte[] encodedContent = unicode.GetBytes(reportContent);

                // if storage device not available then return..
                if (!m_getReportDirPathResult)
                    return;

                // Validate if USB key as enough space to store the report
                if (encodedContent.Length < m_driveAvailableSpace)
                {
                    // Prepare full path name
                    m_reportFileName = Path.Combine(m_directoryPath, reportFileName_);

                    ReportFileName = m_reportFileName;
                    // Save the text version only
                    if (fileExtension == TXT_EXTENSION)
                    {
                        m_reportGenerator.FileStatus = true;
                        if (File.Exists(m_reportFileName))
                        {
                            string MessageBoxtext = string.Format(globalization.GetString(LanguageSaveAndLoad.ID, 
                                "SaveAndLoad.Save.Question.Message"), reportFileName_);
                            string MessageBoxtitle = globalization.GetString(LanguageSaveAndLoad.ID, 
                                "SaveAndLoad.Save.Question.Title");

                            // The overwrite prompt is shown directly rather than through Invoke,
                            // unlike the other messages here.
                            DialogResult result = MessageBox.ShowWithKeypadNavigation(MessageBoxtext, 
                            MessageBoxtitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            // Yes writes the file and sets FileReportCloseStatus to true. No
                            // leaves the existing file untouched and sets it to false.
                            if (result == DialogResult.Yes)
                            {       
                                saveReport(reportFileName_, fileExtension, reportContent, m_directoryPath, 
                                    globalization, mainForm, callShowDelegate);
                                FileInfo file = new FileInfo(Path.Combine(m_directoryPath, reportFileName_));
                                ICompatibleAppScenarioPresentationModelProvider modelProvider = 
                                    m_reportGenerator.PageModelProvider as ICompatibleAppScenarioPresentationModelProvider;
                                // If PageModelProvider is not of this provider type, this throws
                                // after the file has already been written.
                                Guard.ThrowIfParamNull(modelProvider, "modelProvider");
                                // The copy overwrites any file of the same name in the PCA
                                // directory.
                                if (IsPCAEnabledAndValidModule(modelProvider.ModuleCapabilities))
                                {
                                    file.CopyTo(Path.Combine(TestSummaryHelper.GetPcaDirectoryPath(), file.Name), true);
                                }
                                m_reportGenerator.FileReportCloseStatus = true;
                            }
                            else
                            {
                                m_reportGenerator.FileReportCloseStatus = false;
                            }
                        }
                        else
                        {
                            saveReport(reportFileName_, fileExtension, reportContent, m_directoryPath, 
                                globalization, mainForm, callShowDelegate);
                            FileInfo file = new FileInfo(Path.Combine(m_directoryPath, reportFileName_));
                            ICompatibleAppScenarioPresentationModelProvider modelProvider = 
                                m_reportGenerator.PageModelProvider as ICompatibleAppScenarioPresentationModelProvider;
                            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
                            if (IsPCAEnabledAndValidModule(modelProvider.ModuleCapabilities))
                            {
                                file.CopyTo(Path.Combine(TestSummaryHelper.GetPcaDirectoryPath(), file.Name), true);
                            }
                            m_reportGenerator.FileReportCloseStatus = true;
                        }
                    }
                }
                else
                {
                    // For extensions other than ".txt", lack of space produces no message.
                    if (fileExtension == TXT_EXTENSION)
                    {
                        string title = globalization.GetString(LanguageDesign.ID,
                            "Design.Presentation.Message.Title.CannotSaveFile");
                        string message =
                            string.Format(
                                globalization.GetString(LanguageDesign.ID,
                                    "Design.Presentation.Message.SaveReportNotEnoughSpace"), reportFileName_);

                        // From a worker thread, Invoke runs ShowMessgeBox on the main form's
                        // thread; on that thread it is called directly.
                        if (mainForm.InvokeRequired)
                        {
                            mainForm.Invoke(callShowDelegate,
                                new object[] {title, message, false});
                        }
                        else
                        {
                            ShowMessgeBox(title, message, false);
                        }
                    }
                    
                }
            }
            catch (IOException e)
            {
                // Only IOException is caught, and it is shown with its full text. Other exceptions
                // propagate, though the finally block still runs.
                MessageBox.ShowWithKeypadNavigation(e.ToString(), string.Empty);
            }

            finally
            {
                // IsSaveToFileDone is set for every text save that reaches the try block,
                // including a declined overwrite or a lack of space.
                if (fileExtension == TXT_EXTENSION)
                {
                    m_reportGenerator.IsSaveToFileDone = true;
                }
                // After this, later generations on this generator no longer update m_reportData or
                // signal m_reportCreated for this helper.
                m_reportGenerator.ReportGenerationFinished -= new EventHandler(m_reportGenerator_ReportCreated);
            }

            return;
        }

        /// <summary>
        /// Assigned once in the constructor; every settings, globalization and main-form lookup
        /// goes through it.
        /// </summary>
        private ICommonServicesProvider Services
        {
            get;
            set;
        }

        /// <summary>
        /// Throws on a null catalog. Returns the catalog's ElvoNix support flag.
        /// </summary>
        public static bool IsValidModule(ICapabilityCatalog capabilityCatalog)
        {
            Guard.ThrowIfParamNull(capabilityCatalog, "capabilityCatalog");

            IElvoNixCapabilities dorlerexCapabilities = capabilityCatalog.GetCapabilities<IElvoNixCapabilities>();
            return dorlerexCapabilities.ElvoNixSupportEnabled;
        }

        /// <summary>
        /// This method determines if PCA is enabled and the current instrument is one of the set of valid modules
        /// </summary>
        /// <returns>true if i can detect pca and if my module is valid, false otherwise</returns>
        public static bool IsPCAEnabledAndValidModule(ICapabilityCatalog capabilityCatalog)
        {
            // True only when the local PCA service reports ElvoNix enabled and the catalog's own
            // ElvoNix flag is set. A new local service is created on every call, and the catalog
            // is not consulted when the service flag is false.
            Guard.ThrowIfParamNull(capabilityCatalog, "capabilityCatalog");

            IPCAServiceFactory serviceFactory = new PCAServiceFactory();
            IPCAService pcaService = serviceFactory.CreateLocalPcaService();

            return pcaService.IsElvoNixEnabled && IsValidModule(capabilityCatalog);
        }

        /// <summary>
        /// Null until SaveReportToFile passes the space check; after that it holds the full path of
        /// the target file.
        /// </summary>
        public string ReportFileName
        {
            get
            {
                return m_reportViewFilename;
            }
            set
            {
                m_reportViewFilename = value;
            }
        }

        /// <summary>
        /// Opens m_reportFileName, which already holds the full path; fileName is used only in the
        /// success message and the length check. FileMode.Create truncates any existing file, so
        /// the seek to the end lands at position zero.
        /// </summary>
        private void saveReport(string fileName, string fileExtension, string report, string directoryPath, IGlobalizationServices globalization, Form mainForm, CallShowMethod callShowDelegate)
        {
            if (fileExtension == TXT_EXTENSION)
            {
                using (FileStream fs = new FileStream(m_reportFileName, FileMode.Create, FileAccess.Write))
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    sw.BaseStream.Seek(0, SeekOrigin.End);
                    sw.Write(report);
                    sw.Flush();
                    sw.Close();
                }
            }

            string title = globalization.GetString(LanguageDesign.ID, 
                "Design.Presentation.Message.Title.OperationSuccessful");
            string message = string.Format(globalization.GetString(LanguageDesign.ID, 
                "Design.Presentation.Message.FileNameSuccessfullyGenerated"), fileName);

            // From a worker thread, only the success message is shown. On the UI thread no success
            // box appears; the length check runs instead and either shows an error or sets
            // Report_IsSaved.
            if (mainForm.InvokeRequired)
            {
                mainForm.Invoke(callShowDelegate, new object[] { title, message, false });
                
            }
            else
            {
                // The bare name is measured against 260 minus the directory length; for example, a
                // 40-character directory allows names up to 220 characters. This check runs after
                // the file has been written.
                if (fileName.Length > 260 - directoryPath.Length)
                {
                    title = globalization.GetString(LanguageDesign.ID,
                        "Design.Presentation.Message.Title.CannotSaveFile");
                    message = globalization.GetString(LanguageDesign.ID,
                        "Design.Presentation.Message.SavingOperationFailed");
                    ShowMessgeBox(title, message, true);
                }
                else
                {
                    m_isReportSave.Value = true;
                }
            }
                
        }

        /// <summary>
        /// Uses the main form as the owner window and picks the error or information icon from
        /// isError.
        /// </summary>
        public void ShowMessgeBox(string title, string msg, bool isError)
        {
            Form form = Services.MainFormService.GetMainForm();
            if (!isError)
            {
                MessageBox.ShowWithKeypadNavigation(msg, title, "", MessageBoxButtons.OK, MessageBoxIcon.Information, form);
            }
            else
            {
                MessageBox.ShowWithKeypadNavigation(msg, title, "", MessageBoxButtons.OK, MessageBoxIcon.Error, form);
            }

        }

        /// <summary>
        /// May run on the generator's thread. The report text is copied before Set, so the waiting
        /// thread reads it after WaitOne returns. The event is signalled after a failure too, so a
        /// waiting save wakes up and then finds IsGenerate false.
        /// </summary>
        private void m_reportGenerator_ReportCreated(object sender, EventArgs e)
        {
            if (m_reportGenerator.IsGenerate)
            {
                m_reportData = m_reportGenerator.Report;
            }
            m_reportCreated.Set();
        }

        /// <summary>
        /// Walks the drives in enumeration order and returns at the first match. A drive whose name
        /// starts with the Personal folder's root gives AvailableFreeSpace, and a removable drive
        /// gives TotalFreeSpace. With no match it returns 0, and then every save fails the strict
        /// space check.
        /// </summary>
        private static long GetAvailableSpaceDrive()
        {
            DriveInfo[] allDrives = System.IO.DriveInfo.GetDrives();

            foreach (DriveInfo drive in allDrives)
            {
                if (drive.Name.StartsWith((new DirectoryInfo(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal))).Root.Name))
                    return drive.AvailableFreeSpace;
                if (drive.DriveType == DriveType.Removable)
                    return drive.TotalFreeSpace;
            }
            return 0;
        }

        /// <summary>
        /// The space figure comes from GetAvailableSpaceDrive, not from reportDirectoryPath. The
        /// Reports folder is created if absent, including any missing parent folders.
        /// </summary>
        private static void ChangeToInternalFlash(string reportDirectoryPath, ref long driveAvailableSpace)
        {
            driveAvailableSpace = GetAvailableSpaceDrive();     

            if (!Directory.Exists(reportDirectoryPath))
            {
                Directory.CreateDirectory(reportDirectoryPath);
            }
        }
        
        /// <summary>
        /// The ReportSaveMedia setting picks the destination: 0 means the Personal\product\Reports
        /// folder, and any other value means m_usbPath. For USB, a missing path or a
        /// WindowsApiException while reading free space brings up a Yes/No prompt. Yes falls back
        /// to the internal folder; No returns false with directoryPath left empty.
        /// </summary>
        private bool getReportDirectoryPath(ref string directoryPath, ref long driveAvailableSpace)
        {
            bool isCreated = false;

            ICompatibleAppScenarioPresentationModelProvider modelProvider = m_reportGenerator.PageModelProvider as ICompatibleAppScenarioPresentationModelProvider;
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            // Obtain current selected product name from product manager in order to prepare report directory 
            // in MyDocuments
            string productName = modelProvider.ProductManifest.Name;
            // For example, product "P1" gives "<Personal>\P1\Reports".
            string reportDirectoryPath = string.Format("{0}\\{1}\\Reports", 
                System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), productName);

            string reportSaveDestinationDirectoryPath = string.Empty;

            IGlobalizationServices globalization = Services.Globalization;
            CallCheckDeviceMethod callCheckDeviceDelegate = new CallCheckDeviceMethod(checkForDeviceToSave);
            Form mainForm = Services.MainFormService.GetMainForm();

            SuiSetting<int> reportOptionLocation =
                Services.SettingManager.GetSuiSetting("ReportGenerator_ReportSaveMedia") as SuiSetting<int>;

            //case internal USB key
            if (reportOptionLocation.Value != 0)
            {
                // Directory.Exists returns false for a null or missing path, which sends control
                // to the fallback prompt in the else branch.
                if (Directory.Exists(m_usbPath))
                {
                    try
                    {
                        // I have to use class reference here since I can't get GetDriveFreeSpace from IDesignPresentationServices.
                        FileUtility fileUtility = new FileUtility(Services);

                        // Get the drive where we have to save the report (usb or internal flash).
                        driveAvailableSpace = fileUtility.GetDriveFreeSpace(m_usbPath);
                        // The report goes into the USB path itself, not into a Reports subfolder.
                        reportSaveDestinationDirectoryPath = m_usbPath;
                        isCreated = true;
                    }

                    catch (WindowsApiException) //if there is no internal USB key detected.
                    {
                        string title =
                            globalization.GetString(LanguageReportGeneration.ID,
                                "ReportGeneration.Presentation.Message.Title.SaveReportOnInternalFlash");
                        string message =
                            string.Format(
                                globalization.GetString(LanguageReportGeneration.ID,
                                    "ReportGeneration.Presentation.Message.NoUSBKeyhasBeenDetected"));

                        DialogResult result;

                        if (mainForm.InvokeRequired)
                        {
                            // Prepare to save the report on internal flash
                            result = (DialogResult)mainForm.Invoke(callCheckDeviceDelegate, new object[] { title, message });
                        }
                        else
                        {
                            result = callCheckDeviceDelegate(title, message);
                        }

                        if (result == DialogResult.Yes)
                        {
                            reportSaveDestinationDirectoryPath = reportDirectoryPath;
                            ChangeToInternalFlash(reportSaveDestinationDirectoryPath, ref driveAvailableSpace);
                            isCreated = true;
                        }
                    }
                }
                else
                {
                    // Else case for internal USB key
                    string title =
                            globalization.GetString(LanguageReportGeneration.ID,
                                "ReportGeneration.Presentation.Message.Title.SaveReportOnInternalFlash");
                    string message =
                            string.Format(
                                globalization.GetString(LanguageReportGeneration.ID,
                                    "ReportGeneration.Presentation.Message.NoUSBKeyhasBeenDetected"));

                    DialogResult result;

                    if (mainForm.InvokeRequired)
                    {
                        // Prepare to save the report on internal flash
                        result = (DialogResult)mainForm.Invoke(callCheckDeviceDelegate, new object[] { title, message });
                    }
                    else
                    {
                        result = callCheckDeviceDelegate(title, message);
                    }

                    if (result == DialogResult.Yes)
                    {
                        reportSaveDestinationDirectoryPath = reportDirectoryPath;
                        ChangeToInternalFlash(reportSaveDestinationDirectoryPath, ref driveAvailableSpace);
                        isCreated = true;
                    }
                
                }
            }
            // case internal flash selected
            else
            {
                reportSaveDestinationDirectoryPath = reportDirectoryPath;
                ChangeToInternalFlash(reportSaveDestinationDirectoryPath, ref driveAvailableSpace);
                isCreated = true;
            }
            directoryPath = reportSaveDestinationDirectoryPath;
            return isCreated;
        }

        /// <summary>
        /// Uses the plain Show overload with no owner form, unlike ShowMessgeBox.
        /// </summary>
        private static DialogResult checkForDeviceToSave(string title, string msg)
        {
            return MessageBox.Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// A second call does nothing, because the generator reference is already null. Removing a
        /// newly built handler works because delegate equality compares the target and the method.
        /// </summary>
        public void Dispose()
        {
            if (m_reportGenerator != null)
            {
                m_reportGenerator.ReportGenerationFinished -= new EventHandler(m_reportGenerator_ReportCreated);
                m_reportGenerator = null;
            }
        }
    }
}
