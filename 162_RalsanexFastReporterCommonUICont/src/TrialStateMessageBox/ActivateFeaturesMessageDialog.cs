/*
 * Shows a modal message about the trial state. ShowMessage uses the caller's error text when one
 * is given. Otherwise it picks a resource message by whether the trial has expired. It then passes
 * that message and the register-link settings to FrTrialMessageDialog.
 */
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox
{
    public sealed class ActivateFeaturesMessageDialog
    {
        private readonly bool isTrialExpired;
        private readonly bool displayRegisterLink;
        /// <summary>
        /// The first two constructors leave this empty, which makes ShowMessage use the resource
        /// text; they also leave displayRegisterLink false and registerLink empty.
        /// </summary>
        private readonly string errorMessage = string.Empty;
        private readonly string registerLink = string.Empty;

        public ActivateFeaturesMessageDialog(bool isTrialExpired)
        {
            this.isTrialExpired = isTrialExpired;
        }

        public ActivateFeaturesMessageDialog(bool isTrialExpired, string errorMessage)
        {
            this.isTrialExpired = isTrialExpired;
            this.errorMessage = errorMessage;
        }

        public ActivateFeaturesMessageDialog(bool isTrialExpired, string errorMessage, bool displayRegisterLink, string registerLink)
        {
            this.isTrialExpired = isTrialExpired;
            this.errorMessage = errorMessage;
            this.displayRegisterLink = displayRegisterLink;
            this.registerLink = registerLink;
        }

        public void ShowMessage()
        {
            string message;
            // A null errorMessage from the caller also takes the resource branch.
            if (string.IsNullOrEmpty(errorMessage))
            {
                message = isTrialExpired ? Resources.MsgBox_TrialPeriod_Expired : Resources.MsgBox_TrialPeriod_Not_Started;
            }
            else
            {
                message = errorMessage;
            }

            new FrTrialMessageDialog(message, displayRegisterLink, registerLink)
                .ShowDialog();
        }
    }
}
