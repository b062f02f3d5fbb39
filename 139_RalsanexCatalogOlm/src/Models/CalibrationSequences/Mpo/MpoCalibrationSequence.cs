/*
 * Builds and drives an MPO calibration run through a multi-fiber optical switch. It always has a
 * launch stage and, when the receive fiber is enabled, also a receive stage and a verification
 * stage. The constructor fixes which fibers are calibrated. InternalGenerateSteps reads the
 * switch's output count and creates one sub-step per output position under each stage step.
 * ExecuteNextStep, OnStepCompleted, StopCurrentStep and RetryCurrentStep share the stopped flag
 * and the base class's lastCompletedStep and NextStep. Through them, sub-steps chain
 * automatically, a user command or stop can close a stage early, and a retry restarts a whole
 * stage. Stage steps and sub-step arrays are created lazily, reused across regenerations and
 * disposed with the sequence.
 */
namespace Ralsanex.Catalog.Olm.Models.CalibrationSequences.Mpo {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Ralsanex.Catalog.Olm.Utilities;
    using Ralsanex.Otdr;
    using Resources = Ralsanex.Otdr.Globalization.Properties.Resources;

    /// <summary>
    ///     MPO calibration sequence
    /// </summary>
    public class MpoCalibrationSequence : CalibrationSequence {
        private readonly string LAUNCH_STEPS_DISPLAY_NAME = Resources.LAUNCH;

        /// <summary>
        /// Resolved once in the constructor. It is connected only briefly to read the output count,
        /// and Dispose disconnects it again.
        /// </summary>
        private readonly IOpticalSwitchInstrumentService opticalSwitchInstrumentService;
        private readonly string RECEIVE_STEPS_DISPLAY_NAME = Resources.RECEIVE;

        private readonly string COMPLETE_STEP_DISPLAY_NAME = Resources.VERIFICATION;
        /// <summary>
        /// Set by StopCurrentStep and cleared whenever execution moves on. While it is set,
        /// OnStepCompleted stops chaining sub-steps and ExecuteNextStep lets an aborted sub-step be
        /// passed.
        /// </summary>
        private bool stopped;

        private CalibrationSequenceStep launchStep;
        /// <summary>
        /// One sub-step per switch output position, numbered from 1. Its length also serves as the
        /// cached output count in GetOpticalSwitchNbOfOutputPositions.
        /// </summary>
        private MpoCalibrateStep[] launchSubSteps;

        private CalibrationSequenceStep receiveStep;
        private MpoCalibrateStep[] receiveSubSteps;

        private CalibrationSequenceStep completeStep;

        /// <summary>
        ///     Indicates if this instance has been disposed
        /// </summary>
        private bool disposed;

        /// <summary>
        ///     Initializes a new instance of the <see cref="MpoCalibrationSequence" /> class.
        /// </summary>
        /// <param name="olmTestParameters">OLM test parameters, with port and test fibers</param>
        public MpoCalibrationSequence(OlmTestParameters olmTestParameters) {
            // A missing registration in the shared Context fails here, at construction, instead of
            // at the first switch query.
            opticalSwitchInstrumentService = Context.Get<IOpticalSwitchInstrumentService>();
            if (opticalSwitchInstrumentService == null) {
                throw new ArgumentNullException("opticalSwitchInstrumentService");
            }
            // The launch fiber is always enabled, while the receive fiber follows the caller's
            // selection. InternalGenerateSteps reads these flags to decide which stages to build.
            var olmTestFibers = new List<OlmTestFiber> {
                new OlmTestFiber {
                                     TestFiberType = TestFiberType.Launch,
                                     FiberEnabled = true
                                 },
                new OlmTestFiber {
                                     TestFiberType = TestFiberType.Receive,
                                     FiberEnabled = olmTestParameters.SelectedReceiveTestFiber.FiberEnabled
                                 }
            };
            // DaisyChained starts as the receive selection; InternalGenerateSteps recomputes it
            // from the fiber list every time steps are generated.
            OlmCalibration = new OlmCalibration(olmTestParameters.Port, olmTestFibers, false, false) {
                              DaisyChained = olmTestParameters.SelectedReceiveTestFiber.FiberEnabled
                          };
        }

        #region CalibrationSequence

        protected override void Dispose(bool disposing) {
            // The flag turns a second call into a no-op. On the managed path, each stage step that
            // was ever created is disposed and the switch is disconnected before the base cleans
            // up.
            if (disposed) {
                return;
            }
            if (disposing) {
                if (completeStep != null) {
                    completeStep.Dispose();
                }
                if (launchStep != null) {
                    launchStep.Dispose();
                }
                if (receiveStep != null) {
                    receiveStep.Dispose();
                }
                opticalSwitchInstrumentService.Disconnect();
            }
            disposed = true;
            base.Dispose(disposing);
        }

        public override void GenerateSteps(OlmCalibration olmCalibration) {
            // The public entry point always passes false, so the generated steps are kept rather
            // than disposed.
            InternalGenerateSteps(olmCalibration, false);
        }

        /// <summary>
        /// Generate the sequence steps
        /// </summary>
        /// <param name="olmCalibration">Current OLM calibration</param>
        /// <param name="disposeSteps">Indicates whether or not generated steps (and correponding local variable) will be disposed</param>
        protected internal override void InternalGenerateSteps(OlmCalibration olmCalibration, bool disposeSteps) {
            // The base runs first; the Steps it leaves are the starting list that the MPO stage
            // steps are appended to.
            base.InternalGenerateSteps(olmCalibration, disposeSteps);

            // Recomputed from the currently enabled fibers, so later changes to the fiber list are
            // reflected in DaisyChained.
            bool receiveEnabled = false;
            foreach (var olmTestFiber in OlmCalibration.AvailableTestFiberTypes.Where(x => x.FiberEnabled)) {
                if (olmTestFiber.TestFiberType == TestFiberType.Receive) {
                    receiveEnabled = true;
                }
            }
            OlmCalibration.DaisyChained = receiveEnabled;

            // The count must be known before the calibration collections and sub-step arrays are
            // sized. Once launch sub-steps exist, it comes from them without touching the switch.
            int nbOfOutputPositions = GetOpticalSwitchNbOfOutputPositions();

            // The per-fiber calibration collections are rebuilt on every generation, dropping
            // whatever a previous generation held.
            OlmCalibration.ClearOlmTestFiberCalibrationCollectionList();
            OlmCalibration.CreateNewOlmTestFiberCalibrationCollectionList(nbOfOutputPositions);

            List<CalibrationSequenceStep> steps = new List<CalibrationSequenceStep>(Steps);

            // Added whenever a launch fiber is listed, whatever its enabled flag.
            if (OlmCalibration.AvailableTestFiberTypes.FirstOrDefault(x => x.TestFiberType == TestFiberType.Launch) != null) {
                // Created once and reused on later generations. With 12 output positions this
                // gives sub-steps numbered 1 to 12, each with a result instruction, under one
                // parent step that carries the connection instruction.
                if (launchSubSteps == null) {
                    launchSubSteps = new MpoCalibrateStep[nbOfOutputPositions];
                    for (int i = 0; i < launchSubSteps.Length; i++) {
                        launchSubSteps[i] = new MpoCalibrateStep(LAUNCH_STEPS_DISPLAY_NAME, new MpoTestFiberOlmInstruction(TestFiberType.Launch, true), TestFiberType.Launch, i + 1);
                    }
                }
                if (launchStep == null) {
                    launchStep = new CalibrationSequenceStep(LAUNCH_STEPS_DISPLAY_NAME, new MpoTestFiberOlmInstruction(TestFiberType.Launch, false), TestFiberType.Launch, launchSubSteps);
                }
                steps.Add(launchStep);
            }

            var receiveOlmTestFiber = OlmCalibration.AvailableTestFiberTypes.FirstOrDefault(x => x.TestFiberType == TestFiberType.Receive);
            // The receive and verification stages exist only when the receive fiber is both listed
            // and enabled; otherwise the sequence ends after the launch stage.
            if (receiveOlmTestFiber != null && receiveOlmTestFiber.FiberEnabled) {
                if (receiveSubSteps == null) {
                    receiveSubSteps = new MpoCalibrateStep[nbOfOutputPositions];
                    for (int i = 0; i < receiveSubSteps.Length; i++) {
                        receiveSubSteps[i] = new MpoCalibrateStep(RECEIVE_STEPS_DISPLAY_NAME, new MpoTestFiberOlmInstruction(TestFiberType.Receive, true), TestFiberType.Receive, i + 1);
                    }
                }
                if (receiveStep == null) {
                    receiveStep = new CalibrationSequenceStep(RECEIVE_STEPS_DISPLAY_NAME, new MpoTestFiberOlmInstruction(TestFiberType.Receive, false), TestFiberType.Receive, receiveSubSteps);
                }
                steps.Add(receiveStep);

                if (completeStep == null) {
                    // The verification step is built without a sub-step array and shows the
                    // golden-cable instruction.
                    completeStep = new CalibrationSequenceStep(COMPLETE_STEP_DISPLAY_NAME, new MpoCompleteOlmInstruction(), null);
                }
                steps.Add(completeStep);
            }

            // Replaces the whole list. The display-name lookups in ExecuteNextStep and
            // RetryCurrentStep search this array.
            Steps = steps.ToArray();
        }
        
        public override void ExecuteNextStep(bool userCommand) {
            // Captured once, so every check below refers to the step that was next when the call
            // arrived, even after the confirmation message.
            var nextStep = NextStep;

            // A user advancing while a calibrate sub-step is pending is asked to confirm. Only
            // Retry keeps the sequence where it is; OK and Cancel both fall through.
            if (userCommand && nextStep is CalibrationSequenceCalibrateStep) {
                OlmMessageEventArgs oolmMessageEventArgs = new OlmMessageEventArgs(new OlmMessage(Resources.MSG_CALIBRATION_IN_PROGRESS,
                                                                                                    Resources.MSG_CALIBRATION_NOT_COMPLETED_SUBTITLE,
                                                                                                    Resources.INVARIANT_IOLM,
                                                                                                    OlmMessage.MessageType.Help),
                                                             WindowButtons.OkCancelRetry);
                OnMessage(oolmMessageEventArgs);
                if (oolmMessageEventArgs.MessageBoxResult.WindowResult == WindowResult.Retry) {
                    return;
                }
            }

            // A user command or an earlier stop can close the current stage early. This happens
            // only when the next sub-step belongs to the current fiber and that fiber's measured
            // length is a number above zero. A length of 0 or NaN falls through to normal
            // execution.
            if (userCommand || stopped) {
                if (CurrentTestFiberType != null && nextStep is CalibrationSequenceCalibrateStep && nextStep.TestFiberType == CurrentTestFiberType.Value) {
                    var olmTestFiberCalibration = OlmCalibration.GetSelectedOlmTestFiberCalibrationCollection(EnumUtil.TestFiberTypeToCalibrationType(CurrentTestFiberType.Value));
                    if (olmTestFiberCalibration != null && !double.IsNaN(olmTestFiberCalibration.TestFiber.Length) && olmTestFiberCalibration.TestFiber.Length > 0) {
                    CalibrationSequenceStep newStep = null;
                        switch (CurrentTestFiberType) {
                            case TestFiberType.Launch:
                                // The stage step is found by its localized display name, so the
                                // launch, receive and verification names must differ from one
                                // another.
                                newStep = Steps.FirstOrDefault(s => s.DisplayName == LAUNCH_STEPS_DISPLAY_NAME);
                                break;
                            case TestFiberType.Receive:
                                newStep = Steps.FirstOrDefault(s => s.DisplayName == RECEIVE_STEPS_DISPLAY_NAME);
                                break;
                        }
                        
                        if (newStep != null) {
                            // The running step is stopped first. The whole stage is then marked
                            // Completed, so the recursive call moves on to the next stage instead
                            // of the remaining positions.
                            StopCurrentStep(true);
                            newStep.SetStatusRecursive(CalibrationSequenceStep.StepStatus.Completed);
                            ExecuteNextStep(false);

                            // Cleared only after the recursive call, so that call still sees the
                            // stop that led here.
                            stopped = false;
                            return;
                        }
                    }
                }
            }

            // After a calibrate sub-step, the sequence moves on only if it was not aborted or a
            // stop was requested. An aborted sub-step with no stop leaves the sequence waiting.
            if (lastCompletedStep is CalibrationSequenceCalibrateStep lastCompletedCalibrateStep) {
                if (!lastCompletedCalibrateStep.CalibrationAborted || stopped) {
                    // When the next step is the receive or verification stage step rather than a
                    // sub-step, it is recorded as completed and the base completion handling runs,
                    // instead of executing it through the base.
                    if (!(nextStep is CalibrationSequenceCalibrateStep) && (nextStep.DisplayName == RECEIVE_STEPS_DISPLAY_NAME || nextStep.DisplayName == COMPLETE_STEP_DISPLAY_NAME)) {
                        lastCompletedStep = nextStep;
                        base.OnStepCompleted();
                        return;
                    }
                    stopped = false;
                    base.ExecuteNextStep(userCommand);
                }
            } else {
                // When the last completed step is anything other than a calibrate sub-step,
                // including none, the base behaviour applies.
                stopped = false;
                base.ExecuteNextStep(userCommand);
            }
        }

        public override void StopCurrentStep() {
            // Set before the base stop. OnStepCompleted and ExecuteNextStep read it to end
            // sub-step chaining and to let an aborted step be passed.
            stopped = true;
            base.StopCurrentStep();
        }

        public override void RetryCurrentStep() {
            // The base retry is told whether the pending step is a calibrate sub-step. The code
            // below then resets the whole current stage, not just the failed position.
            InternalRetryCurrentStep(NextStep is CalibrationSequenceCalibrateStep);
            if (CurrentTestFiberType.HasValue) {
                 CalibrationSequenceStep step = null;
                    // Only launch and receive have stage steps here; any other fiber type leaves
                    // step null, so nothing is reset or rerun.
                    switch (CurrentTestFiberType) {
                        case TestFiberType.Launch:
                            step = Steps.FirstOrDefault(s => s.DisplayName == LAUNCH_STEPS_DISPLAY_NAME);
                            break;
                        case TestFiberType.Receive:
                            step = Steps.FirstOrDefault(s => s.DisplayName == RECEIVE_STEPS_DISPLAY_NAME);
                            break;
                    }

                    if (step != null) {
                        // Every sub-step returns to NotDone with its abort flag and diagnostics
                        // cleared. The test fiber it measured is removed from its measurement so
                        // the rerun measures it afresh. For launch, the switch's measured
                        // positions are also reset to NaN.
                        step.SetStatusRecursive(CalibrationSequenceStep.StepStatus.NotDone);
                        if (step.Steps != null) {
                            foreach (var calibrationStep in step.Steps.OfType<CalibrationSequenceCalibrateStep>()) {
                                calibrationStep.CalibrationAborted = false;
                                calibrationStep.CalibrationDiagnostics = null;
                                if (calibrationStep.OlmMeasurement != null) {
                                    switch (calibrationStep.TestFiberType) {
                                        case TestFiberType.Launch:
                                            calibrationStep.OlmMeasurement.TestFibers.Remove(calibrationStep.OlmMeasurement.TestFibers.FindByName(TestFiber.LaunchName));
                                            foreach (OpticalSwitch opticalSwitch in calibrationStep.OlmMeasurement.OpticalSwitches) {
                                                opticalSwitch.MeasuredPosition = double.NaN;
                                            }
                                            break;
                                        case TestFiberType.Loop:
                                            calibrationStep.OlmMeasurement.TestFibers.Remove(calibrationStep.OlmMeasurement.TestFibers.FindByName(TestFiber.LoopName));
                                            break;
                                        case TestFiberType.Receive:
                                            calibrationStep.OlmMeasurement.TestFibers.Remove(calibrationStep.OlmMeasurement.TestFibers.FindByName(TestFiber.ReceiveName));
                                            break;
                                    }
                                }
                            }
                        }
                        // The stage step runs again, then ExecuteNextStep(false) continues into
                        // its first sub-step.
                        step.Execute();
                        ExecuteNextStep(false);
                    }
                
            }
        }

        protected override void OnStepCompleted() {
            // Base completion runs after a stop or after a step that is not a calibrate sub-step.
            // After a finished sub-step with no stop it is skipped, so the chain continues
            // uninterrupted.
            if (stopped || !(lastCompletedStep is CalibrationSequenceCalibrateStep)) {
                base.OnStepCompleted();
            }

            // The next sub-step is handed the current measurement and calibration before it runs,
            // so every position of a stage writes into the same objects. A stop ends this
            // chaining.
            var calibrationStep = NextStep as CalibrationSequenceCalibrateStep;
            if (!stopped && calibrationStep != null) {
                calibrationStep.OlmMeasurement = OlmMeasurement;
                calibrationStep.OlmCalibration = OlmCalibration;
                ExecuteNextStep(false);
            }
        }

        #endregion

        private int GetOpticalSwitchNbOfOutputPositions() {
            // The switch is queried only until launch sub-steps exist; after that their count is
            // the answer.
            if (launchSubSteps != null) {
                return launchSubSteps.Length;
            }
            try {
                // The handlers are attached only around the connection, so problems reported while
                // connecting appear as error messages. The finally block disconnects and detaches
                // them even if Connect throws; on success the count has already been read.
                opticalSwitchInstrumentService.IncompatibleSwitch += OpticalSwitchInstrumentService_IncompatibleSwitch;
                opticalSwitchInstrumentService.SwitchNotDetected += OpticalSwitchInstrumentService_SwitchNotDetected;
                opticalSwitchInstrumentService.Connect();
                return opticalSwitchInstrumentService.NumberOfOutputPositions;
            } finally {
                opticalSwitchInstrumentService.Disconnect();
                opticalSwitchInstrumentService.IncompatibleSwitch -= OpticalSwitchInstrumentService_IncompatibleSwitch;
                opticalSwitchInstrumentService.SwitchNotDetected -= OpticalSwitchInstrumentService_SwitchNotDetected;
            }
        }

        private void OpticalSwitchInstrumentService_IncompatibleSwitch(object sender, EventArgs e) {
            // Reported while the switch is connected; it raises an error message through
            // OnMessage.
            OnMessage(new OlmMessageEventArgs(new OlmMessage(Resources.MSG_MULTIFIBER_SWITCH_UISED_NOT_SUPPORTED,
                                                             Resources.MSG_INCOMPATIBLE_MULTIFIBER_SWITCH_SUBTITLE,
                                                             Resources.INVARIANT_IOLM,
                                                             OlmMessage.MessageType.Error)));
        }

        private void OpticalSwitchInstrumentService_SwitchNotDetected(object sender, EventArgs e) {
            OnMessage(new OlmMessageEventArgs(new OlmMessage(Resources.MSG_MULTIFIBER_SWITCH_NOT_DETECTED_CALIBRATION,
                                                             Resources.MSG_MULTIFIBER_SWITCH_NOT_DETECTED_SUBTITLE,
                                                             Resources.INVARIANT_IOLM,
                                                             OlmMessage.MessageType.Error)));
        }
    }
}
