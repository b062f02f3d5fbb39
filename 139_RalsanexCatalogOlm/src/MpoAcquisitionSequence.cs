using System;

namespace Ralsanex.Catalog.Olm
{
    using Kernos;
    using Ralsanex.Olm;

    /// <summary>
    /// Acquisition sequence for an MPO link: one acquisition per selected fiber of the MPO
    /// connector, the optical switch (when used) set on that fiber's output before each one.
    /// </summary>
    public class MpoAcquisitionSequence : AcquisitionSequence
    {
        private readonly IOlmTestParametersService olmTestParametersService;

        /// <summary>
        /// Captured from the measurement service when an acquisition completes.
        /// </summary>
        private OlmMeasurementTest olmMeasurementTest;

        public MpoAcquisitionSequence()
        {
            olmTestParametersService = Context.Get<IOlmTestParametersService>();
        }

        /// <summary>
        /// One step per selected MPO fiber; a single step when none is selected.
        /// </summary>
        public override int NumberOfSteps
        {
            get { return Math.Max(1, olmTestParametersService.TestParameters.MpoMultiFiberPortsSelection.Length); }
        }

        protected override bool NextStep()
        {
            if (base.NextStep())
            {
                if (!redoStep && StepsCompleted)
                {
                    OnCompleted(new AcqCompletedEventArgs(olmMeasurementTest == null
                                || olmMeasurementTest.CurrentOlmDataMeasurement == null
                                || olmMeasurementTest.CurrentOlmDataMeasurement.Measure == null
                                || olmMeasurementTest.CurrentOlmDataMeasurement.CompletionStatus == CompletionStatus.Aborted));
                    return false;
                }

                // The switch outputs are numbered from 1, the MPO fibers from 0.
                int[] fibers = olmTestParametersService.TestParameters.MpoMultiFiberPortsSelection;
                if (olmTestParametersService.IsUseMpoSwitchChecked && CurrentStepNumber < fibers.Length)
                {
                    Context.Get<IOpticalSwitchInstrumentService>().Position = fibers[CurrentStepNumber] + 1;
                }
                StartAcquisition();
            }

            return true;
        }

        protected override void OnStepCompleted(AcqCompletedEventArgs e)
        {
            base.OnStepCompleted(e);
            CurrentStepNumber++;
        }

        protected override void olmInstrumentService_AcquisitionCompleted(object sender, AcqCompletedEventArgs e)
        {
            olmMeasurementTest = olmMeasurementService.CurrentOlmMeasurementTest;
            base.olmInstrumentService_AcquisitionCompleted(sender, e);
        }
    }
}
