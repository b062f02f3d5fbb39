using System;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Service which displays a trial window.
    /// </summary>
    public interface ITrialWindowProvider
    {
        /// <summary>
        /// Indicates whether the start-up window should be shown or not.
        /// Only modifiable at run-time but applied at next product execution.
        /// </summary>
        Boolean DontShowStartupTrialWindow { get; set; }

        /// <summary>
        /// Shows the trial window.
        /// </summary>
        /// <param name="product">the product object</param>
        /// <returns>True if the trial has been renewed</returns>
        Boolean ShowTrialWindow(SoftwareProduct product);

        /// <summary>
        /// A message box which tells the user why he can know longer renew his trial if not already done.
        /// This method is called when the user request to renew his trial but the trial cannon longer be done cause the max number
        /// of allowed renewal has been reached for a software product.
        /// </summary>
        void ShowTrialNotAvailable();
    }
}
