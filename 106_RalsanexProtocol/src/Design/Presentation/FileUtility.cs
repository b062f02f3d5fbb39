/*
 * Manages configuration, report and image files on two stores: a Configuration folder under the
 * user's documents folder ("Flash") and a removable drive ("USB"). MediaDetection scans the
 * drives, records the removable drive and its free space, and then SetDirectory builds both
 * directory paths, so USB paths are only meaningful after detection. SaveXml writes the software
 * options, model name, application settings and serialized instrument data model into one DOCUMENT
 * file, and LoadXml reads such a file back, refusing it when the model or options do not match
 * this instrument. ExportFiles copies chosen files between folders behind a progress indicator and
 * an overwrite prompt, and IsSuccess reports whether the last save, load or export ran to the end.
 */
namespace Ralsanex.Protocol.Design.Presentation
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UIActivityIndicator;
    using Ralsanex.Protocol.CastleWindsorIntegration;
    using Ralsanex.Protocol.DetectionTypes;
    using Ralsanex.Protocol.Ethernet.Framework;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

    using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
    using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
    using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;
    using Action = System.Action;

    public class FileUtility : IDisposable
    {
        /// <summary>
        /// Picks the folder loadDocument reads from; saving and file listing use the SeletedMedia
        /// index (0 flash, 1 USB) instead.
        /// </summary>
        public enum DeviceType
        {
            Flash = 0,
            USB
        }

        public enum ImportExportFileType
        {
            Image = 0,
            Report,
            Config
        }

        #region File Store Types
        /// <summary>
        /// REPORT, IMAGE and CONFIGURATION are matched against the fileType string given to
        /// ExportFiles, and DEFAULT_FILENAME_EXTENSION is appended to every configuration name on
        /// save and load.
        /// </summary>
        private const string CONFIGURATION = "Config";
        internal const string DEFAULT_FILENAME_EXTENSION = ".cfg";
        private const string IMAGE = "Image";
        /// <summary>
        /// readSoftwareOption compares these names against the option element names in a file and
        /// the instrument's enabled options.
        /// </summary>
        private const string MULTI_STREAM_SOFTWARE_OPTION = "MULTIPLE_STREAMS";
        private const string REPORT = "Report";
        private const string TRAFFIC_GEN_SOFTWARE_OPTION = "TRAFFIC_GEN";
        #endregion File Store Types

        /// <summary>
        /// Search patterns passed to Directory.GetFiles by GetFileNames, one array per
        /// ImportExportFileType.
        /// </summary>
        private readonly string[] CONFIG_FILE_FILTER_EXTENSIONS = new string[] { "*.cfg" };
        private readonly string[] IMAGE_FILE_FILTER_EXTENSIONS = new string[] { "*.jpg", "*.png", "*.gif", "*.bmp" };
        private readonly string[] REPORT_FILE_FILTER_EXTENSIONS = new string[] { "*.pdf", "*.txt" };

        /// <summary>
        /// Set by ExportFiles and read by GetFileType to choose the progress caption.
        /// </summary>
        private string m_fileTypeData;
        private bool m_disposed;
        /// <summary>
        /// Snapshot from DriveInfo.GetDrives taken in MediaDetection; it stays null before
        /// detection and after setToDefault, and UsbDriveIndex indexes into it.
        /// </summary>
        private DriveInfo[] m_driveInformation;
        /// <summary>
        /// Starts at -1. Value 0 selects the flash folder and 1 the USB root in
        /// GetFileToSaveDefaultName, SaveXml and GetFileNames; SaveXml treats every value other
        /// than 0 as USB.
        /// </summary>
        private int m_selectedMedia = -1;

        public FileUtility(ICommonServicesProvider servicesProvider)
        {
            // The services provider is needed for the product name, globalization strings and the
            // setting manager.
            Guard.ThrowIfParamNull(servicesProvider, "servicesProvider");

            Services = servicesProvider;
            // Leaves no drive snapshot and IsUsbPresent false until MediaDetection runs.
            setToDefault();
        }

        /// <summary>
        /// Write-only from outside; only loadDocument reads it.
        /// </summary>
        public DeviceType SelectedDeviceType { private get; set; }
        private ICommonServicesProvider Services { get; set; }

        public string DirectoryPathFlash { get; private set; }
        public string DirectoryPathUsb { get; set; }

        private int FlashDriveIndex { get; set; }
        private int UsbDriveIndex { get; set; }
        private long UsbFreeSpace { get; set; }

        public bool IsUsbPresent { get; private set; }

        /// <summary>
        /// Negative values are ignored, so once a medium is chosen the property cannot go back to
        /// -1.
        /// </summary>
        public int SeletedMedia
        {
            get { return m_selectedMedia; }
            set 
            {
                if (value >= 0)
                {
                    m_selectedMedia = value;
                }
            }
        }

        public ImportExportFileType ImportExportFileTypeSelected { private get; set; }
        public bool IsSuccess { get; private set; }
        public string SelectedMediaType { get; set; }
        /// <summary>
        /// Set to true by GetDriveFreeSpace when a drive reports zero free bytes, and back to false
        /// when the drive cannot be found.
        /// </summary>
        private bool SetDriveStatus { get; set; }
        public string FileLoadPath { private get; set; }

        /// <summary>
        /// Names of the removable drives in the last snapshot, joined with '|', with the trailing
        /// separator trimmed, then split. For drives "E:\" and "F:\" the string "E:\|F:\" gives two
        /// entries. With no snapshot or no removable drive, splitting the empty string yields one
        /// empty entry rather than an empty array.
        /// </summary>
        public string[] ReturnDriveList()
        {
            string driveList = "";
            // The null check in the loop condition lets this run before MediaDetection.
            for (int i = 0; m_driveInformation != null && i < m_driveInformation.Length; i++)
            {
                if (m_driveInformation[i].DriveType == DriveType.Removable)
                {
                    driveList += m_driveInformation[i].Name + '|';
                }
            }
            if (driveList.Length != 0)
            {
                driveList = driveList.Remove(driveList.Length - 1, 1);
            }
            return driveList.Split('|');
        }

        /// <summary>
        /// Refreshes the directory paths, then tries numeric suffixes 1, 2, 3 and so on until no
        /// file of that name exists in the selected folder. For "Setup" and ".cfg" with Setup1.cfg
        /// and Setup2.cfg present, it returns "Setup3". The result has neither directory nor
        /// extension, and fileExtension must carry its own leading dot.
        /// </summary>
        public string GetFileToSaveDefaultName(string fileName, string fileExtension)
        {
            SetDirectory();

            string completePath;
            int i = -1;
            do {
                i++;
                completePath = m_selectedMedia == 1
                                    ? string.Format("{0}{1}{2}{3}", this.DirectoryPathUsb, fileName, i + 1, fileExtension)
                                    : string.Format("{0}{1}{2}{3}", this.DirectoryPathFlash, fileName, i + 1, fileExtension);
            }while(File.Exists(completePath));

            return string.Format("{0}{1}", fileName, i + 1);
        }

        public void SetDirectory()
        {
            // The flash path has a trailing backslash so file names can be appended by plain
            // concatenation, as every caller does.
            string productName = Services.ApplicationInfo.ProductManifest.Name;

            DirectoryPathFlash = string.Format("{0}\\{1}\\Configuration\\",
                                                  Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                                                  productName);

            DirectoryInfo directoryInfo = new DirectoryInfo(DirectoryPathFlash);
            // The Configuration folder is created on demand, so later saves to flash do not fail
            // for a missing folder.
            if (!directoryInfo.Exists)
            {
                directoryInfo.Create();
            }

            // Without a detected USB drive this is an empty string, so a USB path built from it is
            // just the file name.
            DirectoryPathUsb = IsUsbPresent ? m_driveInformation[UsbDriveIndex].RootDirectory.ToString() : string.Empty;
        }

        /// <summary>
        /// Rebuilds all drive state from scratch. Any exception, whether from enumeration, drive
        /// queries or SetDirectory, resets the drive state again, leaving IsUsbPresent false and no
        /// snapshot, while the directory paths keep their previous values.
        /// </summary>
        public void MediaDetection()
        {
            try
            {
                setToDefault();

                int index = 0;
                m_driveInformation = DriveInfo.GetDrives();
                foreach (DriveInfo drive in m_driveInformation)
                {
                    // FlashDriveIndex ends at the last drive whose name starts with the root of
                    // the documents folder.
                    if (drive.Name.StartsWith(new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal)).Root.Name))
                    {
                        FlashDriveIndex = index;
                    }
                    // If several removable drives exist, the last one enumerated wins
                    // UsbDriveIndex.
                    if (drive.DriveType == DriveType.Removable)
                    {
                        IsUsbPresent = true;
                        UsbDriveIndex = index;

                        // A failure reading free space clears IsUsbPresent, but a later removable
                        // drive in the same scan sets it again.
                        getUsbSize(drive);
                    }

                    index++;
                }
                SetDirectory();
            }
            catch (Exception)
            {
                setToDefault();
            }
        }

        /// <summary>
        /// Reading TotalFreeSpace can throw for a drive that is not ready; that case marks the USB
        /// drive as absent rather than propagating.
        /// </summary>
        private void getUsbSize(DriveInfo drive)
        {
            try
            {
                if (drive == null)
                {
                    return;
                }
                UsbFreeSpace = drive.TotalFreeSpace;
            }
            catch (Exception)
            {
                IsUsbPresent = false;
                UsbDriveIndex = -1;
            }
        }

        /// <summary>
        /// Returns the free bytes on the named drive, or -1 on any failure. A missing drive also
        /// shows the USB error box and clears IsUsbPresent; any other exception, such as an invalid
        /// drive name, just returns -1. A non-zero result leaves SetDriveStatus as it was.
        /// </summary>
        public long GetDriveFreeSpace(string driveName)
        {
            long driveFreeSpace;
            try
            {
                DriveInfo driveInfo = new DriveInfo(driveName);
                driveFreeSpace = driveInfo.TotalFreeSpace;
                if (driveFreeSpace == 0)
                {
                    SetDriveStatus = true;
                }
            }
            catch (DriveNotFoundException)
            {
                IGlobalizationServices globalizationMgr = Services.Globalization;

                string message = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Export.UsbKey.ErrMsg");
                string title = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Export.UsbKey.ErrTitle");
                string titleBar = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "ImportAndExport.Selection.ErrMsg.Title");

                MessageBox.ShowWithKeypadNavigation(message, title, titleBar, MessageBoxButtons.OK, MessageBoxIcon.Error);
                SetDriveStatus = false;
                IsUsbPresent = false;
                driveFreeSpace = -1;
            }
            catch (Exception)
            {
                driveFreeSpace = -1;
            }

            return driveFreeSpace;
        }

        /// <summary>
        /// Resets only drive state; directory paths and the selected media index are left
        /// untouched.
        /// </summary>
        private void setToDefault()
        {
            m_driveInformation = null;
            FlashDriveIndex = -1;
            IsUsbPresent = false;
            UsbDriveIndex = -1;
            UsbFreeSpace = -1;
        }

        /// <summary>
        /// Load order: read the file, check the model name, check the software options, find the
        /// Instruments element, run the callback, restore the data model, then load settings. A
        /// model or option mismatch returns quietly with IsSuccess false, a missing Instruments
        /// element throws InvalidDataException, and file or XML errors from loadDocument propagate.
        /// The callback runs only once the file has passed every check and before anything changes.
        /// </summary>
        public void LoadXml(string fileName, IProtocolInstrumentServicesModelProvider modelProvider,
            IProtocolModuleManifest moduleManifest, Action preLoadingCallBack)
        {
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            IsSuccess = false;
            XmlDocument document = loadDocument(fileName);

            if (!readModuleInformation(document, moduleManifest))
            {
                return;
            }
            if (!readSoftwareOption(document, moduleManifest))
            {
                return;
            }

            XmlNode dataModel = document.SelectSingleNode("/DOCUMENT/Instruments");
            if (dataModel == null)
            {
                throw new InvalidDataException("Configuration file is not valid.");
            }

            if (preLoadingCallBack != null) preLoadingCallBack();
            // InnerXml passes the children of Instruments, which is the serialized data model
            // SaveXml placed there.
            LoadDirectorConfigurationFromDataModel(modelProvider, dataModel.InnerXml);
            // Settings load after the data model, so a failing restore leaves the settings
            // unchanged.
            loadSuiSettings(document);
            IsSuccess = true;
        }

        private void LoadDirectorConfigurationFromDataModel(IProtocolInstrumentServicesModelProvider modelProvider, string testStringValue)
        {
            try
            {
                var providerDbLoader = modelProvider.DirConfigLoadOperationMgrProcessor;
                // The restore runs between Start and Stop of the load operation.
                providerDbLoader.StartConfigurationLoadOperation();
                // ASCII matches the decoding used by SaveXml; characters outside ASCII become '?'.
                modelProvider.RestoreFromDataModel(Encoding.ASCII.GetBytes(testStringValue));
                providerDbLoader.StopConfigurationLoadOperation();
            }
            catch (Exception exception)
            {
                // Any failure inside the load operation surfaces to callers only as
                // SaveAndLoadException, with the original as inner exception. The load operation
                // stays open so the caller's rollback runs inside it and then stops it.
                throw new SaveAndLoadException("Save and Load operation failed", exception);
            }
        }

        /// <summary>
        /// True only when the file has a Module_Information/Model_Name element whose text equals
        /// the instrument's model name; a file without that element is refused. The comparison is
        /// case-sensitive, so "X100" does not match "x100".
        /// </summary>
        private bool readModuleInformation(XmlNode document, IProtocolModuleManifest moduleManifest)
        {
            XmlNode modelModule = document.SelectSingleNode("/DOCUMENT/Module_Information/Model_Name");
            if (modelModule != null)
            {
                string loadModelValue = modelModule.InnerText;
                string strModelValue = string.Format("{0}", moduleManifest.ModelName);
                if (string.Compare(strModelValue, loadModelValue) == 0)
                {
                    return true;
                }
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Returns false when the file has no Software_Options element. Every option element name
        /// in the file must also appear among the instrument's enabled options (each prefixed
        /// "SK_"), while extra enabled options on the instrument do no harm: with A and B enabled,
        /// a file listing SK_A passes and one listing SK_C fails. An empty Software_Options element
        /// passes.
        /// </summary>
        private bool readSoftwareOption(XmlNode document, IProtocolModuleManifest moduleManifest)
        {
            bool status = false;

            var activeSoftwareOption = new List<string>();
            var availableSWOption = new List<string>();

            XmlNode loadOptions = document.SelectSingleNode("/DOCUMENT/Software_Options");
            if (loadOptions != null)
            {
                for (int i = 0; i < loadOptions.ChildNodes.Count; i++)
                {
                    availableSWOption.Add(loadOptions.ChildNodes[i].LocalName);
                }

                for (int i = 0; i < moduleManifest.OptionsInformation.Options.Count; i++)
                {
                    if (moduleManifest.OptionsInformation.Options[i].Status)
                    {
                        // Insert "SK_" before Software Option
                        activeSoftwareOption.Add(String.Format("SK_{0}", moduleManifest.OptionsInformation.Options[i].Name));
                    }
                }
                // First gate: it passes when the file's option names do not include
                // MULTIPLE_STREAMS or when the active list includes TRAFFIC_GEN; only then is the
                // subset check below made.
                status = !availableSWOption.Contains(MULTI_STREAM_SOFTWARE_OPTION)
                    || activeSoftwareOption.Contains(TRAFFIC_GEN_SOFTWARE_OPTION);
            }

            if (status)
            {
                for (int i = 0; i < availableSWOption.Count; i++)
                {
                    if (!activeSoftwareOption.Contains(availableSWOption[i]))
                    {
                        status = false;
                        break;
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// Builds the path from SelectedDeviceType and appends ".cfg". A USB file is first copied
        /// to a temporary file and the copy is parsed, so the removable drive is not held open
        /// while parsing. If the copy fails, the temporary file is deleted and the exception
        /// rethrown.
        /// </summary>
        private XmlDocument loadDocument(string fileName)
        {
            string filePath = string.Empty;
            bool isRemovableCopy = false;
            switch (this.SelectedDeviceType)
            {
                case DeviceType.Flash:

                    filePath = string.Format("{0}{1}{2}", this.DirectoryPathFlash, fileName, DEFAULT_FILENAME_EXTENSION);
                    break;
                case DeviceType.USB:
                    filePath = string.Format("{0}{1}{2}", DirectoryPathUsb, fileName, DEFAULT_FILENAME_EXTENSION);
                    isRemovableCopy = true;
                    break;
            }


            string tempPath = null;
            if (isRemovableCopy)
            {
                // GetTempFileName creates an empty file, which is why the copy below overwrites.
                tempPath = Path.GetTempFileName();
                try
                {
                    File.Copy(filePath, tempPath, true);
                }
                catch
                {
                    File.Delete(tempPath);
                    throw;
                }
                filePath = tempPath;
            }

            FileStream stream = null;

            try
            {
                // FileShare.ReadWrite lets the file be opened even when another handle has it open
                // for writing.
                stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                XmlDocument document = new XmlDocument();
                document.Load(XmlReader.Create(stream, new XmlReaderSettings()));
                return document;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Dispose();
                }
                // The temp copy is deleted whether or not the stream was opened. Flash files are
                // never deleted here.
                if (isRemovableCopy)
                {
                    File.Delete(filePath);
                }
            }
        }

        /// <summary>
        /// The setting manager receives the whole document, including the Application element that
        /// SaveXml writes.
        /// </summary>
        private void loadSuiSettings(XmlDocument document)
        {
            using (XmlTextReader xmlReader = new XmlTextReader(new StringReader(document.OuterXml)))
            {
                Services.SettingManager.LoadSetting(xmlReader);
            }
        }

        /// <summary>
        /// Writes DOCUMENT containing Software_Options (an SK_ element per enabled option holding
        /// its description), Module_Information/Model_Name, Application with the saved settings,
        /// and Instruments with the data model. The file is built in a temporary file and then
        /// copied over any existing file of that name, so IsSuccess turns true only after that copy
        /// succeeds. The file has no XML declaration.
        /// </summary>
        public void SaveXml(string fileName, IProtocolInstrumentServicesModelProvider modelProvider, IProtocolModuleManifest moduleManifest)
        {
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            IsSuccess = false;
            byte[] dataModel = modelProvider.SerializeToDataModel();

            string tempFileName = Path.GetTempFileName();

            XmlDocument document = new XmlDocument();
            // Parsing the data model into an Instruments element throws here if the bytes are not
            // well-formed XML, before any file is written.
            var dataModelElement = document.AppendChild(document.CreateElement("Instruments"));
            dataModelElement.InnerXml = Encoding.ASCII.GetString(dataModel, 0, dataModel.Length);

            XmlWriterSettings setting = new XmlWriterSettings
            {
                Indent = true,
                OmitXmlDeclaration = true,
                NewLineOnAttributes = false,
                ConformanceLevel = ConformanceLevel.Auto
            };

            XmlWriter writer = m_selectedMedia == 0
                ? XmlWriter.Create(tempFileName, setting)
                : XmlWriter.Create(tempFileName, setting);

            if (writer == null)
            {
                return;
            }

            try
            {
                writer.WriteStartElement("DOCUMENT");
                writer.WriteStartElement("Software_Options");
                int i;
                for (i = 0; i < moduleManifest.OptionsInformation.Options.Count; i++)
                {
                    if (moduleManifest.OptionsInformation.Options[i].Status)
                    {
                        // Insert "SK_" before Software Option
                        writer.WriteElementString(string.Format("SK_{0}",moduleManifest.OptionsInformation.Options[i].Name),
                            moduleManifest.OptionsInformation.Options[i].Description);
                    }
                }
                writer.WriteEndElement();

                writer.WriteStartElement("Module_Information");
                string strIdentifier = string.Format("{0}", moduleManifest.ModelName);
                writer.WriteElementString("Model_Name", strIdentifier);
                writer.WriteEndElement();

                writer.WriteStartElement("Application");
                Services.SettingManager.SaveSetting(writer);
                writer.WriteEndElement();

                // WriteRaw places the Instruments element after Application, where LoadXml looks
                // for /DOCUMENT/Instruments.
                writer.WriteRaw(dataModelElement.OuterXml);
                writer.WriteEndElement();
                writer.Flush();
            }
            finally
            {
                writer.Close();
            }

            // Flash is chosen only for media index 0; any other value writes to the USB root.
            string saveStore = m_selectedMedia == 0 ? DirectoryPathFlash + fileName + DEFAULT_FILENAME_EXTENSION
                                                : DirectoryPathUsb + fileName + DEFAULT_FILENAME_EXTENSION;

            string sourceFile = tempFileName;
            try
            {
                File.Copy(sourceFile, saveStore, true);
            }
            finally
            {
                // The temporary file is removed whether or not the copy succeeded.
                File.Delete(sourceFile);
            }

            IsSuccess = true;
        }

        /// <summary>
        /// Returns sorted bare file names matching the filters for ImportExportFileTypeSelected.
        /// Media 0 checks directoryPath and media 1 checks DirectoryPathUsb for existence; any
        /// other index checks an empty path, which does not exist, and yields an empty list. The
        /// listing itself reads from directoryPath.
        /// </summary>
        public List<string> GetFileNames(string directoryPath)
        {
            var fileInfoCollection = new List<string>();

            string strDirectoryToCheck = string.Empty;
            if (m_selectedMedia == 0)
            {
                strDirectoryToCheck = directoryPath;
            }
            else if (m_selectedMedia == 1)
            {
                strDirectoryToCheck = DirectoryPathUsb;
            }

            if (Directory.Exists(strDirectoryToCheck))
            {
                try
                {
                    var files = new ArrayList();
                    if (ImportExportFileTypeSelected == ImportExportFileType.Report)
                    {
                        foreach (string fileFilter in REPORT_FILE_FILTER_EXTENSIONS)
                        {
                            files.AddRange(Directory.GetFiles(directoryPath, fileFilter));
                        }
                    }
                    if (ImportExportFileTypeSelected == ImportExportFileType.Image)
                    {
                        foreach (string fileFilter in IMAGE_FILE_FILTER_EXTENSIONS)
                        {
                            files.AddRange(Directory.GetFiles(directoryPath, fileFilter));
                        }
                    }
                    if (ImportExportFileTypeSelected == ImportExportFileType.Config)
                    {
                        foreach (string fileFilter in CONFIG_FILE_FILTER_EXTENSIONS)
                        {
                            files.AddRange(Directory.GetFiles(directoryPath, fileFilter));
                        }
                    }

                    // Only the name part of each path is kept, so callers must add the folder
                    // back.
                    foreach (string file in files)
                    {
                        fileInfoCollection.Add(new FileInfo(file).Name);
                    }
                    fileInfoCollection.Sort();
                }
                catch (DirectoryNotFoundException)
                {
                }
            }

            return fileInfoCollection;
        }
  
        /// <summary>
        /// A missing file reports 0, the same as an empty file.
        /// </summary>
        public static long GetFileSize(string filePath)
        {
            if (File.Exists(filePath))
            {
                FileInfo fileInfo = new FileInfo(filePath);
                long fileSize = fileInfo.Length;
                return fileSize;
            }
            return 0;
        }

        /// <summary>
        /// Copies each named file from sourcePath to destinationPath by plain concatenation, so
        /// both paths need trailing separators. Files absent at the destination are copied without
        /// asking. The first one already present triggers a Yes/No/Cancel prompt: Yes overwrites it
        /// and every later existing file without asking again, while No or Cancel stops and returns
        /// with IsSuccess false, leaving the remaining files uncopied. An empty list still starts
        /// and stops the indicator and sets IsSuccess.
        /// </summary>
        public void ExportFiles(List<string> listItemCollection, string sourcePath, string destinationPath, string fileType, Form parent)
        {
            m_fileTypeData = fileType;
            IGlobalizationServices globalizationMgr = Services.Globalization;
            DialogResult dialogResult = DialogResult.None;
            bool singleFileWarning = false;

            IsSuccess = false;

            int iProgress;
            if (listItemCollection.Count > 0)
            {
                // Integer share of 100 per file, so three files give 33 each.
                iProgress = 100 / listItemCollection.Count;
            }
            else
            {
                iProgress = 100;
            }
            string sFileType = GetFileType();
            IProgressUIActivityIndicator progressActivity = new ProgressUIActivityIndicator();
            progressActivity.StartActivityIndicator(sFileType, parent);

            foreach (string fileName in listItemCollection)
            {
                string strFileTransferedSource = sourcePath + fileName;
                string strFileStoredDestination = destinationPath + fileName;

                if (!File.Exists(strFileStoredDestination))
                {
                    try
                    {
                        File.Copy(strFileTransferedSource, strFileStoredDestination, true);
                        progressActivity.Value = iProgress;
                        continue;
                    }
                    catch (System.IO.DirectoryNotFoundException)
                    {
                        string message = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Export.UsbKey.ErrMsg");
                        string title = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Export.UsbKey.ErrTitle");
                        string titleBar = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "ImportAndExport.Selection.ErrMsg.Title");

                        MessageBox.ShowWithKeypadNavigation(message, title, titleBar, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        progressActivity.StopActivityIndicator();
                        return;
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                        string message = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Export.UsbKey.ErrMsg");
                        string title = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Export.UsbKey.ErrTitle");
                        string titleBar = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "ImportAndExport.Selection.ErrMsg.Title");

                        MessageBox.ShowWithKeypadNavigation(message, title, titleBar, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        progressActivity.StopActivityIndicator();
                        return;
                    }
                    catch (System.IO.IOException ex)
                    {
                        // Tells a removed device apart from other I/O errors by the text of the
                        // exception message.
                        if (ex.Message.Contains("device is no longer available"))
                        {
                            string message = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Export.UsbKey.ErrMsg");
                            string title = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Export.UsbKey.ErrTitle");
                            string titleBar = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "ImportAndExport.Selection.ErrMsg.Title");

                            MessageBox.ShowWithKeypadNavigation(message, title, titleBar, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            string message = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Copy.Memory.ErrMsg");
                            string title = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Copy.Memory.ErrTitle");
                            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        progressActivity.StopActivityIndicator();
                        return;
                    }
                    catch (Exception ex)
                    {
                        IsSuccess = false;
                        progressActivity.StopActivityIndicator();
                        // Other failures are rethrown as NullReferenceException carrying only the
                        // original message, so the original type and stack trace are not passed
                        // on.
                        throw new NullReferenceException(ex.Message);
                    }
                }

                // After the first Yes, dialogResult stays Yes and the question is not shown again.
                if (!singleFileWarning)
                {
                    const string CAPTION = "";
                    string message = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.ImportExport.Question.Message");
                    string title = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.ImportExport.Question.Title");
                    dialogResult = MessageBox.ShowWithKeypadNavigation(message, CAPTION, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, parent);
                }

                if (dialogResult == DialogResult.Yes)
                {
                    try
                    {
                        singleFileWarning = true;
                        IsSuccess = false;

                        bool isSourceFileReadOnly = FileUtility.IsFileReadOnly(strFileTransferedSource);
                        bool isDestinationFileReadOnly = FileUtility.IsFileReadOnly(strFileStoredDestination);

                        // The destination can vanish between the earlier existence check and this
                        // one; then both flags are cleared and the copy goes ahead.
                        if (!File.Exists(strFileStoredDestination))
                        {
                            isDestinationFileReadOnly = false;
                            isSourceFileReadOnly = false;
                        }

                        // A read-only file is skipped with an error box and the loop continues, so
                        // it does not stop IsSuccess from becoming true at the end.
                        if (isSourceFileReadOnly || isDestinationFileReadOnly)
                        {
                            string title = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Copy.Memory.ErrTitle");
                            string message = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.CopyFailed.ErrMessage");
                            MessageBox.ShowWithKeypadNavigation(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            File.Copy(strFileTransferedSource, strFileStoredDestination, true);
                            progressActivity.Value = iProgress;
                        }
                        continue;
                    }
                    catch (System.IO.DirectoryNotFoundException)
                    {
                        string message = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Export.UsbKey.ErrMsg");
                        string title = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Export.UsbKey.ErrTitle");
                        string titleBar = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "ImportAndExport.Selection.ErrMsg.Title");

                        MessageBox.ShowWithKeypadNavigation(message, title, titleBar, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        progressActivity.StopActivityIndicator();
                        return;
                    }
                    catch (Exception ex)
                    {
                        IsSuccess = false;
                        progressActivity.StopActivityIndicator();
                        throw new NullReferenceException(ex.Message);
                    }
                }

                // Reached when the answer was No or Cancel.
                progressActivity.StopActivityIndicator();
                return;
            }

            IsSuccess = true;
            progressActivity.StopActivityIndicator();
        }

        /// <summary>
        /// Maps the fileType given to ExportFiles ("Report", "Image" or "Config") to a localized
        /// caption; any other value gives an empty caption.
        /// </summary>
        private string GetFileType()
        {
            IGlobalizationServices globalizationMgr = Services.Globalization;
            string fileType = string.Empty;

            switch (m_fileTypeData)
            {
                case REPORT:
                    fileType = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.FileType.Report.ErrMessage");
                    break;

                case IMAGE:
                    fileType = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.FileType.Image.ErrMessage");
                    break;

                case CONFIGURATION:
                    fileType = globalizationMgr.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.FileType.Config.ErrMessage");
                    break;
            }
            return fileType;
        }

        private static bool IsFileReadOnly(string fileName)
        {
            FileInfo sourceFileInfo = new FileInfo(fileName);
            return sourceFileInfo.IsReadOnly;
        }

        /// <summary>
        /// Only drops the drive snapshot and marks the object disposed; no files or streams are
        /// held between calls.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~FileUtility()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// After the first call with disposing true, later calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
                if (disposing)
                {
                    if (m_driveInformation != null)
                    {
                        m_driveInformation = null;
                    }

                    m_disposed = true;
                }
            }
        }
    }
}
