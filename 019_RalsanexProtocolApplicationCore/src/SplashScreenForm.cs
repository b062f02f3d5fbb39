using System;
using System.Windows.Forms;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Base class to provide a system splash screen window at startup and be able
    /// to show user the evolution of the startup.
    /// </summary>
    public class SplashScreenForm : Form, ISplashScreen
    {
        /// <summary>
        /// Hidden constructor.
        /// </summary>
        protected SplashScreenForm() : base()
        {}

        /// <summary>
        /// Focus is queued with BeginInvoke so it runs once the load message has finished and the
        /// window is ready to take focus.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.BeginInvoke(new MethodInvoker(() =>
                                                {
                                                    this.Focus();
                                                }));
        }

        /// <summary>
        /// Enable or disable progress bar of the splash screen
        /// </summary>
        /// <param name="enable">enable or disable progress bar</param>
        /// <param name="nbOfSteps">Nb of step in progress bar</param>
        public virtual void EnableProgressBar(bool enable, int nbOfSteps) {}

        /// <summary>
        /// Update the progress bar of one step
        /// </summary>
        public virtual void UpdateProgressBar() {}

        /// <summary>
        /// Update the progress bar of N step
        /// </summary>
        /// <param name="nbOfSteps">Nb of step to update the progress bar</param>
        public virtual void UpdateProgressBar(int nbOfSteps) {}

        /// <summary>
        /// Update the details label of a step
        /// </summary>
        /// <param name="details">The step details</param>
        public virtual void UpdateStepDetails(string details) {}

        /// <summary>
        /// update the description of the step in progress
        /// </summary>
        /// <param name="stepDescription">The step description</param>
        public virtual void UpdateStepInProgress(string stepDescription) {}

        /// <summary>
        /// Set the explorer product name
        /// </summary>
        /// <param name="productName">The product name to be displayed</param>
        public virtual void SetProductName(string productName) {}

        /// <summary>
        /// Set the application name
        /// </summary>
        /// <param name="applicationName">The application name to be displayed</param>
        public virtual void SetApplicationName(string applicationName) { }

        /// <summary>
        /// Set the product version (for example: 3.0)
        /// </summary>
        /// <param name="productVersion">The product version</param>
        public virtual void SetProductVersion(string productVersion) { }

        /// <summary>
        /// Reset the progress bar
        /// </summary>
        /// <param name="nbOfSteps">Nb of step in progress bar</param>
        public virtual void ResetProgressBar(int nbOfSteps) { }
    }
}
