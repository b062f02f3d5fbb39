/// <summary>
/// The namespace declaring all the services for the iOLM catalog.
/// </summary>
namespace Ralsanex.Catalog.Olm
{
    using Ralsanex.Catalog.Olm.Models;
    using Ralsanex.Catalog.Olm.Services.Interfaces;
    using Ralsanex.Catalog.Otdr;
    using Ralsanex.Catalog.Otdr.Models;
    using Ralsanex.Catalog.Otdr.Services.CaptureImage;
    using Ralsanex.Catalog.Otdr.Services.OpenFile;
    using Ralsanex.Catalog.Otdr.Services.Settings;
    using Ralsanex.Catalog.Otdr.Services.TestConfiguration;
    using Ralsanex.Catalog.Otdr.Services.TestFlow;
    using Ralsanex.Kernos;
    using Ralsanex.Olm;
    using Ralsanex.TestFlow.NG.Optical;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Ralsanex.Catalog.Olm.Services.CustomSolution;
    using Ralsanex.Catalog.Olm.Services;

    /// <summary>
    /// Load and save the task and results after the measurement of a new task has been executed
    /// </summary>
    public class OlmResultLoadTestFlowService : IOlmResultLoadTestFlowService
    {
        #region Private fields

        private readonly IOpenFileService openFileService;
        private readonly IOlmOpticalClientService opticalClientService;
        private readonly IOlmInstrumentService olmInstrumentService;
        private readonly IOlmMeasurementService measurementService;
        private readonly ITestConfigLoaderTestFlowService testConfigLoaderTestFlowService;
        private readonly ICustomSolutionService customSolutionService;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OlmResultLoadTestFlowService"/> class.
        /// </summary>
        public OlmResultLoadTestFlowService()
        {
            // The collaborators are resolved from the shared Context here and never reassigned,
            // since the fields are read-only.
            this.openFileService = Context.Get<IOpenFileService>();
            this.opticalClientService = Context.Get<IOlmOpticalClientService>();
            this.olmInstrumentService = Context.Get<IOlmInstrumentService>();
            this.measurementService = Context.Get<IOlmMeasurementService>();
            this.testConfigLoaderTestFlowService = Context.Get<ITestConfigLoaderTestFlowService>();
            this.customSolutionService = Context.Get<ICustomSolutionService>();

            // The status starts as Failed. It changes when an acquisition completes (set to
            // Loaded) or when a background load returns a result.
            this.LastResultLoadedStatus = ResultLoadedStatus.Failed;

            // These subscriptions drive the service: a completed acquisition marks the status
            // Loaded, a live fiber detection blocks later loads, a direction change swaps the
            // displayed data, and a data change in the optical client triggers LoadTestFlowResult.
            this.olmInstrumentService.AcquisitionCompleted += this.OlmInstrumentService_AcquisitionCompleted;
            this.olmInstrumentService.LiveFiberDetected += this.OlmInstrumentService_LiveFiberDetected;
            this.measurementService.CurrentSelectedDirectionUpdated += MeasurementService_CurrentSelectedDirectionUpdated;
            this.opticalClientService.OnDataChanged += opticalClientService_OnDataChanged;
        }

        /// <summary>
        /// Swaps the measurement shown for the newly selected direction. Results without
        /// bidirectional data are ignored, and so are calls when the optical client has no current
        /// iOLM file (olmData is null then).
        /// </summary>
        void MeasurementService_CurrentSelectedDirectionUpdated(object sender, EventArgs e)
        {
            // Reduced mode returns the optical client's cached partial data unless the first iOLM
            // file path of the current result has changed.
            var olmData = opticalClientService.GetCurrentResultData(OlmStorage.PartialMode.Reduced);
            if (olmData != null && olmData.HasBidirResult)
            {
                //Stand for EVT-OLM5_014998
                FireDirectionChanging();

                // For BIDIR the cache is discarded and the file reloaded, so the combined data
                // replaces a single-direction view. AB and BA wrap one direction of the first
                // bidirectional measure in an OlmDataMeasurement and take its OlmData. Any other
                // value keeps the data read at the top.
                switch (measurementService.CurrentSelectedDirection)
                {
                    case BidirFileDirection.BIDIR:
                        opticalClientService.DiscardResultDataFromMemory();
                        olmData = opticalClientService.GetCurrentResultData(OlmStorage.PartialMode.Reduced);
                        break;
                    case BidirFileDirection.AB:
                        // Only the first entry of OlmBidirectionalMeasures is read, for both AB
                        // and BA.
                        var olmDataMeasurementAB = new OlmDataMeasurement(olmData.OlmBidirectionalMeasures[0].MeasurementAB);
                        olmData = olmDataMeasurementAB.OlmData;
                        break;
                    case BidirFileDirection.BA:
                        var olmDataMeasurementBA = new OlmDataMeasurement(olmData.OlmBidirectionalMeasures[0].MeasurementBA);
                        olmData = olmDataMeasurementBA.OlmData;
                        break;
                    default:
                        break;
                }
                // The chosen data replaces the measurement service's data as a one-element list.
                measurementService.SetOlmData(new List<OlmDataFile> { new OlmDataFile(olmData) });

                // After the swap, the measurement is flagged as unmodified.
                measurementService.MeasurementModified = false;

                // Single-direction views get no edit permissions. Only the BIDIR view keeps
                // whatever permissions the newly set data carries.
                if (measurementService.CurrentSelectedDirection != BidirFileDirection.BIDIR)
                {
                    measurementService.CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.EditionPermissions = OlmDataMeasurement.EditionPermission.None;
                }

                //Stand for EVT-OLM5_014998
                FireDirectionChanged();
            }
        }
       
        #endregion

        #region Public properties

        /// <summary>
        /// Raised when the loading of the task result has started.
        /// </summary>
        public event EventHandler ResultLoading;

        /// <summary>
        /// Raised when the loading of the task result is completed (successfully or not).
        /// </summary>
        public event EventHandler<ResultLoadedEventArgs> ResultLoaded;

        /// <summary>
        /// Raised just before auto switch between directions
        /// </summary>
        public event EventHandler DirectionChanging;

        /// <summary>
        /// Raised just after auto switch between directions
        /// </summary>
        public event EventHandler DirectionChanged;

        /// <summary>
        /// Gets the last result loaded status.
        /// </summary>
        /// <value>
        /// The last result loaded status.
        /// </value>
        public ResultLoadedStatus LastResultLoadedStatus { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether [prevent load result after live fiber detected].
        /// </summary>
        public bool PreventLoadResultAfterLiveFiberDetected { get; set; }
        #endregion

        #region Private properties
        /// <summary>
        /// Loading is refused while any of these holds: an acquisition is in progress, a request
        /// for attention is active, the optical client is changing its current task internally, a
        /// live fiber was detected, or a bidir loopback sequence is paused after completing step 1
        /// or 2.
        /// </summary>
        private bool CanLoadResult
        {
            get
            {
                bool isAcquisitionInProgress = this.olmInstrumentService.AcquisitionInProgress;
                bool isInternalChangeCurrentTask = this.opticalClientService.InternalChangeCurrentTask;
                bool isRequestForAttentionActivated = this.opticalClientService.IsRequestForAttentionActivated;
                var sequence = this.olmInstrumentService.AcquisitionSequence;
                // For example, a paused BidirLoopbackAcquisitionSequence with CompletedSteps {1}
                // makes this true, so CanLoadResult is false. A running one, or a paused one with
                // only step 3 completed, leaves it false.
                bool bidirLoopbackAuthorization = sequence is BidirLoopbackAcquisitionSequence
                    && ((BidirLoopbackAcquisitionSequence)sequence).Paused
                    && (((BidirLoopbackAcquisitionSequence)sequence).CompletedSteps.Contains(1) || ((BidirLoopbackAcquisitionSequence)sequence).CompletedSteps.Contains(2));
                return !(isAcquisitionInProgress || isRequestForAttentionActivated || isInternalChangeCurrentTask || PreventLoadResultAfterLiveFiberDetected || bidirLoopbackAuthorization);
            }
        }

        private bool NeedToGenerateOtdrImages
        {
            get { return customSolutionService.IsActivated("A7AAB5C3-7008-48BC-B519-AD2228123239"); }
        }
        #endregion

        #region Private method

        private void OlmInstrumentService_LiveFiberDetected(object sender, EventArgs e)
        {
            // Only set to true in this class, so every later LoadTestFlowResult is skipped until a
            // caller resets the property through its public setter.
            PreventLoadResultAfterLiveFiberDetected = true;
        }

        private void OlmInstrumentService_AcquisitionCompleted(object sender, AcqCompletedEventArgs e)
        {
            // Marks the status Loaded on every completed acquisition, whatever the outcome of a
            // later background load. RunWorkerCompleted can overwrite it.
            this.LastResultLoadedStatus = ResultLoadedStatus.Loaded;
        }
   
        private void opticalClientService_OnDataChanged(object sender, EventArgs e)
        {
            // Every data change reported by the optical client asks for a reload, still subject to
            // CanLoadResult.
            LoadTestFlowResult();
        }
        

        /// <summary>
        /// Load Otdr test flow result
        /// <remarks>New task has been executed, therefore a request for attention refresh did occur</remarks>
        /// </summary>
        public void LoadTestFlowResult()
        {
            if (this.CanLoadResult)
            {
                // With a null current task, LoadResult does nothing, and neither ResultLoading nor
                // ResultLoaded is raised.
                this.LoadResult(this.opticalClientService.GetCurrentTask());
            }
        }

        /// <summary>
        /// Loads the result of the specified task in the background.
        /// </summary>
        /// <param name="task">The finished optical client task.</param>
        private void LoadResult(Ralsanex.TestFlow.NG.Optical.Task task)
        {
            if (task != null)
            {
                // File loading runs in DoWork on the worker, and RunWorkerCompleted raises
                // ResultLoaded. ResultLoading is raised only after RunWorkerAsync has been called.
                using (var saveBackgroundWorker = new BackgroundWorker())
                {
                    saveBackgroundWorker.WorkerReportsProgress = false;
                    saveBackgroundWorker.WorkerSupportsCancellation = false;

                    saveBackgroundWorker.DoWork += SaveBackgroundWorker_DoWork;
                    saveBackgroundWorker.RunWorkerCompleted += SaveBackgroundWorker_RunWorkerCompleted;
                    saveBackgroundWorker.RunWorkerAsync(task);
                    this.FireResultLoading();
                }
            }
        }

        private void SaveBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The task travels through e.Argument. A non-Task argument leaves e.Result null, which
            // the completion handler reports as FailedUnrecoverable.
            var task = e.Argument as Ralsanex.TestFlow.NG.Optical.Task;

            if (task != null)
            {
                ResultLoadedStatus taskResultLoadedStatus = this.LoadTask(task);

                e.Result = new ResultLoadTestFlow { Name = task.Name, Status = taskResultLoadedStatus };
            }
        }

        private void SaveBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception in DoWork, or a missing result, produces FailedUnrecoverable event args
            // and leaves LastResultLoadedStatus unchanged. Only a real result updates it. Since
            // result is null whenever e.Error is set, the error never reaches the event args built
            // below.
            ResultLoadTestFlow result = e.Error == null ? e.Result as ResultLoadTestFlow : null;
            ResultLoadedEventArgs resultLoadedEventArgs = new ResultLoadedEventArgs(ResultLoadedStatus.FailedUnrecoverable);

            if (result != null)
            {
                resultLoadedEventArgs = new ResultLoadedEventArgs(result.Status, e.Error, result.Name);
                this.LastResultLoadedStatus = result.Status;
            }

            this.FireResultLoaded(resultLoadedEventArgs);
        }

        /// <summary>
        /// The outcome is Failed if the result's completion status is not done, FailedUnrecoverable
        /// if it is done but no iOLM or bidir file exists on disk, and otherwise whatever
        /// LoadiOLMResult returns.
        /// </summary>
        private ResultLoadedStatus LoadTask(Ralsanex.TestFlow.NG.Optical.Task task)
        {
            // only managed case for OlmResultLoad Service
            ResultLoadedStatus taskResultLoadedStatus = ResultLoadedStatus.Failed;

            // The status is checked on the result of the task passed in, from which the file is
            // also loaded.
            var result = task.Result;

            if (this.opticalClientService.IsCompletionStatusDone(result))
            {
                if (this.opticalClientService.IsiOlmFileExists(result))
                {
                    taskResultLoadedStatus = this.LoadiOLMResult(task.Result);
                }
                else
                {
                    taskResultLoadedStatus = ResultLoadedStatus.FailedUnrecoverable;
                }
            }

            // EVT-OLM5_024543 - On clear le graph si le résultat n'a pas été correctement chargé
            if (taskResultLoadedStatus != ResultLoadedStatus.Loaded)
            {
                measurementService.ClearCurrentMeasure();
            }

            // The task's test configuration is loaded in every case, after the result and after
            // any clearing of the measure.
            this.testConfigLoaderTestFlowService.LoadTestConfiguration(task.InputFiles);

            return taskResultLoadedStatus;
        }

        /// <summary>
        /// Loads the first iOLM file, or the bidir file when there is none, in Reduced mode through
        /// the open-file service. The error message it returns is not used. A false return or any
        /// exception both map to FailedUnrecoverable.
        /// </summary>
        private ResultLoadedStatus LoadiOLMResult(Ralsanex.TestFlow.NG.Optical.Result result)
        {
            ResultLoadedStatus ret = ResultLoadedStatus.FailedUnrecoverable;

            string errorMessage = string.Empty;

            // IsiOlmFileExists was checked in LoadTask just before this, so resultFile is expected
            // to be non-null here.
            Ralsanex.TestFlow.NG.Optical.ResultFile resultFile = this.opticalClientService.GetFirstiOLMResult(result);

            // Turned off before the load and not restored in this method.
            this.openFileService.ChangeSavePreferencesAfterOpening = false;

            try
            {
                //EVT-OLM5_023382 - IBI - Ajouter l'affichage de la mesure Unidir en mode partiel
                if (this.openFileService.LoadOlmData(resultFile.FilePath, OlmStorage.PartialMode.Reduced, out errorMessage))
                {
                    ret = ResultLoadedStatus.Loaded;
                }
                else
                {
                    ret = ResultLoadedStatus.FailedUnrecoverable;
                }
            }
            catch
            {
                ret = ResultLoadedStatus.FailedUnrecoverable;
            }
           
            return ret;
        }

        /// <summary>
        /// Like the other Fire methods, this passes null EventArgs, so handlers must not
        /// dereference the argument.
        /// </summary>
        private void FireResultLoading()
        {
            if (this.ResultLoading != null)
            {
                this.ResultLoading(this, null);
            }
        }

        /// <summary>
        /// Runs on the completion side of the worker, once for each started load, successful or
        /// not.
        /// </summary>
        private void FireResultLoaded(ResultLoadedEventArgs resultLoadedStatus)
        {
            if (this.ResultLoaded != null)
            {
                this.ResultLoaded(this, resultLoadedStatus);
            }
        }

        /// <summary>
        /// Fires the direction changing.
        /// </summary>
        private void FireDirectionChanging()
        {
            // DirectionChanging and DirectionChanged bracket the swap. Listeners see
            // DirectionChanging before SetOlmData and DirectionChanged after the edit permissions
            // are adjusted.
            if (this.DirectionChanging != null)
            {
                this.DirectionChanging(this, null);
            }
        }

        /// <summary>
        /// Fires the direction changed.
        /// </summary>
        private void FireDirectionChanged()
        {
            if (this.DirectionChanged != null)
            {
                this.DirectionChanged(this, null);
            }
        }
        #endregion
    }
}
