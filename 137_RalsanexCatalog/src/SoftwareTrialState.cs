using System;
using MmandServTrial = Ralsanex.Kernos.Licensing.Trial;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Software trial state.
    /// </summary>
    public class SoftwareTrialState
    {
        /// <summary>
        /// Trial state enum.
        /// </summary>
        private MmandServTrial.TrialState trialStateEnum = MmandServTrial.TrialState.NotAvailable;

        /// <summary>
        /// Initializes a new instance of the <see cref="SoftwareTrialState"/> class.
        /// </summary>
        /// <param name="trialInfo">The trial information.</param>
        internal SoftwareTrialState(MmandServTrial.TrialInformation trialInfo)
        {
            // All fields are filled from the given information at once, so a state object is a
            // snapshot taken when it is built.
            this.Update(trialInfo);
        }

        /// <summary>
        /// Gets a value indicating whether this trial state is available.
        /// </summary>
        /// <value>If available.</value>
        public bool Available
        {
            get
            {
                // Any state other than NotAvailable counts as available, including Undefined,
                // Expired and AlteredSystemDateTime.
                return this.trialStateEnum != MmandServTrial.TrialState.NotAvailable;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this trial state is undefined.
        /// </summary>
        /// <value>If undefined.</value>
        public bool Undefined
        {
            get
            {
                return this.trialStateEnum == MmandServTrial.TrialState.Undefined;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this trial not started.
        /// </summary>
        /// <value>If not started.</value>
        public bool NotStarted
        {
            get
            {
                return this.trialStateEnum == MmandServTrial.TrialState.NotStarted;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this trial is started.
        /// </summary>
        /// <value>If started.</value>
        public bool Started
        {
            get
            {
                return this.trialStateEnum == MmandServTrial.TrialState.Started;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this trial has expired.
        /// </summary>
        /// <value>If expired.</value>
        public bool Expired
        {
            get
            {
                return this.trialStateEnum == MmandServTrial.TrialState.Expired;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the system date time has been altered since the start of the trial.
        /// </summary>
        /// <value>If the date time has been altered.</value>
        public bool AlteredSystemDateTime
        {
            get
            {
                // This is a separate state value, so a trial in this state reports neither Started
                // nor Expired.
                return this.trialStateEnum == MmandServTrial.TrialState.AlteredSystemDateTime;
            }
        }

        /// <summary>
        /// Gets the remaining duration.
        /// </summary>
        /// <value>The remaining duration.</value>
        public TimeSpan RemainingDuration { get; internal set; }

        /// <summary>
        /// Gets the start date.
        /// </summary>
        /// <value>The start date.</value>
        public DateTime StartDate { get; internal set; }

        /// <summary>
        /// Gets the end date.
        /// </summary>
        /// <value>The end date.</value>
        public DateTime EndDate { get; internal set; }

        /// <summary>
        /// Gets the track date.
        /// </summary>
        /// <value>The track date.</value>
        public DateTime TrackDate { get; internal set; }

        /// <summary>
        /// Updates the specified trial information.
        /// </summary>
        /// <param name="trialInfo">The trial information.</param>
        internal void Update(MmandServTrial.TrialInformation trialInfo)
        {
            // The state and the dates are replaced together, so the properties always describe the
            // same information object.
            this.trialStateEnum = trialInfo.TrialState;
            this.RemainingDuration = trialInfo.RemainingDuration;
            this.StartDate = trialInfo.StartDate;
            this.EndDate = trialInfo.EndDate;
            this.TrackDate = trialInfo.TrackDate;
        }
    }
}
