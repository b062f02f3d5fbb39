/*
 * Shows the outcome of the removal. It displays a heading, any failure messages from stopping or
 * starting services, and one line per setup action in SelectedProductList, paired by position with
 * the entries of GetProductFinishStatus().
 */
using System;
using Ralsanex.Platform.UpdateManager.Services;
using Ralsanex.Kernos.UI.Framework;
using UpdateManager.Definitions;
using System.Collections.Generic;
using Ralsanex.Platform.UpdateManager.Properties;
using System.Text;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// Finished page for Uninstallation Confirmation
    /// </summary>
    public partial class RemoveProductFinishView : Page
    {
        private List<IProductSetupAction> removeProductList;
        private IProductWizardService productWizardService;

        public RemoveProductFinishView()
        {
            InitializeComponent();
        }

        private void InitializeUI()
        {
            productWizardService = WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.RemoveProductService);
            removeProductList = new List<IProductSetupAction>();
            // Copies SelectedProductList as the confirmation page set it; AddRange needs it to be
            // non-null.
            removeProductList.AddRange(productWizardService.SelectedProductList);
            IProductInformation[] availableProduct = productWizardService.AvailableProductList;
            // The text is built only when AvailableProductList is set; otherwise the box stays
            // empty.
            if (availableProduct != null)
            {
                StringBuilder text = new StringBuilder();
                text.Append(Resources.RemoveWizard_ProductRemovedStatus + Environment.NewLine + Environment.NewLine);
                // Each service failure adds its own line: the operation message followed by a
                // fixed explanation.
                if (productWizardService.StopDorlerexServices.ServiceResultFail)
                {
                    text.Append(productWizardService.StopDorlerexServices.OperationMessage + " " + Resources.DORLEREXService_ServiceFailedMessage_Uninstallation + Environment.NewLine);
                }
                if (productWizardService.StartDorlerexServices.ServiceResultFail)
                {
                    text.Append(productWizardService.StartDorlerexServices.OperationMessage + " " + Resources.DORLEREXService_ServiceStartFailedMessage + Environment.NewLine);
                }
                
                // Line i uses action i and finish status i, so the status list must be in the same
                // order as SelectedProductList and hold at least as many entries. Each line is
                // DisplaySPON, a hyphen, GetMajorMinorVersion, a space, then the status.
                for (int count = 0; count < removeProductList.Count; count++)
                {
                  text.Append(removeProductList[count].ProductInformation.DisplaySPON() + "-" + removeProductList[count].ProductInformation.ProductVersion.GetMajorMinorVersion() + " " + productWizardService.GetProductFinishStatus()[count].ToString() + Environment.NewLine);
                }
                m_tbFinishStatus.Text = text.ToString();
            }
        }

        /// <summary>
        /// On page load
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad, so the text reflects the wizard state when this page loads.
            InitializeUI();
        }
    }
}
