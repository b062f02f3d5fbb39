using System;

using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using System.Data;
using Ralsanex.Otdr;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using Ralsanex.Olm;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    /// <summary>
    /// TestConfigManageMvpPresenter Is Presenter Class For TestConfigManage
    /// </summary>
    public class TestConfigManageMvpPresenter : IMvpPresenterTestConfigManage
    {
        #region "Data Members"

        /// <summary>
        /// TestConfigManage View Object
        /// </summary>
        private IMvpViewTestConfigManage viewTestConfigManage;

        /// <summary>
        /// TestConfigManageModel Object
        /// </summary>
        private TestConfigurationListModel testConfigurationListModel;

        /// <summary>
        /// Workcontext object for TestConfigManage
        /// </summary>
        private IWorkContext workContext;
        
        #endregion  

        #region "IMvpPresenterTestConfigManage Members"

        /// <summary>
        /// ViewLoaded method
        /// </summary>
        public void ViewLoaded()
        {
            // Fill the grid first, then restore the remembered selection and sort, so the
            // selection and sort apply to rows that already exist.
            viewTestConfigManage.SetTestConfigurationList(testConfigurationListModel.TestConfigurationTable);
            viewTestConfigManage.SetSelection(testConfigurationListModel.SelectedFile);
            viewTestConfigManage.SetSorting(testConfigurationListModel.ManageSortAscending, testConfigurationListModel.ManageSortColumn);

            // Subscribe only after the initial fill, so the handler never refreshes a grid that
            // has not been bound yet.
            registerEvents();
        }

        /// <summary>
        /// View Unloaded
        /// </summary>
        public void ViewUnloaded()
        {
            // Detach from the shared model before dropping the table subscription, so this
            // presenter stops receiving model traffic once its view is gone.
            testConfigurationListModel.UnRegisterMvpPresenter(this);

            unregisterEvents();
        }

        /// <summary>
        /// Save Test Configuration 
        /// </summary>
        /// <param name="message"></param>
        /// <param name="dialogResult"></param>
        /// <returns></returns>
        public bool  Save(out string message, out DialogResult dialogResult)
        {
            bool success = false;
            message = string.Empty;
            dialogResult = DialogResult.OK;
            try
            {   
                // Any exception from the model is reported as a save error rather than thrown, and
                // the dialog result stays OK either way.
                testConfigurationListModel.SaveManageData();
                success = true;
            }
            catch
            {
                message = Properties.Resources.MSG_ERROR_WHILE_SAVING; 
            }

            return success;
        }

        /// <summary>
        ///  Set the MVP Presnter for current selected configuration
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool SetCurrentSelectedConfig(out string message)
        {
            bool success = false;
            message = string.Empty;
            try
            {
                // The status strip is updated only after the model save succeeds, so a failed save
                // leaves the previous file name shown.
                testConfigurationListModel.SaveModel(this);

                workContext.Services.GetService<IStatusStripMessageService>().MessageText = testConfigurationListModel.SelectedFile;

                success = true;
            }
            catch
            {
                message = Properties.Resources.MSG_ERROR_WHILE_SAVING;
            }

            return success;
        }

        /// <summary>
        /// SetWorkContext
        /// </summary>
        /// <param name="workContext"></param>
        public void SetWorkContext(IWorkContext workContext)
        {     
            this.workContext = workContext;
            // The model comes from GetInstance, so this presenter and the select presenter can
            // share one list, selection and sort state.
            testConfigurationListModel = TestConfigurationListModel.GetInstance(workContext);
            testConfigurationListModel.RegisterMvpPresenter(this);
        }

        /// <summary>
        /// Get the associated mvpview
        /// </summary>
        public IMvpView MvpView
        {
            get
            {
                return viewTestConfigManage;
            }
            set
            {
                // A view that does not implement IMvpViewTestConfigManage leaves the field null,
                // and later view calls would then fail.
                viewTestConfigManage = value as IMvpViewTestConfigManage;
            }
        }

        /// <summary>
        /// Set focus
        /// </summary>
        public void SetFocus()
        {

        }


        /// <summary>
        /// dummy validate method
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {           
            return true;
        }

        /// <summary>
        /// Update Grid sorting
        /// </summary>
        /// <param name="sortAscending"></param>
        /// <param name="sortColumn"></param>
        public void UpdateSorting(bool sortAscending, string sortColumn)
        {
            // Manage keeps its own sort column and direction, separate from the select view's, so
            // the two grids sort independently.
            testConfigurationListModel.ManageSortColumn = sortColumn;
            testConfigurationListModel.ManageSortAscending = sortAscending;
        }

        /// <summary>
        /// Update selected file
        /// </summary>
        /// <param name="selectedFile"></param>
        public void UpdateSelectedFile(string selectedFile)
        {           
            testConfigurationListModel.SelectedFile = selectedFile;

            // Built-in setups can only be viewed, never modified or deleted, so the button
            // caption, delete button and model flag all follow this one check.
            if (getPredefinedStatusofFile(selectedFile) == true)
            {
                viewTestConfigManage.SetButtonCaption(Properties.Resources.TC_VIEW);
                viewTestConfigManage.EnableDisableDeleteButton(false);
                testConfigurationListModel.IsSelectedFilePredefined = true;
            }
            else
            {
                viewTestConfigManage.SetButtonCaption(Properties.Resources.TC_MODIFY);   
                viewTestConfigManage.EnableDisableDeleteButton(true);       
                testConfigurationListModel.IsSelectedFilePredefined = false;
            }
        }

        /// <summary>
        /// Delete File
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool DeleteFile(string fileName,out string message)
        {
            bool success = false;
            message = string.Empty;

            // The grid and selection are refreshed only on success, and the model's message is
            // passed back unchanged whether or not the delete worked.
            if (testConfigurationListModel.DeleteFile(fileName,out message) == true)
            {
                viewTestConfigManage.SetTestConfigurationList(testConfigurationListModel.TestConfigurationTable);
                viewTestConfigManage.SetSelection(testConfigurationListModel.SelectedFile);
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Try Loading Config
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool TryLoadingConfig(string fileName, out string message)
        {
            message = string.Empty;
            bool success = false;

            // The returned instance is discarded, so this call only ensures the shared model
            // exists for this work context.
            TestConfigurationListModel.GetInstance(workContext);

            OLMAppModel olmAppModel = new OLMAppModel(workContext);
            if (File.Exists(fileName))
            {
                try
                {
                    // Loading counts as success only if the file parses and the validations
                    // constructed on the next line also finish without throwing.
                    olmAppModel.OlmData = OlmStorage.Load(fileName);
                    success = true;
                    new TestConfigValidations(workContext, olmAppModel);    
                }
                catch (Exception)
                {
                    // A parse or validation failure is reported as an invalid file, and the
                    // exception detail is discarded.
                    message = string.Format(Properties.Resources.MSG_INVALID_FILE, fileName,"\n");
                    success = false;
                }
            }
            else
            {
                message = Properties.Resources.MSG_PATH_NOT_FOUND;
            }

            return success;
        }

        /// <summary>
        /// Import Test Configuration To DataBase
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool ImportFile(string fileName,out string message)
        {            
            return testConfigurationListModel.ImportFile(fileName,out message);
        }

        /// <summary>
        /// Gets the import path.
        /// </summary>
        /// <returns></returns>
        public string GetImportPath()
        {
            string importPath = String.Empty;
            // Order of preference: the first removable drive found, then the last import folder if
            // its drive still exists, then My Documents.
            System.IO.DriveInfo[] DriveInfo = System.IO.DriveInfo.GetDrives();

            bool IsUsbDriveDetected = false;
            bool IsSavedFilePathAvailable = false;

            // Check if any Usb drive is inserted
            foreach (DriveInfo selectedDriveInfo in DriveInfo)
            {
                // When several removable drives are present, the first one in enumeration order
                // wins.
                if (selectedDriveInfo.DriveType == DriveType.Removable)
                {
                    IsUsbDriveDetected = true;
                    importPath = selectedDriveInfo.RootDirectory.FullName;
                    break;
                }
            }

            // If usb not detected open recent files path
            if (!IsUsbDriveDetected)
            {
                // First time no recent import path available, so use the my documents path
                if (String.IsNullOrEmpty(Properties.Settings.Default.ImportPath))
                {
                    // The fallback is stored, so the GetDirectoryRoot call below always receives a
                    // non-empty path.
                    Properties.Settings.Default.ImportPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    Properties.Settings.Default.Save();
                }

                // Only the root is compared, for example "E:\\", so a saved folder that was
                // deleted on a drive that is still present is still returned.
                string CdriveName = Directory.GetDirectoryRoot(Properties.Settings.Default.ImportPath);

                // Check if Drive with last accessed dialog is still there in the system
                foreach (DriveInfo info in DriveInfo)
                {
                    if (info.Name == CdriveName)
                    {
                        IsSavedFilePathAvailable = true;
                        break;
                    }
                }

                // if Drive is available 
                if (IsSavedFilePathAvailable)
                {
                    if (!String.IsNullOrEmpty(Properties.Settings.Default.ImportPath))
                    {
                        importPath = Properties.Settings.Default.ImportPath;
                    }
                    else
                    {
                        importPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }
                }
                else // If drive is not available 
                {
                    importPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
            }
            return importPath;
        }

        /// <summary>
        /// Check if file is already present or not
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool IsFileAlreadyPresent(string filePath)
        {
            // Whatever extension the picked file has, it is replaced with .iolmcfg, so for example
            // "a.xml" checks for "a.iolmcfg" in the setup folder.
            string fileName = System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(filePath), ".iolmcfg");

            IAppModel myAppModel = workContext.Services.GetService<IAppModel>();

            string dataBasePath = myAppModel.GetSetupPath();

            if (!Directory.Exists(dataBasePath))
            {
                // The setup folder is created if missing, so this check has a side effect even
                // when it returns false.
                Directory.CreateDirectory(dataBasePath);
            }

            return System.IO.File.Exists(dataBasePath + "\\" + fileName);
        }

        /// <summary>
        /// Check if file has write Access 
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="message"></param>
        /// <param name="fileNotExists"></param>
        /// <returns></returns>
        public bool IsFileWriteAccess(string fileName, out string message, out bool fileNotExists)
        {
            bool success = false;
            message = string.Empty;
            fileNotExists = false;

            try
            {
                IAppModel myAppModel = workContext.Services.GetService<IAppModel>();
                // fileName is the setup name without an extension, and .iolmcfg is appended here.
                string filePathName = myAppModel.GetSetupPath() + "\\" + fileName + ".iolmcfg";

                //Check weather the file exists or not.
                if (!File.Exists(filePathName))
                {
                    message = string.Format(Properties.Resources.MSG_FILE_NOT_EXISTS, fileName);
                    fileNotExists = true;
                    return false;
                }

                //Checks weather the file is read only or not.     
                if ((File.GetAttributes(filePathName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    message = Properties.Resources.MSG_WRITE_ACCESS_DENIED;
                    return false;
                }

                // Both explicit and inherited rules are read, keyed by SID so they can be compared
                // with the user and group SIDs below.
                AuthorizationRuleCollection collection = File.GetAccessControl(filePathName).GetAccessRules(true, true, typeof(SecurityIdentifier));

                IdentityReferenceCollection groups;
                string CurrentUser;
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                {
                    groups = identity.Groups;
                    CurrentUser = identity.User.Value;
                }

                #region "check whether user is explicitly denied for write access"

                //1.First check whether user is explicitly denied for write access if so returns false
                for (int i = 0; i < collection.Count; ++i)
                {
                    FileSystemAccessRule rule = (FileSystemAccessRule)collection[i]; //getting the file write access rule for the file.

                    if (groups.Contains(rule.IdentityReference) || rule.IdentityReference.Value == CurrentUser)
                    {   
                        // Only rules that include WriteData count, so a deny on other rights alone
                        // does not block writing.
                        if (rule.AccessControlType == AccessControlType.Deny && (rule.FileSystemRights & FileSystemRights.WriteData) == FileSystemRights.WriteData)
                        {
                            message = Properties.Resources.MSG_WRITE_ACCESS_DENIED;
                            return false;
                        }
                    }
                }
                #endregion "check whether user is explicitly denied for write access"

                #region "check whether user is explicitly granted for write access"

                //2.check whether user is explicitly granted for write access if so returns true
                for (int i = 0; i < collection.Count; ++i)
                {
                    FileSystemAccessRule rule = (FileSystemAccessRule)collection[i]; //getting the file write access rule for the file.

                    if (groups.Contains(rule.IdentityReference) || rule.IdentityReference.Value == CurrentUser)
                    {    
                        if (rule.AccessControlType == AccessControlType.Allow && (rule.FileSystemRights & FileSystemRights.WriteData) == FileSystemRights.WriteData)
                        {
                            return true;
                        }
                    }
                }
                #endregion "check whether user is explicitly granted for write access"

                // Reached only when no rule explicitly grants write, so the default is access
                // denied.
                if (!success)
                {
                    message = Properties.Resources.MSG_WRITE_ACCESS_DENIED;
                }
            }
            catch (PlatformNotSupportedException)
            {
                // Mono reads no Windows access rules: there the read-only attribute above decides.
                success = true;
            }
            catch
            {
                // Any failure, such as missing ACL read permission or a bad path, is treated as no
                // write access.
                message = Properties.Resources.MSG_WRITE_ACCESS_DENIED;
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Export Test Configuration
        /// </summary>
        /// <param name="exportFilePath"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool ExportFile(string exportFilePath, out string message)
        {
            message = string.Empty;
            bool isSuccess = true;

            string selectedFile = testConfigurationListModel.SelectedFile;
            IAppModel myAppModel = workContext.Services.GetService<IAppModel>();
            string dataBasePath = myAppModel.GetSetupPath();
            string filePath = dataBasePath + "\\" + selectedFile + ".iolmcfg";

            try
            {
                // Predefined setup Export
                if (selectedFile == "DefaultSetup")
                {
                    File.WriteAllBytes(exportFilePath, Properties.Resources.DefaultSetup);
                }
                else //User defined Setup export
                {
                    // Overwrite is allowed, so an existing file at the target is replaced without
                    // prompting.
                    System.IO.File.Copy(filePath, exportFilePath, true);
                }

                // Remember the export location for the next export
                Properties.Settings.Default.ExportPath = exportFilePath;
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                isSuccess = false;
                message = ex.Message;
            }
            return isSuccess;
        }

        /// <summary>
        /// Check whether a test configuration file exist or not
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool IsSetupFileExistsForExport(string fileName, out string message)
        {
            bool success = true;
            message = string.Empty;

            IAppModel myAppModel = workContext.Services.GetService<IAppModel>();

            string dataBasePath = myAppModel.GetSetupPath();

            string filePathName = dataBasePath + "\\" + fileName + ".iolmcfg";

            // DefaultSetup is always reported as available, because export takes it from resources
            // and not from disk.
            if (fileName != "DefaultSetup")
            {
                if (!File.Exists(filePathName))
                {
                    success = false;
                    message = string.Format(Properties.Resources.MSG_FILE_NOT_EXISTS, System.IO.Path.GetFileName(fileName));
                }
            }

            return success;
        }

        /// <summary>
        /// Gets the export path.
        /// </summary>
        /// <returns></returns>
        public string GetExportPath()
        {
            string exportPath = string.Empty;
            // Same preference order as GetImportPath, but it uses the separately stored
            // ExportPath.
            System.IO.DriveInfo[] DriveInfo = System.IO.DriveInfo.GetDrives();

            bool IsUsbDriveDetected = false;
            bool IsSavedFilePathAvailable = false;

            // Check if any Usb drive is inserted
            foreach (System.IO.DriveInfo selectedDriveInfo in DriveInfo)
            {
                if (selectedDriveInfo.DriveType == DriveType.Removable)
                {
                    exportPath = selectedDriveInfo.RootDirectory.FullName;
                    IsUsbDriveDetected = true;
                    break;
                }
            }

            // If usb not detected open recent files path
            if (!IsUsbDriveDetected)
            {
                // First time no recent ExportPath path available, so use the my documents path to export
                if (String.IsNullOrEmpty(Properties.Settings.Default.ExportPath))
                {
                    Properties.Settings.Default.ExportPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    Properties.Settings.Default.Save();
                }

                string CdriveName = Directory.GetDirectoryRoot(Properties.Settings.Default.ExportPath);

                // Check if Drive with last accessed dialog is still there in the system
                foreach (DriveInfo info in DriveInfo)
                {
                    if (info.Name == CdriveName)
                    {
                        IsSavedFilePathAvailable = true;
                        break;
                    }
                }

                // if Drive is available 
                if (IsSavedFilePathAvailable)
                {
                    if (!String.IsNullOrEmpty(Properties.Settings.Default.ExportPath))
                    {
                        exportPath = Properties.Settings.Default.ExportPath;
                    }
                    else
                    {
                        exportPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }
                }
                else // If drive is not available 
                {
                    exportPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
            }
            return exportPath;
        }

        #endregion

        #region"Private Helper Functions"
        /// <summary>
        /// registerEvents method
        /// </summary>
        private void registerEvents()
        {
            // The same handler method is used for subscribing and unsubscribing, so the removal in
            // unregisterEvents matches by method and target.
            testConfigurationListModel.TestConfigurationTable.DataElementUpdated += new EventHandler(TestConfigurationTable_DataElementUpdated);
        }

        /// <summary>
        /// Test Configuration Table DataElement Updated event
        /// handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TestConfigurationTable_DataElementUpdated(object sender, EventArgs e)
        {
            viewTestConfigManage.SetTestConfigurationList(testConfigurationListModel.TestConfigurationTable);
        }

        /// <summary>
        /// unregisterEvents method
        /// </summary>
        private void unregisterEvents()
        {
            // This has to match the subscription in registerEvents, or the shared model would keep
            // this presenter alive and keep refreshing a closed view.
            testConfigurationListModel.TestConfigurationTable.DataElementUpdated -= new EventHandler(TestConfigurationTable_DataElementUpdated);
        }   

        /// <summary>
        /// Get if the File is predefined or not
        /// </summary>
        /// <param name="selectedFile"></param>
        /// <returns></returns>
        private bool getPredefinedStatusofFile(string selectedFile)
        {
            bool isPreDefined = false;
            DataTable bindingSource = testConfigurationListModel.TestConfigurationTable.Value;
            foreach (DataRow dr in bindingSource.Rows)
            {
                // Detached rows are skipped; only rows still attached to the table are checked for
                // the name and flag.
                if (dr.RowState != DataRowState.Detached)
                {
                    if (dr["ColName"].ToString() == selectedFile)
                    {
                        // If a name matches but is not predefined, the loop keeps going, so a
                        // later duplicate row marked predefined still returns true.
                        if (Convert.ToBoolean(dr["ColPredefined"]) == true)
                        {
                            isPreDefined = true;
                            break;
                        }
                    }
                }
            }

            return isPreDefined;
        }
        #endregion
    }
}
