/*
 * Reads optical probe data from disk and writes it back, and handles the save and save-as
 * commands. For a test file, SaveProbeFile first asks CheckIfFileCanBeSaved whether the target may
 * be written. A file whose window path ends in .cmax is moved to a .cmax2 name in the same folder.
 * SaveFile then writes the data, points the file window at the new file and deletes the old one.
 * CheckIfFileCanBeSaved fills the filesToRemove list and SaveFile reads it, so the two must run in
 * that order.
 */
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.Probe.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Ralsanex.Kernos.Optical;
using Ralsanex.Fip.Serialization;

namespace Ralsanex.FastReporter.Probe
{
    public static class FileOperations
    {

        /// <summary>
        /// Returns null without touching the disk when fileName is null. Otherwise it opens the
        /// file read-only and ProbeOperations.ReadStream parses it; a missing file makes FileStream
        /// throw.
        /// </summary>
        public static OpticalData ReadFromFile(string fileName)
        {
            OpticalData ret = null;

            if (fileName != null)
            {
                ret = ProbeOperations.ReadStream(new FileStream(fileName, FileMode.Open, FileAccess.Read));
            }

            return ret;
        }

        public static bool SaveProbeFile(ITestFile testFile, IFastReporterServicesProvider fastReporterServices, out bool isCMax1File)
        {
            bool isFileSaved = false;
            List<ITestFile> filesToSelect = new List<ITestFile>();
            List<string> filesToRemove = new List<string>();
            // This name is taken before CheckIfFileCanBeSaved can rename testFile.FileName to
            // .cmax2, so SaveFile still gets the earlier name.
            string oldFileName = testFile.FileName;
            OpticalData probeData = testFile.DataReaderObject as OpticalData;

            if (CheckIfFileCanBeSaved(testFile, filesToRemove, out isCMax1File))
                isFileSaved = SaveFile(testFile, fastReporterServices, probeData, isCMax1File, oldFileName, filesToSelect, filesToRemove);

            // IsModified is cleared only after a successful write, so a refused .cmax2 overwrite
            // leaves it set.
            if (isFileSaved)
                testFile.IsModified = false;

            return isFileSaved;
        }

        /// <summary>
        /// Writes probeData to testFile.FileName, which for a .cmax source already holds the .cmax2
        /// name. Other files stop here; for .cmax the old window entry is swapped to testFile and
        /// the old file is deleted.
        /// </summary>
        private static bool SaveFile(ITestFile testFile, IFastReporterServicesProvider fastReporterServices, OpticalData probeData, bool isCMax1, string oldFileName, List<ITestFile> filesToSelect, List<string> filesToRemove)
        {
            string selectedItemFileName = testFile.FileName;

            FileFactory.CreateWriter(probeData).Save(testFile.FileName);
            if (!isCMax1)
                return true;

            ProbeOperations.fileOperationOnSaveSelectedFiles(testFile, ref selectedItemFileName, oldFileName, fastReporterServices);

            filesToSelect.Add(testFile);
            IFileWindowServices fileWindowServices = fastReporterServices.GetService<IFileWindowServices>();
            // filesToRemove[0] is the .cmax path added by CheckIfFileCanBeSaved, its only entry;
            // filesToSelect[0] is testFile.
            fileWindowServices.UpdateFileWindowData(filesToRemove[0], filesToSelect[0]);

            // The old file is deleted only after the new file has been written and the window
            // updated.
            System.IO.File.Delete(filesToRemove[0]);

            return true;
        }

        /// <summary>
        /// Returns true with isCMax1 false for any extension other than .cmax. For .cmax it queues
        /// the old path for removal and returns false only when the .cmax2 target already exists,
        /// after warning the user.
        /// </summary>
        private static bool CheckIfFileCanBeSaved(ITestFile testFile, List<string> filesToRemove, out bool isCMax1)
        {
            isCMax1 = false;
            string oldFileName = testFile.FileWindowInfo.FullFileName.Value.ToString();

            // The extension comparison ignores case, so ".CMAX" is handled like ".cmax".
            if (!Path.GetExtension(oldFileName).Equals(".cmax", StringComparison.OrdinalIgnoreCase))
                return true;

            isCMax1 = true;
            filesToRemove.Add(oldFileName);

            string directory = Path.GetDirectoryName(oldFileName);
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(oldFileName);

            // For example, C:\data\a.cmax becomes C:\data\a.cmax2.
            string newFileNameWithExtension = directory + "\\" + fileNameWithoutExtension + ".cmax2";
            if (File.Exists(newFileNameWithExtension))
            {
                MessageBox.Show(string.Format(Properties.Resources.Message_FileAlreadyExists, Environment.NewLine), Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            testFile.FileName = newFileNameWithExtension;
            return true;
        }
        /// <summary>
        /// Access-denied errors reach the caller. Any other failure is shown in a message box owned
        /// by the main form and gives false.
        /// </summary>
        public static bool SaveProbeFile(OpticalData opticalData, IFastReporterServicesProvider fastReporterServices, string filepath)
        {
            bool ret = false;

            try
            {
                FileFactory.CreateWriter(opticalData).Save(filepath);
                ret = true;
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            catch (Exception ex)
            {
                MessageBox.Show(fastReporterServices.GetService<IHaViewControllerServices>().MainForm, ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return ret;
        }

        /// <summary>
        /// A single file goes through SaveSingleFileServices, and its answer is returned. With zero
        /// or several files the multi-file dialog is shown and false is returned whatever the
        /// dialog does.
        /// </summary>
        public static bool SaveAsProbeFile(List<ITestFile> testFiles, IFastReporterServicesProvider fastReporterServices)
        {
            bool isFileSaved = false;
            if (testFiles.Count == 1)
            {
                SaveSingleFileServices saveSingleFileService = new SaveSingleFileServices(fastReporterServices);
                isFileSaved = saveSingleFileService.SingleFileSaveAsOption(testFiles);
            }
            else
            {
                var multipleFileSaveAsMapping = MultipleFilesSaveAsDialogBox.CreateInstance(testFiles, fastReporterServices);
                multipleFileSaveAsMapping.ShowDialog();
            }

            return isFileSaved;
        }
    }
}
