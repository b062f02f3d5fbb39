/*
 * Gates the change-element dialog. In evaluation mode with more than one selected measurement it
 * shows the trial activation message and stops; otherwise it opens ChangeElement modally over the
 * main form.
 */
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OfmPlug.TabPages.ElementsTable;

namespace Ralsanex.FastReporter.OfmPlug
{
    internal class ElementTableOperations
    {
        internal static void ChangeElementType()
        {
            // Both conditions are needed to block, so a single selection, or any mode other than
            // Evaluation, goes straight to the dialog.
            if (ServiceRepository.FeatureController.Mode == ProductManagement.ProductFeatureController.Mode.Evaluation && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog trialStateMessageBox = new Common.UI.Controls.TrialStateMessageBox.ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                trialStateMessageBox.ShowMessage();
                return;
            }

            ChangeElement changeElementType = new ChangeElement();
            changeElementType.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
        }
    }
}
