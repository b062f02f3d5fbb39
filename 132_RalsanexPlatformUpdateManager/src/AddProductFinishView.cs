/*
 * Builds a plain-text status report when the page loads and shows it in the read-only text box. It
 * fetches the product wizard service from the work context, adds one line for each failed service
 * stop or start, then one line per selected product with its finish status. It then passes false
 * to the service's UpdateNextButton.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Platform.UpdateManager.Services;
using Ralsanex.Platform.UpdateManager.Properties;
using UpdateManager.Definitions;

namespace Ralsanex.Platform.UpdateManager
{
    public partial class AddProductFinishView : Page
    {
        private IProductWizardService productWizardService;

        public AddProductFinishView()
        {
            InitializeComponent();
        }

        private void InitializeUI()
        {
            productWizardService = this.WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.AddProductService);

            // The selected products are copied into a list so they can be indexed alongside the
            // finish statuses.
            List<IProductSetupAction> lstProducts = new List<IProductSetupAction>();
            lstProducts.AddRange(productWizardService.SelectedProductList);

            StringBuilder builder = new StringBuilder();

            builder.Append(Resources.FinishView_ProductInstallationStatus + Environment.NewLine + Environment.NewLine);


            // Each failed stop or start adds one line: the operation's message followed by the
            // matching resource text.
            if (productWizardService.StopDorlerexServices.ServiceResultFail)
            {
                builder.Append(productWizardService.StopDorlerexServices.OperationMessage + " " + Resources.DORLEREXService_ServiceStopFailed_Message + Environment.NewLine);
            }

            if (productWizardService.StartDorlerexServices.ServiceResultFail)
            {
                builder.Append(productWizardService.StartDorlerexServices.OperationMessage + " " + Resources.DORLEREXService_ServiceStartFailedMessage + Environment.NewLine);
            }

            // The finish statuses are matched by position, so the status list must hold at least
            // as many entries as the product list, in the same order. Products with any other
            // action get no line.
            for (int i = 0; i < lstProducts.Count; i++) {
                if (lstProducts[i].ProductAction == ProductActionStatus.Install)
                {
                    builder.Append((lstProducts[i].ProductInformation).DisplaySPON() + "-" + lstProducts[i].ProductInformation.ProductVersion + " " +
                                        productWizardService.GetProductFinishStatus()[i].ToString() + Environment.NewLine);
                }
                else if (lstProducts[i].ProductAction == ProductActionStatus.Uninstall || lstProducts[i].ProductAction == ProductActionStatus.Upgrade)
                {
                    builder.Append((lstProducts[i].ProductInformation).DisplaySPON() + "-" + lstProducts[i].ProductInformation.ProductVersion + " " +
                                        productWizardService.GetProductFinishStatus()[i].ToString() + Environment.NewLine);
                }
            }

            m_tbFinishStatus.Text = builder.ToString();
            
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

                // This must run first, because it assigns productWizardService, which the next
                // line uses.
                InitializeUI();
                productWizardService.UpdateNextButton(false);
        }
    }
}
