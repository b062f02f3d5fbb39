namespace Ralsanex.Catalog.Olm
{
    using Kernos;
    using Ralsanex.Olm;

    /// <summary>
    /// Standard acquisition sequence for OLM. Only a unidirectional acquisition will be performed.
    /// </summary>
    public class StandardAcquisitionSequence : AcquisitionSequence
    {
        /// <summary>
        /// Captured from the measurement service each time an acquisition completes; stays null
        /// until the first completion, so no completed event is raised before then.
        /// </summary>
        private OlmMeasurementTest olmMeasurementTest;

        /// <summary>
        /// Number of step of the sequence in order to provide a number of total runs.
        /// </summary>
        public override int NumberOfSteps
        {
            get { return 1; }
        }

        /// <summary>
        /// Increment the number of steps completed then decide whether or not to continue the acquisition sequence and launch any acquisition.
        /// </summary>
        /// <returns>True if the sequence has not completed.</returns>
        protected override bool NextStep()
        {
            // Next step increment the number of steps completed and check whether the number of steps completed == total number of steps.
            if (base.NextStep())
            {
                // When a redo is requested the sequence restarts acquisition instead of finishing,
                // even though the step count has been reached.
                if (!redoStep && olmMeasurementTest != null)
                {
                    // The completed event is flagged when there is no current measurement, no
                    // measure, or a NotDone status.
                    OnCompleted(new AcqCompletedEventArgs(olmMeasurementTest.CurrentOlmDataMeasurement == null
                                || olmMeasurementTest.CurrentOlmDataMeasurement.Measure == null
                                || olmMeasurementTest.CurrentOlmDataMeasurement.CompletionStatus == CompletionStatus.NotDone));
                    return false;
                }

                // Cleared before restarting so the next pass through this method can finish the
                // sequence.
                redoStep = false;
                StartAcquisition();
            }

            return true;
        }

        /// <summary>
        /// Called when an one acquisition step is completed in order to apply if needed.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void olmInstrumentService_AcquisitionCompleted(object sender, AcqCompletedEventArgs e)
        {
            // Must be read before calling the base handler, because the base handler may call
            // NextStep, which reads this field.
            this.olmMeasurementTest = this.olmMeasurementService.CurrentOlmMeasurementTest;

            base.olmInstrumentService_AcquisitionCompleted(sender, e);
        }

        /// <summary>
        /// Setting the measurement replaces the current measurement test (the one read above is disposed), so NextStep
        /// reads the test the measurement was set to.
        /// </summary>
        protected override OlmMeasurementTest SetOlmMeasurement(OlmMeasurement olmMeasurement, bool completed)
        {
            this.olmMeasurementTest = base.SetOlmMeasurement(olmMeasurement, completed);
            return this.olmMeasurementTest;
        }
    }
}
