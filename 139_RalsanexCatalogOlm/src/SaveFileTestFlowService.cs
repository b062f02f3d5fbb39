/*
 * Saves a finished OLM test as result files attached to test-flow tasks, then sets those tasks'
 * verdicts and completion status. The public entry points run on the caller's thread: they clear
 * the target task's file list, prepare the data and take a snapshot of the save functions allowed
 * by the preferences. They then start a new thread that runs each save function on each
 * measurement and raises SaveFileCompleted from that thread. The IOLM save records a base file
 * name that the PDF save reads afterwards. Event-driven flags track acquisition, loading and
 * direction changes, so that a modified measurement is saved again automatically only when the
 * instrument is idle.
 */
using System;
using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Olm;
using Ralsanex.Catalog.Olm.Utilities;
using System.Collections.Generic;
using System.Text;
using Ralsanex.Kernos.Optical;
using NTaskCompletionStatus = Ralsanex.TestFlow.NG.Optical.CompletionStatus;
using Ralsanex.TestFlow.NG.Optical;
using PartialMode = Ralsanex.Olm.OlmStorage.PartialMode;
using System.IO;
using Ralsanex.Catalog.Olm.Models;
using Ralsanex.Catalog.Olm.Services.Interfaces;
using Ralsanex.Olm.Instrument;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Catalog.Otdr;
using System.Threading;
using NResultFileType = Ralsanex.TestFlow.NG.Optical.ResultFileType;

namespace Ralsanex.Catalog.Olm
{
	/// <summary>
	/// Use to Save the current Test to the TF NG file at the end of a measurement.
	/// </summary>
	public class SaveFileTestFlowService : ISaveFileTestFlowService
	{
		/// <summary>
		/// Extensions come from invariant resources and include the leading point; SaveOlmData
		/// picks the bidirectional IOLM extension whenever the data holds any bidirectional
		/// measure.
		/// </summary>
		private readonly string olmFileExtension;
		private readonly string olmBidirFileExtension;
		private readonly string pdfFileExtension;
		private readonly string sorFileExtension;

		private readonly IOlmOpticalClientService opticalClientService;
		private readonly IOlmPreferencesService preferencesService;
		private readonly IOlmReportFactoryService reportFactoryService;
		private readonly Catalog.Olm.Services.Interfaces.IOlmPassFailService passFailService;
	    private readonly IOlmMeasurementService measurementService;
		private readonly IOlmTestConfigurationService testConfigurationService;
		private readonly IOlmTestParametersService testParametersService;
		private readonly IOlmInstrumentService olmInstrumentService;
		private readonly IOlmResultLoadTestFlowService resultLoadTestFlowService;
		/// <summary>
		/// Converts save exceptions into user messages; it is set to short messages before any save
		/// can run.
		/// </summary>
		private SaveExceptionMessageConverter saveExceptionMessageConverter;
		
		/// <summary>
		/// Holds only the base name, without extension, of the last IOLM file written; SaveOlmData
		/// replaces it and SavePDFFile passes it to the report factory, so the IOLM save must run
		/// before the PDF save of the same data.
		/// </summary>
		private List<string> olmDataFilenameList = new List<string>();

		/// <summary>
		/// Keys of the save-function dictionary; they only label entries and are never looked up.
		/// </summary>
		private const string olmSaveFileMethodName = "olmSaveFileMethod";
		private const string pdfSaveFileMethodName = "pdfSaveFileMethod";
		private const string sorSaveFileMethodName = "sorSaveFileMethod";

		/// <summary>
		/// SaveFileStarting and SaveModifiedFileStarting are raised on the caller's thread once the
		/// save thread has started; SaveFileCompleted is raised on the save thread, so handlers
		/// that touch the UI must marshal.
		/// </summary>
		public event EventHandler SaveFileStarting;
		public event EventHandler SaveModifiedFileStarting;
		public event EventHandler<SaveFileResultEventArgs> SaveFileCompleted;
		/// <summary>
		/// Raised on the caller's thread when two single-fiber directions cannot be merged; no file
		/// is written in that case.
		/// </summary>
		public event EventHandler<SaveFileResultEventArgs> BidirGenerationFailed;

		public SaveFileTestFlowService
		(
             IOlmOpticalClientService opticalClientService,
			 IOlmPreferencesService preferencesService,
		     IOlmReportFactoryService reportFactoryService,
			 Catalog.Olm.Services.Interfaces.IOlmPassFailService passFailService,
		     IOlmMeasurementService measurementService,
			 IOlmTestConfigurationService testConfigurationService,
			 IOlmInstrumentService olmInstrumentService,
			 Catalog.Olm.Services.Interfaces.IOlmResultLoadTestFlowService resultLoadTestFlowService
		)
		{
			this.opticalClientService = opticalClientService;
			this.preferencesService = preferencesService;
			this.reportFactoryService = reportFactoryService;
			this.passFailService = passFailService;
		    this.measurementService = measurementService;
			this.testConfigurationService = testConfigurationService;
			this.olmInstrumentService = olmInstrumentService;
			this.resultLoadTestFlowService = resultLoadTestFlowService;

			// Unlike the other services, this one is fetched from the Context locator instead of
			// being passed to the constructor.
			this.testParametersService = Context.Get<IOlmTestParametersService>();
			this.saveExceptionMessageConverter = new SaveExceptionMessageConverter();
			saveExceptionMessageConverter.UserShortMessageForFileCannotBeSaved = true;

			this.olmFileExtension = Resources.INVARIANT_IOLM_EXTENSION_WITH_POINT;
			this.olmBidirFileExtension = Resources.INVARIANT_IOLM_BIDIR_EXTENSION_WITH_POINT;
			this.sorFileExtension = Resources.INVARIANT_OTDR_BELLCORE_EXTENSION_WITH_POINT;
			this.pdfFileExtension = Resources.INVARIANT_PDF_EXTENSION_WITH_POINT;

			// For reload entire result measurement
			acquisitionStarted = false;
			loadingStarted = false;
			directionChangeStarted = false;
			// These subscriptions keep the flags in the reload region up to date, and
			// MeasurementWasModified can start an automatic save of the current task.
			this.olmInstrumentService.AcquisitionSequenceStarted += new EventHandler(OlmInstrumentService_AcquisitionSequenceStarted);
			this.olmInstrumentService.AcquisitionSequenceCompleted += new EventHandler<AcqCompletedEventArgs>(OlmInstrumentService_AcquisitionSequenceCompleted);
			this.resultLoadTestFlowService.ResultLoading += new EventHandler(ResultLoadTestFlowService_ResultLoading);
			this.resultLoadTestFlowService.ResultLoaded += new EventHandler<Ralsanex.Catalog.Otdr.ResultLoadedEventArgs>(ResultLoadTestFlowService_ResultLoaded);
			this.resultLoadTestFlowService.DirectionChanging += new EventHandler(ResultLoadTestFlowService_DirectionChanging);
			this.resultLoadTestFlowService.DirectionChanged += new EventHandler(ResultLoadTestFlowService_DirectionChanged);
			this.measurementService.MeasurementWasModified += new EventHandler(MeasurementService_MeasurementWasModified);
		}

		/// <summary>
		/// Saves the whole test at the end of a measurement; in loop-fiber mode one test covers two
		/// tasks, the current one and either the previous task (when the current task is the last
		/// one) or the next task.
		/// </summary>
		public void SaveAllFiles()
		{
			Task currentTask = opticalClientService.GetCurrentTask();
			Task previousTask = opticalClientService.GetPreviousTask();
			Task nextTask = opticalClientService.GetNextTask();

			// Clearing each target task's file list first means a second save replaces its files
			// instead of adding to them.
			ClearResults(currentTask);

			if (testParametersService.IsLoopFiberChecked)
			{
				if (opticalClientService.IsLastTask)
				{
					ClearResults(previousTask);
				}
				else
				{
					ClearResults(nextTask);
				}
			}

			// Bidirectional identification is applied only when the loop fiber is also measured in
			// both directions.
			if (testParametersService.IsLoopFiberChecked && testParametersService.IsBidirLoopFiberChecked)
			{
				ApplyBidirIdentification();
			}

			// The reduced flag must be set before the thread starts, so that every saved file
			// stores partial data.
			foreach (OlmDataMeasurement olmDataMeasurement in measurementService.CurrentOlmMeasurementTest.SaveableOlmDataMeasurements)
			{
				UpdateReducedDataInOlmMeasurement(olmDataMeasurement.OlmData);
			}

			// GetAssociatedTasks returns one or two tasks, and SaveTask pairs measurement i with
			// task i.
			StartSaveThread(measurementService.CurrentOlmMeasurementTest.SaveableOlmDataMeasurements, GetAssociatedTasks(), false);

			// Raised right after the thread starts; it does not wait for the save to finish.
			OnSaveFileStarting();
		}

		/// <summary>
		/// Saves the current task again after the measurement was edited; the task is first marked
		/// Postprocessed in memory.
		/// </summary>
		public void SaveAllFilesForCurrentTask()
		{
			opticalClientService.SetTaskCompletionStatus(NTaskCompletionStatus.Postprocessed);
			opticalClientService.UpdateTaskMemory();

			Task currentTask = opticalClientService.GetCurrentTask();
			bool isUnidirResult = opticalClientService.IsResultUnidir(currentTask.Result);
			ClearResults(currentTask);

			// A single-fiber bidirectional test that so far holds only its first direction is
			// saved again as that first measurement alone.
			if (olmInstrumentService.IsSingleFiberBidirUsed
			    &&
				(!testParametersService.IsLoopFiberChecked)
				&&
				isUnidirResult)
            {
				StartSaveFirstMeasurementSingleFiberBidirThread(measurementService.CurrentOlmMeasurementTest.CurrentOlmDataMeasurement, currentTask, /*postprocessing*/ true);
            }
			else
            {
				// Only the current task is the target here, even in loop-fiber mode.
				List<Task> associatedTasks = new List<Task>();
				associatedTasks.Add(currentTask);

				foreach (OlmDataMeasurement olmDataMeasurement in measurementService.CurrentOlmMeasurementTest.SaveableOlmDataMeasurements)
				{
					UpdateReducedDataInOlmMeasurement(olmDataMeasurement.OlmData);
				}

				StartSaveThread(measurementService.CurrentOlmMeasurementTest.SaveableOlmDataMeasurements, associatedTasks, /*postprocessing*/ true);
            }
 
			OnSaveModifiedFileStarting();
		}

		/// <summary>
		/// Saves the first direction of a single-fiber bidirectional test as a unidirectional
		/// result with an undefined verdict.
		/// </summary>
		public void SaveFirstMeasurementSingleFiberBidir()
		{
			Task currentTask = opticalClientService.GetCurrentTask();
			ClearResults(currentTask);

			StartSaveFirstMeasurementSingleFiberBidirThread(measurementService.CurrentOlmMeasurementTest.CurrentOlmDataMeasurement, currentTask, /*postprocessing*/ false);

			OnSaveFileStarting();
		}

        /// <summary>
        /// Merges the stored first direction with the newly acquired one into one bidirectional
        /// result; nothing happens, and no event is raised, when the new data is invalid.
        /// </summary>
        public void SaveSecondMeasurementSingleFiberBidir()
        {
			Task currentTask = opticalClientService.GetCurrentTask();
			OlmData olmDataSecondMeasurement = opticalClientService.GetCurrentResultData(PartialMode.Full);

			if (olmDataSecondMeasurement.IsOlmDataValid)
			{
			    OlmData olmDataMeasurementAB;
			    OlmData olmDataMeasurementBA;
				// With B-to-A selected for this acquisition, the stored first measurement is taken
				// as A-to-B and the new one as B-to-A; any other selection swaps them.
				if (olmInstrumentService.SingleFiberBidirSelectedDirection == LocationsDirection.BToA)
				{
				    olmDataMeasurementAB = measurementService.CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData;
				    olmDataMeasurementBA = olmDataSecondMeasurement;
				}
				else
				{
				    olmDataMeasurementAB = olmDataSecondMeasurement;
				    olmDataMeasurementBA = measurementService.CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData;
				}

			    var bidirectionalAnalysis = new BidirectionalAnalysis();
				OlmDataMeasurement olmDataMeasurementBidir;
			    try
			    {
			        // Only the first OlmMeasures entry of each direction takes part in the
			        // analysis.
			        bidirectionalAnalysis.BuildBidirectionalMeasurement(olmDataMeasurementAB.OlmMeasures[0], olmDataMeasurementBA.OlmMeasures[0]);
			    }
			    catch(BidirectionalAnalysisException bidirAnalysisEx)
			    {
			        // On failure the message gets the test-flow note and then the discard note,
			        // the task is marked Completed in memory and the test-flow result is reloaded;
			        // SaveFileStarting is not raised.
			        var bidirGenerationFailed = new SaveFileResultEventArgs(false, bidirAnalysisEx.Message);
			        bidirGenerationFailed.ErrorMessage = AddDiscardMentionInTheErrorMessage(AddTestFlowMentionInTheErrorMessage(bidirGenerationFailed.ErrorMessage));
			        OnBidirGenerationFailed(bidirGenerationFailed);

			        opticalClientService.SetTaskCompletionStatus(NTaskCompletionStatus.Completed);
			        opticalClientService.UpdateTaskMemory();

			        Context.Get<Catalog.Olm.Services.Interfaces.IOlmResultLoadTestFlowService>().LoadTestFlowResult();

			        return;
			    }

			    olmDataMeasurementBidir = new OlmDataMeasurement(bidirectionalAnalysis.OlmBidirMeasurement);
			    // The B operator is copied from the B-to-A half of the merged measurement.
			    olmDataMeasurementBidir.OperatorB = bidirectionalAnalysis.OlmBidirMeasurement.MeasurementBA.OperatorB;

				// Files are cleared only after the analysis has succeeded, so a failure leaves the
				// task's existing files in place.
				ClearResults(currentTask);

			    StartSaveSingleFiberBidirThread(olmDataMeasurementBidir, currentTask);

				OnSaveFileStarting();
			}
        }

        /// <summary>
        /// Rebuilds the bidirectional result after one direction was edited: the current
        /// measurement replaces one half and the other half comes from the stored bidirectional
        /// result.
        /// </summary>
        public void SaveUpdatedBidirSingleFiberBidir()
		{
			Task currentTask = opticalClientService.GetCurrentTask();
			OlmData bidirectionalResult = opticalClientService.GetCurrentResultData(PartialMode.Full);

			if (bidirectionalResult.IsOlmDataValid)
			{
				var bidirectionalAnalysis = new BidirectionalAnalysis();
				OlmDataMeasurement olmDataMeasurementBidir;
			    try
			    {
				    // With B-to-A selected, the current data becomes the A-to-B half and the
				    // B-to-A half is kept from the file; otherwise the stored A-to-B half is kept.
				    if (olmInstrumentService.SingleFiberBidirSelectedDirection == LocationsDirection.BToA)
				    {
					    bidirectionalAnalysis.BuildBidirectionalMeasurement(measurementService.CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData.OlmMeasures[0], bidirectionalResult.OlmBidirectionalMeasures[0].MeasurementBA);
				    }
				    else
				    {
					    bidirectionalAnalysis.BuildBidirectionalMeasurement(bidirectionalResult.OlmBidirectionalMeasures[0].MeasurementAB, measurementService.CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData.OlmMeasures[0]);
				    }
			    }
			    catch(BidirectionalAnalysisException bidirAnalysisEx)
			    {
			        var bidirGenerationFailed = new SaveFileResultEventArgs(false, bidirAnalysisEx.Message);
			        bidirGenerationFailed.ErrorMessage = AddDiscardMentionInTheErrorMessage(AddTestFlowMentionInTheErrorMessage(bidirGenerationFailed.ErrorMessage));
			        OnBidirGenerationFailed(bidirGenerationFailed);

			        opticalClientService.SetTaskCompletionStatus(NTaskCompletionStatus.Completed);
			        opticalClientService.UpdateTaskMemory();

			        Context.Get<Catalog.Olm.Services.Interfaces.IOlmResultLoadTestFlowService>().LoadTestFlowResult();

			        return;
			    }

			    olmDataMeasurementBidir = new OlmDataMeasurement(bidirectionalAnalysis.OlmBidirMeasurement);
				olmDataMeasurementBidir.OperatorB = bidirectionalAnalysis.OlmBidirMeasurement.MeasurementBA.OperatorB;

				ClearResults(currentTask);

			    StartSaveSingleFiberBidirThread(olmDataMeasurementBidir, currentTask);

                OnSaveFileStarting();
			}
        }

		/// <summary>
		/// This only sets the reduced flag; the Save call in SaveOlmData is what writes partial
		/// data.
		/// </summary>
		private void UpdateReducedDataInOlmMeasurement(OlmData olmData)
		{
			if (GetPartialMode() == PartialMode.Reduced)
			{
				ForceReducedDataInOlmMeasurement(olmData);
			}
		}

		/// <summary>
		/// Each thread starter builds the save-function snapshot on the caller's thread, and
		/// BenchmarkUtil.Start here is paired with the Stop call at the end of the matching task
		/// method.
		/// </summary>
		private void StartSaveFirstMeasurementSingleFiberBidirThread(OlmDataMeasurement olmDataMeasurement, Task associatedTask, bool isPostProcessing)
		{
			BenchmarkUtil.Start("OlmSave");

			Dictionary<string, SaveMethodDelegate> saveMethodList = GetFileFunctionsToSave();

			// The thread is created with default settings, so it is a foreground thread and keeps
			// the process alive until the save ends.
			Thread saveThread = new Thread
			(
				() =>
				{
					SaveFirstMeasurementSingleFiberBidirTask(saveMethodList, olmDataMeasurement, associatedTask, isPostProcessing);
				}
			);

			saveThread.Start();
		}

		private void StartSaveSingleFiberBidirThread(OlmDataMeasurement olmDataMeasurement, Task associatedTask)
		{
			BenchmarkUtil.Start("OlmSave");

			Dictionary<string, SaveMethodDelegate> saveMethodList = GetFileFunctionsToSave();

			Thread saveThread = new Thread
			(
				() =>
				{
					SaveSingleFiberBidirTask(saveMethodList, olmDataMeasurement, associatedTask);
				}
			);

			saveThread.Start();
		}

		private void StartSaveThread(List<OlmDataMeasurement> olmDataMeasurements, List<Task> associatedTasks, bool isPostProcessing)
		{
			BenchmarkUtil.Start("OlmSave");

			Dictionary<string, SaveMethodDelegate> saveMethodList = GetFileFunctionsToSave();

			Thread saveThread = new Thread
			(
				() =>
				{
					SaveTask(saveMethodList, olmDataMeasurements, associatedTasks, isPostProcessing);
				}
			);

			saveThread.Start();
		}

		/// <summary>
		/// The IOLM save is always added first, then PDF if report saving is enabled, then SOR if
		/// SOR export is enabled; preference changes made after this call do not affect a running
		/// save.
		/// </summary>
		private Dictionary<string, SaveMethodDelegate> GetFileFunctionsToSave()
		{
			Dictionary<string, SaveMethodDelegate> saveMethodList = new Dictionary<string, SaveMethodDelegate>()
			{
				{ olmSaveFileMethodName, SaveOlmData }
			};

			if (this.preferencesService.Preferences.EnableReportSaving)
			{
				saveMethodList.Add(pdfSaveFileMethodName, SavePDFFile);
			}

			if (preferencesService.Preferences.EnableSorFileExport)
			{
				saveMethodList.Add(sorSaveFileMethodName, SaveSORFile);
			}

			return saveMethodList;
		}

		/// <summary>
		/// Handlers receive null as the event arguments.
		/// </summary>
		private void OnSaveFileStarting()
		{
			if (SaveFileStarting != null)
			{
				SaveFileStarting(this, null);
			}
		}

		private void OnSaveModifiedFileStarting()
		{
			if (SaveModifiedFileStarting != null)
			{
				SaveModifiedFileStarting(this, null);
			}
		}

		private void OnSaveFileCompleted(SaveFileResultEventArgs saveFileResultEventArgs)
		{
			if (SaveFileCompleted != null)
			{
				SaveFileCompleted(this, saveFileResultEventArgs);
			}
		}

		private void OnBidirGenerationFailed(SaveFileResultEventArgs saveFileResultEventArgs)
		{
			if (BidirGenerationFailed != null)
			{
				BidirGenerationFailed(this, saveFileResultEventArgs);
			}
		}

		/// <summary>
		/// Adds an IOLM result file entry to the task and writes the data to its path; any
		/// exception from the storage call becomes a failed SaveResult carrying a message built
		/// from that path.
		/// </summary>
		private SaveResult SaveOlmData(OlmData olmData, Task associatedTask)
		{
			// Create Result File
			string fileExtension = olmData.OlmBidirectionalMeasures.Count > 0 ? this.olmBidirFileExtension : this.olmFileExtension;
			ResultFile resultFile = associatedTask.AddResultFile(fileExtension, NResultFileType.IOLM);

			SaveResult saveResult = new SaveResult();

			PartialMode partialMode = GetPartialMode();
		    // For example, a file path ending in "Test01" plus the IOLM extension leaves
		    // ["Test01"], which the PDF report then uses.
		    olmDataFilenameList = new List<string>() {Path.GetFileNameWithoutExtension(resultFile.FilePath)};
            bool olmDataFilenameAdded = true;
			try
			{
				Ralsanex.Olm.OlmStorage.Save(olmData, resultFile.FilePath, olmDataFilenameAdded, partialMode);
				saveResult.IsSuccess = true;
			}
			catch (Exception ex)
			{
				saveResult.IsSuccess = false;
				saveResult.ErrorMessage = this.saveExceptionMessageConverter.ConvertExceptionToMessage(ex, resultFile.FilePath);
			}

			return saveResult;
		}

		/// <summary>
		/// Returns Reduced only when the A-to-B configuration asks for reduced data and the test is
		/// not single-fiber bidirectional or the loop fiber is measured; for example, reduced data
		/// with single-fiber bidirectional and no loop gives Full.
		/// </summary>
		private PartialMode GetPartialMode()
		{
			PartialMode partialMode = PartialMode.Full;

			if (testConfigurationService.CurrentConfiguration.MeasurementConfigAB.ReducedData)
			{
				if ((!olmInstrumentService.IsSingleFiberBidirUsed)
				    ||
					(testParametersService.IsLoopFiberChecked))
				{
					partialMode = PartialMode.Reduced;
				}
			}

			return partialMode;
		}

		/// <summary>
		/// Sets the reduced flag on plain OLM measurements and on both halves of bidirectional
		/// ones, skipping null halves; other measure types are left untouched.
		/// </summary>
		private void ForceReducedDataInOlmMeasurement(OlmData olmData)
		{
			foreach (Ralsanex.Kernos.Optical.Measure measurement in olmData.Measures)
			{
				var olmMeasurement = measurement as Ralsanex.Olm.OlmMeasurement;
				if (null != olmMeasurement)
				{
					olmMeasurement.ReducedData = true;
				}
				
				var olmBiDirMeasurement = measurement as Ralsanex.Olm.OlmBidirectionalMeasurement;
				if (null != olmBiDirMeasurement)
				{
					olmMeasurement = olmBiDirMeasurement.MeasurementAB;
					if (null != olmMeasurement)
					{
						olmMeasurement.ReducedData = true;
					}

					olmMeasurement = olmBiDirMeasurement.MeasurementBA;
					if (null != olmMeasurement)
					{
						olmMeasurement.ReducedData = true;
					}
				}
			}
		}

		/// <summary>
		/// Builds the report in memory first and writes it to a new Report stream on the task only
		/// when building succeeded; a build error is converted with an empty path.
		/// </summary>
		private SaveResult SavePDFFile(OlmData olmData, Task associatedTask)
		{
			List<OlmData> olmDataList = new List<OlmData>() { olmData };
			
			SaveResult saveResult = new SaveResult();

			OlmReport olmReport = null;
			try
			{
				olmReport = reportFactoryService.CreateReport(olmDataList, measurementService.ThresholdsValidator, olmDataFilenameList, pdfFileExtension);
				saveResult.IsSuccess = true;
			}
			catch(Exception ex)
			{
				saveResult.IsSuccess = false;
				saveResult.ErrorMessage = this.saveExceptionMessageConverter.ConvertExceptionToMessage(ex, string.Empty);
			}

			if (saveResult.IsSuccess)
			{
				using (Stream resultPDFFileStream = associatedTask.CreateStreamResult(this.pdfFileExtension,
					NResultFileType.Report))
				{
					resultPDFFileStream.Write(olmReport.Buffer, 0, olmReport.Buffer.Length);
				}
			}

			return saveResult;
		}

		/// <summary>
		/// Writes one Bellcore file per extension that FileHelper returns for the data, each in the
		/// A-to-B direction; IsSuccess holds the outcome of the last file written.
		/// </summary>
		private  SaveResult SaveSORFile(OlmData olmData, Task associatedTask)
		{
			var saveResult = new SaveResult();

			List<string> bellcoreFilenameExtensions = Ralsanex.Catalog.Olm.Utilities.FileHelper.GetBellcoreFilenameExtensions(olmData);

			try
			{
				foreach (string bellcoreFilenameExtension in bellcoreFilenameExtensions)
				{
					ResultFile resultFile = new ResultFile();

					// Create Result File
					resultFile = associatedTask.AddResultFile(bellcoreFilenameExtension, NResultFileType.Odam);

					var olmDataFile = new OlmDataFile(olmData, resultFile.FilePath);
					saveResult.IsSuccess = FileHelper.SaveBellCoreExactWavelength(olmDataFile, LocationsDirection.AToB);
				}
			}
			catch(Exception ex)
			{
				saveResult.IsSuccess = false;
				saveResult.ErrorMessage = saveExceptionMessageConverter.ConvertExceptionToMessage(ex, "file error");
			}

			return saveResult;
		}

		/// <summary>
		/// Common shape of the IOLM, PDF and SOR savers, so the task methods can run them in
		/// sequence.
		/// </summary>
		public delegate SaveResult SaveMethodDelegate(OlmData olmData, Task associatedTask);

		/// <summary>
		/// Shared by the three task methods, each of which resets them at its start; they are
		/// written on the save thread.
		/// </summary>
		private bool atLeastOneSaveFail;
		private SaveResult saveResult;

		/// <summary>
		/// Runs the savers in order and stops at the first failure. On success the verdict stays
		/// Undefined, since only one direction exists, and the task is marked Completed and written
		/// to file. On failure the error gets the test-flow note and the task status is left as it
		/// was.
		/// </summary>
		private void SaveFirstMeasurementSingleFiberBidirTask(Dictionary<string, SaveMethodDelegate> saveMethodList, OlmDataMeasurement olmDataMeasurement, Task associatedTask, bool isPostProcessing)
		{
			atLeastOneSaveFail = false;
			saveResult = new SaveResult();

			foreach (KeyValuePair<string, SaveMethodDelegate> saveMethodEntry in saveMethodList)
			{
				SaveMethodDelegate saveMethod = saveMethodEntry.Value;
				saveResult = saveMethod(olmDataMeasurement.OlmData, associatedTask);

				if (!saveResult.IsSuccess) 
				{
					atLeastOneSaveFail = true;
					break;
				}
			}

			if (atLeastOneSaveFail)
			{
				saveResult.ErrorMessage = AddTestFlowMentionInTheErrorMessage(saveResult.ErrorMessage);
			}
			else
			{
				associatedTask.Result.Verdict = Verdict.Undefined;
				associatedTask.Result.IsPostProcessing = isPostProcessing;
				opticalClientService.SetTaskCompletionStatus(NTaskCompletionStatus.Completed);
				opticalClientService.UpdateTaskInFile();
			}

			// Cleared whatever the outcome, so CanSaveModifications does not start another save
			// for the same edit.
			measurementService.MeasurementModified = false;

			OnSaveFileCompleted(new SaveFileResultEventArgs(saveResult.IsSuccess, saveResult.ErrorMessage));

			BenchmarkUtil.Stop("OlmSave");
		}
        
		/// <summary>
		/// Same sequence as the first-measurement save, but the verdict comes from the merged
		/// measurement's global status, and the test-flow result is reloaded afterwards, whether
		/// the save succeeded or failed.
		/// </summary>
		private void SaveSingleFiberBidirTask(Dictionary<string, SaveMethodDelegate> saveMethodList, OlmDataMeasurement olmDataMeasurement, Task associatedTask)
		{
			atLeastOneSaveFail = false;
			saveResult = new SaveResult();

			foreach (KeyValuePair<string, SaveMethodDelegate> saveMethodEntry in saveMethodList)
			{
				SaveMethodDelegate saveMethod = saveMethodEntry.Value;
				saveResult = saveMethod(olmDataMeasurement.OlmData, associatedTask);

				if (!saveResult.IsSuccess)
				{
					atLeastOneSaveFail = true;
					break;
				}
			}

			if (atLeastOneSaveFail)
			{
				saveResult.ErrorMessage = AddTestFlowMentionInTheErrorMessage(saveResult.ErrorMessage);
			}
			else
			{
				associatedTask.Result.Verdict = PassFailConverter.ToVerdict(olmDataMeasurement.GlobalStatus);
				opticalClientService.SetTaskCompletionStatus(NTaskCompletionStatus.Completed);
				opticalClientService.UpdateTaskInFile();
			}

			measurementService.MeasurementModified = false;

			OnSaveFileCompleted(new SaveFileResultEventArgs(saveResult.IsSuccess, saveResult.ErrorMessage));

			BenchmarkUtil.Stop("OlmSave");

			Context.Get<Catalog.Olm.Services.Interfaces.IOlmResultLoadTestFlowService>().LoadTestFlowResult();
		}

		/// <summary>
		/// Saves measurement i into associatedTasks[i], running every saver for each measurement;
		/// taskIndex advances only after all savers succeed for a measurement.
		/// </summary>
		private void SaveTask(Dictionary<string, SaveMethodDelegate> saveMethodList, List<OlmDataMeasurement> olmDataMeasurements, List<Task> associatedTasks, bool isPostProcessing)
		{
			atLeastOneSaveFail = false;
			saveResult = new SaveResult();

			int taskIndex = 0;
			foreach (OlmDataMeasurement olmDataMeasurement in olmDataMeasurements)
			{
				foreach (KeyValuePair<string, SaveMethodDelegate> saveMethodEntry in saveMethodList)
				{
					SaveMethodDelegate saveMethod = saveMethodEntry.Value;
					saveResult = saveMethod(olmDataMeasurement.OlmData, associatedTasks[taskIndex]);

					if (!saveResult.IsSuccess)
					{
						atLeastOneSaveFail = true;
						break;
					}
				}

				// A fully saved measurement gives its task a verdict from its global status,
				// before any task is marked Completed.
				if (!atLeastOneSaveFail)
				{
					associatedTasks[taskIndex].Result.Verdict = PassFailConverter.ToVerdict(olmDataMeasurement.GlobalStatus);
					associatedTasks[taskIndex].Result.IsPostProcessing = isPostProcessing;
					taskIndex++;
				}
				else
				{
					// The first failure stops the outer loop: later measurements are not saved,
					// and SendCompleted is skipped, so no task is marked Completed.
					saveResult.ErrorMessage = AddTestFlowMentionInTheErrorMessage(saveResult.ErrorMessage);
					break;
				}
			}

			if (!atLeastOneSaveFail)
			{
				// For example, two measurements with two tasks give false, and both tasks become
				// Completed; one measurement with two tasks gives true, and the partner task
				// becomes Discarded.
				SendCompleted(!(olmDataMeasurements.Count == associatedTasks.Count));
			}

			measurementService.MeasurementModified = false;

			OnSaveFileCompleted(new SaveFileResultEventArgs(saveResult.IsSuccess, saveResult.ErrorMessage));

			BenchmarkUtil.Stop("OlmSave");

			// A reload follows only a successful loop-fiber save.
			if (saveResult.IsSuccess && testParametersService.IsLoopFiberChecked)
			{
				Context.Get<Catalog.Olm.Services.Interfaces.IOlmResultLoadTestFlowService>().LoadTestFlowResult();
			}
		}

		/// <summary>
		/// Marks the current task Discarded, and in loop-fiber mode its partner task as well, but
		/// only in memory, through the Update…Memory calls rather than the file writes.
		/// </summary>
		public void AbortSavingFiles()
		{
			opticalClientService.SetTaskCompletionStatus(NTaskCompletionStatus.Discarded);
			opticalClientService.UpdateTaskMemory();

			if (testParametersService.IsLoopFiberChecked)
			{
				if (opticalClientService.IsLastTask)
				{
					opticalClientService.SetPreviousTaskCompletionStatus(NTaskCompletionStatus.Discarded);
					opticalClientService.UpdatePreviousTaskMemory();
				}
				else
				{
					opticalClientService.SetNextTaskCompletionStatus(NTaskCompletionStatus.Discarded);
					opticalClientService.UpdateNextTaskMemory();
				}
			}
		}

		/// <summary>
		/// Always marks the current task Completed and writes it to file; in loop-fiber mode the
		/// partner task, previous or next as in GetAssociatedTasks, is set to Discarded when only
		/// the current test was saved and to Completed otherwise.
		/// </summary>
		private void SendCompleted(bool currentTestOnly)
		{
			opticalClientService.SetTaskCompletionStatus(NTaskCompletionStatus.Completed);
			opticalClientService.UpdateTaskInFile();

			if (testParametersService.IsLoopFiberChecked)
			{
				if (opticalClientService.IsLastTask)
				{
					opticalClientService.SetPreviousTaskCompletionStatus(currentTestOnly ? NTaskCompletionStatus.Discarded : NTaskCompletionStatus.Completed);
					opticalClientService.UpdatePreviousTaskInFile();
				}
				else
				{
					opticalClientService.SetNextTaskCompletionStatus(currentTestOnly ? NTaskCompletionStatus.Discarded : NTaskCompletionStatus.Completed);
					opticalClientService.UpdateNextTaskInFile();
				}
			}
		}

	    /// <summary>
	    /// Appends a newline and the resource note to the message; for example "Disk full" becomes
	    /// "Disk full", a line break, then the note.
	    /// </summary>
	    private string AddTestFlowMentionInTheErrorMessage(string errorMessage)
		{
		    StringBuilder stringBuilder = new StringBuilder();
		    stringBuilder.Append(errorMessage);
		    stringBuilder.AppendLine();
		    stringBuilder.Append(Resources.TEST_NOT_UPDATED_TESTFLOW);
		    return stringBuilder.ToString();
        }

        private string AddDiscardMentionInTheErrorMessage(string errorMessage)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(errorMessage);
            stringBuilder.AppendLine();
            stringBuilder.Append(Resources.TEST_DISCARDED_TESTFLOW);
            return stringBuilder.ToString();
        }

		/// <summary>
		/// The order is previous then current when the current task is the last one, and current
		/// then next otherwise; it must match the order of SaveableOlmDataMeasurements.
		/// </summary>
		private List<Task> GetAssociatedTasks()
		{
			Task currentTask = opticalClientService.GetCurrentTask();
			Task previousTask = opticalClientService.GetPreviousTask();
			Task nextTask = opticalClientService.GetNextTask();

			List<Task> associatedTasks = new List<Task>();
			if (testParametersService.IsLoopFiberChecked)
			{
				if (opticalClientService.IsLastTask)
				{
					associatedTasks.Add(previousTask);
					associatedTasks.Add(currentTask);
				}
				else
				{
					associatedTasks.Add(currentTask);
					associatedTasks.Add(nextTask);
				}
			}
			else
			{
				associatedTasks.Add(currentTask);
			}

			return associatedTasks;
		}

		/// <summary>
		/// Removes only the file list; the verdict and identification are kept.
		/// </summary>
		private void ClearResults(Task currentTask)
		{
			currentTask.Result.ResultFiles.Clear();
		}

		/// <summary>
		/// Copies bidirectional identification from measurement i into the Identification of task
		/// i, using the same pairing as SaveTask.
		/// </summary>
		private void ApplyBidirIdentification()
		{
            List<Task> associatedTasks = GetAssociatedTasks();

		    var olmIdentificationTestFlowService = Context.Get<IOlmIdentificationService>() as OlmIdentificationTestFlowService;

		    int taskIndex = 0;

		    foreach (OlmDataMeasurement olmDataMeasurement in measurementService.CurrentOlmMeasurementTest.SaveableOlmDataMeasurements)
		    {
		        olmIdentificationTestFlowService.ApplyBidirIdentification(olmDataMeasurement, associatedTasks[taskIndex].Identification, olmDataMeasurement.Measure);
                taskIndex++;
            }
        }

		#region "Results reload handling"

		/// <summary>
		/// Each flag is set by a starting event and cleared by its completed event; all three must
		/// be false before a modified measurement is saved again.
		/// </summary>
		private bool acquisitionStarted;
		private bool loadingStarted;
		private bool directionChangeStarted;

		/// <summary>
		/// Fires on every edit; CanSaveModifications decides whether the edit is saved now.
		/// </summary>
		private void MeasurementService_MeasurementWasModified(object sender, EventArgs e)
		{
			if (CanSaveModifications())
			{
				SaveAllFilesForCurrentTask();
			}
		}

		void OlmInstrumentService_AcquisitionSequenceCompleted(object sender, AcqCompletedEventArgs e)
		{
			acquisitionStarted = false;
		}

		void OlmInstrumentService_AcquisitionSequenceStarted(object sender, EventArgs e)
		{
			acquisitionStarted = true;
		}

		void ResultLoadTestFlowService_ResultLoaded(object sender, Ralsanex.Catalog.Otdr.ResultLoadedEventArgs e)
		{
			loadingStarted = false;
		}

		void ResultLoadTestFlowService_ResultLoading(object sender, EventArgs e)
		{
			loadingStarted = true;
		}

		void ResultLoadTestFlowService_DirectionChanged(object sender, EventArgs e)
		{
			directionChangeStarted = false;
		}

		void ResultLoadTestFlowService_DirectionChanging(object sender, EventArgs e)
		{
			directionChangeStarted = true;
		}

		/// <summary>
		/// Unidirectional data counts as complete only when every OLM measure reports Completed,
		/// and bidirectional data always counts as complete; null data, or data with neither result
		/// kind, gives false. For example, two measures with one not completed give false.
		/// </summary>
		private bool AcquisitionCompleted()
		{
			bool completed = false;

			OlmData olmData = measurementService.GetCurrentOlmData();
			if (null != olmData)
			{
				if (olmData.HasOlmResult)
				{
					// Unidir, test if acq completed
					completed = true;
					foreach (OlmMeasurement olmMeasurement in olmData.OlmMeasures)
					{
						completed &= olmMeasurement.CompletionStatus == Ralsanex.Olm.CompletionStatus.Completed;
					}
				}
				else if (olmData.HasBidirResult)
				{
					// Bidir, ok
					completed = true;
				}
			}

			return completed;
		}

		/// <summary>
		/// Allows an automatic save only when the measurement was edited, the acquisition is
		/// complete, the A-to-B direction is shown and no acquisition, load or direction change is
		/// in progress.
		/// </summary>
		private bool CanSaveModifications()
		{
			return measurementService.MeasurementModified
				&& (AcquisitionCompleted())
				&& (measurementService.CurrentSelectedDirection == BidirFileDirection.AB)
				&& !acquisitionStarted
				&& !loadingStarted
				&& !directionChangeStarted
			;
		}
		
		#endregion
	}
}
