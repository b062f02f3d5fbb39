/*
 * Loads PMD, PMDB, native and SEDA-based measurement files into test file objects, and saves PMD
 * files as PMDB. LoadFile asks CdPmdFileOperations to read the path and then picks a wrapper by
 * content. Optical data with PMD measures becomes a PmdFile or a SedaFile, depending on the file
 * type. Otherwise, SEDA data with single-ended PMD becomes a SedaXFile. A wrapper with no
 * measurements is discarded as unrecognized. SaveFile hands non-PMD files to CdPmdFileOperations
 * and otherwise rewrites the file as .pmdb after a replace check, which keeps the user's last
 * answer on a shared service.
 */
using System;
using System.IO;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.CdPmd;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Model_View_Controller;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.PMDPlug.Properties;
 using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.FileConverter;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.PMDPlug.Classes;
 using Ralsanex.Seda;
using SedaXFile = Ralsanex.FastReporter.PMDPlug.Classes.SedaXFile;


namespace Ralsanex.FastReporter.PMDPlug.BL
{
	/// <summary>
	/// This class is responsible for loading/saving in PMD plug.
	/// </summary>
	internal sealed class FileServices :IFileServices, ISaveFile
	{
	    /// <summary>
	    /// Plugin service given at construction and attached to each test file that loads
	    /// successfully; being get-only, it is never replaced afterwards.
	    /// </summary>
	    public IPlugService PlugService { get; }
        #region Constructor
        public FileServices(IPlugService plugService)
        {
            PlugService = plugService;
        }


        #endregion


        #region IFileServices Implementation
        
		/// <summary>
		/// Reads certain file at specified path and convert it
		/// to internal data-structure.
		/// </summary>
		/// <param name="filePath">Path of the file to be read.</param>
		/// <param name="fileDirection">Measurement direction-FileLevel</param>
		/// <param name="testFile">Returns converted internal data-structure of the
		/// file on successful conversion else return null.</param>
		/// <returns>LoadFileResult</returns>
	    public LoadFileResult LoadFile(string filePath, MeasurementDirection fileDirection, 
			ref ITestFile testFile)
        {
            // ReadFile catches exceptions and turns them into a result code, so the checks below
            // always run.
            LoadFileResult result = ReadFile(filePath, ref testFile);
            // An unrecognized file on a 64-bit build gets its own code, so the caller can report
            // the build rather than the file as the reason.
            if (result == LoadFileResult.UnrecognizedFile && ServiceRepository.FeatureController.IsFr64Bit)
                result = LoadFileResult.NotSupportedOn64BitBuild;
            // When load file result is succeeded attach plugin's service with test file object
            if ((result == LoadFileResult.LoadedSuccessfully || result == LoadFileResult.LoadedSuccessfully) && testFile!=null)
            {
                // The plugin's service goes into the file's service list and is also set as its
                // primary service; this happens only when a non-null test file was produced.
                testFile.Service.Add(PlugService);
                testFile.PrimaryPlugService = PlugService;
            }

            return result;
        }
        private LoadFileResult ReadFile(string filePath, ref ITestFile testFile)
        {
            try
            {
                // The reader returns optical data, SEDA data and a file type together, and
                // receives testFile as the caller passed it.
                OpticalData file;
                SedaData cdFile;
                FileType fileType;
                (file, cdFile, fileType) = CdPmdFileOperations.GetOpticalDataOrSedaData(filePath, testFile);

                // Optical data is tried first, and only when it holds at least one PMD measure; a
                // missing or empty measure list falls through to the SEDA check.
                if (file != null)
                    if (file.PmdMeasures != null)
                        if (file.PmdMeasures.Count > 0)
                            return CheckFileType(ref testFile, file, fileType, filePath);

                // SEDA data is accepted only when it has single-ended PMD data.
                if (cdFile != null)
                    if (cdFile.SingleEndedPmd != null)
                        return CheckSedaXFileType(ref testFile, cdFile, filePath);
                
                // Reached when neither source had PMD content, e.g. optical data with zero PMD
                // measures and no SEDA data.
                return LoadFileResult.UnrecognizedFile;
            }            
            catch (UnauthorizedAccessException)
            {
                // A file the process may not read gets a rights code instead of a format code.
                return LoadFileResult.InSufficientRightsToOpen;
            }
            catch (Exception)
            {
				// Any other read or conversion failure, such as a corrupt file, is reported as
				// unrecognized rather than thrown.
				return LoadFileResult.UnrecognizedFile;
            }
        }
        /// <summary>
        /// This method checks if file is SEDAX type or SEDAX(CD+PMD)
        /// </summary>
        /// <param name="testFile"></param>
        /// <param name="sedaData"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        private static LoadFileResult CheckSedaXFileType(ref ITestFile testFile, SedaData sedaData, string filename)
        {
            bool isSedax = testFile == null && sedaData.SingleEndedCD != null;
            // With no existing test file, a SedaXFile is built from the SEDA data and file name;
            // otherwise the existing test file is wrapped in a new SedaXFile, which replaces the
            // caller's reference.
            testFile = testFile == null
                                       ? new SedaXFile(sedaData, filename)
                                       : new SedaXFile(testFile);
            if (testFile.Measurements.Count > 0)
            {
                if (!isSedax)
                    return LoadFileResult.LoadedSuccessfully;
                return LoadFileResult.LoadedSuccessfully;
            }

            // A wrapper without measurements is dropped, so the caller gets null with the
            // unrecognized code and LoadFile attaches no service.
            testFile = null;
            return LoadFileResult.UnrecognizedFile;
        }

        private LoadFileResult CheckFileType(ref ITestFile testFile, OpticalData file, FileType fileType, string filename)
        {
            // The reader's file type chooses the wrapper: pmd and pmdB go to PmdFile, and native
            // goes to SedaFile.
            switch (fileType)
            {
                case FileType.pmd:
                case FileType.pmdB:
                    {
                        // This path always builds a fresh PmdFile and overwrites any test file
                        // passed in, whereas the native and SEDA paths wrap it.
                        return CheckPmdbAndPmdFileType(out testFile, file, fileType, filename);
                    }
                case FileType.native:
                    {
                        return CheckNativeFileType(ref testFile, file, filename);
                    }
            }
            // Any other file type returns the enum's default value and leaves testFile untouched.
            return default(LoadFileResult);
        }

        private static LoadFileResult CheckNativeFileType(ref ITestFile testFile, OpticalData file, string filename)
        {
            var isCDPMDFile = testFile == null && file.CDMeasures != null && file.CDMeasures.Count > 0;
            // Same pattern as the SEDA path: build from the optical data when testFile is null,
            // otherwise wrap the existing one.
            testFile = testFile == null ? new SedaFile(file, filename) : new SedaFile(testFile);
            if (testFile.Measurements.Count > 0)
            {
                if (!isCDPMDFile)
                    return LoadFileResult.LoadedSuccessfully;
                return LoadFileResult.LoadedSuccessfully;
            }

            // An empty wrapper is discarded so the caller never receives a test file without
            // measurements.
            testFile = null;
            return LoadFileResult.UnrecognizedFile;
        }

        private static LoadFileResult CheckPmdbAndPmdFileType(out ITestFile testFile, OpticalData file, 
            FileType fileType, string filename)
        {
            testFile = new PmdFile(file, fileType, filename);
            // Success needs at least one measurement; otherwise the out value is reset to null.
            if (testFile.Measurements.Count > 0)
                return LoadFileResult.LoadedSuccessfully;

            testFile = null;
            return LoadFileResult.UnrecognizedFile;
        }


        public LoadFileResult ReloadFile(string filePath, 
            MeasurementDirection fileDirection, 
            ref ITestFile testFile)
        {
            return default(LoadFileResult);
        }

        public LoadFileResult LoadFile(KeyValuePair<Guid, string> filePath, KeyValuePair<Guid, JobFileData> fileToAdd,
            MeasurementDirection fileDirection, ref ITestFile testFile)
        {
                return default(LoadFileResult);
        }

        public LoadFileResult LoadFile(string jobPath, string jobId, string jobName,TestPointInformation testPointInformation, ref ITestFile testFile)
        {
            return default(LoadFileResult);
        }

        #endregion


        #region ISaveFile Implementation

        #region Private Methods

		/// <summary>
		/// Determines whether the new files to be save should replace existing file. 
		/// </summary>
		/// <param name="newFileName"></param>
		/// <returns></returns>
		private static bool ShouldReplaceExistingFile(string newFileName)
		{
            // The last dialog answer lives on this shared service, so it carries over between
            // calls while several files are saved.
            IFileServicesExtended fileServicesExtended = ServiceRepository.GetService<IFileServicesExtended>();
			
            // Return false if user has responded with Cancel of NoToAll in previous iteration.
            if (fileServicesExtended.ReplaceOriginalFileMessage == Resource.Cancel || 
                fileServicesExtended.ReplaceOriginalFileMessage == Resource.NoToAll)
                return false;
			
            // Return true, if user has selected YesToAll in previous iteration or 
            // if the file does not exists at target folder.
            if (fileServicesExtended.ReplaceOriginalFileMessage == Resource.YesToAll || 
                !File.Exists(newFileName))
                return true;
			
            // Reached only when the target exists and no earlier answer applies. The chosen button
            // text is stored, so YesToAll, NoToAll or Cancel skip the dialog for later files,
            // while Yes or No make the next existing file ask again. Example: answering NoToAll
            // returns false now and for every later file without a dialog.
            fileServicesExtended.ReplaceOriginalFileMessage = ShowReplaceConfirmationDialog(newFileName);
			
            // Return false if user responds with NO or Cancel
            if (fileServicesExtended.ReplaceOriginalFileMessage == Resource.YesToAll || 
                fileServicesExtended.ReplaceOriginalFileMessage == Resource.Yes)
                return true;

            // No, NoToAll, Cancel or any other button text ends here.
            return false;
        }

		/// <summary>
		/// Shows the message box for Confirmation of file replacing. 
		/// </summary>
		/// <param name="newFileName"></param>
		/// <returns></returns>
		private static string ShowReplaceConfirmationDialog(string newFileName)
		{
			// Offers Yes, YesToAll, No, NoToAll and Cancel, with the target's short file name in
			// the message text.
			MessageDialog messageDialog = new MessageDialog(SystemIcons.Question, Resource.ConfirmFileReplacement,
				string.Format(Resource.Message_SaveAsFileExist, Path.GetFileName(newFileName)),
				Resource.Cancel,
				new[] {Resource.Yes, Resource.YesToAll, Resource.No, Resource.NoToAll, Resource.Cancel});
			// Shown modally over the main form, so the save waits for the answer; the selected
			// button's text is what the caller compares with the same resource strings.
			messageDialog.ShowDialog(
			ServiceRepository.HaViewControllerService.MainForm);
			return messageDialog.SelectedButtonText;
		}
        #endregion



        /// <summary>
        /// This method saveas integrated cdpmd file
        /// </summary>
        /// <param name="testFile"></param>
        /// <returns></returns>

        public bool SaveFile(ITestFile testFile)
        {
            // Only files typed exactly "PMD" are converted here; every other type, including
            // "PMDB", is saved by CdPmdFileOperations.
            if (testFile.FileType != "PMD")
                return CdPmdFileOperations.SaveFile(testFile);

            // Swaps the extension for ".pmdb", e.g. "run.pmd" becomes "run.pmdb". Only the final
            // extension changes; the rest of the path is kept as it is.
            string newFileName = Path.ChangeExtension(testFile.FileName, ".pmdb");

            // A declined or cancelled replacement returns false before anything is written or
            // renamed.
            if (!ShouldReplaceExistingFile(newFileName))
                return false;
            
            return ConvertToPmdbFile(newFileName, testFile);
        }

        private static bool ConvertToPmdbFile(string newFileName, ITestFile testFile)
        {
            // Refuses to overwrite a .pmdb that is open in the application; the user is told, and
            // false is returned.
            if (IsPmdbFileInUse(newFileName))
                return false;

            // The previous name is kept because it is the key for the refresh list below.
            string oldFileName = testFile.FileName;
            // The test file is renamed and retyped before writing, so from here on it describes
            // the .pmdb.
            testFile.FileName = newFileName;
            testFile.FileType = "PMDB";
            // DataReaderObject must hold OpticalData, since the cast throws otherwise; the data is
            // written in pmdB format to the new path.
            CdPmdFileOperations.SaveDorlerexCdPmdbFile((OpticalData)testFile.DataReaderObject, newFileName, FileType.pmdB);

            // Updating file window info file name details.
            ((DockWindowInfo)testFile.FileWindowInfo).FullFileName.Value = newFileName;
            // The window shows only the short name, e.g. "run.pmdb", while FullFileName holds the
            // whole path.
            testFile.FileWindowInfo.FileName.Value = Path.GetFileName(newFileName);
            ((DockWindowInfo)testFile.FileWindowInfo).Type.Value = "PMDB";

            // Updating each measurements markers window info file name details.
            foreach (IMeasurement measurement in testFile.Measurements)
            {
                // Each measurement's identification data carries its own file name field, so that
                // field gets the new short name and the measurement window gets the new full path.
                measurement.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].Fields["FileName"].Value = Path.GetFileName(newFileName);
                ((DockWindowInfo)measurement.MeasurementWindowInfo).FullFileName.Value = newFileName;
            }
            // Registering the file under its old name lets the host refresh whatever still refers
            // to the previous path.
            IFileServicesExtended fileServices = ServiceRepository.FastReporterHaService.GetService<IFileServicesExtended>();
            fileServices.RefreshFileList.Add(oldFileName, testFile);
            return true;
        }

        private static bool IsPmdbFileInUse(string newFileName)
        {
            // Open files are matched by lower-cased full path, so "C:\Run.PMDB" matches
            // "c:\run.pmdb"; the same file written as a differently spelled path does not match.
            ITestFile openedPmdbFile = ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>().OpenedFileList.FirstOrDefault(testFile => testFile.FileName.ToLower().Equals(newFileName.ToLower()));
            if (openedPmdbFile == null)
                return false;
            // Shows an error naming the open file, owned by the main form, and then reports the
            // file as in use.
            MessageBox.Show(ServiceRepository.GetService<IHaViewControllerServices>().MainForm,
                string.Format(Resource.Message_FailToSaveFileInUse, Path.GetFileName(openedPmdbFile.FileName)), Application.ProductName, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            return true;
        }

	    public bool SaveFileAs(List<ITestFile> testFiles)
	    {
	        return true;
	    }


	    public void PerformOnFileRemove(ITestFile testFile)
	    {
	    }


	    public bool ExportFileAs(List<ITestFile> testFiles)
	    {
	        return false;
	    }


	    public void MergeMeasurements(List<IMeasurement> measurements)
	    {
	    }


	    public void PerformOnFileRemove(List<ITestFile> testFiles)
	    {
	    }


	    public void PerformOnSave()
	    {
	    }


	    public bool SaveJobFileAs(ITestFile testFile, SaveOptions saveOptions)
	    {
	        return false;
	    }


	    public bool SaveJobFileAs(IMeasurement measurement, string targetPath, string fileName)
	    {

	        return false;
	    }
	    #endregion
	}
}
