/*
 * Builds the remove wizard's summary text. It collects the products marked on the selection page
 * and asks the dependency service which setup actions removing them needs. It stores those actions
 * in the wizard service as SelectedProductList and lists them in a read-only text box. Products to
 * uninstall come first under one heading, and dependent products to uninstall follow under
 * another.
 */
using System;
using Ralsanex.Platform.UpdateManager.Services;
using Ralsanex.Kernos.UI.Framework;
using UpdateManager.Definitions;
using System.Collections.Generic;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;
using Ralsanex.Platform.UpdateManager.Properties;
using System.Text;
using Ralsanex.Platform.UpdateManager.Entities;

namespace Ralsanex.Platform.UpdateManager
{
    public partial class RemoveProductConfirmationView : Page
    {
        private IProductWizardService productWizardService;

        public RemoveProductConfirmationView()
        {
            InitializeComponent();
            m_lblViewHeader.Text = UpdateManager.Properties.Resources.General_Summary;
        }

        /// <summary>
        /// On page load 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitializeSummaryView();
        }

        /// <summary>
        /// Runs on load, so the summary reflects the marks present when the page opens.
        /// SelectedProductList is written here, and the finish page reads it.
        /// </summary>
        private void InitializeSummaryView()
        {
            productWizardService = WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.RemoveProductService);
            IProductInformation[] availableProdList = productWizardService.AvailableProductList;

            IProductDependency pdInstance = ProductDependencyWrapper.GetInstance();

            // Each flag stays true until its section heading is written, so each heading appears
            // once and only if its section has an entry. markedForRemoveFlag guards the dependency
            // heading and dependedOnRemoveFlag the uninstall heading.
            bool markedForRemoveFlag = true;
            bool dependedOnRemoveFlag = true;

            List<IProductInformation> listMarkedProdForRemove = new List<IProductInformation>();
            List<IProductSetupAction> listAllProdMarkedForRemove = new List<IProductSetupAction>();

            if (availableProdList != null)
            {
                StringBuilder summaryActionText = new StringBuilder();
                StringBuilder dependedProducts = new StringBuilder();
                summaryActionText.Append(Resources.RemoveWizard_RemoveConfirmationMessage + Environment.NewLine + Environment.NewLine);
                

                foreach (IProductInformation product in availableProdList)
                {
                    // Each entry is cast to the concrete ProductInformation type; a null entry
                    // passes the cast and is then skipped by the check.
                    ProductInformation productInfo = (ProductInformation)product;
                    if ((productInfo != null) && productInfo.isProductMarked)
                    {
                        
                      listMarkedProdForRemove.Add((IProductInformation)productInfo);
                    }
                }

		            // With nothing marked, an empty array is passed in. The returned actions, in
		            // their returned order, become SelectedProductList, which the finish page
		            // pairs line by line with finish statuses.
		            listAllProdMarkedForRemove.AddRange(pdInstance.GetDependencyForRemove(listMarkedProdForRemove.ToArray()));

		            productWizardService.SelectedProductList = listAllProdMarkedForRemove.ToArray();

		            foreach (IProductSetupAction action in listAllProdMarkedForRemove)
		            {
		                // Dependency removals go to a separate buffer that is appended after the
		                // uninstall list; actions with any other status are not shown.
		                if (action.ProductAction == ProductActionStatus.UnInstallDependency)
		                {
		                    if (markedForRemoveFlag)
		                    {
		                        dependedProducts.Append(Environment.NewLine);
		                        dependedProducts.Append(Resources.RemoveWizard_RemoveConfirmationMessage3 + Environment.NewLine);
		                        markedForRemoveFlag = false;
		                    }
		                                         dependedProducts.Append("- " + UpdateManagerUIConstants.GetFormattedProductNameForRemove((action.ProductInformation.NSIdentificationNumber != null) ? action.ProductInformation.DisplaySPON() : action.ProductInformation.SPON, action.ProductInformation.ProductVersion));
		                }
                else if (action.ProductAction == ProductActionStatus.Uninstall)
                {
                    if (dependedOnRemoveFlag)
                    {
                      summaryActionText.Append(Resources.RemoveWizard_RemoveConfirmationMessage2 + Environment.NewLine);
                      dependedOnRemoveFlag = false;
                    }
                    // Products with an NSIdentificationNumber are named by DisplaySPON(), others
                    // by SPON, the same rule the dependency lines use.
                    if (action.ProductInformation.NSIdentificationNumber != null)
                    {
                      summaryActionText.Append("- " + UpdateManagerUIConstants.GetFormattedProductNameForRemove(action.ProductInformation.DisplaySPON(), action.ProductInformation.ProductVersion));
                    }
                    else
                    {
                      summaryActionText.Append("- " + UpdateManagerUIConstants.GetFormattedProductNameForRemove(action.ProductInformation.SPON, action.ProductInformation.ProductVersion));
                    }
		                }
		            }
                summaryActionText.Append(dependedProducts);
                m_tbAction.Text = summaryActionText.ToString();
            }
            else
            {
                // Without a product list, no summary is built and SelectedProductList is left
                // untouched.
                m_tbAction.Text = Resources.ConfirmationView_NotSelected;
            }
        }
    }
}
