/*
 * Decides whether a set of file paths may be opened in basic mode and trims that set in place
 * through ref parameters. LoadFileBasicMode first checks the new files among themselves: local job
 * rules, one plug service for all, and dropping unsupported files. It then compares them with the
 * files already open in DataPool, where a mismatch asks the user to close the open files. Finally
 * it caps the total at 24 open files. Every refusal shows a message box on the main form and
 * returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FastReporter.BL.Repository;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.HostApplication.FileOperations;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.PlugOperations;
using Ralsanex.FastReporter.OtdrPlug;

namespace Ralsanex.FastReporter.HostApplication
{
    internal static class FileManagerBasicMode
    {
        /// <summary>
        /// A single .localjob leaves plugServices null, so it passes the plug-service check below
        /// and still goes through the 24-file cap.
        /// </summary>
        internal static bool LoadFileBasicMode(ref String[] listOfFiles, PluginManager pluginManager)
        {
            List<IPlugService> plugServices = null;

            if (!AreAllFilesOfSameMeasurementType(ref listOfFiles, pluginManager, ref plugServices, out var isLocalJob))
                return false;

            if(!IsSameMeasurementType(plugServices,isLocalJob))
                return false;

            // When the first matched plug service is a PlugServices, the 24-file cap is not
            // applied.
            if (plugServices?.Count > 0 && (plugServices[0] is PlugServices))
                return true;

            if (CanOpenFiles(ref listOfFiles))
                return true;

            return false;
        }

        private static bool CanOpenFiles(ref string[] listOfFiles)
        {
            // Example: 20 open plus 6 requested is 26 > 24, so after the warning only the first 4
            // are kept; with 24 already open nothing is kept and false is returned.
            if (DataPool.OpenedFileList.Count + listOfFiles.Length <= 24)
                return true;

            var message = Resources.BasicModeFileOpening;
            MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().MainForm, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            listOfFiles = listOfFiles.Take(24 - DataPool.OpenedFileList.Count).ToArray();
            return listOfFiles.Length != 0;
        }

        private static bool IsSameMeasurementType(List<IPlugService> plugServices, bool isLocalJob)
        {
            if (DataPool.OpenedFileList.Count <= 0)
                return true;

            // Only the first open file's extension is checked, standing for all open files.
            var extension = Path.GetExtension(DataPool.OpenedFileList.Keys.First());

            if (isLocalJob)
            {
                // A local job cannot join an open local job; a local job next to other open files
                // falls through to the general remove-files prompt.
                if (extension.Equals(".localjob"))
                {
                    return DisplayDifferentMeasurementTypeMessage(Resources.BasicModeRemoveExistingLocalJobFiles);
                }
            }
            else
            {
                // The same plug service list, compared with Equals, lets the new files join the
                // open ones without a prompt.
                if (!extension.Equals(".localjob") && PluginManager.GetPlugBySupportedFileExtension(extension).Equals(plugServices))
                    return true;
            }

            return DisplayDifferentMeasurementTypeMessage(Resources.BasicModeRemoveExistingFiles);
        }

        /// <summary>
        /// Returns true only after the user answered Yes (No is the default button), did not cancel
        /// the edited-files prompt, and the open files were removed; that prompt's answer is passed
        /// on to RemoveAllFilesFromRepository.
        /// </summary>
        private static bool DisplayDifferentMeasurementTypeMessage(string message)
        {
            var result = MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().MainForm, message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (result.Equals(DialogResult.No))
                return false;

            var resultMsgBox = FastReporterHaServices.CreateInstance().GetService<FileManager>().IsAnyFileEdited(true);

            if (resultMsgBox == DialogResult.Cancel)
                return false;

            FastReporterHaServices.CreateInstance().GetService<FileManager>().RemoveAllFilesFromRepository(resultMsgBox, false);

            return true;
        }

        private static bool AreAllFilesOfSameMeasurementType(ref String[] listOfFiles, PluginManager pluginManager, ref List<IPlugService> plugServices, out bool isLocalJob)
        {
            isLocalJob = false;
            // Several files may not include a .localjob at all: only local jobs gives one message,
            // a mix gives another.
            if (listOfFiles.Length > 1)
            {
                // Equals here is an ordinal, case-sensitive comparison, so ".LOCALJOB" is not
                // treated as a local job.
                if(listOfFiles.All(item => Path.GetExtension(item).Equals(".localjob")))
                {
                    MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().MainForm, Resources.BasicModeMultipleLocalJobs, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                if(listOfFiles.Any(item => Path.GetExtension(item).Equals(".localjob")))
                {
                    MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().MainForm, Resources.BasicModeSameMeasurementType, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            // If only one file and its local job, set flag to true.
            else if (Path.GetExtension(listOfFiles.FirstOrDefault() ?? String.Empty).Equals(".localjob"))
            {
                isLocalJob = true;
                // Returning here leaves plugServices null and skips the support checks.
                return true;
            }

            var filesNotSupported = new List<string>();
            // The first file with a known extension sets plugServices; each later supported file
            // must map to an equal list, or the whole load is refused.
            foreach (var file in listOfFiles)
            {
                if (plugServices == null)
                {
                    plugServices = PluginManager.GetPlugBySupportedFileExtension(Path.GetExtension(file));
                    
                    if (plugServices == null)
                        filesNotSupported.Add(file);
                }
                else
                {
                    var measuremntType = PluginManager.GetPlugBySupportedFileExtension(Path.GetExtension(file));

                    if (measuremntType == null)
                        filesNotSupported.Add(file);
                    else if (!measuremntType.Equals(plugServices))
                    {
                        MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().MainForm, Resources.BasicModeSameMeasurementType, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }
            // An empty list also ends here, since 0 unsupported equals 0 files, and is refused
            // with the unrecognised-file message.
            if (AreAllFilesNotSupported(listOfFiles, filesNotSupported))
                return false;

            RemoveNotSupportedFiles(ref listOfFiles, filesNotSupported);

            return true;
        }



        private static void RemoveNotSupportedFiles(ref String[] listOfFiles, List<string> filesNotSupported)
        {
            if (filesNotSupported.Count <= 0)
                return;

            MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().MainForm, Resources.BasicModeNotSupportedFileOpening, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Except also drops duplicate paths, since it returns distinct elements.
            listOfFiles = listOfFiles.ToList().Except(filesNotSupported).ToArray();
        }
        private static bool AreAllFilesNotSupported(String[] listOfFiles, List<string> filesNotSupported)
        {
            if (!filesNotSupported.Count.Equals(listOfFiles.Length))
                return false;

            MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>().MainForm, Resources.Message_UnrecognisedFileWithoutFileName, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return true;
        }


        /// <summary>
        /// Import modified or package of file based on command line args
        /// </summary>
        internal static bool ImportFiles(ref String[] newTestFiles)
        {
            var pluginManager = FastReporterHaServices.CreateInstance().GetService<PluginManager>();

            // Open files are checked against the plug service for .cmax2, treating all imported
            // files as that type without reading their extensions.
            if (!IsSameMeasurementType(PluginManager.GetPlugBySupportedFileExtension(".cmax2"),false))
                return false;
            if (CanOpenFiles(ref newTestFiles))
                return true;
            return false;
        }



    }
}
