using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Olm;
using Ralsanex.Olm.Instrument;
using Ralsanex.Catalog.Optical.Services;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Acquisition sequence for bidirectional loopback OLM measurements.
    /// </summary>
    public class BidirLoopbackAcquisitionSequence : AcquisitionSequence, IBidirLoopbackAcquisitionSequence
    {
        #region Attributes

        private readonly IOlmTestParametersService olmTestParametersService;
        private int initialStepNumber;
        private bool disposed;

        /// <summary>
        /// Event triggered when a step has complete successfully.
        /// </summary>
        public event EventHandler<EventArgs<int>> StepSucceeded;

        /// <summary>
        /// List containing the completed steps.
        /// </summary>
        protected List<BidirLoopbackAcquisitionMeasurement> olmMeasurementTests = new List<BidirLoopbackAcquisitionMeasurement>();

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs the BidirLoopbackAcquisitionSequence object.
        /// </summary>
        public BidirLoopbackAcquisitionSequence()
        {
            // The context lookup must yield the parameters service, because every step number read
            // or written by this sequence is stored in its test parameters.
            olmTestParametersService = Context.Get<IOlmTestParametersService>();
            if (olmTestParametersService == null)
            {
                throw new ArgumentNullException("olmTestParametersService");
            }

            // These are static events, so each instance stays reachable from them until Dispose
            // detaches the handlers.
            OlmLoopbackMeasurementTest.SplitLoopbackError += OlmLoopbackMeasurementTest_SplitLoopbackError;
            OlmBidirLoopbackMeasurementTest.SplitBidirectionalLoopbackError += OlmBidirLoopbackMeasurementTest_SplitBidirectionalLoopbackError;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The current step number.
        /// </summary>
        public override int CurrentStepNumber
        {
            get
            {
                // The stored value is zero-based while steps here are 1 or 2, so a stored 0 reads
                // as step 1 and a stored 1 as step 2.
                return olmTestParametersService.TestParameters.BidirLoopbackCurrentStepNumber + 1;
            }

            protected set
            {
                // Writes are dropped while the sequence is running; the step is moved only when
                // paused, completed or aborted.
                if (Paused || StepsCompleted || Aborted)
                {
                    olmTestParametersService.TestParameters.BidirLoopbackCurrentStepNumber = value - 1;
                }
            }
        }

        /// <summary>
        /// The current step number
        /// </summary>
        public int CurrentBidirLoopbackStepNumber
        {
            get
            {
                return CurrentStepNumber;
            }
        }

        /// <summary>
        /// Returns the total number of steps.
        /// </summary>
        public override int NumberOfSteps
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Is true when all the steps have been completed.
        /// </summary>
        public override bool StepsCompleted
        {
            get
            {
                // Done when aborted, when two loopback measurements are stored, or when one
                // bidirectional loopback measurement alone covers both directions.
                return Aborted ||
                       (olmMeasurementTests.Count == 2 && 
                        (olmMeasurementTests.Count(x => x.Measurement is OlmLoopbackMeasurementTest) == 2) || 
                        (olmMeasurementTests.Count == 1 && olmMeasurementTests.Count(x => x.Measurement is OlmBidirLoopbackMeasurementTest) == 1));
            }
        }

        /// <summary>
        /// Returns the steps that have been completed.
        /// </summary>
        public int[] CompletedSteps
        {
            get
            {
                List<int> completedSteps = new List<int>();

                foreach (BidirLoopbackAcquisitionMeasurement olmMeasurementTest in olmMeasurementTests)
                {
                    // Only loopback measurements count as completed steps; a bidirectional
                    // loopback measurement is stored but never listed here.
                    if (olmMeasurementTest.Measurement is OlmLoopbackMeasurementTest)
                    {
                        completedSteps.Add(olmMeasurementTest.Step);
                    }
                }

                return completedSteps.ToArray();
            }
        }

        /// <summary>
        /// Verifies if the specified step has been completed.
        /// </summary>
        /// <param name="step">The step number to check.</param>
        /// <returns>True when the specified step has been completed, otherwise false.</returns>
        public bool IsBidirLoopbackStepCompleted(int step)
        {
            return CompletedSteps.Contains(step);
        }

        /// <summary>
        /// Returns true when a measurement is in progress.
        /// </summary>
        public bool IsInProgress
        {
            get
            {
                // One completed direction out of two means the pair is half done and waiting for
                // the other direction.
                return CompletedSteps.Length == 1;
            }
        }

        /// <summary>
        /// Returns the number of acquisitions already done.
        /// </summary>
        public int NumberOfCompletedMeasurements
        {
            get
            {
                return olmMeasurementTests.Count;
            }
        }

        /// <summary>
        /// Returns true if the acquisition was aborted.
        /// </summary>
        public bool Aborted
        {
            get;
            private set;
        }

        #endregion

        #region Methods overridden

        /// <summary>
        /// Disposes the object resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                OlmLoopbackMeasurementTest.SplitLoopbackError -= OlmLoopbackMeasurementTest_SplitLoopbackError;
                OlmBidirLoopbackMeasurementTest.SplitBidirectionalLoopbackError -= OlmBidirLoopbackMeasurementTest_SplitBidirectionalLoopbackError;
            }

            disposed = true;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Starts the acquisition sequence.
        /// </summary>
        public override void Start()
        {
            Aborted = false;
            // The step at start decides at the end which stored measurement is the first direction
            // and where the step number is put back.
            initialStepNumber = CurrentStepNumber;
    
            base.Start();
        }

        /// <summary>
        /// Resumes the acquisition sequence.
        /// </summary>
        public override void Resume(bool redoCurrentStep)
        {
            base.Resume(redoCurrentStep);

            // Drops the stored result for the step being resumed, so the next acquisition for it
            // is added as a fresh entry.
            foreach (BidirLoopbackAcquisitionMeasurement olmMeasurementTest in olmMeasurementTests)
            {
                if (olmMeasurementTest.Step == CurrentStepNumber)
                {
                    olmMeasurementTests.Remove(olmMeasurementTest);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the step number of the provided OlmMeasurementTest.
        /// </summary>
        /// <param name="olmMeasurementTest">The OlmMeasurementTest to search.</param>
        /// <returns></returns>
        public int GetStepNumber(OlmMeasurementTest olmMeasurementTest)
        {
            foreach (BidirLoopbackAcquisitionMeasurement olmTestAcquisitionMeasurement in olmMeasurementTests)
            {
                if (olmMeasurementTest == olmTestAcquisitionMeasurement.Measurement)
                {
                    return olmTestAcquisitionMeasurement.Step;
                }
            }
            // Zero means the test is not in the list, since real steps are 1 or 2.
            return 0;
        }

        /// <summary>
        /// Verifies if the given OlmMeasurementTest has been completed first.
        /// </summary>
        /// <param name="olmMeasurementTest">The OlmMeasurementTest to verify.</param>
        /// <returns></returns>
        public bool IsAcquiredFirst(OlmMeasurementTest olmMeasurementTest)
        {
            return OlmMeasurementTests.Length > 0 ? OlmMeasurementTests[0] == olmMeasurementTest : false;
        }

        /// <summary>
        /// Stops the acquisition in progress.
        /// </summary>
        public override void Stop()
        {
            // A finished sequence is left as is; otherwise stopping only pauses, so the stored
            // first direction survives.
            if (!StepsCompleted)
            {
                Pause();
            }
        }

        /// <summary>
        /// Pauses the acquisition In progress.
        /// </summary>
        public override void Pause()
        {
            if (!Aborted)
            {
                base.Pause();
            }
        }

        /// <summary>
        /// Aborts the acquisition sequence.
        /// </summary>
        public override void Reset()
        {       
            base.Reset();
            // With one direction already measured, the instrument view is reset to that
            // measurement with its loop length hidden, and then the real loop length is put back
            // on the object.
            if (olmMeasurementTests.Count == 1 && olmMeasurementTests[0].Measurement is OlmLoopbackMeasurementTest)
            {
                Ralsanex.Olm.OlmMeasurement olmMeasurement = (Ralsanex.Olm.OlmMeasurement)olmMeasurementTests[0].Measurement.OlmDataMeasurementList[0].Measure;
                var loopValue = olmMeasurement.LoopLength;
                olmMeasurement.LoopLength = Double.NaN;
                olmMeasurementService.SetMeasurement(olmMeasurement, true);
                olmMeasurement.LoopLength = loopValue;
            }
            else
            {
                // With no single loopback result to keep, everything is discarded.
                olmMeasurementTests.Clear();
                olmMeasurementService.Clear(false);
            }
            // Aborted is set before OnCompleted so that StepsCompleted reads true while completion
            // is being handled.
            Aborted = true;
            OnCompleted(new AcqCompletedEventArgs(true));
        }

        /// <summary>
        /// Proceeds to the next measurement.
        /// </summary>
        protected override bool NextStep()
        {
            if (base.NextStep())
            {
                if (!redoStep && StepsCompleted)
                {
                    bool discardMeasures = false;

                    foreach (BidirLoopbackAcquisitionMeasurement olmMeasurementTest in olmMeasurementTests)
                    {
                        // A missing or aborted measure in either direction marks the whole pair
                        // for discarding.
                        if (olmMeasurementTest.Measurement.CurrentOlmDataMeasurement.Measure == null ||
                            olmMeasurementTest.Measurement.CurrentOlmDataMeasurement.CompletionStatus == CompletionStatus.Aborted)
                        {
                            discardMeasures = true;
                            break;
                        }
                    }
                    
                    // The pair is always passed in step order: if the run began at step 2, the
                    // second stored entry is step 1. Example: initialStepNumber 2 gives indexes
                    // (1, 0), otherwise (0, 1).
                    if (olmMeasurementTests.Count == 2)
                    {
                        olmMeasurementService.SetMeasurement(OlmMeasurementTests[initialStepNumber == 2 ? 1 : 0] as OlmLoopbackMeasurementTest,
                                                             OlmMeasurementTests[initialStepNumber == 2 ? 0 : 1] as OlmLoopbackMeasurementTest,
                                                             true);
                    }

                    OnCompleted(new AcqCompletedEventArgs(discardMeasures));
                    return false;
                }

                StartAcquisition();
            }

            return true;
        }

        /// <summary>
        /// Raises the StepCompleted event.
        /// </summary>
        /// <param name="e">A AcqCompletedEventArgs.</param>
        protected override void OnStepCompleted(AcqCompletedEventArgs e)
        {
            base.OnStepCompleted(e);
            if (!redoStep)
            {
                // With no loopback entry, nothing is stored to report, so the step is not
                // advanced.
                if (olmMeasurementTests.Count(x => x.Measurement is OlmLoopbackMeasurementTest) > 0) // SplitLoopback could happen, so we can get a step complete with nothing in the list
                {
                    // Signals success only for the first direction, and only when it matches the
                    // step that was just acquired.
                    if (CompletedSteps.Length == 1 && CompletedSteps[0] == CurrentStepNumber && !e.Aborted)
                    {
                        // The first step has been completed for the current acquisition step.
                        if (StepSucceeded != null)
                        {
                            StepSucceeded(this, new EventArgs<int>(CompletedSteps[0]));
                        }
                    }
                    // Switch to whichever direction is still missing; once both are done the step
                    // number is left alone.
                    if (CurrentStepNumber == 1 && !CompletedSteps.Contains(2))
                    {
                        CurrentStepNumber = 2;
                    }
                    else if (CurrentStepNumber == 2 && !CompletedSteps.Contains(1))
                    {
                        CurrentStepNumber = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Raises the AcquisitionCompleted event.
        /// </summary>
        protected override void OnCompleted(AcqCompletedEventArgs e)
        {
            base.OnCompleted(e);

            // Fixes a bug if we stop after a first measure, we must be able to do all the steps again in continue acq.
            CurrentStepNumber = initialStepNumber;
        }

        /// <summary>
        /// Event handler for AcquisitionCompleted event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void olmInstrumentService_AcquisitionCompleted(object sender, AcqCompletedEventArgs e)
        {
            // The instrument's measurement is loaded before the abort check so the display stays
            // current even after an abort.
            SetOlmMeasurement(olmInstrumentService.OlmInstrument.Measurement, true);
            if (Aborted)
            {
                return;
            }

            // An aborted acquisition with nothing stored comes from a split error, so the whole
            // sequence is aborted and restarted.
            if (e.Aborted && olmMeasurementTests.Count == 0) // Split occured, we restart all steps.
            {
                Abort(e);
                return;
            }

            // A redone step replaces its stored measurement instead of adding a second entry for
            // the same step.
            BidirLoopbackAcquisitionMeasurement alreadyMesuredStep = olmMeasurementTests.FirstOrDefault(x => x.Step == CurrentStepNumber);
            if (alreadyMesuredStep != null)
            {
                alreadyMesuredStep.Measurement = olmMeasurementService.CurrentOlmMeasurementTest;
            }
            else
            {
                olmMeasurementTests.Add(new BidirLoopbackAcquisitionMeasurement(CurrentStepNumber,
                                                                       olmMeasurementService.CurrentOlmMeasurementTest));
            }

            if (olmMeasurementService.CurrentOlmMeasurementTest != null
                && olmMeasurementService.CurrentOlmMeasurementTest.CurrentOlmDataMeasurement != null
                && olmMeasurementService.CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData != null)
            {
                olmMeasurementService.MeasurementModified = olmMeasurementService.CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData.HasOlmResult;
            }

            // After the first direction the sequence pauses so the operator can change the fiber
            // setup before the other direction.
            if (!StepsCompleted)
            {
                Pause(); // We are in the next acquisition, so we pause.

                // Need to raise the event again for the last step
                OnStepCompleted(e);
            }
            else
            {
                OnStepCompleted(e);
                NextStep();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The order matches the order of acquisition, which IsAcquiredFirst and the pairing in
        /// NextStep depend on.
        /// </summary>
        private OlmMeasurementTest[] OlmMeasurementTests
        {
            get
            {
                List<OlmMeasurementTest> olmMeasurementTestList = new List<OlmMeasurementTest>();

                foreach (BidirLoopbackAcquisitionMeasurement olmMeasurementTest in olmMeasurementTests)
                {
                    olmMeasurementTestList.Add(olmMeasurementTest.Measurement);
                }

                return olmMeasurementTestList.ToArray();
            }
        }

        private void OlmLoopbackMeasurementTest_SplitLoopbackError(object sender, EventArgs<string> e)
        {
            // A split error after a direction has been stored is ignored here; only a run with
            // nothing stored is aborted.
            if (olmMeasurementTests.Count == 0)
            {
                Abort(null);
            }
        }

        private void OlmBidirLoopbackMeasurementTest_SplitBidirectionalLoopbackError(object sender, EventArgs<string> e)
        {
            // A bidirectional split voids all stored results; Aborted makes later completions
            // return early.
            olmMeasurementTests.Clear();
            Aborted = true;
        }

        private void Abort(AcqCompletedEventArgs e)
        {
            // A null argument, as from a split error, is reported as an aborted completion.
            AcqCompletedEventArgs args = e ?? new AcqCompletedEventArgs(true);

            Aborted = true;
            // Clearing Paused keeps a pause from the first direction from holding up the abort.
            Paused = false;

            OnStepCompleted(args);
            OnCompleted(args);
        }

        #endregion
    }
}
