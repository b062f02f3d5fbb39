using System;

namespace Ralsanex.Kernos.Trial
{
    /// <summary>
    /// A named trial's state and remaining time, as read from the licensing service by <see cref="TrialMode"/>.
    /// </summary>
    public class TrialInformation
    {
        public TrialInformation(string uniqueName, TrialState trialState, TimeSpan remainingDuration)
        {
            this.UniqueName = uniqueName;
            this.TrialState = trialState;
            this.RemainingDuration = remainingDuration;
        }

        public string UniqueName { get; private set; }

        public TrialState TrialState { get; private set; }

        public TimeSpan RemainingDuration { get; private set; }
    }
}
