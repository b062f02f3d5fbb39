/*
 * Packs the files currently listed in the files window into an .FCprj archive, and unpacks such an
 * archive into a folder and opens the project it contains. Export builds a project settings
 * document from the factory default template into tempProjectSettings. As each file is zipped, its
 * FileName, Hashkeys and MatchKey entries in that document are rewritten to the name the
 * compression reports. Import reverses this: it loads the archived .prj into the same shared
 * tempProjectSettings, replaces each bare entry name with its full extracted path, saves it and
 * opens it. Both entry points first check that the feature controller runs in Full mode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Models;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.FC_Project;
using Ralsanex.FastReporter.HostApplication.FC_Project.UI;
using Ralsanex.FastReporter.HostApplication.Helper_Classes;
using Ralsanex.FastReporter.HostApplication.Permissions;
using Ralsanex.FastReporter.HostApplication.PreferenceHelper;
using Ralsanex.FastReporter.HostApplication.Project_Control;
using Ralsanex.FastReporter.ProductManagement;
using FastReporter.BL.Repository;
using Ralsanex.FastReporter.HostApplication.Properties;
using TrialStateMessageBox = Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;

namespace Ralsanex.FastReporter.HostApplication.FC_Project
{
    /// <summary>
    /// Holds the dialog folder and the project XML that the export and import steps share, so the
    /// Update*Node helpers only work after tempProjectSettings has been filled by SaveTemplate or
    /// Load.
    /// </summary>
    class FcProjectHandler
    {
        /// <summary>
        /// Starts at the user's Personal folder and is overwritten with the folder of each chosen
        /// export file, so the next export dialog opens where the last one saved.
        /// </summary>
        private string exportProjectDialogPath =
            Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        private string importProjectPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        private readonly FastReporterHaServices fastReporterHaServices = FastReporterHaServices.CreateInstance();
        /// <summary>
        /// Shared working copy of the project settings: PerformExport fills it and hands it to
        /// ZipFiles, while PerformImport loads the archived .prj into it, edits it and saves it
        /// back.
        /// </summary>
        private XmlDocument tempProjectSettings = new XmlDocument();

        /// <summary>
        /// Validates the before export.
        /// </summary>
        /// <param name="fileNames">The file names.</param>
        /// <param name="prjFile">The PRJ file.</param>
        /// <param name="zipFileName">Name of the zip file.</param>
        /// <returns></returns>
        private bool ValidateBeforeExport(List<string> fileNames, XmlDocument prjFile, string zipFileName)
        {
            // Returns true only when all three IoHelper checks pass in order: the target does not
            // already count as existing, the directory is writable and there is enough space. A
            // missing write permission throws UnauthorizedAccessException instead of returning
            // false. The exception leaves PerformExport before its try block, and ExportFcProject
            // catches it to reopen the save dialog.
            bool res = false;
            if (!IoHelper.IsFileAlreadyExists(zipFileName, true, fastReporterHaServices.GetService<MainForm>()))
            {
                if (IoHelper.HasWritePermissionOnDir(Path.GetFullPath(zipFileName)))
                {
                    if (IoHelper.ValidateSpaceBeforeSaveAsOperation(fastReporterHaServices.GetService<MainForm>(),
                        zipFileName))
                    {
                        res = true;
                    }
                    else
                    {
                        res = false;
                    }
                }
                else
                {
                    res = false;
                    throw new UnauthorizedAccessException();
                }
            }
            return res;
        }

        /// <summary>
        /// Gets the space.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <param name="freeSpaceInKb">The free space in kb.</param>
        /// <returns></returns>
        private static double GetSpace(ref string unit, double freeSpaceInKb)
        {
            // Scales a size in kilobytes to the largest unit that keeps it at 1 or more and writes
            // that unit into the ref argument. For example, 512 returns 512 and leaves unit
            // untouched (the caller passes "KB"), 1536 returns 1.5 with "MB", and 3145728 returns
            // 3 with "GB". Values of 1024 GB or more stay in GB.
            double res = 0;
            if (freeSpaceInKb / 1024 >= 1)
            {
                double spaceinMb = freeSpaceInKb / 1024;
                if (spaceinMb / 1024 >= 1)
                {
                    res = spaceinMb / 1024;
                    unit = "GB";
                }
                else
                {
                    res = spaceinMb;
                    unit = "MB";
                }
            }
            else
            {
                res = freeSpaceInKb;
            }
            return res;
        }

        #region Export
        /// <summary>
        /// Performs the export.
        /// </summary>
        private void PerformExport(string zipFileName)
        {
            // Only files that still exist on disk are exported; if none do, nothing is zipped and
            // an error message is shown instead.
            List<string> filesList = new List<string>();

            foreach (ITestFile fileToAdd in DataPool.GetTestFilesByFilesWindowData())
            {
                if (File.Exists(fileToAdd.FileName))
                    filesList.Add(fileToAdd.FileName);
            }


            if (filesList.Count > 0)
            {
                // Rebuilds tempProjectSettings from the factory default template file and the
                // project handler's default template before every export, so edits made by an
                // earlier export or import are replaced.
                ProjectFileGeneration projectFileGeneration = new ProjectFileGeneration();
                XmlDocument projectTemplate = new XmlDocument();
                XmlDocument dictionary = new XmlDocument();
                string filePath = fastReporterHaServices.GetService<IApplicationSetting>().FactoryDefaultTemplate;
                projectTemplate.Load(filePath);
                projectFileGeneration.SaveTemplate(false, ref tempProjectSettings,
                        fastReporterHaServices.GetService<ProjectHandler>().FactoryDefaultProjectTemplate,
                        projectTemplate, dictionary);

                // Runs after the settings are built; a false result ends the export silently,
                // because any message comes from the IoHelper checks.
                if (ValidateBeforeExport(filesList, tempProjectSettings, zipFileName))
                {
                    ActivityBar activityBar = null;
                    try
                    {
                        activityBar = new ActivityBar(Resources.Message_ExportingProjet);
                        FileCompression fileCompression = new FileCompression();
                        // The handler rewrites the file references in tempProjectSettings while
                        // ZipFiles runs, so the settings document written into the archive refers
                        // to the zipped names rather than the original local paths.
                        fileCompression.FileAddedToZip += UpdatePrjFile;
                        fileCompression.ZipFiles(filesList, tempProjectSettings, zipFileName);
                        fileCompression.FileAddedToZip -= UpdatePrjFile;
                        fastReporterHaServices.GetService<ProjectHandler>()
                            .ProjectOperationsTelemetryForOpenFiles("Export Project");
                    }
                    catch (UnauthorizedAccessException)
                    {
                        throw;
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(),
                            Resources.Message_FailedToExportFCProject,
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1);
                    }
                    finally
                    {
                        if (activityBar != null)
                        {
                            activityBar.Close();
                            activityBar.Dispose();
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(),
                            Resources.Message_FilesNotPresentToExportFC,
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Updates the prj file.
        /// </summary>
        /// <param name="originalFilePath">The original file path.</param>
        /// <param name="newName">The new name.</param>
        private void UpdatePrjFile(string originalFilePath, string newName)
        {
            // The same original path is replaced in all three places that reference files, that is
            // the file list, the measurement hash keys and the file matching keys, so the project
            // stays consistent after the rename.
            UpdateFileNode(originalFilePath, newName);
            UpdateMeasurementNode(originalFilePath, newName);
            UpdateMatchingNode(originalFilePath, newName);
        }
        #endregion

        #region Import
        /// <summary>
        /// Performs the import.
        /// </summary>
        /// <param name="fcProjectFilePath">The fc project file path.</param>
        /// <param name="folderPathToExtractFiles">The folder path to extract files.</param>
        /// <param name="deleteFileAfterExtraction">The delete file after extraction.</param>
        private void PerformImport(string fcProjectFilePath, string folderPathToExtractFiles,
            bool deleteFileAfterExtraction)
        {
            // The archive is read in several steps: its entry list first, then its uncompressed
            // size during validation, and finally the extraction itself.
            FileCompression fc = new FileCompression();
            ActivityBar activityBar = null;
            try
            {
                ICollection<string> zipFileEntries = fc.GetEntriesFromZip(fcProjectFilePath);
                // An archive with no entries, or with any entry that would resolve outside the
                // chosen folder, is reported as corrupted and nothing is extracted.
                if (zipFileEntries != null && zipFileEntries.Count > 0 &&
                    zipFileEntries.All(entry => IsEntryInsideFolder(folderPathToExtractFiles, entry)))
                {
                    if (ValidateBeforeImport(fcProjectFilePath, fc, zipFileEntries, folderPathToExtractFiles))
                    {
                        activityBar = new ActivityBar(Resources.Message_ImportingProjet);

                        // The first entry with a .prj extension, compared case-insensitively, is
                        // taken as the project file, so "Project.PRJ" also matches. An archive
                        // with no such entry gets the invalid-project message.
                        string fcPrjFileName =
                            zipFileEntries.FirstOrDefault(name => Path.GetExtension(name)
                                .Equals(".prj", StringComparison.OrdinalIgnoreCase));
                        if (!string.IsNullOrEmpty(fcPrjFileName))
                        {
                            // Passing true as the third argument to UnzipFiles requests
                            // overwriting; the user has already agreed to overwrite in
                            // ValidateFilesAlreadyExists.
                            if (fc.UnzipFiles(fcProjectFilePath, folderPathToExtractFiles, true))
                            {
                                string prjFilePath = Path.Combine(folderPathToExtractFiles, fcPrjFileName);
                                // Maps each entry name to its full path in the extraction folder.
                                // For example, with folder "D:\Out", the entry "a.dat" maps to
                                // "D:\Out\a.dat", and that full path replaces every "a.dat"
                                // reference in the project file.
                                Dictionary<string, string> fileNameAndPathMapping = new Dictionary<string, string>();
                                foreach (string fileName in zipFileEntries)
                                {
                                    fileNameAndPathMapping.Add(fileName, Path.Combine(folderPathToExtractFiles,
                                        fileName));
                                }
                                // Loads prjFilePath into tempProjectSettings and rewrites it in
                                // memory; the following Save writes the result over the extracted
                                // .prj, so this order must be kept.
                                ModifyPrjFileAfterImport(fileNameAndPathMapping, prjFilePath);
                                tempProjectSettings.Save(prjFilePath);
                                if (deleteFileAfterExtraction)
                                {
                                    try
                                    {
                                        // Failing to delete the archive only produces a warning;
                                        // the import still goes on to open the project.
                                        File.Delete(fcProjectFilePath);
                                    }
                                    catch (Exception)
                                    {
                                        MessageBox.Show(
                                            FastReporterHaServices.CreateInstance().GetService<MainForm>(),
                                            string.Format(Resources.Message_FileCannotDeleted, fcProjectFilePath),
                                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                                            MessageBoxDefaultButton.Button1);
                                    }
                                }
                                activityBar.Close();
                                activityBar.Dispose();
                                // The project is opened from the rewritten .prj inside the
                                // extraction folder, not from the archive.
                                fastReporterHaServices.GetService<ProjectHandler>().OpenProject(prjFilePath);
                                fastReporterHaServices.GetService<ProjectHandler>()
                                    .ProjectOperationsTelemetryForOpenFiles("Import Project");
                            }
                        }
                        else
                        {
                            MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(),
                                Resources.Message_InvalidFCPrjFile,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(),
                        Resources.Message_FCProjectCorrupted,
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(),
                    Resources.Message_FailedToImportFCProject,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
            finally
            {
                if (activityBar != null)
                {
                    activityBar.Close();
                    activityBar.Dispose();
                }
            }
        }

        /// <summary>
        /// Determines whether a zip entry resolves to a location inside the extraction folder.
        /// </summary>
        /// <param name="folderPath">The extraction folder.</param>
        /// <param name="entryName">The zip entry name.</param>
        /// <returns></returns>
        private static bool IsEntryInsideFolder(string folderPath, string entryName)
        {
            // A trailing separator is added to the base path so that a folder named like a sibling
            // cannot pass the prefix test. For example, with base "C:\Out\", the entry
            // "..\Out2\x.dat" resolves to "C:\Out2\x.dat" and is rejected, while "sub\x.dat"
            // resolves to "C:\Out\sub\x.dat" and is accepted.
            string baseFullPath = Path.GetFullPath(folderPath);
            if (!baseFullPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFullPath += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves ".." segments and rooted entry names before the comparison, and
            // the case-insensitive match accepts paths that differ only in letter case.
            string entryFullPath = Path.GetFullPath(Path.Combine(folderPath, entryName));
            return entryFullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Validates the before import.
        /// </summary>
        /// <param name="fcProjectFilePath">Path of the fc project file.</param>
        /// <param name="fc">The fc.</param>
        /// <param name="folderPathToExtractFiles">The folder path to extract files.</param>
        /// <returns></returns>
        private bool ValidateBeforeImport(string fcProjectFilePath, FileCompression fc,
            ICollection<string> zipFileEntries, string folderPathToExtractFiles)
        {
            bool res = false;
            // The conditions short-circuit in order: write permission, then the overwrite
            // confirmation, then free space. The space check therefore runs only after the user
            // has accepted any overwrite.
            if (IoHelper.HasWritePermissionOnDir(Path.GetFullPath(folderPathToExtractFiles)) && ValidateFilesAlreadyExists(zipFileEntries, folderPathToExtractFiles) && ValidateSpaceBeforeImport(fcProjectFilePath, fc, folderPathToExtractFiles))
            {
                res = true;
            }
            return res;
        }

        /// <summary>
        /// Validates the space before import.
        /// </summary>
        /// <param name="fcProjectFilePath">The fc project file path.</param>
        /// <param name="fc">The fc.</param>
        /// <param name="folderPathToextracFiles">The folder pathto extracfiles.</param>
        /// <returns></returns>
        private bool ValidateSpaceBeforeImport(string fcProjectFilePath, FileCompression fc, string folderPathToextracFiles)
        {
            // Compares the archive's total uncompressed size with the free space on the target
            // drive, both converted to kilobytes.
            var totalSizeToBeExtracted = fc.GetUncompressedSize(fcProjectFilePath);
            bool res = false;
            double extractionSizeInKb = 0;
            extractionSizeInKb = totalSizeToBeExtracted / 1024;
            double freeSpaceinKb = 0;
            freeSpaceinKb = IoHelper.GetFreeSpaceOnDriveInBytes(folderPathToextracFiles) / 1024;
            if (freeSpaceinKb < extractionSizeInKb)
            {
                string unit = "KB";
                // Only the shortfall is reported. For example, needing 5120 KB with 3072 KB free
                // gives 2048 KB, which GetSpace turns into 2 MB, and the message shows it rounded
                // to two decimals.
                var requiredSpace = (extractionSizeInKb - freeSpaceinKb);
                requiredSpace = GetSpace(ref unit, requiredSpace);

                MessageBox.Show(
                    FastReporterHaServices.CreateInstance().GetService<MainForm>(),
                    string.Format(Resources.Message_NotEnoughSpaceAvailable,
                        Math.Round(requiredSpace, 2), unit),
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                res = false;
            }
            else
            {
                res = true;
            }
            return res;
        }

        /// <summary>
        /// Validates the zip file entries.
        /// </summary>
        /// <param name="zipFileEntries">The zip file entries.</param>
        /// <param name="folderPathToextracFiles">The folder pathto extracfiles.</param>
        /// <returns></returns>
        private bool ValidateFilesAlreadyExists(ICollection<string> zipFileEntries, string folderPathToextracFiles)
        {
            // Stays false if the directory cannot be read, so an UnauthorizedAccessException here
            // stops the import after the message.
            bool res = false;
            try
            {
                // Only files directly in the folder are listed, and only their file names are
                // compared to the entry names. An entry stored with a subfolder in its name
                // therefore never counts as a conflict.
                string[] existingFilesInDirectory = Directory.GetFiles(folderPathToextracFiles);
                List<string> existingFileNamesInDirectory = new List<string>();
                bool breakOuterLoop = false;
                if (existingFilesInDirectory.Length != 0)
                {
                    foreach (string fileInZip in zipFileEntries)
                    {
                        foreach (string fileInDirectory in existingFilesInDirectory)
                        {
                            if (Path.GetFileName(fileInDirectory).Equals(fileInZip, StringComparison.OrdinalIgnoreCase))
                            {
                                // At most ten clashing names are collected. When an eleventh clash
                                // is found, both loops stop and the message ends with a "..." line
                                // to show that more names were left out.
                                if (existingFileNamesInDirectory.Count >= 10)
                                {
                                    breakOuterLoop = true;
                                    break;
                                }
                                existingFileNamesInDirectory.Add(fileInZip);
                                break;
                            }
                        }
                        if (breakOuterLoop)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // With an empty folder there can be no clash, so the result is true without
                    // comparing anything.
                    res = true;
                }
                if (existingFileNamesInDirectory.Count > 0)
                {
                    StringBuilder sbFilsAlreadyExists = new StringBuilder();
                    foreach (string fileName in existingFileNamesInDirectory)
                    {
                        sbFilsAlreadyExists.AppendLine(fileName);
                    }
                    if (breakOuterLoop)
                    {
                        sbFilsAlreadyExists.AppendLine("...");
                    }
                    string message = string.Format(Resources.FileAlreadyExists, sbFilsAlreadyExists);
                    // The import continues only if the user answers Yes to overwriting the listed
                    // files; No leaves the result false.
                    if (MessageBox.Show(fastReporterHaServices.GetService<MainForm>(),
                            message, Application.ProductName, MessageBoxButtons.YesNo) ==
                        DialogResult.Yes)
                    {
                        res = true;
                    }
                }
                else
                {
                    res = true;
                }
            }
            catch (UnauthorizedAccessException)
            {
                string ErrorMessage = string.Format(Resources.Message_FailToAccessPath, folderPathToextracFiles);
                MessageBox.Show(fastReporterHaServices.GetService<MainForm>(),
                    Resources.Message_FailtoSaveProject + Environment.NewLine + ErrorMessage, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return res;
        }
        #endregion

        /// <summary>
        /// Inits the export dialog.
        /// </summary>
        /// <returns></returns>
        private SaveFileDialog InitExportDialog()
        {
            // The dialog neither checks the path nor asks about overwriting; ValidateBeforeExport
            // performs the existing-file, permission and space checks once a name has been chosen.
            SaveFileDialog _exportDialog = new SaveFileDialog();
            _exportDialog.InitialDirectory = exportProjectDialogPath;
            _exportDialog.Filter = Resources.FCProjectTemplateExtension;
            _exportDialog.CheckPathExists = false;
            _exportDialog.OverwritePrompt = false;
            _exportDialog.ValidateNames = false;

            // When a project is open, its file name without extension is suggested, so
            // "C:\p\Line1.prj" proposes "Line1".
            if (!string.IsNullOrEmpty(ProjectHandler.ProjectPath))
            {
                string projectFileName = Path.GetFileNameWithoutExtension(ProjectHandler.ProjectPath);
                _exportDialog.FileName = projectFileName;
            }

            return _exportDialog;
        }

        /// <summary>
        /// Modifies the prj file after import.
        /// </summary>
        /// <param name="fileNameAndPathMapping">The mapping.</param>
        /// <param name="prjFilePath">The prj file path.</param>
        private void ModifyPrjFileAfterImport(Dictionary<string, string> fileNameAndPathMapping, string prjFilePath)
        {
            // Replaces whatever tempProjectSettings held with the extracted project file before
            // any references are rewritten.
            tempProjectSettings.Load(prjFilePath);
            foreach (KeyValuePair<string, string> fileNameToPathMapping in fileNameAndPathMapping)
            {
                // Each entry name is matched exactly against the stored references, so only
                // references that equal the bare entry name receive the extracted full path.
                UpdateFileNode(fileNameToPathMapping.Key, fileNameToPathMapping.Value);
                UpdateMeasurementNode(fileNameToPathMapping.Key, fileNameToPathMapping.Value);
                UpdateMatchingNode(fileNameToPathMapping.Key, fileNameToPathMapping.Value);
            }
        }

        private void UpdateFileNode(string originalFilePath, string newName)
        {
            // Looks only for a Files element directly under the document root; a file list nested
            // anywhere else is not changed.
            var FilesNode = tempProjectSettings.DocumentElement.SelectSingleNode("Files");
            if (FilesNode != null)
            {
                Control.CheckForIllegalCrossThreadCalls = false;
                if (FilesNode.ChildNodes.Count != 0)
                {
                    // Inside each File element, every FileName child whose text equals
                    // originalFilePath exactly, case included, is replaced with newName.
                    foreach (XmlNode file in FilesNode.ChildNodes)
                    {
                        if (file.Name == "File")
                        {
                            string filePath = string.Empty;

                            foreach (XmlNode fileNode in file.ChildNodes)
                            {
                                if (fileNode.Name == "FileName")
                                {
                                    filePath = fileNode.InnerText;
                                    if (originalFilePath == filePath)
                                    {
                                        fileNode.InnerText = newName;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void UpdateMeasurementNode(string originalFilePath, string newName)
        {
            // Looks only under a Measurements element directly below the root.
            var MeasurementsNode = tempProjectSettings.DocumentElement.SelectSingleNode("Measurements");
            if (MeasurementsNode != null && MeasurementsNode.ChildNodes.Count != 0)
            {
                foreach (XmlNode Measurement in MeasurementsNode.ChildNodes)
                {
                    if (Measurement.Name == "Hashkeys" &&
                        Measurement.ChildNodes.Count != 0)
                    {
                        foreach (XmlNode Hashkey in Measurement.ChildNodes)
                        {
                            // A Hashkey element with only one child is skipped; otherwise its
                            // first child is treated as the file name and replaced on an exact
                            // match.
                            if (Hashkey.ChildNodes.Count > 1)
                            {
                                XmlNode FileNameNode = Hashkey.ChildNodes[0];
                                string fileName = FileNameNode.InnerText;
                                if (originalFilePath == fileName)
                                {
                                    FileNameNode.InnerText = newName;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void UpdateMatchingNode(string originalFilePath, string newName)
        {
            // Unlike the other two updaters, this XPath finds a FileMatching/MatchDetails pair at
            // any depth in the document, and only the first match is used.
            var MatchDetailsNode =
                tempProjectSettings.SelectSingleNode(
                    "//FileMatching/MatchDetails");
            if (MatchDetailsNode != null && MatchDetailsNode.ChildNodes.Count != 0)
            {
                foreach (XmlNode MatchingMode in MatchDetailsNode.ChildNodes)
                {
                    if (MatchingMode.ChildNodes.Count > 0)
                    {
                        foreach (XmlNode MatchingModeNode in MatchingMode.ChildNodes)
                        {
                            string MatchKey = MatchingModeNode.InnerText;
                            string FilesSeparator = "<";
                            // A match key holds two parts split at the first "<", and only the
                            // left part is compared and replaced. For example, "C:\a.dat<C:\b.dat"
                            // with original "C:\a.dat" and new name "a.dat" becomes
                            // "a.dat<C:\b.dat". The right part changes only when it appears as the
                            // left part of another key.
                            if (!string.IsNullOrEmpty(MatchKey) && MatchKey.Contains(FilesSeparator))
                            {
                                if (originalFilePath == MatchKey.Substring(0, MatchKey.IndexOf(FilesSeparator)))
                                {
                                    MatchingModeNode.InnerText = newName + MatchKey.Substring(
                                                                     MatchKey.IndexOf(FilesSeparator));
                                }
                            }
                        }
                    }
                }
            }
        }

        internal void ExportFcProject()
        {
            // Export is refused with an information message if any selected file has type "JOB",
            // in any letter case, or is a BaseLocalJobFile.
            var selectedFiles = fastReporterHaServices.GetService<FilesWindow>()
                .SelectedFiles;
            if (!selectedFiles.Any(
                    x => x.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase) ||
                         x is BaseLocalJobFile))
            {
                FeatureController featureController = fastReporterHaServices.GetService<FeatureController>();
                // Outside Full mode the save dialog is never shown; the activation dialog appears
                // instead, with the trial-expired state passed to it.
                if (featureController.Mode == FeatureController.RunningMode.Full)
                {
                    using (SaveFileDialog _exportDialog = InitExportDialog())
                    {
                        bool showDialog = false;
                        // The save dialog is shown again only after an access failure, so the user
                        // can pick another location; a successful export or Cancel ends the loop.
                        do
                        {
                            _exportDialog.Title = Resources.Export;
                            DialogResult dialogResult = _exportDialog.ShowDialog(FastReporterHaServices
                                .CreateInstance().GetService<MainForm>());
                            if (dialogResult == DialogResult.OK)
                            {
                                string fileToExport = null;

                                // The .FCprj extension is added unless it is already there in any
                                // letter case. For example, "report" becomes "report.FCprj", while
                                // "report.fcprj" is kept as typed.
                                if (!Path.GetExtension(_exportDialog.FileName)
                                        .Equals(".FCprj",
                                            StringComparison.OrdinalIgnoreCase))
                                {
                                    fileToExport = _exportDialog.FileName + ".FCprj";
                                }
                                else
                                {
                                    fileToExport = _exportDialog.FileName;
                                }

                                try
                                {
                                    // The folder is remembered before the export runs, so it is
                                    // kept even when the export then fails.
                                    exportProjectDialogPath = Path.GetDirectoryName(fileToExport);
                                    PerformExport(fileToExport);
                                    showDialog = false;
                                }
                                catch (UnauthorizedAccessException)
                                {
                                    string message = string.Format(Resources.Message_FailToAccessPath,
                                        Path.GetDirectoryName(fileToExport));

                                    MessageBox.Show(fastReporterHaServices.GetService<MainForm>(),
                                        Resources.Message_FailtoSaveFCProject + Environment.NewLine + message,
                                        Application.ProductName, MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                                    showDialog = true;
                                }
                            }
                            else if (dialogResult == DialogResult.Cancel)
                            {
                                showDialog = false;
                            }
                        } while (showDialog == true);
                    }
                }
                else
                {
                    TrialStateMessageBox.ActivateFeaturesMessageDialog activateFeaturesMessageDialog =
                        new TrialStateMessageBox.ActivateFeaturesMessageDialog(featureController.IstrialExpired);
                    activateFeaturesMessageDialog.ShowMessage();
                }
            }
            else
            {
                MessageBox.Show(fastReporterHaServices.GetService<MainForm>(),
                    Resources.Message_OperationNotAllowed, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        internal void ImportFcProject()
        {
            // Outside Full mode the import dialog is never shown; the activation dialog appears
            // instead.
            FeatureController featureController = fastReporterHaServices.GetService<FeatureController>();
            if (featureController.Mode == FeatureController.RunningMode.Full)
            {
                // The import dialog provides the archive path, the target folder and the
                // delete-after-extraction choice; PerformImport runs only when the dialog closes
                // with OK.
                using (FcProjectImport fcProjectImport = new FcProjectImport())
                {
                    if (fcProjectImport.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>()) ==
                        DialogResult.OK)
                    {
                        PerformImport(fcProjectImport.FcProjectFilePath, fcProjectImport.FolderPath,
                            fcProjectImport.DeleteFileAfterExtraction);
                    }
                }
            }
            else
            {
                TrialStateMessageBox.ActivateFeaturesMessageDialog activateFeaturesMessageDialog =
                    new TrialStateMessageBox.ActivateFeaturesMessageDialog(featureController.IstrialExpired);
                activateFeaturesMessageDialog.ShowMessage();
            }
        }

        internal void ImportFcProject(string fcProjectFilePath)
        {
            FeatureController featureController = fastReporterHaServices.GetService<FeatureController>();
            if (featureController.Mode == FeatureController.RunningMode.Full)
            {
                // Same flow as the parameterless overload, but the archive path is passed to the
                // FcProjectImport constructor so the dialog starts with that file.
                using (FcProjectImport fcProjectImport = new FcProjectImport(fcProjectFilePath))
                {
                    if (fcProjectImport.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>()) ==
                        DialogResult.OK)
                    {
                        PerformImport(fcProjectImport.FcProjectFilePath, fcProjectImport.FolderPath,
                            fcProjectImport.DeleteFileAfterExtraction);
                    }
                }
            }
            else
            {
                TrialStateMessageBox.ActivateFeaturesMessageDialog activateFeaturesMessageDialog =
                    new TrialStateMessageBox.ActivateFeaturesMessageDialog(featureController.IstrialExpired);
                activateFeaturesMessageDialog.ShowMessage();
            }
        }
    }
}
