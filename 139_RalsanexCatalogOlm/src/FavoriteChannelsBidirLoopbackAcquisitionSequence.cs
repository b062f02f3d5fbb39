using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Olm;
using Ralsanex.Olm.Instrument;
using Ralsanex.Catalog.Optical.Services;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Acquisition sequence for bidirectional loopback OLM measurements during MultiChannel.
    /// </summary>
    public class FavoriteChannelsBidirLoopbackAcquisitionSequence : AcquisitionSequence, IBidirLoopbackAcquisitionSequence
    {
        #region Attributes

        private OlmMeasurement olmMeasurement;
        private readonly IOlmTestParametersService olmTestParametersService;
        private readonly IOlmTestConfigurationService olmTestConfigurationService;
        private readonly IOlmIdentificationService olmIdentificationService;
        private readonly Ralsanex.Catalog.Otdr.Services.IConfigurationCommonService configurationCommonService;
        private int initialBidirLoopbackStepNumber;
        private int firstBidirLoopbackStepNumberForChannel;
        private IList<Otdr.Configurations.Channel> favoriteChannels;
        private bool disposed;

        /// <summary>
        /// Event triggered when a step has complete successfully.
        /// </summary>
        public event EventHandler StepSucceeded;

        /// <summary>
        /// Event triggered when a bidir loopback step has complete successfully.
        /// </summary>
        public event EventHandler<EventArgs<int>> SubStepSucceeded;

        /// <summary>
        /// List containing the completed steps.
        /// </summary>
        protected List<FavoriteChannelsBidirLoopbackAcquisitionMeasurement> olmMeasurementTests = new List<FavoriteChannelsBidirLoopbackAcquisitionMeasurement>();

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs the FavoriteChannelsBidirLoopbackAcquisitionSequence object.
        /// </summary>
        public FavoriteChannelsBidirLoopbackAcquisitionSequence()
        {
            olmTestParametersService = Context.Get<IOlmTestParametersService>();
            olmTestConfigurationService = Context.Get<IOlmTestConfigurationService>();
            olmIdentificationService = Context.Get<IOlmIdentificationService>();
            configurationCommonService = Context.Get<Ralsanex.Catalog.Otdr.Services.IConfigurationCommonService>();

            OlmLoopbackMeasurementTest.SplitLoopbackError += OlmLoopbackMeasurementTest_SplitLoopbackError;
            OlmBidirLoopbackMeasurementTest.SplitBidirectionalLoopbackError += OlmBidirLoopbackMeasurementTest_SplitBidirectionalLoopbackError;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the total number of steps.
        /// </summary>
        public override int NumberOfSteps
        {
            get
            {
                return FavoriteChannels.Count;
            }
        }

        /// <summary>
        /// Is true when the current channel step has been completed.
        /// </summary>
        public bool IsCurrentChannelCompleted
        {
            get
            {
                // A channel is complete only when both directions are stored under its step.
                return olmMeasurementTests.Count(x => x.Step == CurrentStepNumber) == 2;
            }
        }

        /// <summary>
        /// Returns the steps that have been completed for the current channel step.
        /// </summary>
        public int[] CompletedBidirLoopbackStepsForCurrentChannel
        {
            get
            {
                return CompletedMeasurementsForCurrentChannel.Select(y => y.SubStep).ToArray();
            }
        }

        /// <summary>
        /// Returns true when a measurement is in progress.
        /// </summary>
        public bool IsInProgress
        {
            get
            {
                // At least one direction is stored and some channel is still left to measure.
                return NumberOfCompletedMeasurements > 0 && !StepsCompleted;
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
        /// Verifies if the specified step has been completed.
        /// </summary>
        /// <param name="step">The step number to check.</param>
        /// <returns>True when the specified step has been completed, otherwise false.</returns>
        public bool IsBidirLoopbackStepCompleted(int step)
        {
            return CompletedBidirLoopbackStepsForCurrentChannel.Contains(step);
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
            // The direction chosen at start becomes the first direction for the first channel, and
            // it is also where the step number is put back when the run completes.
            initialBidirLoopbackStepNumber = firstBidirLoopbackStepNumberForChannel = CurrentBidirLoopbackStepNumber;
            
            base.Start();
        }

        /// <summary>
        /// The current step number.
        /// </summary>
        public int CurrentBidirLoopbackStepNumber
        {
            get
            {
                return olmTestParametersService.TestParameters.BidirLoopbackCurrentStepNumber + 1;
            }

            protected set
            {
                // Unlike the single-pair sequence, the value is written at any time, even mid-run.
                olmTestParametersService.TestParameters.BidirLoopbackCurrentStepNumber = value - 1;
            }
        }

        /// <summary>
        /// Returns the step number of the provided OlmMeasurementTest.
        /// </summary>
        /// <param name="olmMeasurementTest">The OlmMeasurementTest to search.</param>
        /// <returns></returns>
        public int GetStepNumber(OlmMeasurementTest olmMeasurementTest)
        {
            foreach (FavoriteChannelsBidirLoopbackAcquisitionMeasurement olmTestAcquisitionMeasurement in olmMeasurementTests)
            {
                if (olmMeasurementTest == olmTestAcquisitionMeasurement.Measurement)
                {
                    return olmTestAcquisitionMeasurement.SubStep;
                }
            }
            // Zero means not found, since directions are 1 or 2.
            return 0;
        }

        /// <summary>
        /// Verifies if the given OlmMeasurementTest has been completed first.
        /// </summary>
        /// <param name="olmMeasurementTest">The OlmMeasurementTest to verify.</param>
        /// <returns></returns>
        public bool IsAcquiredFirst(OlmMeasurementTest olmMeasurementTest)
        {
            FavoriteChannelsBidirLoopbackAcquisitionMeasurement currentStepAcquisition = CompletedMeasurementsForCurrentChannel.FirstOrDefault();
            return currentStepAcquisition != null ? currentStepAcquisition.Measurement == olmMeasurementTest : false;
        }

        /// <summary>
        /// Stops the acquisition in progress.
        /// </summary>
        public override void Stop()
        {
            if (!StepsCompleted)
            {
                // With nothing stored yet, the run really stops and every test is marked aborted;
                // otherwise it only pauses, keeping the stored results.
                if (NumberOfCompletedMeasurements == 0)
                {
                    base.Stop();
                    foreach (var test in olmMeasurementService.OlmMeasurementTests)
                    {
                        test.CurrentOlmDataMeasurement.FirstMeasure.CompletionStatus = CompletionStatus.Aborted;
                    }
                }
                else
                {
                    Pause();
                }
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

            FavoriteChannelsBidirLoopbackAcquisitionMeasurement currentStepAcquisition = CompletedMeasurementsForCurrentChannel.FirstOrDefault();

            // A channel with one direction done keeps that measurement on display with its loop
            // length hidden for the call, and then the value is put back.
            if (currentStepAcquisition != null)
            {
                Ralsanex.Olm.OlmMeasurement olmMeasurement = (Ralsanex.Olm.OlmMeasurement)currentStepAcquisition.Measurement.OlmDataMeasurementList[0].Measure;
                var loopValue = olmMeasurement.LoopLength;
                olmMeasurement.LoopLength = Double.NaN;
                olmMeasurementService.SetMeasurement(olmMeasurement, true);
                olmMeasurement.LoopLength = loopValue;
            }
            else
            {
                olmMeasurementTests.Clear();
                olmMeasurementService.Clear(false);
            }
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

                    foreach (FavoriteChannelsBidirLoopbackAcquisitionMeasurement olmMeasurementTest in olmMeasurementTests)
                    {
                        if (olmMeasurementTest.Measurement.CurrentOlmDataMeasurement.Measure == null ||
                            olmMeasurementTest.Measurement.CurrentOlmDataMeasurement.CompletionStatus == CompletionStatus.Aborted)
                        {
                            discardMeasures = true;
                            break;
                        }
                    }

                    OnCompleted(new AcqCompletedEventArgs(discardMeasures));
                    return false;
                }

                // The channel is set up only before its first direction; the second direction
                // reuses the prepared measurement.
                if (CurrentBidirLoopbackStepNumber == firstBidirLoopbackStepNumberForChannel) // We must configure for the current channel only before the first measurement (SOR1 to SOR2)
                {
                    configurationCommonService.SelectedChannel = FavoriteChannels[CurrentStepNumber];
                    olmMeasurement = olmTestParametersService.GetPreparedTestConfigurationForAcquisition(olmTestConfigurationService.CurrentConfiguration);
                    olmIdentificationService.ApplyNextIdentification(olmMeasurement);
                }

                StartAcquisition();
            }

            return true;
        }

        /// <summary>
        /// Set the loopback measurements after each complete acquistion channel step (SOR1 to SOR2 or SOR2 to SOR1).
        /// </summary>
        private void SetBidirLoopbackMeasurements()
        {
            // Uses the last two stored entries, which assumes the two directions of the current
            // channel were added last and one after the other.
            int firstMeasurementIndex = NumberOfCompletedMeasurements - 2;
            int secondMeasurementIndex = NumberOfCompletedMeasurements - 1;

            // If the first loopback measurement executed was SOR2 to SOR1, we must invert the measurement.
            if (firstBidirLoopbackStepNumberForChannel == 2)
            {
                int temp = firstMeasurementIndex;
                firstMeasurementIndex = secondMeasurementIndex;
                secondMeasurementIndex = temp;
            }
            olmMeasurementService.SetMeasurement(olmMeasurementTests[firstMeasurementIndex].Measurement as OlmLoopbackMeasurementTest,
                                                     olmMeasurementTests[secondMeasurementIndex].Measurement as OlmLoopbackMeasurementTest,
                                                     true);
        }

        /// <summary>
        /// Raises the StepCompleted event.
        /// </summary>
        /// <param name="e">A AcqCompletedEventArgs.</param>
        protected override void OnStepCompleted(AcqCompletedEventArgs e)
        {
            // The first direction of a channel only switches to the other direction; the channel
            // step itself is not advanced.
            if (CurrentBidirLoopbackStepNumber == firstBidirLoopbackStepNumberForChannel && !e.Aborted)
            {
                if (SubStepSucceeded != null)
                {
                    SubStepSucceeded(this, new EventArgs<int>(CurrentBidirLoopbackStepNumber));
                }

                ToggleCurrentBidirLoopbackStepNumber();
            }
            // SplitLoopback could happen, so we can get a step complete with nothing in the list
            else if (!redoStep && CompletedMeasurementsForCurrentChannel.Any())
            {
                if (!e.Aborted)
                {
                    SetBidirLoopbackMeasurements();
                    if (StepSucceeded != null)
                    {
                        StepSucceeded(this, EventArgs.Empty);
                    }
                }
                // Each following channel starts with the other direction, so the fiber does not
                // have to be swapped back between channels.
                firstBidirLoopbackStepNumberForChannel = GetAlternateBidirLoopbackStepNumber(firstBidirLoopbackStepNumberForChannel);
                CurrentStepNumber++;
            }

            base.OnStepCompleted(e);
        }

        /// <summary>
        /// Raises the AcquisitionCompleted event.
        /// </summary>
        protected override void OnCompleted(AcqCompletedEventArgs e)
        {
            base.OnCompleted(e);
            // Puts the stored direction back to its value at start, so a later run begins the same
            // way.
            ResetCurrentBidirLoopbackStepNumber();
        }

        /// <summary>
        /// Event handler for AcquisitionCompleted event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void olmInstrumentService_AcquisitionCompleted(object sender, AcqCompletedEventArgs e)
        {
            SetOlmMeasurement(olmInstrumentService.OlmInstrument.Measurement, true);
            if (Aborted)
            {
                return;
            }

            if (e.Aborted && olmMeasurementTests.Count == 0) // Split occured, we restart all steps.
            {
                Abort(e);
                return;
            }

            // The stored entry is keyed by both channel and direction, so redoing one direction
            // replaces only that entry.
            FavoriteChannelsBidirLoopbackAcquisitionMeasurement alreadyMesuredStep = olmMeasurementTests.FirstOrDefault(x => x.Step == CurrentStepNumber &&
                                                                                                                 x.SubStep == CurrentBidirLoopbackStepNumber);
            if (alreadyMesuredStep != null)
            {
                alreadyMesuredStep.Measurement = olmMeasurementService.CurrentOlmMeasurementTest;
            }
            else
            {
                olmMeasurementTests.Add(new FavoriteChannelsBidirLoopbackAcquisitionMeasurement(CurrentStepNumber,
                                                                       CurrentBidirLoopbackStepNumber,
                                                                       olmMeasurementService.CurrentOlmMeasurementTest));
            }

            if (olmMeasurementService.CurrentOlmMeasurementTest != null
                && olmMeasurementService.CurrentOlmMeasurementTest.CurrentOlmDataMeasurement != null
                && olmMeasurementService.CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData != null)
            {
                olmMeasurementService.MeasurementModified = olmMeasurementService.CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData.HasOlmResult;
            }

            // The sequence pauses between the two directions of a channel and only moves to the
            // next channel once both are stored.
            if (!IsCurrentChannelCompleted)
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

        private IEnumerable<FavoriteChannelsBidirLoopbackAcquisitionMeasurement> CompletedMeasurementsForCurrentChannel
        {
            get
            {
                return olmMeasurementTests.Where(x => x.Measurement is OlmLoopbackMeasurementTest && x.Step == CurrentStepNumber);
            }
        }

        private IList<Otdr.Configurations.Channel> FavoriteChannels
        {
            get
            {
                if (favoriteChannels == null)
                {
                    // Built once and cached, so the channel count and indexes stay fixed for the
                    // whole run.
                    favoriteChannels = olmTestParametersService.TestParameters.ChannelsList.Where(x => x.IsFavorite).ToList();
                }

                return favoriteChannels;
            }
        }

        private int GetAlternateBidirLoopbackStepNumber(int stepNumber)
        {
            return stepNumber == 1 ? 2 : 1;
        }

        private void ToggleCurrentBidirLoopbackStepNumber()
        {
            CurrentBidirLoopbackStepNumber = GetAlternateBidirLoopbackStepNumber(CurrentBidirLoopbackStepNumber);
        }

        private void ResetCurrentBidirLoopbackStepNumber()
        {
            CurrentBidirLoopbackStepNumber = initialBidirLoopbackStepNumber;
        }

        private void OlmLoopbackMeasurementTest_SplitLoopbackError(object sender, EventArgs<string> e)
        {
            if (olmMeasurementTests.Count == 0)
            {
                Abort(null);
            }
        }

        private void OlmBidirLoopbackMeasurementTest_SplitBidirectionalLoopbackError(object sender, EventArgs<string> e)
        {
            olmMeasurementTests.Clear();
            Aborted = true;
        }

        private void Abort(AcqCompletedEventArgs e)
        {
            AcqCompletedEventArgs args = e ?? new AcqCompletedEventArgs(true);

            Aborted = true;
            // Clearing Paused keeps a pause taken between directions from holding up the abort.
            Paused = false;

            OnStepCompleted(args);
            OnCompleted(args);
        }

        /// <summary>
        /// Event handler when the OLM instrument is disconnected.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void olmInstrumentService_ModuleDisconnected(object sender, EventArgs e)
        {
            // Only a disconnect during a running, unfinished acquisition stops the sequence.
            if (!StepsCompleted && olmInstrumentService.AcquisitionInProgress)
            {
                Stop();
            }
        }

        #endregion
    }
}
