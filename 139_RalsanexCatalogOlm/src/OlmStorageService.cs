using System;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;

namespace Ralsanex.Catalog.Olm
{
    internal class OlmStorageService : IOlmStorageService
    {
        #region Events

        public event EventHandler<StorageQuickSaveEventArgs> QuickSaving;
        public event EventHandler<StorageCancelEventArgs> QuickPowerMeterSaving;

        #endregion

        #region Fields

        private readonly IOlmMeasurementService measurementService;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="OlmStorageService"/> class.
        /// </summary>
        public OlmStorageService()
        {
            // Resolved once at construction, so the measurement service must be registered in
            // Context before this service is created.
            this.measurementService = Context.Get<IOlmMeasurementService>();
        }

        #endregion

        #region IStorageService Members

        /// <summary>
        /// Gets or sets a boolean indicating if save cancellation must be allowed for parent object.
        /// </summary>
        public Boolean AllowSaveCancellation { get; set; }

        /// <summary>
        /// Gets or sets a boolean indicating if the application is closing.
        /// </summary>
        public Boolean AppExiting { get; set; }

        /// <summary>
        /// Gets or sets a boolean indicating if it shall prompt the user for saving before first test execution (not the first quick save of the application).
        /// </summary>
        public Boolean ForceSaveAs { get; set; }
       
        /// <summary>
        /// Quicks the save.
        /// </summary>
        /// <param name="prompt">if set to <c>true</c> [prompt].</param>
        /// <returns></returns>
        public Boolean QuickSave(Boolean prompt)
        {
            // With file saving turned off in preferences, nothing is raised and the save counts as
            // a success.
            if (Context.Get<IOlmPreferencesService>().Preferences.EnableFile)
            {
                // Copied to a local so a handler removed on another thread cannot cause a null
                // call.
                var handler = this.QuickSaving;
                if (handler != null)
                {
                    // Throws if there is no current test or data measurement while a handler is
                    // attached.
                    StorageQuickSaveEventArgs e = new StorageQuickSaveEventArgs(prompt, this.measurementService.CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData);
                    handler(this, e);
                    if (e.Cancel)
                    {
                        return false;
                    }
                }
            }
            // No subscriber also counts as a successful save.
            return true;
        }

        public void QuickSavePowerMeter(PMMeasureCollection pmMeasures)
        {
            var testConfigurationService = Context.Get<IOlmTestConfigurationService>();
            var olmIdentificationService = Context.Get<IOlmIdentificationService>();
            var olmInstrumentService = Context.Get<IOlmInstrumentService>();

            //Clone the configuration
            OlmData dataToSave = testConfigurationService.CurrentConfiguration.OlmData.Clone() as OlmData;

            // Works on a clone, so the PM measures cleared here do not touch the current
            // configuration.
            dataToSave.PMMeasures.Clear();
            foreach (PMMeasure pm in pmMeasures)
            {
                dataToSave.Measures.Add(pm);
            }

            olmInstrumentService.AddInstrumentInformationInOlmData(dataToSave);

            // Assumes the cloned data holds at least one OLM measurement; otherwise this throws.
            var olmMeasure = dataToSave.OlmMeasures[0];
       
            olmMeasure.CompletionStatus = CompletionStatus.Completed;
            olmIdentificationService.ApplyNextIdentification(olmMeasure);
            // Both timestamps are stored in UTC.
            olmMeasure.Date = DateTime.Now.ToUniversalTime();
            olmMeasure.DateTime = DateTime.Now.ToUniversalTime();

            var handler = this.QuickPowerMeterSaving;
            if (handler != null)
            {
                StorageCancelEventArgs e = new StorageCancelEventArgs(dataToSave);               
                handler(this, e);
                if (e.Cancel)
                {
                    return;
                }
            }

            // Runs only when no handler cancelled; a cancelled save leaves the measurement marked
            // as modified.
            this.measurementService.MeasurementModified = false;
        }
        #endregion
    }
}
