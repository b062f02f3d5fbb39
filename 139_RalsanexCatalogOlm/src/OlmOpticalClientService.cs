/// <summary>
/// The namespace declaring all the services for the iOLM catalog.
/// </summary>
namespace Ralsanex.Catalog.Olm
{
    using Ralsanex.Olm;
    using Ralsanex.Otdr.Globalization.Properties;
    using Ralsanex.TestFlow.NG.Optical;
    using System;
    using System.IO;
    using System.Linq;
    using Catalog.Olm.Utilities;
    using Catalog.Otdr.Services.TestFlow;

    /// <summary>
    /// The service used for the optical client, that is the in porcess Xml service, or the Xml testflow service. 
    /// This provides the necessary services to check the states of the Xml jobs manager, and the states and acquired data for an iOLM test.
    /// </summary>
    public class OlmOpticalClientService : OpticalClientService, IOlmOpticalClientService
    {
        #region Private constants
        /// <summary>
        /// Compared with the "SubType" entry of the current task's optional test information with
        /// an exact, case-sensitive match; any other value, or no entry, counts as not
        /// bidirectional.
        /// </summary>
        private const string bidirSubType = "Bidir";
        #endregion

        #region Private fields

        internal readonly IOlmInstrumentService olmInstrumentService;

        /// <summary>
        /// Each cache pairs an OlmData with the file path it was loaded from; an empty path
        /// together with a null object means nothing is cached, and a changed path forces a reload.
        /// </summary>
        private string currentResultDataFilename = string.Empty;
        private string currentResultPartialDataFilename = string.Empty;
        private string nextResultDataFilename = string.Empty;

        /// <summary>
        /// The partial cache may hold the very same object as the full cache, because a full load
        /// also fills it; a full-mode object is then returned for partial requests too.
        /// </summary>
        private OlmData currentResultData;
        private OlmData currentResultPartialData;
        private OlmData nextResultData;
        
        #endregion

        #region Public saturation event
        /// <summary>
        /// Stand for EVT-OLM5_014433: reset the selected direction after reloading the result of a job
        /// <remarks>There is no event for the reset of the Direction on the other parts of the testflowmodule</remarks>
        /// </summary>
        public event EventHandler OnResetDirection;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="OlmOpticalClientService" /> class.
        /// </summary>
        public OlmOpticalClientService()
        {
            // Subscribed here and never unsubscribed, so the instrument service keeps this
            // instance alive for as long as it lives itself.
            olmInstrumentService = Context.Get<IOlmInstrumentService>();
            olmInstrumentService.InitializationCompleted += InstrumentInitialized;
            olmInstrumentService.AcquisitionStarting += OlmInstrumentService_AcquisitionStarting;
            olmInstrumentService.AcquisitionCompleted += OlmInstrumentService_AcquisitionCompleted;
        }
        #endregion

        #region Protected properties
        /// <summary>
        /// Gets the type of the test.
        /// </summary>
        protected override string TestType
        {
            get
            {
                return "iOLM";
            }
        }

        /// <summary>
        /// Gets the serial number.
        /// </summary>
        protected override string SerialNumber
        {
            get
            {
                // At the moment, no better idea.
                // NGK-4143: The RemoteOptical client needs to have access to the olm serial number while the job is in progress.
                // Since the SN is put in the NextResult.txt file, the only way the OlmOpticalClient has to read the SN is from the OLM...
                return olmInstrumentService.SerialNumber;
            }
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Called by the parent DataChanged
        /// <para>Clear cached OLM results</para>
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OpticalClient_DataChanged(object sender, EventArgs e)
        {
            // The caches are emptied before listeners are told, so a handler that asks for the
            // current result reloads from the file instead of getting the old object.
            DiscardResultDataFromMemory();
            FireOnDataChanged();
        }
        #endregion

        #region Public methods
        /// <summary>
        /// The call to this function frees the memory from the Current result
        /// </summary>
        public void DiscardResultDataFromMemory()
        {
            // Object and file name are cleared together; clearing only the name would still
            // reload, but clearing only the object while the name matched would also reload, so
            // both stay in step.
            currentResultPartialData = currentResultData = null;
            currentResultPartialDataFilename = currentResultDataFilename = string.Empty;
        }


        /// <summary>
        /// Returns the OlmData from file.
        /// <para>Throws instead if there was a problem.</para>
        /// <para>Note that it returns the same object of currentResultData as long
        ///     as its file name has not changed.</para>
        /// </summary>
        /// <param name="partialMode"></param>
        /// <returns></returns>
        public OlmData GetCurrentResultData(OlmStorage.PartialMode partialMode)
        {
            OlmData ret = null;
            Result result = GetCurrentResult();

            // With no current task or no result file on disk, both caches are dropped so a later
            // call cannot return data from a job that is no longer shown.
            if (opticalClient.CurrentTask == null || !IsiOlmFileExists(result))
            {
                currentResultPartialData = currentResultData = null;
                currentResultPartialDataFilename = currentResultDataFilename = string.Empty;
            }
            else
            {
                ResultFile resultFile = GetFirstiOLMResult(result);

                // The partial branch only fills the partial cache; the full branch fills both,
                // because full data also serves partial requests.
                if (partialMode == OlmStorage.PartialMode.Reduced)
                {
                    // When the result lists no iOLM file the previous cached object is returned
                    // unchanged, although the existence check above makes this unlikely.
                    if (resultFile != null)
                    {
                        if (currentResultPartialData == null
                            || currentResultPartialDataFilename != resultFile.FilePath)
                        {
                            currentResultPartialData = FileHelper.Load(resultFile.FilePath, OlmStorage.PartialMode.Reduced);

                            currentResultPartialDataFilename = resultFile.FilePath;
                        }
                    }

                    ret = currentResultPartialData;
                }
                else
                {
                    if (resultFile != null)
                    {
                        if (currentResultData == null
                            || currentResultDataFilename != resultFile.FilePath)
                        {
                            // One full load fills both caches under the same path, so a following
                            // partial request for that file needs no second load.
                            currentResultPartialData = currentResultData = FileHelper.Load(resultFile.FilePath, OlmStorage.PartialMode.Full);

                            currentResultPartialDataFilename = currentResultDataFilename = resultFile.FilePath;
                        }
                    }

                    ret = currentResultData;
                }
            }

            return ret;
        }


        /// <summary>
        /// Gets the next OlmData from file.
        /// <para>Throws instead if there was a problem.</para>
        /// <para>Note that it returns the same object of currentResultData as long
        ///     as its file name has not changed.</para>
        /// </summary>
        /// <returns></returns>
        public OlmData NextResultData
        {
            get
            {
                Task task = GetNextTask();

                if (task == null)
                {
                    nextResultData = null;
                    nextResultDataFilename = string.Empty;
                }
                else
                {
                    Result result = task.Result;

                    // A missing result or a missing file on disk clears the cache, so the property
                    // returns null rather than data for a task that has no file.
                    if (result == null || !IsiOlmFileExists(result))
                    {
                        nextResultData = null;
                        nextResultDataFilename = string.Empty;
                    }
                    else
                    {
                        ResultFile resultFile = GetFirstiOLMResult(result);

                        // Reloaded only when the file path differs from the cached one; a file
                        // rewritten in place under the same path keeps returning the old object.
                        if (nextResultData == null
                            || nextResultDataFilename != resultFile.FilePath)
                        {
                            nextResultData = FileHelper.Load(resultFile.FilePath, OlmStorage.PartialMode.Full);

                            nextResultDataFilename = resultFile.FilePath;
                        }
                    }
                }

                return nextResultData;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is sub type bidir.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is sub type bidir; otherwise, <c>false</c>.
        /// </value>
        public bool IsSubTypeBidir
        {
            get
            {
                bool ret = false;

                if (opticalClient.CurrentTask != null)
                {
                    // Throws if the current task has no Identification or no optional test
                    // information list.
                    OptionalId foundElement = opticalClient.CurrentTask.Identification.OptionalTestInformation.
                        FirstOrDefault(x => x.Name == "SubType");
                    if (foundElement != null)
                    {
                        ret = foundElement.Value == bidirSubType;
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Determines whether the specified result in the tasklist and the file exists
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns>
        ///   <c>true</c> if [is iolm file exists] [the specified result]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsiOlmFileExists(Result result)
        {
            // Throws if the result or its file list is null; an empty list gives false.
            ResultFile resultFile = GetFirstiOLMResult(result);
            if (resultFile == null)
            {
                return false;
            }

            return File.Exists(resultFile.FilePath);
        }

        /// <summary>
        /// Determines whether [is result unidir] [the specified result].
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns>
        ///   <c>true</c> if [is result unidir] [the specified result]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsResultUnidir(Result result)
        {
            // Only the single-direction extension is matched, compared without regard to case, and
            // the file must also exist on disk.
            var resultFile = result.ResultFiles.FirstOrDefault(file => Path.GetExtension(file.FilePath).Equals(Resources.INVARIANT_IOLM_EXTENSION_WITH_POINT, StringComparison.OrdinalIgnoreCase));
            return (resultFile != null && File.Exists(resultFile.FilePath));
        }

        /// <summary>
        /// Determines whether [is result bidir] [the specified result].
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns>
        ///   <c>true</c> if [is result bidir] [the specified result]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsResultBidir(Result result)
        {
            var resultFile = result.ResultFiles.FirstOrDefault(file => Path.GetExtension(file.FilePath).Equals(Resources.INVARIANT_IOLM_BIDIR_EXTENSION_WITH_POINT, StringComparison.OrdinalIgnoreCase));
            return (resultFile != null && File.Exists(resultFile.FilePath));
        }

        /// <summary>
        /// Gets the first iOLM result.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns>return the first iolm or ibi result if the result is in the tasklist.</returns>
        public ResultFile GetFirstiOLMResult(Result result)
        {
            // A single-direction file wins over a bidirectional one when a result lists both; the
            // bidir file is the fallback.
            ResultFile resultFile = result.ResultFiles.FirstOrDefault(file => Path.GetExtension(file.FilePath).Equals(Resources.INVARIANT_IOLM_EXTENSION_WITH_POINT, StringComparison.OrdinalIgnoreCase));

            if (resultFile == null)
            {
                resultFile = result.ResultFiles.FirstOrDefault(file => Path.GetExtension(file.FilePath).Equals(Resources.INVARIANT_IOLM_BIDIR_EXTENSION_WITH_POINT, StringComparison.OrdinalIgnoreCase));
            }

            return resultFile;
        }
        #endregion

        #region Private methods

        private void InstrumentInitialized(object sender, EventArgs e)
        {
            Initialize();
        }

        /// <summary>
        /// Handles the AcquisitionCompleted event of the olmInstrumentService control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="AcqCompletedEventArgs"/> instance containing the event data.</param>
        private void OlmInstrumentService_AcquisitionCompleted(object sender, AcqCompletedEventArgs e)
        {
            // Keeps the optical client's acquisition flag in step with the instrument so the test
            // flow knows when a measurement is running.
            this.opticalClient.AcquisitionRunning = false;
        }

        /// <summary>
        /// Handles the AcquisitionStarting event of the olmInstrumentService control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OlmInstrumentService_AcquisitionStarting(object sender, EventArgs e)
        {
            this.opticalClient.AcquisitionRunning = true;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Stand for EVT-OLM5_014433: reset the selected direction after reloading the result of a job
        /// <remarks>There is no event for the reset of the Direction on the other parts of the testflowmodule</remarks>
        /// </summary>
        public void FireOnResetDirection()
        {
            // Raised with null event arguments; handlers must not read them.
            if (OnResetDirection != null)
            {
                OnResetDirection(this, null);
            }
        }
        #endregion
    }
}
