namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API used to report the startup progress on the splash screen.
    /// </summary>
    public interface ISplashScreen
    {
        /// <summary>
        /// Enables or disables the progress bar.
        /// </summary>
        /// <param name="enable">true to enable the progress bar</param>
        /// <param name="nbOfSteps">the number of steps of the progress bar</param>
        void EnableProgressBar(bool enable, int nbOfSteps);

        /// <summary>
        /// Advances the progress bar.
        /// </summary>
        void UpdateProgressBar();

        /// <summary>
        /// Advances the progress bar by the specified number of steps.
        /// </summary>
        /// <param name="nbOfSteps">the number of steps</param>
        void UpdateProgressBar(int nbOfSteps);

        /// <summary>
        /// Updates the details of the current step.
        /// </summary>
        /// <param name="details">the step details</param>
        void UpdateStepDetails(string details);

        /// <summary>
        /// Updates the description of the step in progress.
        /// </summary>
        /// <param name="stepDescription">the step description</param>
        void UpdateStepInProgress(string stepDescription);

        /// <summary>
        /// Sets the product name.
        /// </summary>
        /// <param name="productName">the product name</param>
        void SetProductName(string productName);

        /// <summary>
        /// Sets the application name.
        /// </summary>
        /// <param name="applicationName">the application name</param>
        void SetApplicationName(string applicationName);

        /// <summary>
        /// Sets the product version.
        /// </summary>
        /// <param name="productVersion">the product version</param>
        void SetProductVersion(string productVersion);

        /// <summary>
        /// Resets the progress bar.
        /// </summary>
        /// <param name="nbOfSteps">the number of steps of the progress bar</param>
        void ResetProgressBar(int nbOfSteps);
    }
}
