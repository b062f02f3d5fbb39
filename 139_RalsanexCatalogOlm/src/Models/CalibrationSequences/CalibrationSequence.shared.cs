/*
 * Runs a calibration as an ordered tree of steps and republishes their progress as its own events.
 * GenerateSteps builds the step array, and the base version builds one instruction step.
 * ExecuteNextStep finds the first unfinished step, subscribes to it and executes it.
 * Step_Completed copies the test fiber, diagnostics and optical switch data from a calibrate step
 * into the shared OlmCalibration, then unsubscribes from that step. AllowedOperations is
 * recomputed after each start and completion and sent through AllowedOperationsChanged, while
 * CurrentTestFiberType, set when a step runs, ties later retries and operation checks to that
 * fiber's calibration.
 */
using System;
using Ralsanex.Catalog.Olm.Utilities;
using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Olm;

namespace Ralsanex.Catalog.Olm.Models.CalibrationSequences
{
    public abstract class CalibrationSequence : IDisposable
    {
        /// <summary>
        /// Flag values combine into one mask; for example Stop | Cancel is 10.
        /// </summary>
        [Flags]
        public enum Operations
        {
            ExecuteNextStep = 1,
            Stop = 2,
            Retry = 4,
            Cancel = 8
        }

        #region Fields

        private bool disposed;

        /// <summary>
        /// Display name of the single step built by the base InternalGenerateSteps.
        /// </summary>
        protected readonly string METHOD_STEP_DISPLAY_NAME = Resources.METHOD;

        /// <summary>
        /// Step that raised the latest Completed event; Step_Completed uses it to detach its
        /// handlers from that step.
        /// </summary>
        protected CalibrationSequenceStep lastCompletedStep;

        #endregion

        #region Events

        public event EventHandler StepStarted;
        public event EventHandler StepCompleted;
        public event EventHandler<OlmMessageEventArgs> Message;
        public event EventHandler<EventArgs<OlmCalibration>> CalibrationUpdated;
        public event EventHandler<EventArgs<Operations>> AllowedOperationsChanged;

        #endregion

        #region Constructors

        public CalibrationSequence()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Fiber type of the most recently executed step. It is null until a step runs, or when
        /// that step has no fiber type. AllowedOperations and retry use it to pick the calibration
        /// entry.
        /// </summary>
        public TestFiberType? CurrentTestFiberType
        {
            get;
            protected set;
        }

        public OlmCalibration OlmCalibration
        {
            get;
            protected set;
        }        

        public CalibrationSequenceStep[] Steps
        {
            get;
            protected set;
        }

        /// <summary>
        /// Searches the top-level steps in order and returns the first unfinished step found
        /// anywhere in each one's hierarchy. Returns null when every step is completed or no steps
        /// exist.
        /// </summary>
        public CalibrationSequenceStep NextStep
        {
            get
            {
                if(Steps != null)
                {
                    foreach(var step in Steps)
                    {
                        var nextStep = step.NextStep;
                        if(nextStep != null)
                        {
                            return nextStep;
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Starts from ExecuteNextStep | Cancel, adds Stop while the next step is executing and
        /// Retry otherwise, then removes ExecuteNextStep when the current fiber's stored test fiber
        /// has a NaN or non-positive length. Example: an executing next step with a Launch fiber of
        /// length NaN gives Stop | Cancel, which is 10. No steps and no fiber type give
        /// ExecuteNextStep | Retry | Cancel, which is 13.
        /// </summary>
        public virtual Operations AllowedOperations
        {
            get
            {
                var operations = Operations.ExecuteNextStep | Operations.Cancel;
                var nextStep = NextStep;

                if(nextStep != null && nextStep.Status == CalibrationSequenceStep.StepStatus.Executing)
                {
                    operations |= Operations.Stop;
                }
                else
                {
                    operations |= Operations.Retry;
                }

                if(CurrentTestFiberType.HasValue)
                {
                    var calibration = OlmCalibration.GetOlmTestFiberCalibration(CurrentTestFiberType.Value.TestFiberTypeToCalibrationType());
                    // With no test fiber stored yet, the length check is skipped and
                    // ExecuteNextStep stays allowed.
                    if( calibration!=null && calibration.TestFiber!=null )
                    {
                        if( double.IsNaN(calibration.TestFiber.Length) || calibration.TestFiber.Length<=0 )
                        {
                            operations &= ~Operations.ExecuteNextStep;
                        }
                    }
                }

                return operations;
            }
        }

        /// <summary>
        /// True only while the next step is a calibrate step in the Executing state; other
        /// executing steps do not count.
        /// </summary>
        public bool CalibrationInProgress
        {
            get
            {
                var nextStep = NextStep;
                return nextStep != null && nextStep is CalibrationSequenceCalibrateStep && nextStep.Status == CalibrationSequenceStep.StepStatus.Executing;
            }
        }

        /// <summary>
        /// Last non-null measurement taken from a completed calibrate step.
        /// </summary>
        protected Ralsanex.Olm.OlmMeasurement OlmMeasurement
        {
            get;
            set;
        }

        #endregion

        #region Methods

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Steps are cleared only on an explicit Dispose, and the flag makes repeated calls do
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if(disposed)
            {
                return;
            }

            if(disposing)
            {
                ClearSteps();
            }

            disposed = true;
        }

        public virtual void GenerateSteps()
        {
            GenerateSteps(OlmCalibration);
        }

        public virtual void GenerateSteps( OlmCalibration olmCalibration)
        {
            InternalGenerateSteps(olmCalibration, true);
        }

        /// <summary>
        /// With disposeSteps false, the old steps are replaced without being unsubscribed or
        /// disposed. A null olmCalibration keeps the current OlmCalibration. The base sequence is
        /// one step with no fiber type, whose base Execute completes at once.
        /// </summary>
        protected internal virtual void InternalGenerateSteps(OlmCalibration olmCalibration, bool disposeSteps)
        {
            if(disposeSteps)
            {
                ClearSteps();
            }

            if(olmCalibration != null)
                OlmCalibration = olmCalibration;

            Steps = new[] {
                new CalibrationSequenceStep(
                    METHOD_STEP_DISPLAY_NAME,
                    new OlmInstruction
                    {
                        Image = ScaledImageResources.Daisy_Chain,
                        Title = Resources.INSTRUCTIONS
                    },
                    null)};
        }

        /// <summary>
        /// Handlers are attached only to the step being run and are removed again in
        /// Step_Completed, so each execution subscribes afresh; userCommand is not read here.
        /// CurrentTestFiberType is set before Execute because Step_Started, raised during Execute,
        /// reads AllowedOperations, which depends on it.
        /// </summary>
        public virtual void ExecuteNextStep(bool userCommand)
        {
            var step = NextStep;
            if(step != null)
            {
                CurrentTestFiberType = step.TestFiberType;

                // Keep track of completed steps individually via events
                step.Message += Step_Message;
                step.Started += Step_Started;
                step.Completed += Step_Completed;

                step.Execute();
            }
        }

        public virtual void StopCurrentStep()
        {
            StopCurrentStep(false);
        }

        /// <summary>
        /// silent is passed on to the step's Stop. In the base step it suppresses the Completed
        /// event, so Step_Completed does not run and the step's handlers stay attached.
        /// </summary>
        internal virtual void StopCurrentStep(bool silent)
        {
            var step = NextStep;
            if(step != null)
            {
                step.Stop(silent);
            }
        }

        public virtual void RetryCurrentStep()
        {
            InternalRetryCurrentStep(true);
        }

        /// <summary>
        /// Stopping first lets the base step's synchronous Completed handling store its fiber data
        /// before that data is cleared, so the cleared values are not written back afterwards. It
        /// then removes the diagnostics and test fiber stored for CurrentTestFiberType and reports
        /// the change. Without a fiber type or a calibration, only the stop happens.
        /// </summary>
        protected void InternalRetryCurrentStep(bool stopCurrentStep)
        {
            if (stopCurrentStep)
            {
                StopCurrentStep();
            }

            if(CurrentTestFiberType.HasValue && OlmCalibration!=null)
            {
                var calibration = OlmCalibration.GetOlmTestFiberCalibration(CurrentTestFiberType.Value.TestFiberTypeToCalibrationType());
                if(calibration != null)
                {
                    calibration.Diagnostics.Clear();
                    calibration.TestFiber = null;

                    OnCalibrationUpdated(new EventArgs<OlmCalibration>(OlmCalibration));
                }
            }
        }

        /// <summary>
        /// Each step and its children are unsubscribed before the step is disposed. Steps is then
        /// set to null, so NextStep reports no step.
        /// </summary>
        protected virtual void ClearSteps()
        {
            if(Steps != null)
            {
                foreach(var step in Steps)
                {
                    UnregisterStepEvents(step);
                    step.Dispose();
                }
                Steps = null;
            }
        }

        protected virtual void OnStepStarted()
        {
            if(StepStarted != null)
            {
                StepStarted(this, EventArgs.Empty);
            }
        }

        protected virtual void OnStepCompleted()
        {
            if(StepCompleted != null)
            {
                StepCompleted(this, EventArgs.Empty);
            }
        }

        protected void OnMessage(OlmMessageEventArgs e)
        {
            if(Message != null)
            {
                Message(this, e);
            }
        }

        protected void OnCalibrationUpdated(EventArgs<OlmCalibration> e)
        {
            if(CalibrationUpdated != null)
            {
                CalibrationUpdated(this, e);
            }
        }

        protected void OnAllowedOperationsChanged(EventArgs<Operations> e)
        {
            if(AllowedOperationsChanged != null)
            {
                AllowedOperationsChanged(this, e);
            }
        }

        /// <summary>
        /// Recurses into child steps because NextStep can return a nested step, and ExecuteNextStep
        /// attached the handlers to that step.
        /// </summary>
        private void UnregisterStepEvents(CalibrationSequenceStep step)
        {
            step.Message -= Step_Message;
            step.Started -= Step_Started;
            step.Completed -= Step_Completed;

            if(step.Steps != null)
            {
                foreach(var childStep in step.Steps)
                {
                    UnregisterStepEvents(childStep);
                }
            }
		}

		protected void Step_Message(object sender, OlmMessageEventArgs e)
		{
			OnMessage(e);
		}

		/// <summary>
		/// AllowedOperations is read after the step has entered Executing, so the mask sent now
		/// includes Stop instead of Retry.
		/// </summary>
		protected void Step_Started(object sender, EventArgs e)
		{
			OnStepStarted();
            OnAllowedOperationsChanged(new EventArgs<Operations>(AllowedOperations));
		}

		/// <summary>
		/// For a calibrate step, it merges the results into OlmCalibration: the Launch or Receive
		/// test fiber found by name in the measurement, the diagnostics reports, and the
		/// measurement's optical switches. CalibrationUpdated fires only when a fiber or a
		/// diagnostic was stored, or when the step reports CalibrationAborted. Every path ends by
		/// detaching the handlers from the sender.
		/// </summary>
		protected void Step_Completed(object sender, EventArgs e)
		{
			// Remember which steps completed
			lastCompletedStep = sender as CalibrationSequenceStep;

			var calibrationStep = sender as CalibrationSequenceCalibrateStep;

			if (calibrationStep != null)
			{
                //
                // CALIBRATION TIP:
                //      Sequence in, OlmCalibration out
                //
                if (calibrationStep.Status == CalibrationSequenceStep.StepStatus.Aborted)
                {
                    lastCompletedStep.Message -= Step_Message;
                    lastCompletedStep.Started -= Step_Started;
                    lastCompletedStep.Completed -= Step_Completed;
                    OnAllowedOperationsChanged(new EventArgs<Operations>(AllowedOperations));

                    return;
                }

                // Keep track of calibration data
                var newCalibration = this.OlmCalibration;

				var updated = false;
                var newCalibrationType = calibrationStep.TestFiberType.Value.TestFiberTypeToCalibrationType();
                var testFiberCalibration = newCalibration.GetOlmTestFiberCalibration(newCalibrationType);
				if (testFiberCalibration != null)
				{
                    // The measurement is kept on the sequence only when the step produced one, so
                    // an earlier measurement survives a step without one.
                    if (calibrationStep.OlmMeasurement != null)
                        OlmMeasurement = calibrationStep.OlmMeasurement;

                    //
                    // Retrieve the test fiber used in the measurement that this calibration step just completed.
                    //
                    Ralsanex.Otdr.TestFiber testFiber = null;
                    // Fiber types other than Launch and Receive leave testFiber null, so only
                    // diagnostics can mark the calibration as updated.
                    if (calibrationStep.TestFiberType.HasValue && calibrationStep.OlmMeasurement != null)
                    {
                        switch (calibrationStep.TestFiberType.Value)
                        {
                            case TestFiberType.Launch:
                                testFiber = calibrationStep.OlmMeasurement.TestFibers.FindByName(Ralsanex.Otdr.TestFiber.LaunchName);
                                break;

                            case TestFiberType.Receive:
                                testFiber = calibrationStep.OlmMeasurement.TestFibers.FindByName(Ralsanex.Otdr.TestFiber.ReceiveName);
                                break;
					}
                    }

					// If the calibration step returned a test fiber, store it against the test fiber calibration.
					if (testFiber != null)
					{
						testFiberCalibration.TestFiber = testFiber;
						updated = true;
					}

					// Also store the calibration diagnostics
					if(calibrationStep.CalibrationDiagnostics != null)
					{
						foreach(var report in calibrationStep.CalibrationDiagnostics)
						{
							// updated is set for every report in a non-empty list, whether or not
							// AddUnique stores anything new.
							testFiberCalibration.Diagnostics.AddUnique(report);
							updated = true;
						}
					}
                }

                // Store the optical switch data of the calibration step against the calibration.
                if (calibrationStep.OlmMeasurement != null)
                    this.OlmCalibration.OpticalSwitches = calibrationStep.OlmMeasurement.OpticalSwitches;

                //
                // CALIBRATION TIP:
                //                  Critical step out "Updated"
                //
                if (updated || calibrationStep.CalibrationAborted)
				{
					// The optical switch assignment above never sets updated on its own, so it is
					// reported only together with a fiber, a diagnostic or an aborted calibration.
					OnCalibrationUpdated(new EventArgs<OlmCalibration>(this.OlmCalibration));
				}
			}
			
			// Unregister done steps so that only the current step is listened to
			lastCompletedStep.Message -= Step_Message;
			lastCompletedStep.Started -= Step_Started;
            lastCompletedStep.Completed -= Step_Completed;

			// StepCompleted is raised after unsubscribing, and AllowedOperations is then read
			// against the updated statuses, so listeners see the following step as next.
			OnStepCompleted();
			OnAllowedOperationsChanged(new EventArgs<Operations>(AllowedOperations));
		}

		#endregion
	}
}
