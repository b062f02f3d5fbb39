/*
 * Runs one calibration on the OLM instrument service for the step's test fiber type, then reports
 * the outcome through the step's status and its Completed notification. Execute subscribes to the
 * service's CalibrationCompleted event and then starts the calibration. The handler copies the
 * abort flag, diagnostics and measurement from the event and raises Completed unless Stop asked
 * for a silent stop. Dispose removes the subscription in case the event never arrived.
 */
namespace Ralsanex.Catalog.Olm.Models.CalibrationSequences
{
    public class CalibrationSequenceCalibrateStep: CalibrationSequenceStep
    {
        protected readonly IOlmInstrumentService olmInstrumentService;
        /// <summary>
        /// Set by Stop and read when the calibration completes; true suppresses the Completed
        /// notification. Execute resets it so each run starts non-silent.
        /// </summary>
        private bool silentStop;
        private bool disposed;

        public CalibrationSequenceCalibrateStep(string displayName, OlmInstruction instruction, TestFiberType? testFiberType)
            : base(displayName, instruction, testFiberType)
        {
            // Required because Execute converts TestFiberType.Value into the calibration type.
            if (testFiberType == null)
            {
                throw new System.ArgumentNullException("testFiberType");
            }

            this.olmInstrumentService = Context.Get<IOlmInstrumentService>();
            if (this.olmInstrumentService == null)
            {
                throw new System.ArgumentNullException("olmInstrumentService");
            }
        }
        
        public bool CalibrationAborted { get; protected internal set; }

        public Ralsanex.Olm.LinkReportCollection CalibrationDiagnostics { get; protected internal set; }
        
        public Ralsanex.Olm.OlmMeasurement OlmMeasurement { get; protected internal set; }
        
        public Ralsanex.Catalog.Olm.Models.OlmCalibration OlmCalibration { get; set; }
        
        public override void Execute()
        {
            this.silentStop = false;
            this.Status = CalibrationSequenceStep.StepStatus.Executing;
            this.OnStarted();

            // Subscribing before starting means a completion raised synchronously inside
            // StartCalibration is still handled.
            this.olmInstrumentService.CalibrationCompleted += this.OlmInstrumentService_CalibrationCompleted;
            this.olmInstrumentService.StartCalibration(Utilities.EnumUtil.TestFiberTypeToCalibrationType(this.TestFiberType.Value), false, this.OlmMeasurement, this.OlmCalibration);
        }
        
        internal override void Stop(bool silent)
        {
            this.silentStop = silent;
            this.olmInstrumentService.Stop();
        }
        
        protected override void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            if (disposing)
            {
                this.olmInstrumentService.CalibrationCompleted -= this.OlmInstrumentService_CalibrationCompleted;
            }

            this.disposed = true;
            base.Dispose(disposing);
        }

        private void OlmInstrumentService_CalibrationCompleted(object sender, CalibrationCompletedEventArgs e)
        {
            // Unsubscribing first makes the handler run once per Execute, so later calibrations
            // started elsewhere do not overwrite this step's results.
            this.olmInstrumentService.CalibrationCompleted -= this.OlmInstrumentService_CalibrationCompleted;
            this.CalibrationAborted = e.Aborted;
            this.CalibrationDiagnostics = e.CalibrationDiagnostics;
            this.OlmMeasurement = e.OlmMeasurement;
            this.Status = CalibrationSequenceStep.StepStatus.Completed;

            // Completed is raised only once the instrument has left Busy, polling every
            // millisecond, so code reacting to Completed does not find a Busy instrument.
            while (this.olmInstrumentService.State == Ralsanex.Kernos.Instrument.State.Busy)
            {
                System.Threading.Thread.Sleep(1);
            }

            if (!this.silentStop)
            {
                this.OnCompleted();
            }
        }
    }
}
