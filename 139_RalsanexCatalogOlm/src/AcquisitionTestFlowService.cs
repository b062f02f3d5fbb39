namespace Ralsanex.Catalog.Olm
{
    using System;

    /// <summary>
    /// The acquisition service of TestFlow mode: it stops a running acquisition when the flow asks, and tells the flow
    /// when an acquisition sequence ended normally, so that its files can be saved to the task.
    /// </summary>
    public class AcquisitionTestFlowService : IAcquisitionTestFlowService
    {
        private readonly IOlmInstrumentService olmInstrumentService;
        private readonly ISaveFileTestFlowService saveFileTestFlowService;

        public event EventHandler FilesReadyToBeSaved;

        public AcquisitionTestFlowService(IOlmInstrumentService olmInstrumentService, IOlmOpticalClientService olmOpticalClientService,
            ISaveFileTestFlowService saveFileTestFlowService, IOlmTestParametersService olmTestParametersService)
        {
            this.olmInstrumentService = olmInstrumentService;
            this.saveFileTestFlowService = saveFileTestFlowService;
            olmInstrumentService.AcquisitionSequenceCompleted += OlmInstrumentService_AcquisitionSequenceCompleted;
        }

        /// <summary>
        /// Stops the acquisition and the saving of its files.
        /// </summary>
        public void AbortAcquisition()
        {
            olmInstrumentService.Stop();
            saveFileTestFlowService.AbortSavingFiles();
        }

        private void OlmInstrumentService_AcquisitionSequenceCompleted(object sender, AcqCompletedEventArgs e)
        {
            if (!e.Aborted && FilesReadyToBeSaved != null)
            {
                FilesReadyToBeSaved(this, EventArgs.Empty);
            }
        }
    }
}
