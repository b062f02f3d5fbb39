/*
 * Calibrates at one position of an optical switch. It connects the switch, moves it to the step's
 * position, records that port on the measurement's first optical switch, and then runs the
 * inherited calibration. IncompatibleSwitch and SwitchNotDetected events raised while connecting
 * post an error message and mark the step Aborted, which Execute checks right after Connect. The
 * completion paths shown go through the OnCompleted override, which disconnects the switch and
 * saves the calibration results before notifying listeners. Dispose also disconnects the switch.
 */
using System;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Globalization.Properties;

namespace Ralsanex.Catalog.Olm.Models.CalibrationSequences.Mpo
{
    public class MpoCalibrateStep : CalibrationSequenceCalibrateStep
    {
        private IOpticalSwitchInstrumentService opticalSwitchInstrumentService;        
        /// <summary>
        /// Kept separate from the base class's own flag so that each level releases its resources
        /// once.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// testFiberType is non-nullable here, so the base constructor's null check always passes.
        /// </summary>
        public MpoCalibrateStep(string displayName, OlmInstruction instruction, TestFiberType testFiberType, int opticalSwitchPosition)
            : base(displayName, instruction, testFiberType)
        {
            this.opticalSwitchInstrumentService = Context.Get<IOpticalSwitchInstrumentService>();
            if (this.opticalSwitchInstrumentService == null)
            {
                throw new ArgumentNullException("opticalSwitchInstrumentService");
            }

            this.OpticalSwitchPosition = opticalSwitchPosition;
        }

        public int OpticalSwitchPosition { get; private set; }

        protected override void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            if (disposing)
            {
                // This also covers a silent stop, where the base completion handler skips
                // OnCompleted and so never disconnects the switch.
                this.opticalSwitchInstrumentService.Disconnect();
            }

            this.disposed = true;
            base.Dispose(disposing);
        }

        public override void Execute()
        {
            bool connected = false;
            try
            {
                this.opticalSwitchInstrumentService.IncompatibleSwitch += this.OpticalSwitchInstrumentService_IncompatibleSwitch;
                this.opticalSwitchInstrumentService.SwitchNotDetected += this.OpticalSwitchInstrumentService_SwitchNotDetected;
                this.opticalSwitchInstrumentService.Connect();
                connected = true;

                // The switch event handlers set Aborted during Connect; in that case no position
                // is set and the step completes at once without starting a calibration.
                if (this.Status == CalibrationSequenceStep.StepStatus.Aborted)
                {
                    this.opticalSwitchInstrumentService.Disconnect();
                    this.OnCompleted();
                    return;
                }

                // Example: a step built with opticalSwitchPosition 3 moves the switch to 3 and
                // writes PortNumber 3 on OpticalSwitches[0], so the measurement handed to the
                // calibration carries that port.
                this.opticalSwitchInstrumentService.Position = this.OpticalSwitchPosition;
                
                if (this.OlmMeasurement != null && this.OlmMeasurement.OpticalSwitches.Count > 0)
                {
                    // In loop fiber mode, there is no switch so the collection can be empty.
                    this.OlmMeasurement.OpticalSwitches[0].PortNumber = this.OpticalSwitchPosition;
                }

                // The base Execute subscribes to calibration completion; its handler calls
                // OnCompleted, which dispatches to the override below.
                base.Execute();
            }
            catch (Exception ex)
            {
                // A failure before the switch is connected is reported as switch not detected;
                // later failures report their own message. The step is then aborted and completed,
                // which also disconnects the switch.
                this.OnMessage(new OlmMessageEventArgs(new OlmMessage(
                    connected ? ex.Message : Resources.MSG_MULTIFIBER_SWITCH_NOT_DETECTED_CALIBRATION,
                    connected ? string.Empty : Resources.MSG_MULTIFIBER_SWITCH_NOT_DETECTED_SUBTITLE,
                    Resources.INVARIANT_IOLM,
                    OlmMessage.MessageType.Error)));
                this.Status = CalibrationSequenceStep.StepStatus.Aborted;
                this.OnCompleted();
            }
            finally
            {
                // The handlers are removed on every exit path, so switch events from later
                // connects do not change this step's status or messages.
                this.opticalSwitchInstrumentService.IncompatibleSwitch -= this.OpticalSwitchInstrumentService_IncompatibleSwitch;
                this.opticalSwitchInstrumentService.SwitchNotDetected -= this.OpticalSwitchInstrumentService_SwitchNotDetected;
            }
        }

        /// <summary>
        /// Runs on normal completion, on an early abort and after a caught failure, and saves
        /// results in every one of these cases using whatever OlmMeasurement currently holds.
        /// </summary>
        protected override void OnCompleted()
        {
            this.opticalSwitchInstrumentService.Disconnect();
            Context.Get<ApplicationTestsService>().SaveCalibrationResults(this.OlmMeasurement, this.TestFiberType.Value);
            base.OnCompleted();
        }

        /// <summary>
        /// The handler only posts the message and flags the step; Execute acts on the Aborted
        /// status once Connect returns.
        /// </summary>
        private void OpticalSwitchInstrumentService_IncompatibleSwitch(object sender, EventArgs e)
        {
            this.OnMessage(new OlmMessageEventArgs(new OlmMessage(
                Resources.MSG_MULTIFIBER_SWITCH_UISED_NOT_SUPPORTED,
                Resources.MSG_INCOMPATIBLE_MULTIFIBER_SWITCH_SUBTITLE,
                Resources.INVARIANT_IOLM,
                OlmMessage.MessageType.Error)));
            this.Status = CalibrationSequenceStep.StepStatus.Aborted;
        }

        private void OpticalSwitchInstrumentService_SwitchNotDetected(object sender, EventArgs e)
        {
            this.OnMessage(new OlmMessageEventArgs(new OlmMessage(
                Resources.MSG_MULTIFIBER_SWITCH_NOT_DETECTED_CALIBRATION,
                Resources.MSG_MULTIFIBER_SWITCH_NOT_DETECTED_SUBTITLE,
                Resources.INVARIANT_IOLM,
                OlmMessage.MessageType.Error)));
            this.Status = CalibrationSequenceStep.StepStatus.Aborted;
        }
    }
}
