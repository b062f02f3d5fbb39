/*
 * Proposes a name for a duplicate of a setup configuration and writes the copy. SetWorkContext
 * fetches the model. ViewLoaded registers the presenter, fills the name with a numbered variant of
 * the selected file, and attaches the update handler and the validator. validateFileName accepts a
 * typed name only when it has no invalid characters, is not blank, is not the reserved default
 * name and matches no existing .iolmcfg file. SaveDuplicateFile then writes the new file into the
 * setup folder and makes the test configuration list reload it.
 */
#region Using Directives

using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using Ralsanex.Olm.Cuif.MvpBase;
using System;
using System.IO;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Olm.ApplicationLayer;

#endregion
namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    public class FileNameModifyMvpPresenter : IMvpPresenterFileNameModify
    {
        #region Declarations
        private IMvpViewFileNameModify viewFileNameModify;
        private IWorkContext workContext;
        private FileNameModifyModel fileNameModifyModel;
        #endregion // end Declarations

        #region IMvpPresenter methods

        #region Private methods

        /// <summary>
        /// Tries names with "(n)" before the extension until one does not exist. For example,
        /// Setups\Fiber.iolmcfg gives Setups\Fiber(2).iolmcfg, or Fiber(3).iolmcfg if that one
        /// exists too. The input path itself is not checked.
        /// </summary>
        private static string generateUniqueSuffixedFilePath(string existFilePath)
        {
            int suffix = 1;
            string uniqueFilePath = null;

            string directory = Path.GetDirectoryName(existFilePath);
            string withoutExtensionFilename = Path.GetFileNameWithoutExtension(existFilePath);
            string extension = Path.GetExtension(existFilePath);
            do
            {
                // The increment comes before the first use, which is why numbering starts at 2
                // rather than 1.
                suffix++;
                uniqueFilePath = Path.Combine(directory, string.Format("{0}({1}){2}",
                    withoutExtensionFilename, suffix, extension));
            } while (File.Exists(uniqueFilePath));

            return uniqueFilePath;
        }

        private string getDuplicateFileName()
        {
            string duplicatedFileName = string.Empty;

            string setupFilePath = workContext.Services.GetService<IAppModel>().GetSetupPath();
            string configFile = fileNameModifyModel.GetSelectedFile();
            // The path is the setup folder, a backslash, the name and the .iolmcfg extension; only
            // the generated name without folder or extension is returned.
            string selectedFile = setupFilePath + "\\" + configFile + ".iolmcfg";

            duplicatedFileName = Path.GetFileNameWithoutExtension(generateUniqueSuffixedFilePath(selectedFile));
            return duplicatedFileName;
        }

        /// <summary>
        /// Registers and unregisters with null on the shared list model before reading its
        /// SelectedFile.
        /// </summary>
        private string getSelectedConfigFile()
        {
            TestConfigurationListModel testConfigurationListModel = TestConfigurationListModel.GetInstance(workContext);
            testConfigurationListModel.RegisterMvpPresenter(null);
            testConfigurationListModel.UnRegisterMvpPresenter(null);
            return testConfigurationListModel.SelectedFile;
        }
        #endregion // end Private Methods

        #endregion // end IMvpPresenter methods

        #region IMvpPresenter Members
        public void ViewLoaded()
        {
            fileNameModifyModel.RegisterMvpPresenter(this);
            setElementData();
            registerEvents();
        }

        #region Load

        /// <summary>
        /// The proposed name is stored in the model first and then shown in the view.
        /// </summary>
        private void setElementData()
        {
            fileNameModifyModel.FileName.Value = getDuplicateFileName();
            viewFileNameModify.SetFileName(fileNameModifyModel.FileName);
        }

        #endregion

        private void registerEvents()
        {
            fileNameModifyModel.FileName.DataElementUpdated += FileName_DataElementUpdated;
            // The model calls validateFileName to check a typed name and store it.
            fileNameModifyModel.FileName.ValidateAndSaveData = new ValidateAndSaveData<string>(validateFileName);
        }

        private void FileName_DataElementUpdated(object sender, EventArgs e)
        {
            viewFileNameModify.SetFileName(fileNameModifyModel.FileName);
        }

        /// <summary>
        /// When either argument is not of the expected type, nothing is checked and true is
        /// returned. Invalid characters and blank or whitespace-only input share the invalid-name
        /// message.
        /// </summary>
        private bool validateFileName(object sender, object data, out string message)
        {
            VariableDataElement<string> fileName = sender as VariableDataElement<string>;
            string strFileName = data as string;
            bool success = true;
            message = string.Empty;

            string setupFilePath = workContext.Services.GetService<IAppModel>().GetSetupPath();

            if (strFileName != null && fileName != null)
            {

                char[] invalidChar = Path.GetInvalidFileNameChars();
                success = strFileName.IndexOfAny(invalidChar) < 0;

                if (success && !String.IsNullOrEmpty(strFileName.Trim()))
                {
                    // The candidate path is built the same way as in getDuplicateFileName and
                    // SaveDuplicateFile.
                    string selectedFile = setupFilePath + "\\" + strFileName + ".iolmcfg";

                    // The comparison ignores letter case, so "defaultsetup" is also rejected.
                    if (string.Equals("DefaultSetup", strFileName, StringComparison.OrdinalIgnoreCase))
                    {
                        success = false;
                        message = string.Format(Properties.Resources.MSG_SETUP_FILE_ALREADY_EXISTS, strFileName);
                    }
                    else if (File.Exists(selectedFile))
                    {
                        success = false;
                        message = string.Format(Properties.Resources.MSG_SETUP_FILE_ALREADY_EXISTS, strFileName);

                    }
                    else
                    {
                        success = true;
                        // Only an accepted name is written into the model.
                        fileName.Value = strFileName;
                    }
                }
                else
                {
                    success = false;
                    message = Properties.Resources.MSG_INVALID_FILE_NAME;
                }
            }

            return success;
        }
        public void ViewUnloaded()
        {
            UnregisterEvents();
            fileNameModifyModel.UnRegisterMvpPresenter(this);
        }

        private void UnregisterEvents()
        {
            fileNameModifyModel.FileName.DataElementUpdated -= FileName_DataElementUpdated;         
        }

        public bool Save(out string message, out DialogResult dialogResult)
        {
            message = string.Empty;
            dialogResult = DialogResult.OK;
            return true;
        }

        public void SetWorkContext(Ralsanex.Kernos.Framework.Core.IWorkContext workContext)
        {
            this.workContext = workContext;
            fileNameModifyModel = FileNameModifyModel.GetInstance(workContext);
        }

        #endregion // end IMvpPresenter Members

        #region IMvpPresenterFileNameModify Members

        public IMvpView MvpView
        {
            get
            {
                return viewFileNameModify;
            }
            set
            {
                viewFileNameModify = value as IMvpViewFileNameModify;
            }
        }

        public void SetFocus()
        {
        }

        public bool Validate()
        {
            return true;
        }

        /// <summary>
        /// The source name comes from TestConfigurationListModel, unlike getDuplicateFileName, and
        /// the target name comes from the model's FileName value.
        /// </summary>
        public bool SaveDuplicateFile(out string message)
        {
            bool success = false;
            message = string.Empty;
            string setupFilePath = workContext.Services.GetService<IAppModel>().GetSetupPath();
            string configFile = getSelectedConfigFile();
            string selectedFile = setupFilePath + "\\" + configFile + ".iolmcfg";        
            string saveFileName = setupFilePath + "\\" + fileNameModifyModel.FileName.Value + ".iolmcfg";

            try
            {
                // This comparison is case-sensitive, unlike the check in validateFileName. A match
                // writes the embedded DefaultSetup resource bytes instead of copying a file.
                if (configFile == "DefaultSetup")
                {
                    File.WriteAllBytes(saveFileName, Properties.Resources.DefaultSetup);
                }
                else
                {
                    // Overwrite is allowed, so an existing target file is replaced.
                    File.Copy(selectedFile, saveFileName, true);
                }
                success = true;
            }
            catch (Exception ex)
            {
                // Any exception from writing or copying is reported through message, and the
                // method then returns false without reloading.
                message = ex.Message;
                success = false;
            }

            if (success)
            {
                TestConfigurationListModel testConfigurationListModel = TestConfigurationListModel.GetInstance(workContext);
                testConfigurationListModel.RegisterMvpPresenter(null);
                testConfigurationListModel.UnRegisterMvpPresenter(null);
                // The list is reloaded with the new file's full path, and only after a successful
                // write.
                testConfigurationListModel.ReloadTestConfigDataAfterDuplicate(saveFileName);
            }
            
            return success;
        }
        #endregion // end IMvpPresenterFileNameModify Members
    }
}
