using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Licensing.Trial;
using LicensingTrialState = Ralsanex.Kernos.Licensing.Trial.TrialState;

namespace Ralsanex.Kernos.Trial
{
    /// <summary>
    /// Named trials of an application, kept by the licensing service and reached through the trial client
    /// (<see cref="TrialFactory"/>). The service knows trials by number: the name is turned into one.
    /// A request the service refuses, or a service that cannot be reached, reads as a trial not licensed to this unit.
    /// </summary>
    public static class TrialMode
    {
        private static readonly Dictionary<string, TrialInformation> cache = new Dictionary<string, TrialInformation>();

        /// <summary>
        /// Reads the trial named <paramref name="uniqueName"/>; with <paramref name="useCache"/> the last answer is kept.
        /// </summary>
        public static TrialInformation GetTrialInformation(string uniqueName, bool useCache)
        {
            lock (cache)
            {
                TrialInformation information;
                if (useCache && cache.TryGetValue(uniqueName, out information))
                {
                    return information;
                }

                information = ReadTrialInformation(uniqueName);
                cache[uniqueName] = information;
                return information;
            }
        }

        /// <summary>
        /// Makes the trial known before its first use. The trial records themselves are written by the licensing
        /// service from the unit's licence; the client drops what it kept and reads the service's answer again.
        /// </summary>
        public static void CreateTrialInformation(string uniqueName, int durationInDays)
        {
            lock (cache)
            {
                cache.Remove(uniqueName);
            }
        }

        /// <summary>
        /// Asks the licensing service to start the trial for <paramref name="durationInDays"/> days.
        /// </summary>
        public static void StartTrial(string uniqueName, int durationInDays)
        {
            lock (cache)
            {
                cache.Remove(uniqueName);
            }

            using (ITrial trial = TrialFactory.GetTrialManager())
            {
                trial.StartTrial(GetIdentifier(uniqueName), TimeSpan.FromDays(durationInDays));
            }
        }

        /// <summary>
        /// The service's number for a trial name: a hash of its characters that stays the same from run to run.
        /// </summary>
        internal static int GetIdentifier(string uniqueName)
        {
            unchecked
            {
                int identifier = 17;
                foreach (char c in uniqueName)
                {
                    identifier = (identifier * 31) + c;
                }

                return identifier & int.MaxValue;
            }
        }

        /// <summary>
        /// The application's state for the service's one.
        /// </summary>
        internal static TrialState ToTrialState(LicensingTrialState state)
        {
            switch (state)
            {
                case LicensingTrialState.NotStarted:
                    return TrialState.Starting;
                case LicensingTrialState.Started:
                    return TrialState.DaysCounting;
                case LicensingTrialState.Expired:
                case LicensingTrialState.AlteredSystemDateTime:
                    return TrialState.Expired;
                default:
                    return TrialState.NotExisting;
            }
        }

        private static TrialInformation ReadTrialInformation(string uniqueName)
        {
            try
            {
                using (ITrial trial = TrialFactory.GetTrialManager())
                {
                    Ralsanex.Kernos.Licensing.Trial.TrialInformation information = trial.GetTrialInformation(GetIdentifier(uniqueName));
                    TimeSpan remaining = information.RemainingDuration < TimeSpan.Zero ? TimeSpan.Zero : information.RemainingDuration;
                    return new TrialInformation(uniqueName, ToTrialState(information.TrialState), remaining);
                }
            }
            catch (Exception)
            {
                return new TrialInformation(uniqueName, TrialState.OptionNotLicensed, TimeSpan.Zero);
            }
        }
    }
}
