/*
 * Runs every file operation of the OLM application: open, save, save-as, power-meter quick save,
 * report saving and Bellcore SOR export. Each operation picks a target path on the UI thread, from
 * the naming preferences, the last open or save path, or a file dialog. It then starts a
 * BackgroundWorker and shows an ActivityBar. The worker's DoWork writes or reads the file and
 * turns any exception into a user message inside a ResultData. The matching completion handler
 * closes the bar, checks the outcome and updates paths, state, the status strip, the MeasureModel
 * and the FileChanged event. Shared fields (the static OperationState, the open/save/save-as
 * paths, isFileOpened and isFileSavedFirstTime) decide what the next Save writes, and settings
 * decide whether a .sor file and an .mht report are also written next to a data file.
 */
using System;
using System.Text.RegularExpressions;
using Ralsanex.Kernos.Framework.Core;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using Ralsanex.Olm.Instrument;
using Ralsanex.Olm;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Umm;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Kernos.UI.Framework;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.AccessControl;
using System.Security.Principal;
using Ralsanex.Otdr.Bellcore;
using Ralsanex.Olm.Cuif.Windows.Controls;
using Ralsanex.Olm.Instrument.Imf;
using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
using Ralsanex.Olm.Cuif.ApplicationLayer.Reports;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;
using FileFormat = Ralsanex.Otdr.FileFormat;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
	/// <summary>
	/// Holds per-instance path bookkeeping and registers itself as the FileManager service of its
	/// work context; the operation state is static and so is shared by every instance in the
	/// process.
	/// </summary>
	public class FileManager
	{
		#region Enumeration

		/// <summary>
		/// Last file operation started; getPath and getFileNameWithoutPath switch on it to choose a
		/// path, and failed saves put it back from previousOperationState.
		/// </summary>
		public enum OperationState
		{
			None = 0,
			New,
			Open,
			Save,
			SaveAs,
			Export,
			Report
		}

		#endregion

		#region Constant

		/// <summary>
		/// Values compared with COMException.ErrorCode in the worker catch blocks to pick a
		/// localized message; any other COM code falls back to the exception's own text.
		/// </summary>
		private const int ACCESS_DENIED_ERROR_CODE = -2147287035;
		private const int FILE_CORRUPT_ERROR_CODE = -2147286775;
		private const int DISK_FULL_ERROR_CODE = -2147286928;
		private const int NETWORK_PATH_ERROR_CODE = -2147023665;
		public const string SEPARATOR_UNDERSCORE = "_";


		#endregion

		#region Delegate
		/// <summary>
		/// Receives the bare file name without its folder; every RaiseFileChanged call in this
		/// class passes Path.GetFileName of the path.
		/// </summary>
		public delegate void FileChangedEventHandler(string fileName);

		public delegate void PowerMeterQuickSaveEventHandler();

		public delegate void RevertBackMeasureEventHandler();

		#endregion

		#region Events

		/// <summary>
		/// Raised through RaiseFileChanged from the completion handlers after a successful open,
		/// save, save-as or power-meter save.
		/// </summary>
		public event FileChangedEventHandler FileChanged;

		#endregion

		#region Events Used to Power meter Quick Save

		/// <summary>
		/// Raised by SaveAsOlmFileForPowerMeterQuickSave each time the user confirms its dialog,
		/// before the chosen name is validated, so a rejected name followed by another OK raises it
		/// again.
		/// </summary>
		public event PowerMeterQuickSaveEventHandler QuickSave;

		#endregion

		#region Property

		/// <summary>
		/// Full path of the last file written by a successful save, save-as or power-meter save;
		/// SaveAsOlmFile clears it to empty when a new Save As begins.
		/// </summary>
		public string SavedFileName
		{
			get { return savedFileName; }
		}

		/// <summary>
		/// True while the current save came from a power-meter quick-save entry point; SaveFile and
		/// SaveAsOlmFile reset it to false.
		/// </summary>
		public bool FileSavedForPM
		{
			get { return fileSavedForPM; }
			set { fileSavedForPM = value; }
		}

		/// <summary>
		/// True until a save or save-as succeeds; while it is true and no file is open, Save builds
		/// its target from the naming preferences instead of reusing saveFilePath.
		/// </summary>
		public bool IsFileSavedFirstTime
		{
			get { return isFileSavedFirstTime; }
			set { isFileSavedFirstTime = value; }
		}

		/// <summary>
		/// Set when a load completes and cleared by a successful save-as; while true, Save writes
		/// back to openFilePath.
		/// </summary>
		public bool IsFileOpened
		{
			get { return isFileOpened; }
			set { isFileOpened = value; }
		}

		#endregion

		#region Data Members

		private IWorkContext workContext;
		private bool isFileOpened; // To determine wheteher a file has been opened or not
		/// <summary>
		/// Starts true so the first Save of a session uses a generated name from the preferences.
		/// </summary>
		private bool isFileSavedFirstTime = true;
		private string openFilePath; // Store open file path.
		private string saveFilePath; // Store save file path
		private string saveAsFilePath; // Store saveas file path
		private bool fileSavedForPM;
		/// <summary>
		/// Owner window for the error boxes, dialogs and activity bars.
		/// </summary>
		private Form mainForm;
		/// <summary>
		/// Static, so the value is shared by all instances and survives when a new FileManager is
		/// created.
		/// </summary>
		private static OperationState state;
		/// <summary>
		/// Full path of the last report; reused as the suggested report name unless this is a first
		/// save.
		/// </summary>
		private string savedReportPath;
		private OperationState previousOperationState; // Used while canceling save/save as operations,
		// in those cases the state will be restored to its previous state
		private string savedFileName;
		/// <summary>
		/// Replaced by each operation that starts a worker; the completion handlers hide and close
		/// whichever bar this field refers to when they run.
		/// </summary>
		private ActivityBar activityBar;
		/// <summary>
		/// Set only by the data-file completion handlers; the save entry points return the value it
		/// holds right after their worker has been started.
		/// </summary>
		private bool fileSaved; // Keep track of whether file is saved correctly to disk or not
		private bool pmFileSaved; // Keep track of whether file is saved correctly to disk or not
		/// <summary>
		/// Cleared when an export starts and exposed through ExportedFileName.
		/// </summary>
		private string exportedFileName;

		#endregion

		#region Constructor

		/// <summary>
		/// Fetches the main form for dialog ownership, then registers this instance as the
		/// FileManager service unless one is already registered, in which case the existing
		/// registration stays.
		/// </summary>
		public FileManager(IWorkContext workContext)
		{
			this.workContext = workContext;
			mainForm = workContext.Services.GetService<IMainFormService>().GetMainForm();
			if (!workContext.Services.IsRegistered<FileManager>())
            {
                this.workContext.Services.RegisterService(this, typeof(FileManager), OlmApplicationServices.FileManagerService);
            }
		}

		#endregion

		# region Private Method

		/// <summary>
		/// Runs on the worker thread: loads the chosen file and maps each failure to a message; the
		/// finally block sets e.Result whether or not the load throws.
		/// </summary>
		private void openWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			bool isResultSaved = false;
			OlmData olmData = null;
			string message = String.Empty;

			ArgumentData argumentData = e.Argument as ArgumentData;

			try
			{
				// isResultSaved becomes true only when Load returns without throwing; a null
				// return still leaves OlmData null, which the completion handler treats as
				// failure.
				olmData = OlmStorage.Load(argumentData.FileName);
				isResultSaved = true;
			}
			catch (UnauthorizedAccessException)
			{
				message = Properties.Resources.MSG_FILE_NOT_OPENED_ACCESS_DENIED;
			}
			catch (COMException comException)
			{
				// Only the access-denied COM code gets the access message; any other COM failure
				// is reported as an invalid file, naming the file.
				if (comException.ErrorCode == ACCESS_DENIED_ERROR_CODE)
				{
					message = Properties.Resources.MSG_FILE_NOT_OPENED_ACCESS_DENIED;
				}
				else
				{
					message = String.Format(Properties.Resources.MSG_INVALID_FILE, Path.GetFileName(argumentData.FileName), "\n");
				}
			}
			catch (Exception)
			{
				message = String.Format(Properties.Resources.MSG_INVALID_FILE, Path.GetFileName(argumentData.FileName), "\n");
			}
			finally
			{
				// The result carries the loaded data, which is null on failure, together with the
				// message.
				e.Result = new ResultData(message, argumentData.FileName, olmData, isResultSaved);
			}
		}

		/// <summary>
		/// Success needs the MeasureModel service, a non-null OlmData and the saved flag; otherwise
		/// the message prepared in DoWork is shown and no state changes.
		/// </summary>
		private void openWorker_WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			ResultData result = e.Result as ResultData;
			MeasureModel measureModel = workContext.Services.GetService<MeasureModel>();

			activityBar.HideActivityBar();
			activityBar.Close();

			if (measureModel != null && result.OlmData != null && result.ResultSaved)
			{
				// openFilePath is set only here, after a successful load, so getPath and
				// getProposedFileName keep returning the previous open path while a load is still
				// running.
				openFilePath = result.FileName;
				// The loaded data replaces the model's measurement and is marked as acquired from
				// a file.
				measureModel.SetOlmMeasureDataObject(result.OlmData, ETraceMode.EAcquisitionModeFromFile);

				//Update UI State Upon Acquisition
				workContext.Services.GetService<IUIManager>().UpdateStatusStripUI();

				workContext.Services.GetService<IStatusStripMessageService>().FileNameText = Path.GetFileName(result.FileName);
				workContext.Services.GetService<MeasureModel>().FileName = Path.GetFileName(result.FileName);

				RaiseFileChanged(Path.GetFileName(result.FileName));

				// Remembers the folder of the opened file in the application settings and persists
				// it at once.
				Properties.Settings.Default.FileOpenAndSaveAsPath = Path.GetDirectoryName(result.FileName);
				Properties.Settings.Default.Save();

				workContext.Services.GetService<IUIManager>().FocusTabs();
				// Freshly loaded data counts as unmodified, so closing it or opening another file
				// does not prompt to save it.
				workContext.Services.GetService<MeasureModel>().ChangeModifiedFlag(false);

				isFileOpened = true;
			}
			else
			{
				MessageBox.ShowWithKeypadNavigation(result.Message, Properties.Resources.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Worker for the plain Save. It writes the OLM file, then the .sor export with overwrite
		/// allowed, then, if report saving is enabled, a report at the same path with the MHTML
		/// extension, written without the numbered rename that Save As uses. An exception anywhere
		/// skips the remaining steps and leaves isResultSaved false.
		/// </summary>
		private void saveWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			bool isResultSaved = false;
			string message = string.Empty;
			bool isOtdrDataSaved = false;
			string otdrErrorMessage = string.Empty;
			ArgumentData argumentData = e.Argument as ArgumentData;

			try
			{
				OlmStorage.Save(argumentData.OLMData, argumentData.FileName, true);
				saveOtdrBellcoreData(argumentData, out isOtdrDataSaved, out otdrErrorMessage, true);

				//Update the StatusStrip
				workContext.Services.GetService<IStatusStripMessageService>().FileNameText = Path.GetFileName(argumentData.FileName);

				if (Properties.Settings.Default.EnableReportSaving)
				{
					saveReportFile(Path.ChangeExtension(argumentData.FileName, ReportUtil.MhtmlFileExtension));
				}
				isResultSaved = true;
			}
			catch (FileNotFoundException fileNotFoundException)
			{
				// Trimming and then adding one period normalizes the ending: 'File missing..' and
				// 'File missing' both become 'File missing.'. This catch and the
				// DirectoryNotFoundException one must precede the IOException catch, since both
				// types derive from it.
				message = fileNotFoundException.Message.TrimEnd('.') + ".";
			}
			catch (COMException comException)
			{
				if (comException.ErrorCode == ACCESS_DENIED_ERROR_CODE)
				{
					message = Properties.Resources.SC_ACCESS_DENIED;
				}
				else if (comException.ErrorCode == DISK_FULL_ERROR_CODE)
				{
					message = Properties.Resources.MSG_DISK_FULL;
				}
				else if (comException.ErrorCode == NETWORK_PATH_ERROR_CODE)
				{
					message = Properties.Resources.MSG_NETWORK_PATH_NOT_FOUND;
				}
				else
				{
					// Line breaks and trailing periods are stripped first, so the text ends with
					// exactly one period.
					message = comException.Message.TrimEnd('\r', '\n', '.') + ".";
				}
			}
			catch (DirectoryNotFoundException)
			{
				message = Properties.Resources.MSG_PATH_NOT_FOUND;
			}
			catch (IOException ioException)
			{
				// Keeps only the text before the first '(' and collapses double spaces; for
				// example 'Write failed(details).' becomes 'Write failed' and then 'Write
				// failed.'.
				string tempMessage = ioException.Message.Split('(')[0].Replace("  ", " ");
				string messageToDisplay = tempMessage.TrimEnd('\r', '\n');
				message = messageToDisplay.TrimEnd('.') + ".";
			}
			catch (UnauthorizedAccessException)
			{
				// The message names the folder, not the file, and gets a blank line as its second
				// format argument.
				message = String.Format(Properties.Resources.MSG_FOLDER_ACCESS_DENIED, Path.GetDirectoryName(argumentData.FileName), "\n\n");
			}
			catch (SerializationException serializationException)
			{
				// The corrupted-file text is followed by the serializer's own message on a new
				// line.
				message = String.Format(Properties.Resources.MSG_FILE_IS_CORRUPTED, '\n') + "\n" + serializationException.Message;
			}
			catch (Exception exception)
			{
				message = exception.Message.TrimEnd('.') + ".";
			}
			finally
			{
				// Carries the OLM outcome and, separately, the SOR outcome and its error token to
				// the completion handler.
				e.Result = new ResultData(message, argumentData.FileName, isResultSaved, isOtdrDataSaved, otdrErrorMessage);
			}
		}

		/// <summary>
		/// Completes a plain save. On failure the previous state is restored and a Save As dialog
		/// is offered in the default data folder under the same file name.
		/// </summary>
		private void saveWorker_WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			ResultData result = e.Result as ResultData;
			bool isSaveAs = false;
			string filePath = result.FileName;

			activityBar.HideActivityBar();
			activityBar.Close();
			// Both checks are required: ResultSaved says DoWork finished without an exception, and
			// isFileSaved confirms a non-empty file on disk, deleting an empty one.
			if (isFileSaved(filePath) && (e.Result as ResultData).ResultSaved)
			{
				fileSaved = true;
				workContext.Services.GetService<ISoundNotification>().PlayFileSaved();
			}
			else
			{
				fileSaved = false;
				MessageBox.ShowWithKeypadNavigation(String.Format(Properties.Resources.MSG_FILE_NOT_SAVED_IO, "\n") + result.Message, Properties.Resources.APPLICATION_NAME, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error,mainForm);
			}

			// Shows the SOR-specific warning when the .sor part failed with a known error token,
			// whether or not the OLM file was saved.
			isOtdrFileSaved(result);

			if (fileSaved)
			{
				savedFileName = result.FileName;
				// State becomes Save so the next getPath call keeps returning saveFilePath for
				// this file.
				state = OperationState.Save;
				if (!isSaveAs)
				{
					isFileSavedFirstTime = false;
				}

				// All three path fields point at the saved file, so a later Save or Save As
				// proposes the same location.
				saveFilePath = saveAsFilePath = savedFileName;
				workContext.Services.GetService<IUIManager>().UpdateStatusStripUI();

				workContext.Services.GetService<IStatusStripMessageService>().FileNameText = Path.GetFileName(filePath);
				workContext.Services.GetService<MeasureModel>().FileName = Path.GetFileName(filePath);

				RaiseFileChanged(Path.GetFileName(filePath));
				workContext.Services.GetService<MeasureModel>().ChangeModifiedFlag(false);
			}
			else
			{
				state = previousOperationState;
				// Example: default data path D:\Data\ and a failed target E:\Out\a.iolm give
				// D:\Data\a.iolm as the suggestion.
				string tempFilePath = string.Format("{0}\\{1}", workContext.Services.GetService<IAppModel>().GetDefaultDataPath().TrimEnd('\\'), Path.GetFileName(filePath));
				// If this fallback Save As reports success, the folder of savedFileName becomes
				// the preferred save folder.
				if (SaveAsOlmFile(ref isSaveAs, tempFilePath))
				{
					changeFilePathInPreferences(savedFileName);
				}
			}
		}

		/// <summary>
		/// Worker for Save As: same sequence as the plain save, except that the .sor export is told
		/// not to overwrite and the report goes through checkIfFileExists, which picks a numbered
		/// name when a report of that name exists.
		/// </summary>
		private void saveAsWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			bool isResultSaved = false;
			string message = string.Empty;
			bool isOtdrDataSaved = false;
			string otdrErrorMessage = string.Empty;
			ArgumentData argumentData = e.Argument as ArgumentData;
			try
			{
				OlmStorage.Save(argumentData.OLMData, argumentData.FileName, true);
				saveOtdrBellcoreData(argumentData, out isOtdrDataSaved, out otdrErrorMessage, false);

				//Update the StatusStrip
				workContext.Services.GetService<IStatusStripMessageService>().FileNameText = Path.GetFileName(argumentData.FileName);

				if (Properties.Settings.Default.EnableReportSaving)
				{
					checkIfFileExists(Path.ChangeExtension(argumentData.FileName, ReportUtil.MhtmlFileExtension));
				}
				isResultSaved = true;
			}
			catch (FileNotFoundException fileNotFoundException)
			{
				message = fileNotFoundException.Message.TrimEnd('.') + ".";
			}
			catch (COMException comException)
			{
				if (comException.ErrorCode == ACCESS_DENIED_ERROR_CODE)
				{
					message = Properties.Resources.SC_ACCESS_DENIED;
				}
				else if (comException.ErrorCode == DISK_FULL_ERROR_CODE)
				{
					message = Properties.Resources.MSG_DISK_FULL;
				}
				else if (comException.ErrorCode == NETWORK_PATH_ERROR_CODE)
				{
					message = Properties.Resources.MSG_NETWORK_PATH_NOT_FOUND;
				}
				else
				{
					message = comException.Message.TrimEnd('.') + ".";
				}
			}
			catch (DirectoryNotFoundException)
			{
				message = Properties.Resources.MSG_PATH_NOT_FOUND;
			}
			catch (IOException ioException)
			{
				// IOException text is kept whole here apart from the trailing-period
				// normalization.
				message = ioException.Message.TrimEnd('.') + ".";
			}
			catch (UnauthorizedAccessException)
			{
				message = Properties.Resources.MSG_FILE_NOT_SAVED_ACCESS_DENIED;
			}
			catch (SerializationException serializationException)
			{
				message = serializationException.Message;
			}
			catch (Exception exception)
			{
				message = exception.Message.TrimEnd('.') + ".";
			}
			finally
			{
				e.Result = new ResultData(message, argumentData.FileName, isResultSaved, isOtdrDataSaved, otdrErrorMessage);
			}
		}

		/// <summary>
		/// Same success test as the plain save. On success the state becomes SaveAs, the folder is
		/// stored through IAppModel.SaveDataPath and every path field points at the new file; on
		/// failure only the state is restored and no fallback dialog appears.
		/// </summary>
		private void saveAsWorker_WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			ResultData result = e.Result as ResultData;
			string filePath = result.FileName;
			string message = result.Message;

			activityBar.HideActivityBar();
			activityBar.Close();
			if (isFileSaved(filePath) && result.ResultSaved)
			{
				fileSaved = true;
				workContext.Services.GetService<ISoundNotification>().PlayFileSaved();
			}
			else
			{
				fileSaved = false;
				Cursor.Current = Cursors.Default;
				MessageBox.ShowWithKeypadNavigation(String.Format(Properties.Resources.MSG_FILE_NOT_SAVED_IO, "\n") + message, Properties.Resources.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			isOtdrFileSaved(result);

			if (fileSaved)
			{
				state = OperationState.SaveAs;
				//Update UI State Upon Acquisition
				workContext.Services.GetService<IUIManager>().UpdateStatusStripUI();

				workContext.Services.GetService<IStatusStripMessageService>().FileNameText = Path.GetFileName(filePath);

				// Clearing isFileOpened makes the next Save use saveFilePath rather than the path
				// the data was loaded from, and clearing isFileSavedFirstTime stops name
				// generation.
				isFileSavedFirstTime = isFileOpened = false;
				workContext.Services.GetService<MeasureModel>().FileName = Path.GetFileName(filePath);
				RaiseFileChanged(Path.GetFileName(filePath));

				workContext.Services.GetService<MeasureModel>().ChangeModifiedFlag(false);
				workContext.Services.GetService<IAppModel>().SaveDataPath(Path.GetDirectoryName(filePath));

				saveFilePath = saveAsFilePath = savedFileName = filePath;
			}
			else
			{
				state = previousOperationState;
			}
		}

		/// <summary>
		/// Worker for the power-meter quick save: writes the OLM file and, when enabled, a report
		/// under a numbered name if needed, but no .sor file.
		/// </summary>
		private void qsavePMWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			bool isResultSaved = false;
			string message = String.Empty;
			ArgumentData argumentData = e.Argument as ArgumentData;
			// CanSave stays false from here until qsavePMWorker_WorkCompleted sets it back,
			// whatever the outcome.
			workContext.Services.GetService<IOtdrBellcoreOperation>().CanSave = false;

			try
			{
				OlmStorage.Save(argumentData.OLMData, argumentData.FileName, true);
				if (Properties.Settings.Default.EnableReportSaving)
				{
					checkIfFileExists(Path.ChangeExtension(argumentData.FileName, ReportUtil.MhtmlFileExtension));
				}
				isResultSaved = true;
			}
			catch (FileNotFoundException fileNotFoundException)
			{
				message = fileNotFoundException.Message.TrimEnd('.') + ".";
			}
			catch (COMException comException)
			{
				if (comException.ErrorCode == ACCESS_DENIED_ERROR_CODE)
				{
					message = Properties.Resources.SC_ACCESS_DENIED;
				}
				else if (comException.ErrorCode == DISK_FULL_ERROR_CODE)
				{
					message = Properties.Resources.MSG_DISK_FULL;
				}
				else
				{
					// This worker has no network-path case, so that COM code ends up here with the
					// exception's own text.
					message = comException.Message.TrimEnd('\r', '\n', '.') + ".";
				}
			}
			catch (DirectoryNotFoundException)
			{
				message = Properties.Resources.MSG_PATH_NOT_FOUND;
			}
			catch (IOException ioException)
			{
				string tempMessage = ioException.Message.Split('(')[0].Replace("  ", " ");
				string messageToDisplay = tempMessage.TrimEnd('\r', '\n');
				message = messageToDisplay.TrimEnd('.') + ".";
			}
			catch (UnauthorizedAccessException)
			{

				message = String.Format(Properties.Resources.MSG_FOLDER_ACCESS_DENIED, Path.GetDirectoryName(argumentData.FileName), "\n\n");
			}
			catch (SerializationException serializationException)
			{
				message = String.Format(Properties.Resources.MSG_FILE_IS_CORRUPTED, '\n') + "\n" + serializationException.Message;
			}
			catch (Exception exception)
			{
				message = exception.Message.TrimEnd('.') + ".";
			}
			finally
			{
				// This ResultData carries no OTDR fields, matching the absence of a .sor step.
				e.Result = new ResultData(message, argumentData.FileName, isResultSaved);
			}
		}

		/// <summary>
		/// Power-meter counterpart of saveWorker_WorkCompleted that tracks success in pmFileSaved;
		/// savedFileName is updated as soon as the file checks out, before the shared bookkeeping
		/// below.
		/// </summary>
		private void qsavePMWorker_WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			ResultData result = e.Result as ResultData;
			bool isSaveAs = false;
			string filePath = result.FileName;

			activityBar.HideActivityBar();
			activityBar.Close();
			if (isFileSaved(filePath) && (e.Result as ResultData).ResultSaved)
			{
				pmFileSaved = true;
				workContext.Services.GetService<ISoundNotification>().PlayFileSaved();
				savedFileName = filePath;
			}
			else
			{
				pmFileSaved = false;
				MessageBox.ShowWithKeypadNavigation(String.Format(Properties.Resources.MSG_FILE_NOT_SAVED_IO, "\n") + result.Message, Properties.Resources.APPLICATION_NAME, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error, mainForm);
			}
			if (pmFileSaved)
			{
				state = OperationState.Save; // setting the state to OperationState.Save to mark this file as modified to avoid 
				// re - acquiring file with the same name when Save operation is followed by Power meter Quick save operation
				//followed by Acquisition.

				if (!isSaveAs)
				{
					isFileSavedFirstTime = false;
				}

				saveFilePath = saveAsFilePath = savedFileName;
				workContext.Services.GetService<IUIManager>().UpdateStatusStripUI();

				workContext.Services.GetService<IStatusStripMessageService>().FileNameText = Path.GetFileName(filePath);
				workContext.Services.GetService<MeasureModel>().FileName = Path.GetFileName(filePath);
				RaiseFileChanged(Path.GetFileName(filePath));

				workContext.Services.GetService<MeasureModel>().ChangeModifiedFlag(false);
			}
			else
			{
				// Failure offers the power-meter Save As in the default data folder; the
				// savedFileName field is passed as the out argument, so that call writes the field
				// directly.
				string tempFilePath = string.Format("{0}\\{1}", workContext.Services.GetService<IAppModel>().GetDefaultDataPath().TrimEnd('\\'), Path.GetFileName(filePath));
				if (SaveAsOlmFileForPowerMeterQuickSave(ref isSaveAs, tempFilePath, out savedFileName))
				{
					changeFilePathInPreferences(savedFileName);
				}
			}
			// Runs on both branches and ends the CanSave block begun in qsavePMWorker_DoWork.
			workContext.Services.GetService<IOtdrBellcoreOperation>().CanSave = true;
		}

		/// <summary>
		/// Worker for the power-meter Save As. Like qsavePMWorker_DoWork, it blocks CanSave and
		/// writes only the OLM file and a numbered report, but it passes IOException text
		/// unchanged.
		/// </summary>
		private void qsaveAsPMBackGroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			bool isResultSaved = false;
			string message = string.Empty;
			ArgumentData argumentData = e.Argument as ArgumentData;
			workContext.Services.GetService<IOtdrBellcoreOperation>().CanSave = false;
			try
			{
				OlmStorage.Save(argumentData.OLMData, argumentData.FileName, true);
				if (Properties.Settings.Default.EnableReportSaving)
				{
					checkIfFileExists(Path.ChangeExtension(argumentData.FileName, ReportUtil.MhtmlFileExtension));
				}

				isResultSaved = true;
			}
			catch (FileNotFoundException fileNotFoundException)
			{
				message = fileNotFoundException.Message.TrimEnd('.') + ".";
			}
			catch (COMException comException)
			{
				if (comException.ErrorCode == ACCESS_DENIED_ERROR_CODE)
				{
					message = Properties.Resources.SC_ACCESS_DENIED;
				}
				else if (comException.ErrorCode == DISK_FULL_ERROR_CODE)
				{
					message = Properties.Resources.MSG_DISK_FULL;
				}
				else if (comException.ErrorCode == NETWORK_PATH_ERROR_CODE)
				{
					message = Properties.Resources.MSG_NETWORK_PATH_NOT_FOUND;
				}
				else
				{
					message = comException.Message.TrimEnd('.') + ".";
				}
			}
			catch (DirectoryNotFoundException)
			{
				message = Properties.Resources.MSG_PATH_NOT_FOUND;
			}
			catch (IOException ioException)
			{
				message = ioException.Message;
			}

			catch (UnauthorizedAccessException)
			{
				message = Properties.Resources.MSG_FILE_NOT_SAVED_ACCESS_DENIED;
			}
			catch (SerializationException serializationException)
			{
				message = serializationException.Message;
			}
			catch (Exception exception)
			{
				message = exception.Message.TrimEnd('.') + ".";
			}
			finally
			{
				e.Result = new ResultData(message, argumentData.FileName, isResultSaved);
			}
		}

		/// <summary>
		/// On success it performs the same bookkeeping as saveAsWorker_WorkCompleted and sets
		/// fileSaved rather than pmFileSaved; on failure it shows the error and restores
		/// previousOperationState. CanSave is turned back on in both cases.
		/// </summary>
		private void qsaveAsPMBackGroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			ResultData result = e.Result as ResultData;

			activityBar.HideActivityBar();
			activityBar.Close();
			if (isFileSaved(result.FileName) && (e.Result as ResultData).ResultSaved)
			{
				fileSaved = true;
				workContext.Services.GetService<ISoundNotification>().PlayFileSaved();
				state = OperationState.SaveAs;
				workContext.Services.GetService<IUIManager>().UpdateStatusStripUI();

				workContext.Services.GetService<IStatusStripMessageService>().FileNameText = Path.GetFileName(result.FileName);

				isFileSavedFirstTime = isFileOpened = false;
				workContext.Services.GetService<MeasureModel>().FileName = Path.GetFileName(result.FileName);
				RaiseFileChanged(Path.GetFileName(result.FileName));

				workContext.Services.GetService<MeasureModel>().ChangeModifiedFlag(false);
				workContext.Services.GetService<IAppModel>().SaveDataPath(Path.GetDirectoryName(result.FileName));

				saveFilePath = saveAsFilePath = savedFileName = result.FileName;
			}
			else
			{
				fileSaved = false;
				MessageBox.ShowWithKeypadNavigation(String.Format(Properties.Resources.MSG_FILE_NOT_SAVED_IO, "\n") + result.Message, Properties.Resources.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);

				state = previousOperationState;
			}
			workContext.Services.GetService<IOtdrBellcoreOperation>().CanSave = true;
		}

		/// <summary>
		/// Worker for SaveReport; isResultSaved is whatever saveReportFile returns, so a path whose
		/// extension is not the MHTML one gives false with an empty message.
		/// </summary>
		private void reportWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			bool isResultSaved = false;
			string message = String.Empty;
			ArgumentData argumentData = e.Argument as ArgumentData;

			try
			{
				isResultSaved = saveReportFile(argumentData.FileName);
			}
			catch (FileNotFoundException fileNotFoundException)
			{
				message = fileNotFoundException.Message.TrimEnd('.') + ".";
			}
			catch (DirectoryNotFoundException)
			{
				message = Properties.Resources.MSG_PATH_NOT_FOUND;
			}
			catch (IOException ioException)
			{
				message = ioException.Message.TrimEnd('\r', '\n', '.') + ".";
			}
			catch (UnauthorizedAccessException)
			{
				message = Properties.Resources.MSG_REPORT_NOT_SAVED_ACCESS_DENIED;
			}
			catch (COMException comException)
			{
				if (comException.ErrorCode == ACCESS_DENIED_ERROR_CODE)
				{
					message = Properties.Resources.SC_ACCESS_DENIED;
				}
				else if (comException.ErrorCode == DISK_FULL_ERROR_CODE)
				{
					message = Properties.Resources.MSG_DISK_FULL;
				}
				else if (comException.ErrorCode == NETWORK_PATH_ERROR_CODE)
				{
					message = Properties.Resources.MSG_NETWORK_PATH_NOT_FOUND;
				}
				else
				{
					message = comException.Message.TrimEnd('.') + ".";
				}
			}
			catch (Exception exception)
			{
				message = exception.Message.TrimEnd('.') + ".";
			}
			finally
			{
				e.Result = new ResultData(message, argumentData.FileName, isResultSaved);
			}
		}

		/// <summary>
		/// On success it stores the report folder through SaveReportDataPath and the full path in
		/// savedReportPath for the next suggestion; on failure the report error box shows the
		/// message from DoWork.
		/// </summary>
		private void reportWorker_WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			ResultData result = e.Result as ResultData;

			activityBar.HideActivityBar();
			activityBar.Close();

			// A report needs only ResultSaved; no on-disk size check is made as for data files.
			if (result.ResultSaved)
			{
				workContext.Services.GetService<IAppModel>().SaveReportDataPath(Path.GetDirectoryName(result.FileName));
				savedReportPath = result.FileName;
				workContext.Services.GetService<ISoundNotification>().PlayFileSaved();
			}
			else
			{
				MessageBox.ShowWithKeypadNavigation(string.Format(Properties.Resources.MSG_REPORT_NOT_SAVED_IO, "\n") + result.Message, Properties.Resources.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Starts an asynchronous load of fileName and shows the opening activity bar; it returns
		/// at once, and the outcome is applied in openWorker_WorkCompleted.
		/// </summary>
		private void checkAndOpenFile(string fileName)
		{
			using (BackgroundWorker bgWorker = new BackgroundWorker())
			{
				bgWorker.DoWork -= openWorker_DoWork;
				bgWorker.RunWorkerCompleted -= openWorker_WorkCompleted;
				bgWorker.DoWork += openWorker_DoWork;
				bgWorker.RunWorkerCompleted += openWorker_WorkCompleted;
				// RunWorkerCompleted is posted back to this thread, so it can only run after
				// activityBar below has been assigned.
				bgWorker.RunWorkerAsync(new ArgumentData(fileName));
				activityBar = new ActivityBar(Properties.Resources.MSG_OPENING_FILE_PLEASE_WAIT,
											  Properties.Resources.APPLICATION_NAME, mainForm);
				activityBar.ShowActivityBar();
			}
		}

		/// <summary>
		/// Chooses the target for the current state. Save uses a fresh path from FileSavePath plus
		/// the generated .iolm name when no file is open and nothing is saved yet, openFilePath
		/// when a file is open, and the previous saveFilePath otherwise. SaveAs uses
		/// saveAsFilePath, Export only the folder, Open openFilePath and None a generated path; any
		/// other state leaves it empty. A trailing backslash is removed from the result.
		/// </summary>
		private string getPath()
		{
			string path = String.Empty;
			string tempPath = workContext.Services.GetService<IAppPreferenceModel>().FileSavePath;
			tempPath = tempPath.TrimEnd('\\');
			switch (state)
			{
				case OperationState.Save:
					if (!isFileOpened)
					{
						if (isFileSavedFirstTime)
						{
							// Example: FileSavePath D:\Data\ and a generated name trace.iolm give
							// D:\Data\trace.iolm; with an empty generated name the result is
							// D:\Data\, which the final TrimEnd reduces to the folder.
							saveFilePath = String.Format("{0}\\{1}", tempPath.TrimEnd('\\'), getFileName());
						}
					}
					else
					{
						saveFilePath = openFilePath;
					}
					path = saveFilePath;
					break;
				case OperationState.SaveAs:
					path = saveAsFilePath;
					break;
				case OperationState.Export:
					path = tempPath;
					break;
				case OperationState.Open:
					path = openFilePath;
					break;
				case OperationState.None:
					path = String.Format("{0}\\{1}", tempPath.TrimEnd('\\'), getFileName());
					break;
			}

			return path.TrimEnd('\\');
		}

		/// <summary>
		/// Advances the naming counters starting at the last identifier, then refreshes the
		/// plug-notification identifier text joined with '-', bracketing PreferenceModel with
		/// register and unregister calls as getFileName does.
		/// </summary>
		private void autoIncrementFileName()
		{
			IAppPreferenceModel preferenceModel = workContext.Services.GetService<IAppPreferenceModel>();
			autoIncrementFileName(preferenceModel.PreferenceIdentifiers.Count - 1);

			PreferenceModel prefModel = PreferenceModel.GetInstance(workContext);
			prefModel.RegisterMvpPresenter(null);
			PlugNotificationManager.CreateInstance(workContext).Identifier = prefModel.GetIdentifierNames("-");
			prefModel.UnRegisterMvpPresenter(null);
		}

		/// <summary>
		/// Steps the identifiers like an odometer from firstIndex down to 0. The first
		/// auto-increment identifier found is stepped; if the step would pass Stop it wraps to
		/// Start and the carry moves by recursion to the next earlier auto-increment identifier.
		/// The break after it means only one identifier per call is handled. Preferences are saved
		/// at the end of every call, nested ones included, and a negative firstIndex only saves.
		/// </summary>
		private void autoIncrementFileName(int firstIndex)
		{
			PreferenceIdentifiers prefIdentifiers;
			IAppPreferenceModel preferenceModel = workContext.Services.GetService<IAppPreferenceModel>();

			for (int index = firstIndex; index >= 0; index--)
			{
				prefIdentifiers = preferenceModel.PreferenceIdentifiers[index];
				if (prefIdentifiers.AutoIncrement)
				{
					if (prefIdentifiers.Stop > prefIdentifiers.Start)
					{
						// Ascending range (Stop greater than Start). Example: Start 1, Stop 3,
						// Step 1: 2 becomes 3; at 3, 3+1 exceeds 3, so it resets to 1 and carries.
						if (prefIdentifiers.RangeValue + prefIdentifiers.Step > prefIdentifiers.Stop)
						{
							prefIdentifiers.RangeValue = prefIdentifiers.Start;
							autoIncrementFileName(index - 1);
						}
						else
						{
							prefIdentifiers.RangeValue = prefIdentifiers.RangeValue + prefIdentifiers.Step;
							break;
						}
					}
					else
					{
						// Descending or equal range. Example: Start 10, Stop 1, Step 3: 7 becomes
						// 4 and 4 becomes 1; at 1, 1-3 is below 1, so it resets to 10 and carries.
						// With Start equal to Stop and a positive Step every call wraps and
						// carries.
						if ((prefIdentifiers.RangeValue - prefIdentifiers.Step) < prefIdentifiers.Stop)
						{
							prefIdentifiers.RangeValue = prefIdentifiers.Start;
							autoIncrementFileName(index - 1);
						}
						else
						{
							prefIdentifiers.RangeValue = prefIdentifiers.RangeValue - prefIdentifiers.Step;
							break;
						}
					}
					break;
				}
			}
			preferenceModel.SavePreferenceSetup();
		}

		/// <summary>
		/// Plain-save entry point: makes sure the name has an extension, packs the model's OLM
		/// measurement and any power-meter measures into a new OlmData and starts saveWorker. It
		/// returns fileSaved as it stands right after the worker has been started;
		/// saveWorker_WorkCompleted sets it later.
		/// </summary>
		private bool saveFile(string fileName)
		{
			using (BackgroundWorker bgWorker = new BackgroundWorker())
			{
				bgWorker.DoWork -= saveWorker_DoWork;
				bgWorker.RunWorkerCompleted -= saveWorker_WorkCompleted;
				bgWorker.DoWork += saveWorker_DoWork;
				bgWorker.RunWorkerCompleted += saveWorker_WorkCompleted;

				string saveFileName = string.Empty;

				// Example: D:\Data\trace becomes D:\Data\trace.iolm; a name with any extension,
				// even a different one, is kept as is.
				if (!(Path.HasExtension(fileName)))
				{
					saveFileName = fileName + "." + "iolm";
				}
				else
				{
					saveFileName = fileName;
				}

				// Only the OLM measurement is added to OlmMeasures; power-meter measures are added
				// one by one through the OpticalData view of the same object.
				OlmData olmData = new OlmData();
				olmData.OlmMeasures.Add(workContext.Services.GetService<MeasureModel>().OLMMeasurement);
				if (workContext.Services.GetService<MeasureModel>().PMMeasurement != null &&
					workContext.Services.GetService<MeasureModel>().PMMeasurement.Count > 0)
				{
					foreach (IMeasure iMeasure in workContext.Services.GetService<MeasureModel>().PMMeasurement)
					{
						(olmData as OpticalData).PMMeasures.Add(iMeasure as PMMeasure);
					}
				}

				bgWorker.RunWorkerAsync(new ArgumentData(olmData, saveFileName));
				activityBar = new ActivityBar(Properties.Resources.MSG_SAVING_FILE_PLEASE_WAIT, Properties.Resources.APPLICATION_NAME, mainForm);
				activityBar.ShowActivityBar();

				return fileSaved;
			}
		}

		/// <summary>
		/// Power-meter twin of saveFile; it starts qsavePMWorker and returns pmFileSaved as it
		/// stands at that moment.
		/// </summary>
		private bool saveFileForPowerMeterQuickSave(string fileName)
		{
			using (BackgroundWorker bgWorker = new BackgroundWorker())
			{
				bgWorker.DoWork -= qsavePMWorker_DoWork;
				bgWorker.DoWork += qsavePMWorker_DoWork;
				bgWorker.RunWorkerCompleted -= qsavePMWorker_WorkCompleted;
				bgWorker.RunWorkerCompleted += qsavePMWorker_WorkCompleted;

				string saveFileName = string.Empty;

				if (!(Path.HasExtension(fileName)))
				{
					saveFileName = fileName + "." + "iolm";
				}
				else
				{
					saveFileName = fileName;
				}

				OlmData olmData = new OlmData();
				olmData.OlmMeasures.Add(workContext.Services.GetService<MeasureModel>().OLMMeasurement);
				if (workContext.Services.GetService<MeasureModel>().PMMeasurement != null &&
					workContext.Services.GetService<MeasureModel>().PMMeasurement.Count > 0)
				{
					foreach (IMeasure iMeasure in workContext.Services.GetService<MeasureModel>().PMMeasurement)
					{
						(olmData as OpticalData).PMMeasures.Add(iMeasure as PMMeasure);
					}
				}

				bgWorker.RunWorkerAsync(new ArgumentData(olmData, saveFileName));
				activityBar = new ActivityBar(Properties.Resources.MSG_SAVING_FILE_PLEASE_WAIT, Properties.Resources.APPLICATION_NAME, mainForm);
				activityBar.ShowActivityBar();

				return pmFileSaved;
			}
		}

		/// <summary>
		/// Stores the folder of savedFileName both in the preference model and in the persisted
		/// application settings, so later generated save paths use it.
		/// </summary>
		private void changeFilePathInPreferences(string savedFileName)
		{
			string path = Path.GetDirectoryName(savedFileName);

			//Update the latest folder path in application preference
			workContext.Services.GetService<IAppPreferenceModel>().FileSavePath = path;
			Properties.Settings.Default.FileSavePath = path;
			Properties.Settings.Default.Save();
		}

		/// <summary>
		/// Suggested report file name without a folder. Outside the Report state it follows the
		/// current state's path, or the generated .mht name on a first save or in None. In the
		/// Report state a first save or a missing savedReportPath rebuilds savedReportPath in the
		/// report data folder with the generated name, as a side effect; otherwise
		/// savedReportPath's name is reused. Any empty result falls back to the generated name.
		/// </summary>
		private string getFileNameWithoutPath()
		{
			string filePath = string.Empty;

			if (IsFileSavedFirstTime)
			{
				filePath = getReportFileName();
			}
			else if (state == OperationState.None)
			{
				filePath = getReportFileName();
			}
			else if (state == OperationState.Open)
			{
				filePath = Path.GetFileName(openFilePath);
			}
			else if (state == OperationState.Save)
			{
				filePath = Path.GetFileName(saveFilePath);
			}
			else if (state == OperationState.SaveAs)
			{
				filePath = Path.GetFileName(saveAsFilePath);
			}
			if (state == OperationState.Report)
			{
				if (String.IsNullOrEmpty(savedReportPath) || isFileSavedFirstTime)
				{
					if (isFileSavedFirstTime)
					{
						savedReportPath = string.Format("{0}\\{1}", workContext.Services.GetService<IAppModel>().GetReportDataPath(), getReportFileName());
						filePath = getReportFileName();
					}
					else if (string.IsNullOrEmpty(savedReportPath))
					{
						savedReportPath = string.Format("{0}\\{1}", workContext.Services.GetService<IAppModel>().GetReportDataPath(), getReportFileName());
						filePath = getReportFileName();
					}
					else
					{
						filePath = Path.GetFileName(savedReportPath);
					}
				}
				else
				{
					filePath = Path.GetFileName(savedReportPath);

				}
			}
			if (string.IsNullOrEmpty(filePath))
			{
				filePath = getReportFileName();
			}
			return filePath;
		}

		/// <summary>
		/// Deletes the file if it exists and ignores every failure, including a malformed path.
		/// </summary>
		private static void deleteFile(string fileName)
		{
			try
			{
				FileInfo fileToDelete = new FileInfo(fileName);
				if (fileToDelete.Exists)
				{
					fileToDelete.Delete();
				}
			}
			catch
			{ }
		}

		/// <summary>
		/// Post-save check used by the completion handlers: true only for an existing file with
		/// non-zero length. An empty file is deleted on the way, and any exception, such as from an
		/// invalid path, gives false.
		/// </summary>
		private static bool isFileSaved(string fileName)
		{
			bool isResultSaved = false;
			try
			{
				FileInfo fileInfo = new FileInfo(fileName);

				if (fileInfo.Exists)
				{
					if (fileInfo.Length != 0)
					{
						isResultSaved = true;
					}
					else
					{
						fileInfo.Delete();
					}
				}
			}
			catch
			{
				isResultSaved = false;
			}
			return isResultSaved;
		}

		/// <summary>
		/// Rejects names containing any of | * ? : / " &lt; &gt;, while a backslash is not in the
		/// set. Example: 'a:b.iolm' is rejected and 'a_b.iolm' passes. Callers pass just the
		/// file-name part, so drive colons and folder separators never reach it.
		/// </summary>
		private static bool isFilenameValid(string fileName)
		{
			Match match = Regex.Match(fileName, @"[|*?:/\""<>]");
			return !match.Success;
		}

		/// <summary>
		/// Generated data-file name from the naming preferences with .iolm appended; it stays empty
		/// when the preferences yield no name, which SaveFile and IsFileExists take as a reason to
		/// use the dialog instead.
		/// </summary>
		private string getFileName()
		{
			string filename = string.Empty;
			PreferenceModel prefModel = PreferenceModel.GetInstance(workContext);
			prefModel.RegisterMvpPresenter(null);
			filename = prefModel.GetFileName(false);
			if (!string.IsNullOrEmpty(filename))
			{
				filename = string.Format("{0}.{1}", filename, "iolm");
			}
			prefModel.UnRegisterMvpPresenter(null);
			return filename;
		}

		private string getTraceFilePath()
		{
			return workContext.Services.GetService<IAppModel>().GetDataPath();
		}

		/// <summary>
		/// Returns true only when listing the folder's subdirectories throws
		/// UnauthorizedAccessException; a null path gives false without touching the disk, and
		/// other exceptions are not caught here. OpenFile uses true to switch to the Desktop.
		/// </summary>
		private static bool checkDirectoryReadOnly(string path)
		{
			bool isValidPath = false; // Conjecture to have not enough permission
			try
			{
				if (path != null)
				{
					DirectoryInfo dirInfo = new DirectoryInfo(path);
					//
					// DirectoryInfo.GetDirectories() will check the directory if
					// it has read permission and if it is found to be non existant
					// then the .NET BCL will throw a DirectoryNotFoundException.
					//
					// If the directory information cannot be read due to insufficient
					// permissions then an UnauthorizedAccessException will be thrown!
					//
					// Because we are only interested in the read permissions we
					// can just ignore the DirectoryNotFoundException.
					//
					dirInfo.GetDirectories();
				}
			}
			catch (UnauthorizedAccessException)
			{
				isValidPath = true; // Reported it as greedy directory, can not be read or write by the user
			}
			return isValidPath;
		}

		/// <summary>
		/// Returns an MHTML report factory only when the extension equals
		/// ReportUtil.MhtmlFileExtension exactly, by ordinal and case-sensitive string comparison;
		/// any other extension, or an exception from the path or the factory, gives null.
		/// </summary>
		private static IFileFactory GetFactoryForSaving(string filePath)
		{
			string fileExtension = string.Empty;
			IFileFactory factory = null;

			try
			{
				fileExtension = Path.GetExtension(filePath);

				if (fileExtension == ReportUtil.MhtmlFileExtension)
				{
					return MhtmlReportFactory.Create(filePath);
				}
			}
			catch
			{ }

			return factory;
		}

		/// <summary>
		/// Same as getFileName but with the .mht extension, for report suggestions.
		/// </summary>
		private string getReportFileName()
		{
			string filename = string.Empty;
			PreferenceModel prefModel = PreferenceModel.GetInstance(workContext);
			prefModel.RegisterMvpPresenter(null);
			filename = prefModel.GetFileName(false);
			if (!string.IsNullOrEmpty(filename))
			{
				filename = string.Format("{0}.{1}", filename, "mht");
			}
			prefModel.UnRegisterMvpPresenter(null);
			return filename;
		}

		/// <summary>
		/// Writes the report through the factory, embedding the OTDR Bellcore graph when
		/// EnableOTDRGraphic is set and the link view otherwise; without a factory it returns false
		/// and writes nothing.
		/// </summary>
		private bool saveReportFile(string filePath)
		{
			bool isFileSaved = false;
			IFileFactory factory = GetFactoryForSaving(filePath);

			if (factory != null)
			{
				if (Properties.Settings.Default.EnableOTDRGraphic)
				{
					isFileSaved = factory.SaveFile(workContext, OlmAcquisitionImageFormat.OTDRBellcoreGraph);
				}
				else
				{
					isFileSaved = factory.SaveFile(workContext, OlmAcquisitionImageFormat.LinkView);
				}
			}

			return isFileSaved;
		}

		/// <summary>
		/// Saves the report under a numbered name when the target exists, so an existing report is
		/// left in place; the boolean from saveReportFile is discarded.
		/// </summary>
		private void checkIfFileExists(string filePath)
		{
			if (File.Exists(filePath))
			{
				filePath = getnewFileName(filePath);
			}

			saveReportFile(filePath);
		}

		/// <summary>
		/// The counter starts at 2 because it is incremented before first use. Example: with
		/// D:\Data\trace.mht present, it tries trace(2).mht, then trace(3).mht, and returns the
		/// first one not on disk.
		/// </summary>
		private static string getnewFileName(string existFilePath)
		{
			int i = 1;
			string newPath = null;
			string dirPath = Path.GetDirectoryName(existFilePath);
			string fileName = Path.GetFileNameWithoutExtension(existFilePath);
			string fileExtension = Path.GetExtension(existFilePath);

			//Until new path is not available in the directory.

			do
			{
				i++;
				newPath = Path.Combine(dirPath, string.Format("{0}({1}){2}", fileName, i, fileExtension));
			} while (File.Exists(newPath));

			return newPath;
		}

		/// <summary>
		/// Suggested path for the Save As and export dialogs. An opened file always proposes
		/// openFilePath. Before any save, a given name wins, and otherwise the data folder plus the
		/// generated name is used. After a save, an empty name gives just saveAsFilePath's file
		/// name, so the dialog's InitialDirectory later becomes empty.
		/// </summary>
		private string getProposedFileName(string fileName)
		{
			string path = string.Empty;
			if (!isFileOpened)
			{
				if (isFileSavedFirstTime)
				{
					if (!string.IsNullOrEmpty(fileName))
					{
						path = fileName;
					}
					else
					{
						path = string.Format("{0}\\{1}", getTraceFilePath().TrimEnd('\\'), getFileName());
					}
				}
				else
				{
					if (string.IsNullOrEmpty(fileName))
					{
						// Example: saveAsFilePath D:\Data\a.iolm yields a.iolm.
						if (saveAsFilePath.Contains("\\"))
						{
							string fileFind = Path.GetFileName(saveAsFilePath);
							path = fileFind;
						}
						else
						{
							path = saveAsFilePath;
						}
					}
					else
					{
						path = fileName;
					}
				}
			}
			else
			{
				path = openFilePath;
			}
			return path;
		}

		/// <summary>
		/// Power-meter variant: after the first save it returns the full saveAsFilePath and ignores
		/// fileName.
		/// </summary>
		private string getProposedFileNameForPM(string fileName)
		{
			string path = string.Empty;
			if (!isFileOpened)
			{
				if (isFileSavedFirstTime)
				{
					if (!string.IsNullOrEmpty(fileName))
					{
						path = fileName;
					}
					else
					{
						path = string.Format("{0}\\{1}", getTraceFilePath().TrimEnd('\\'), getFileName());
					}
				}
				else
				{
					path = saveAsFilePath;
				}
			}
			else
			{
				path = openFilePath;
			}
			return path;
		}

		#endregion

		#region  Public Method

		/// <summary>
		/// Prompts only when the OLM measure is modified. Yes runs SaveFile and returns false if
		/// that was cancelled; No returns true without saving; Cancel sets cancelSave and still
		/// returns true. With nothing modified it returns true and leaves cancelSave untouched.
		/// </summary>
		public bool SaveCurrentFile(ref bool cancelSave)
		{
			bool result = true;
			MeasureModel measureModel = workContext.Services.GetService<MeasureModel>();
			if (measureModel.IsOlmMeasureModified)
			{
				DialogResult dialogResult = MessageBox.ShowWithKeypadNavigation(Properties.Resources.MSG_FILE_NOT_SAVED, Properties.Resources.APPLICATION_NAME, String.Empty, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, mainForm);

				if (dialogResult == DialogResult.Yes)
				{
					result = SaveFile(ref cancelSave);
					if (cancelSave)
					{
						result = false;
					}
				}
				else if (dialogResult == DialogResult.Cancel)
				{
					cancelSave = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Main Save command. The previous state is kept so a failed save can restore it. For a
		/// session not yet saved and with no open file, a generated name is written directly or
		/// after an overwrite prompt, and a successful direct write advances the auto-increment
		/// identifiers; without a generated name the Save As dialog is used. Otherwise the path
		/// from getPath is written. cancelSave reports whether the user backed out.
		/// </summary>
		public bool SaveFile(ref bool cancelSave)
		{
			fileSavedForPM = false;
			previousOperationState = state;
			state = OperationState.Save;
			bool isFileSaved = false;
			string fileName = string.Empty;
			string path = getPath();
			bool isSaveAs = false;
			try
			{
				MeasureModel measureModel = workContext.Services.GetService<MeasureModel>();
				if (isFileSavedFirstTime && !isFileOpened)
				{
					if (!string.IsNullOrEmpty(getFileName()))
					{
						DialogResult dialogResult;
						// A free generated name is written without asking; the increment is gated
						// on the flag saveFile returns.
						if (!File.Exists(path))
						{
							isFileSaved = saveFile(path);
							if (isFileSaved)
							{
								autoIncrementFileName();
							}
						}
						else
						{
							dialogResult = MessageBox.ShowWithKeypadNavigation(String.Format(Properties.Resources.MSG_FILE_ALREADY_EXISTS,
														 Path.GetFileNameWithoutExtension(path)), Properties.Resources.APPLICATION_NAME,
														  MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
							// No declines overwriting and opens Save As on the same path; a
							// cancelled dialog sets isSaveAs, which is then reported as saved and
							// cancelled.
							if (dialogResult == DialogResult.No)
							{
								isFileSaved = SaveAsOlmFile(ref isSaveAs, path);
								if (isSaveAs)
								{
									isFileSaved = true;
								}
							}
							else if (dialogResult == DialogResult.Yes)
							{
								isFileSaved = saveFile(path);
								if (isFileSaved)
								{
									autoIncrementFileName();
								}
							}
							else if (dialogResult == DialogResult.Cancel)
							{
								// Cancel is reported as handled (true) with cancelSave set, so
								// callers stop without showing an error.
								isFileSaved = true;
								isSaveAs = true;
							}
						}
					}
					else
					{
						isFileSaved = SaveAsOlmFile(ref isSaveAs, path);
					}
				}
				else
				{
					// An opened file or an already saved session writes straight to getPath's
					// result without any dialog.
					isFileSaved = saveFile(path);
				}
			}
			finally
			{
				// Set in finally so cancelSave follows the dialog outcome even if a step throws.
				cancelSave = isSaveAs;
			}
			return isFileSaved;
		}

		/// <summary>
		/// Save As command: shows the save dialog seeded from fileName or getProposedFileName,
		/// reopens it until the chosen name passes isFilenameValid or the user cancels, then saves
		/// through saveAsWorker. cancelSaveOperation is true only when the dialog was dismissed. It
		/// returns fileSaved as it stands after the worker has been started.
		/// </summary>
		public bool SaveAsOlmFile(ref bool cancelSaveOperation, string fileName)
		{
			using (BackgroundWorker bgWorker = new BackgroundWorker())
			{
				bgWorker.DoWork -= saveAsWorker_DoWork;
				bgWorker.RunWorkerCompleted -= saveAsWorker_WorkCompleted;
				bgWorker.DoWork += saveAsWorker_DoWork;
				bgWorker.RunWorkerCompleted += saveAsWorker_WorkCompleted;

				fileSavedForPM = false;
				savedFileName = String.Empty;
				// previousOperationState lets saveAsWorker_WorkCompleted put the state back if
				// writing fails.
				previousOperationState = state;
				state = OperationState.SaveAs;
				string path = String.Empty;
				cancelSaveOperation = false;
				MeasureModel measureModel = workContext.Services.GetService<MeasureModel>();
				using (SaveFileDialog saveFileDialog = new SaveFileDialog())
				{
					path = String.Empty;
					saveFileDialog.DefaultExt = "iolm";
					saveFileDialog.CheckPathExists = false;
					saveFileDialog.RestoreDirectory = true;
					saveFileDialog.Filter = Properties.Resources.OLM_FILE_FILTER;
					saveFileDialog.Title = Properties.Resources.MENU_SAVE_AS;
					if (String.IsNullOrEmpty(fileName))
					{
						path = getProposedFileName(fileName);
					}
					else
					{
						path = fileName;
					}
					// Only the name without its extension goes into the dialog, and DefaultExt
					// supplies .iolm when the user types none; a path without an extension leaves
					// the name empty.
					if (Path.HasExtension(path))
					{
						saveFileDialog.FileName = Path.GetFileNameWithoutExtension(path);
					}
					else
					{
						saveFileDialog.FileName = String.Empty;
					}
					// For a bare name such as a.iolm the directory part is empty.
					saveFileDialog.InitialDirectory = Path.GetDirectoryName(path);
					DialogResult result;
					// The loop ends on cancel or on a valid name; an invalid name shows a warning
					// and reopens the dialog.
					while (true)
					{
						result = saveFileDialog.ShowDialog();
						if (result != DialogResult.OK)
							break;

						fileName = saveFileDialog.FileName;
						if (isFilenameValid(Path.GetFileName(fileName)))
							break;

						MessageBox.ShowWithKeypadNavigation(Properties.Resources.MSG_FILE_NAME_SPECIAL_CHARACTER,
											 Properties.Resources.APPLICATION_NAME, MessageBoxButtons.OK,
											 MessageBoxIcon.Question);
					}

					// Only OK reaches the worker, with the data packed the same way as in
					// saveFile.
					if (result == DialogResult.OK)
					{
						OlmData olmData = new OlmData();
						olmData.OlmMeasures.Add(workContext.Services.GetService<MeasureModel>().OLMMeasurement);
						if (workContext.Services.GetService<MeasureModel>().PMMeasurement != null &&
							workContext.Services.GetService<MeasureModel>().PMMeasurement.Count > 0)
						{
							foreach (IMeasure iMeasure in workContext.Services.GetService<MeasureModel>().PMMeasurement)
							{
								(olmData as OpticalData).PMMeasures.Add(iMeasure as PMMeasure);
							}
						}
						bgWorker.RunWorkerAsync(new ArgumentData(olmData, fileName));
						activityBar = new ActivityBar(Properties.Resources.MSG_SAVING_FILE_PLEASE_WAIT,
													  Properties.Resources.APPLICATION_NAME, mainForm);
						activityBar.ShowActivityBar();
					}
					else
					{
						cancelSaveOperation = true;
					}
				} // Using saveFileDialog
				return fileSaved;
			}
		}

		/// <summary>
		/// Runs SaveFile's first-save decision without saving, for the power-meter flow. It returns
		/// true only when a generated name exists and the file is already on disk, after asking
		/// Yes/No/Cancel and passing the answer out in dialogResult. saveForcefully is true when
		/// the file can be written without asking: a free generated name, an opened file or an
		/// already saved session. With no generated name both outputs are false.
		/// </summary>
		public bool IsFileExists(out DialogResult dialogResult, out bool saveForcefully)
		{
			bool result = false;
			saveForcefully = false;
			// State is set to Save before getPath so that getPath computes the Save target; the
			// previous state is not recorded.
			state = OperationState.Save;
			string path = getPath();
			dialogResult = DialogResult.None;

			if (isFileSavedFirstTime && !isFileOpened)
			{
				if (!string.IsNullOrEmpty(getFileName()))
				{
					if (File.Exists(path))
					{
						dialogResult = MessageBox.ShowWithKeypadNavigation(String.Format(Properties.Resources.MSG_FILE_ALREADY_EXISTS,
													 Path.GetFileNameWithoutExtension(path)), Properties.Resources.APPLICATION_NAME,
													  MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
						result = true;
					}
					else
					{
						result = false;
						saveForcefully = true;
					}
				}
				else
				{
					result = false;
					saveForcefully = false;
				}
			}
			else
			{
				saveForcefully = true;
			}

			return result;
		}

		/// <summary>
		/// Power-meter Save that takes the overwrite answer as dialogResult, such as the one
		/// IsFileExists returns. It follows SaveFile's branches: No opens the power-meter Save As,
		/// Yes overwrites, Cancel reports success, and a successful direct write advances the
		/// identifiers. If the file exists and dialogResult is none of those three, nothing is
		/// written and the current pmFileSaved is returned.
		/// </summary>
		public bool SaveFileForPowerMeterQuickSave(DialogResult dialogResult)
		{
			// Unlike SaveFile, previousOperationState is not recorded here.
			fileSavedForPM = true;
			state = OperationState.Save;
			string fileName = string.Empty;
			string path = getPath();
			bool isSaveAs = false;

			MeasureModel measureModel = workContext.Services.GetService<MeasureModel>();
			if (isFileSavedFirstTime && !isFileOpened)
			{
				if (!string.IsNullOrEmpty(getFileName()))
				{
					if (!File.Exists(path))
					{
						pmFileSaved = saveFileForPowerMeterQuickSave(path);
						if (pmFileSaved)
						{
							fileName = path;
							autoIncrementFileName();
						}
					}
					else if (dialogResult == DialogResult.No)
					{
						pmFileSaved = SaveAsOlmFileForPowerMeterQuickSave(ref isSaveAs, path, out fileName);
						if (isSaveAs)
						{
							pmFileSaved = true;
						}
					}
					else if (dialogResult == DialogResult.Yes)
					{
						pmFileSaved = saveFileForPowerMeterQuickSave(path);
						if (pmFileSaved)
						{
							fileName = path;
							autoIncrementFileName();
						}
					}
					else if (dialogResult == DialogResult.Cancel)
					{
						pmFileSaved = true;
						isSaveAs = true;
					}
				}
				else
				{
					pmFileSaved = SaveAsOlmFileForPowerMeterQuickSave(ref isSaveAs, path, out fileName);
				}
			}
			else
			{
				pmFileSaved = saveFileForPowerMeterQuickSave(path);
				if (pmFileSaved)
				{
					fileName = path;
				}
			}

			return pmFileSaved;
		}

		/// <summary>
		/// Power-meter Save As: seeds the dialog from getProposedFileNameForPM, validates the
		/// chosen name and saves through the qsaveAs worker with a wait cursor. The out
		/// savedFileName is set to empty at the start and not assigned again in this method; the
		/// completion handler sets the savedFileName field on success.
		/// </summary>
		public bool SaveAsOlmFileForPowerMeterQuickSave(ref bool cancelSaveOperation, string fileName, out string savedFileName)
		{
			using (BackgroundWorker bgWorker = new BackgroundWorker())
			{
				bgWorker.DoWork -= qsaveAsPMBackGroundWorker_DoWork;
				bgWorker.RunWorkerCompleted -= qsaveAsPMBackGroundWorker_RunWorkerCompleted;
				bgWorker.DoWork += qsaveAsPMBackGroundWorker_DoWork;
				bgWorker.RunWorkerCompleted += qsaveAsPMBackGroundWorker_RunWorkerCompleted;

				fileSavedForPM = true;
				savedFileName = String.Empty;
				OperationState previousOperationState = state;
				state = OperationState.SaveAs;
				string path = string.Empty;
				cancelSaveOperation = false;
				MeasureModel measureModel = workContext.Services.GetService<MeasureModel>();
				using (SaveFileDialog saveFileDialog = new SaveFileDialog())
				{
					path = String.Empty;
					saveFileDialog.DefaultExt = "iolm";
					saveFileDialog.RestoreDirectory = true;
					saveFileDialog.CheckPathExists = false;
					saveFileDialog.Filter = Properties.Resources.OLM_FILE_FILTER;
					saveFileDialog.Title = Properties.Resources.MENU_SAVE_AS;
					path = getProposedFileNameForPM(fileName);
					// A path with an extension goes into FileName whole, folder included;
					// otherwise it is used as the starting folder with an empty name.
					if (Path.HasExtension(path))
					{
						saveFileDialog.FileName = path;
					}
					else
					{
						saveFileDialog.InitialDirectory = path;
						saveFileDialog.FileName = String.Empty;
					}
					DialogResult result;
					while (true)
					{
						result = saveFileDialog.ShowDialog();
						if (result != DialogResult.OK)
							break;

						if (QuickSave != null)
						{
							QuickSave();
						}

						fileName = saveFileDialog.FileName;
						if (isFilenameValid(Path.GetFileName(fileName)))
							break;

						MessageBox.ShowWithKeypadNavigation(Properties.Resources.MSG_FILE_NAME_SPECIAL_CHARACTER,
											 Properties.Resources.APPLICATION_NAME, MessageBoxButtons.OK,
											 MessageBoxIcon.Question);
					}

					if (result == DialogResult.OK)
					{
						Cursor.Current = Cursors.WaitCursor;
						OlmData olmData = new OlmData();
						olmData.OlmMeasures.Add(workContext.Services.GetService<MeasureModel>().OLMMeasurement);
						if (workContext.Services.GetService<MeasureModel>().PMMeasurement != null &&
							workContext.Services.GetService<MeasureModel>().PMMeasurement.Count > 0)
						{
							foreach (IMeasure iMeasure in workContext.Services.GetService<MeasureModel>().PMMeasurement)
							{
								(olmData as OpticalData).PMMeasures.Add(iMeasure as PMMeasure);
							}
						}
						bgWorker.RunWorkerAsync(new ArgumentData(olmData, fileName));
						activityBar = new ActivityBar(Properties.Resources.MSG_SAVING_FILE_PLEASE_WAIT,
													  Properties.Resources.APPLICATION_NAME, mainForm);
						activityBar.ShowActivityBar();
					}
					else
					{
						cancelSaveOperation = true;
					}
				}// Using saveFileDialog
				return fileSaved;
			}
		}

		/// <summary>
		/// Report command: suggests a name from the open file, from a generated name in the report
		/// folder on a first save, or from the last saved file, each with the MHTML extension. It
		/// then validates the chosen name without its extension and writes the report through
		/// reportWorker; the outcome is applied in reportWorker_WorkCompleted.
		/// </summary>
		public bool SaveReport(ref bool cancelSaveOperation, out string savedFileName)
		{
			using (BackgroundWorker bgWorker = new BackgroundWorker())
			{
				bgWorker.DoWork -= reportWorker_DoWork;
				bgWorker.RunWorkerCompleted -= reportWorker_WorkCompleted;
				bgWorker.DoWork += reportWorker_DoWork;
				bgWorker.RunWorkerCompleted += reportWorker_WorkCompleted;
				string directory = String.Empty;
				string fileName = String.Empty;
				string filePath = String.Empty;
				savedFileName = String.Empty;
				bool result = false;
				cancelSaveOperation = false;
				state = OperationState.Report;
				MeasureModel measureModel = workContext.Services.GetService<MeasureModel>();

				// Not in a using block; the finally below disposes it.
				SaveFileDialog saveFileDialog = new SaveFileDialog();

				saveFileDialog.DefaultExt = "mht";
				saveFileDialog.CheckPathExists = false;
				saveFileDialog.RestoreDirectory = true;
				saveFileDialog.Filter = Properties.Resources.HTML_FILE_FILTER;
				saveFileDialog.Title = Properties.Resources.SC_ReportDialogTitle;
				try
				{
					if (isFileOpened)
					{
						// Example: an opened D:\Data\span.iolm suggests span with the MHTML
						// extension in D:\Data.
						directory = Path.ChangeExtension(openFilePath, ReportUtil.MhtmlFileExtension);
					}
					else if (isFileSavedFirstTime)
					{
						fileName = getFileNameWithoutPath();
						directory = string.Format("{0}\\{1}", workContext.Services.GetService<IAppModel>().GetReportDataPath().TrimEnd('\\'), fileName);
						directory = Path.ChangeExtension(directory, ReportUtil.MhtmlFileExtension);
					}
					else
					{
						directory = Path.ChangeExtension(saveFilePath, ReportUtil.MhtmlFileExtension);
					}
					if (Path.HasExtension(directory))
					{
						saveFileDialog.FileName = Path.GetFileName(directory);
					}
					else
					{
						saveFileDialog.InitialDirectory = directory;
						saveFileDialog.FileName = String.Empty;
					}

					DialogResult dialogResult;
					while (true)
					{
						dialogResult = saveFileDialog.ShowDialog();
						if (dialogResult != DialogResult.OK)
							break;

						filePath = saveFileDialog.FileName;
						if (isFilenameValid(Path.GetFileNameWithoutExtension(filePath)))
						{
							// savedReportPath is updated as soon as a valid name is chosen, before
							// the report is written.
							savedReportPath = filePath;
							break;
						}

						MessageBox.ShowWithKeypadNavigation(Properties.Resources.MSG_FILE_NAME_SPECIAL_CHARACTER, Properties.Resources.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Question);
					}
					if (dialogResult == DialogResult.OK)
					{
						bgWorker.RunWorkerAsync(new ArgumentData(saveFileDialog.FileName));
						activityBar = new ActivityBar(Properties.Resources.MSG_SAVING_FILE_PLEASE_WAIT, Properties.Resources.APPLICATION_NAME,
													  mainForm);
						activityBar.ShowActivityBar();
					}
					else
					{
						cancelSaveOperation = true;
					}
				}
				finally
				{
					saveFileDialog.Dispose();
				}
				return result;
			}
		}

		/// <summary>
		/// Open command: starts in the data folder, or on the Desktop if listing that folder is
		/// denied, offers to save modified data first and then loads the chosen file
		/// asynchronously. Here result acts as a cancel flag: it becomes true when the user cancels
		/// the save prompt or SaveCurrentFile returns false, and then nothing is loaded.
		/// </summary>
		public void OpenFile()
		{
			state = OperationState.Open;
			String path = String.Empty;
			bool result = false;
			MeasureModel measureModel = workContext.Services.GetService<MeasureModel>();

			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.Title = Properties.Resources.MENU_OPEN;
				openFileDialog.Filter = Properties.Resources.OLM_FILE_FILTER;
				openFileDialog.DefaultExt = "iolm";
				openFileDialog.CheckPathExists = true;
				openFileDialog.InitialDirectory = workContext.Services.GetService<IAppModel>().GetDataPath();
				if (checkDirectoryReadOnly(openFileDialog.InitialDirectory))
				{
					MessageBox.ShowWithKeypadNavigation(String.Format(Properties.Resources.MSG_FOLDER_ACCESS_DENIED, openFileDialog.InitialDirectory, "\r\n"), Properties.Resources.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Falls back to the Desktop so the dialog can still open after the access
					// message.
					openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				}

				DialogResult dialogResult = openFileDialog.ShowDialog();

				if (dialogResult == DialogResult.OK)
				{
					if (measureModel.IsOlmMeasureModified)
					{
						if (!SaveCurrentFile(ref result))
						{
							result = true;
						}
					}
					if (!result)
					{
						checkAndOpenFile(openFileDialog.FileName);
					}
				}
				// isFileOpened and openFilePath still hold the last completed load at this point,
				// since the new load runs on a worker; saveFilePath is pointed at that open file
				// so a later Save writes there.
				if (isFileOpened)
				{
					state = OperationState.Open;
					if (!(String.IsNullOrEmpty(openFileDialog.FileName)))
					{
						saveFilePath = openFilePath;
					}
				}
			}
		}

		/// <summary>
		/// Invokes FileChanged only when it has subscribers.
		/// </summary>
		public void RaiseFileChanged(string fileName)
		{
			if (FileChanged != null)
			{
				FileChanged(fileName);
			}
		}

		public string GetFileName()
		{
			return getFileName();
		}

		public string ExportedFileName
		{
			get { return exportedFileName; }
		}

		#endregion

		#region Bellcore Export Method

		/// <summary>
		/// Export worker: writes the Bellcore file through IOtdrBellcoreOperation.Save with
		/// overwriting allowed, since saveFileDialog_FileOk already asked about existing files
		/// before the worker started.
		/// </summary>
		private void exportWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			string message = string.Empty;
			bool isResultSaved = false;
			string otdrErrorMessage = string.Empty;

			ArgumentData argumentData = e.Argument as ArgumentData;

			try
			{
				isResultSaved = workContext.Services.GetService<IOtdrBellcoreOperation>().Save(argumentData.OLMData, argumentData.FileName, FileFormat.Bellcore200, out otdrErrorMessage, true);
			}
			catch (FileNotFoundException fileNotFoundException)
			{
				message = fileNotFoundException.Message.TrimEnd('.') + ".";
			}
			catch (COMException comException)
			{
				if (comException.ErrorCode == ACCESS_DENIED_ERROR_CODE)
				{
					message = Properties.Resources.SC_ACCESS_DENIED;
				}
				else if (comException.ErrorCode == DISK_FULL_ERROR_CODE)
				{
					message = Properties.Resources.MSG_DISK_FULL;
				}
				else if (comException.ErrorCode == NETWORK_PATH_ERROR_CODE)
				{
					message = Properties.Resources.MSG_NETWORK_PATH_NOT_FOUND;
				}
				else
				{
					message = comException.Message.TrimEnd('.') + ".";
				}
			}
			catch (DirectoryNotFoundException)
			{
				message = Properties.Resources.MSG_PATH_NOT_FOUND;
			}
			catch (IOException ioException)
			{
				message = ioException.Message.TrimEnd('\r', '\n');
			}
			catch (UnauthorizedAccessException)
			{
				message = Properties.Resources.SC_ACCESS_DENIED;
			}
			catch (SerializationException serializationException)
			{
				message = serializationException.Message;
			}
			catch (Exception exception)
			{
				message = exception.Message.TrimEnd('.') + ".";
			}
			finally
			{
				e.Result = new ResultData(message, argumentData.FileName, argumentData.OLMData, isResultSaved, otdrErrorMessage);
			}
		}

		/// <summary>
		/// Success requires Bellcore files for the measured wavelengths at filePath and a result
		/// that reports the OTDR data as saved; without a wavelength list the check stays false. A
		/// non-empty message shows the export error, and on access denied the export dialog is
		/// offered again in the default data folder under the same file name. isOtdrFileSaved then
		/// adds any OTDR-specific warning.
		/// </summary>
		private void exportWorker_WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			ResultData result = e.Result as ResultData;
			string filePath = result.FileName;
			string message = result.Message;
			bool validateFileExist = false;

			activityBar.HideActivityBar();
			activityBar.Close();

			// Only the first OLM measure is inspected, the only one ExportBellcoreFile puts into
			// the data.
			if (result.OlmData.OlmMeasures[0].WavelengthsUsed != null)
			{
				validateFileExist = BellcoreFile.ValidateFileExist(result.OlmData.OlmMeasures[0].WavelengthsUsed, filePath);
			}

			if (validateFileExist && (e.Result as ResultData).OtdrDataSaved)
			{
				workContext.Services.GetService<ISoundNotification>().PlayFileSaved();
			}
			else if (!string.IsNullOrEmpty(message))
			{
				Cursor.Current = Cursors.Default;
				MessageBox.ShowWithKeypadNavigation(string.Format(Properties.Resources.MSG_FILE_NOT_EXPORT_IO, "\n") + ' ' + message, Properties.Resources.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);

				// The comparison is against the resource text itself, so only the
				// UnauthorizedAccessException and access-denied COM cases trigger the retry.
				if (message.Equals(Properties.Resources.SC_ACCESS_DENIED))
				{
					string tempFilePath = string.Format("{0}\\{1}", workContext.Services.GetService<IAppModel>().GetDefaultDataPath().TrimEnd('\\'), Path.GetFileName(filePath));
					bool isSaveAs = false;
					ExportBellcoreFile(ref isSaveAs, tempFilePath);
				}
			}

			isOtdrFileSaved(result);
		}

		/// <summary>
		/// Export command: proposes a name the way Save As does, turns off the standard overwrite
		/// prompt in favour of saveFileDialog_FileOk, loops until the name is valid or the dialog
		/// is cancelled, and exports only the OLM measurement asynchronously. It returns fileSaved,
		/// which the export path does not set.
		/// </summary>
		public bool ExportBellcoreFile(ref bool cancelSaveOperation, string fileName)
		{
			using (BackgroundWorker bgWorker = new BackgroundWorker())
			{
				bgWorker.DoWork -= exportWorker_DoWork;
				bgWorker.RunWorkerCompleted -= exportWorker_WorkCompleted;
				bgWorker.DoWork += exportWorker_DoWork;
				bgWorker.RunWorkerCompleted += exportWorker_WorkCompleted;

				exportedFileName = string.Empty;
				state = OperationState.Export;
				string path = string.Empty;
				cancelSaveOperation = false;
				MeasureModel measureModel = workContext.Services.GetService<MeasureModel>();

				using (SaveFileDialog saveFileDialog = new SaveFileDialog())
				{
					path = string.Empty;
					saveFileDialog.DefaultExt = "sor";
					saveFileDialog.CheckPathExists = false;
					saveFileDialog.RestoreDirectory = true;
					saveFileDialog.Filter = Properties.Resources.BELLCORE_FILE_FILTER;
					saveFileDialog.Title = Properties.Resources.TC_EXPORT;
					saveFileDialog.OverwritePrompt = false;
					if (string.IsNullOrEmpty(fileName))
					{
						path = getProposedFileName(fileName);
					}
					else
					{
						path = fileName;
					}

					if (Path.HasExtension(path))
					{
						saveFileDialog.FileName = Path.GetFileNameWithoutExtension(path);
					}
					else
					{
						saveFileDialog.FileName = string.Empty;
					}

					// An empty path leaves InitialDirectory empty as well.
					if (!string.IsNullOrEmpty(path))
					{
						saveFileDialog.InitialDirectory = Path.GetDirectoryName(path);
					}
					else
					{
						saveFileDialog.InitialDirectory = path;
					}
					// Subscribed on the dialog created by this call, so it fires once per
					// confirmed OK.
					saveFileDialog.FileOk += saveFileDialog_FileOk;
					DialogResult result;
					while (true)
					{
						result = saveFileDialog.ShowDialog();
						if (result != DialogResult.OK)
							break;

						fileName = saveFileDialog.FileName;
						if (isFilenameValid(Path.GetFileName(fileName)))
							break;

						MessageBox.ShowWithKeypadNavigation(Properties.Resources.MSG_FILE_NAME_SPECIAL_CHARACTER, Properties.Resources.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Question);
					}

					if (result == DialogResult.OK)
					{
						OlmData olmData = new OlmData();
						olmData.OlmMeasures.Add(workContext.Services.GetService<MeasureModel>().OLMMeasurement);

						bgWorker.RunWorkerAsync(new ArgumentData(olmData, fileName));
						activityBar = new ActivityBar(Properties.Resources.MSG_SAVING_FILE_PLEASE_WAIT, Properties.Resources.APPLICATION_NAME,mainForm);
						activityBar.ShowActivityBar();
					}
					else
					{
						cancelSaveOperation = true;
					}
				}
				return fileSaved;
			}
		}

		/// <summary>
		/// Runs when the user confirms the export dialog. If Bellcore files for the measured
		/// wavelengths already exist at the chosen name, the dialog stays open through e.Cancel
		/// unless the user answers Yes; without a wavelength list nothing is checked.
		/// </summary>
		private void saveFileDialog_FileOk(object sender, CancelEventArgs e)
		{
			MeasureModel measureModel = workContext.Services.GetService<MeasureModel>();
			bool validate = false;

			if (measureModel.OLMMeasurement.WavelengthsUsed != null)
			{
				validate = BellcoreFile.ValidateFileExist(measureModel.OLMMeasurement.WavelengthsUsed, (sender as SaveFileDialog).FileName);
			}

			if (validate)
			{
				e.Cancel = true;
				// Uses the standard Windows Forms MessageBox owned by the main form, not the
				// keypad-navigation box used elsewhere.
				DialogResult caption = System.Windows.Forms.MessageBox.Show(mainForm, String.Format(Properties.Resources.MSG_SORFILE_ALREADY_EXISTS, "\n"), Properties.Resources.MSG_Caption, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
				if (caption == DialogResult.Yes)
				{
					e.Cancel = false;
				}
			}
		}
		#endregion

		#region Bellcore Data Save Method

		/// <summary>
		/// Writes the companion .sor file only when OLMData is present and EnableExportSOR is set;
		/// otherwise both outputs stay false and empty. Example: D:\Data\link.iolm becomes
		/// D:\Data\link.sor. isOverWriteAllowed is true from the plain save and false from Save As.
		/// </summary>
		private void saveOtdrBellcoreData(ArgumentData argumentData, out bool isOtdrDataSaved, out string otdrErrorMessage, bool isOverWriteAllowed)
		{
			isOtdrDataSaved = false;
			otdrErrorMessage = string.Empty;

			if (argumentData.OLMData != null)
			{
				if (Properties.Settings.Default.EnableExportSOR)
				{
					isOtdrDataSaved = workContext.Services.GetService<IOtdrBellcoreOperation>().Save(argumentData.OLMData, Path.ChangeExtension(Path.ChangeExtension(argumentData.FileName, null), ".sor"), FileFormat.Bellcore200, out otdrErrorMessage, isOverWriteAllowed);
				}
			}
		}

		#endregion

		#region Bellcore Error Messages

		/// <summary>
		/// Warns only when the result reports the OTDR part unsaved and its error token equals
		/// InsufficientData or InCompleteAcquisition, compared case-insensitively; an empty token,
		/// as when SOR export is disabled, shows nothing.
		/// </summary>
		private void isOtdrFileSaved(ResultData resultData)
		{
			if ((resultData != null) && (!resultData.OtdrDataSaved))
			{
				if (resultData.OtdrErrorMessage.ToLower() == "InsufficientData".ToLower())
				{
					showOtdrBellcoreErrorMessage(Properties.Resources.MSG_FILE_NOT_SAVED_INSUFFCIENT_OTDR_MEASUREMENTS);
				}
				if (resultData.OtdrErrorMessage.ToLower() == "InCompleteAcquisition".ToLower())
				{
					showOtdrBellcoreErrorMessage(Properties.Resources.MSG_FILE_NOT_SAVED_INCOMPLETE_ACQUISITION);
				}
			}
		}

		/// <summary>
		/// Formats the resource text with a newline as its first argument and shows it as a warning
		/// owned by the main form.
		/// </summary>
		private void showOtdrBellcoreErrorMessage(string errorMessage)
		{
			MessageBox.ShowWithKeypadNavigation(string.Format(errorMessage, "\n"), Properties.Resources.APPLICATION_NAME, String.Empty,MessageBoxButtons.OK, MessageBoxIcon.Warning, mainForm);
		}
		#endregion
	}
}
