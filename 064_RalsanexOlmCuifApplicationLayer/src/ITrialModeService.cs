namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    using System;
    using Ralsanex.Olm.Cuif.MvpBase;

    /// <summary>
    /// Holds the public interface for the trial mode service.
    /// </summary>
    public interface ITrialModeService
    {
        /// <summary>
        /// Gets a boolean to indicate if trial mode is available.
        /// </summary>
        bool IsAvailable { get; }

        /// <summary>
        /// Gets a boolean to indicate if trial mode is started or if it is expired.
        /// </summary>
        bool IsStartedOrExpired { get; }

        /// <summary>
        /// Gets a boolean to indicate if trial mode is expired.
        /// </summary>
        /// <returns>true if expired, false otherwise</returns>
        bool IsExpired();

        /// <summary>
        /// Gets the remaining trial mode duration.
        /// </summary>
        TimeSpan RemainingDuration { get; }

        /// <summary>
        /// Starts the trial mode.
        /// </summary>
        void Start();

        /// <summary>
        /// This function alerts user regarding expire of  app and then closes it.
        /// This function is shared across OLM, PM same 
        /// </summary>
        /// <returns>true or false</returns>
        bool CheckExpired();
    }
}
