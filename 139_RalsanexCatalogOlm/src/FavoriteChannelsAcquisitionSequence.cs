/*
 * Runs one OLM acquisition per favorite channel, taking the channels in the order of the test
 * parameters' channel list. Each pass of NextStep selects the channel at the current step index,
 * prepares a measurement from the current configuration, applies the next identification and
 * starts the instrument acquisition. The completion handler records the finished test before
 * handing off to the base handler. OnStepCompleted raises StepSucceeded for steps that were not
 * aborted and advances the step index. Once the base reports all steps done, the completed event
 * is raised with a discard flag instead of starting another acquisition.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Olm;
using Ralsanex.Olm.Instrument;
using Ralsanex.Catalog.Otdr.Configurations;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Acquisition sequence for favorite channel mode.
    /// </summary>
    public class FavoriteChannelsAcquisitionSequence : AcquisitionSequence
    {
        #region Attributes

        private readonly IOlmTestParametersService olmTestParametersService;
        private readonly IOlmTestConfigurationService olmTestConfigurationService;
        private readonly IOlmIdentificationService olmIdentificationService;
        private readonly Ralsanex.Catalog.Otdr.Services.IConfigurationCommonService configurationCommonService;

        /// <summary>
        /// The test captured at the most recent acquisition completion; null until the first one,
        /// and read by NextStep to build the discard flag.
        /// </summary>
        private OlmMeasurementTest olmMeasurementTest;
        /// <summary>
        /// Prepared in NextStep and consumed by StartAcquisition, so NextStep must assign it before
        /// starting an acquisition.
        /// </summary>
        private OlmMeasurement olmMeasurement;
        /// <summary>
        /// Filled once on first access and never rebuilt, so later changes to favorite flags do not
        /// change the step list.
        /// </summary>
        private IList<Channel> favoriteChannels;

        /// <summary>
        /// Event triggered when a step has complete successfully.
        /// </summary>
        public event EventHandler StepSucceeded;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs the FavoriteChannelsAcquisitionSequence object.
        /// </summary>
        public FavoriteChannelsAcquisitionSequence()
        {
            olmTestParametersService = Context.Get<IOlmTestParametersService>();
            olmTestConfigurationService = Context.Get<IOlmTestConfigurationService>();
            olmIdentificationService = Context.Get<IOlmIdentificationService>();
            configurationCommonService = Context.Get<Ralsanex.Catalog.Otdr.Services.IConfigurationCommonService>();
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
                // No favorite channels gives zero steps.
                return FavoriteChannels.Count;
            }
        }


        #endregion

        #region Methods overridden

        /// <summary>
        /// Proceeds to the next step.
        /// </summary>
        protected override bool NextStep()
        {
            if (base.NextStep())
            {
                if (!redoStep && StepsCompleted)
                {
                    // The discard flag comes only from the last acquired test; earlier channels
                    // are not checked. With no favorite channel nothing was acquired.
                    OnCompleted(new AcqCompletedEventArgs(olmMeasurementTest == null ||
                                                          olmMeasurementTest.CurrentOlmDataMeasurement == null ||
                                                          olmMeasurementTest.CurrentOlmDataMeasurement.Measure == null ||
                                                          olmMeasurementTest.CurrentOlmDataMeasurement.CompletionStatus == CompletionStatus.Aborted));
                    return false;
                }

                // The step number is used directly as the list index, so it must stay below
                // NumberOfSteps; with three favorites, indexes 0, 1 and 2 select them in list
                // order.
                configurationCommonService.SelectedChannel = FavoriteChannels[CurrentStepNumber];
                // The channel is selected before the configuration is prepared, and the
                // identification is applied to that prepared measurement.
                olmMeasurement = olmTestParametersService.GetPreparedTestConfigurationForAcquisition(olmTestConfigurationService.CurrentConfiguration);
                olmIdentificationService.ApplyNextIdentification(olmMeasurement);
                redoStep = false;
                StartAcquisition();
            }

            return true;
        }

        /// <summary>
        /// Starts the acquisition.
        /// </summary>
        protected override void StartAcquisition()
        {
            redoStep = false;

            // When the service is not an OlmInstrumentService, no acquisition is started and no
            // completion follows from this call.
            var instrumentService = olmInstrumentService as OlmInstrumentService;
            if (instrumentService != null)
            {
                instrumentService.InternalStartSequencerAcquisition(olmMeasurement, false);
            }
        }

        /// <summary>
        /// Raises the StepCompleted event.
        /// </summary>
        /// <param name="e">A AcqCompletedEventArgs.</param>
        protected override void OnStepCompleted(AcqCompletedEventArgs e)
        {
            base.OnStepCompleted(e);
            
            if (!e.Aborted && StepSucceeded != null)
            {
                // Subscribers receive null event arguments.
                StepSucceeded(this, null);
            }

            // Incremented even for aborted steps, so this step index moves on rather than
            // repeating.
            CurrentStepNumber++;
        }

        /// <summary>
        /// Event handler for AcquisitionCompleted event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void olmInstrumentService_AcquisitionCompleted(object sender, AcqCompletedEventArgs e)
        {
            // Captured before calling the base handler, so the field already holds the new test
            // whatever the base does next.
            olmMeasurementTest = olmMeasurementService.CurrentOlmMeasurementTest;
            base.olmInstrumentService_AcquisitionCompleted(sender, e);
        }

        #endregion

        #region Private methods

        private IList<Channel> FavoriteChannels
        {
            get
            {
                if (favoriteChannels == null)
                {
                    favoriteChannels = new List<Channel>();

                    // Keeps only channels flagged as favorite, preserving their list order.
                    foreach (Channel channel in olmTestParametersService.TestParameters.ChannelsList)
                    {
                        if (channel.IsFavorite)
                        {
                            favoriteChannels.Add(channel);
                        }
                    }
                }

                return favoriteChannels;
            }
        }

        #endregion
    }
}
