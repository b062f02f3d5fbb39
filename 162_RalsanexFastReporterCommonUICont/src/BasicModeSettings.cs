using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// Basic mode settings
    /// </summary>
    public static class BasicModeSettings
    {
        /// <summary>
        /// Check whether an operation is allowed in basic mode
        /// </summary>
        public static bool OperationAllowedInBasicMode(FeatureController featureControllerMode, bool areMultipleFilesSelected = true)
        {
            // Allowed outside basic mode, and in basic mode only when a single file is selected;
            // the default assumes many files.
            if (featureControllerMode.Mode != FeatureController.ModeType.Basic || !areMultipleFilesSelected)
                return true;

                // The dialog is shown here, so callers only need to stop on false.
                var message = new ActivateFeaturesMessageDialog(featureControllerMode.IstrialExpired);
                message.ShowMessage();

            return false;
        }
    }
}
