using System;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Service to ask whether specified software options, products or all products are activated or not.
    /// </summary>
    public interface ISoftwareProductActivationService
    {
        /// <summary>
        /// Indicates whether Trial activation is supported or not.
        /// </summary>
        bool SupportsTrial{get;}

        /// <summary>
        /// Indicates whether trial renewal is supported or not.
        /// </summary>
        bool SupportsTrialRenewal{get;}

        /// <summary>
        /// the trail window provider.
        /// </summary>
        ITrialWindowProvider TrialWindowProvider
        {
            // This provider supplies the window used for trial prompts. IsOptionActivatedNoTrial
            // and AreAllTrialAwareOptionsActivatedNoTrial are documented never to ask for trial
            // renewal, so use them where no window may appear.
            get;
            // Because the provider is settable, the trial window can be replaced at run time.
            // BeforeShowTrialWindow and AfterShowTrialWindow are raised around its display, so
            // subscribers can pause and resume their own work. ShowTrialNotAvailable is meant for
            // when the renewal limit for a product has been reached.
            set;
        }

        /// <summary>
        /// The Option Activation Tool path
        /// </summary>
        String OptionsActivationToolPath { get; }

        /// <summary>
        /// Indicates whether specified software options is activated or not,
        /// does not ask user to renew expired trial and does not show Option Activation Tool.
        /// </summary>
        /// <param name="option">Software option</param>
        bool IsOptionActivatedNoTrial(SoftwareOption option);

        /// <summary>
        /// Indicates whether all trial aware option of the specified product is activated or not,
        /// does not ask user to renew expired trial and does not show Option Activation Tool.
        /// </summary>
        bool AreAllTrialAwareOptionsActivatedNoTrial(SoftwareProduct product);

        /// <summary>
        /// the product has a trial and it has expired. 
        /// This method notifies the TrialExpirationExecutive that it is time to ask the user for an action even if this is not the startup of the application.
        /// </summary>
        /// <param name="product">Software Product</param>
        bool ManageActivationAtStartup(SoftwareProduct product);

        /// <summary>
        /// Clear network share to indicate trial status change external interactions.
        /// </summary>
        /// <param name="clearTrialStateToo">ClearTrialTimeIsReached too.</param>
        void ClearLastKnownState(bool clearTrialStateToo);

        /// <summary>
        /// an event handler which is raised when a trial has been expiried.
        /// </summary>
        event Action<SoftwareTrial> TrialExpired;

        /// <summary>
        /// an event handler which is raised before the trial window appears.
        /// </summary>
        event EventHandler BeforeShowTrialWindow;
        /// <summary>
        /// an event handler which is raised after the trial window has closed.
        /// </summary>
        event EventHandler AfterShowTrialWindow;
    }
}
