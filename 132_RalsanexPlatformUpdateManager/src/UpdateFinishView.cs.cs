/*
 * Builds the wizard's final page. On load, it reads the shared product wizard service and writes a
 * status heading, followed by any failure messages from stopping or starting the services. It then
 * writes one line per patch or dependency action with that action's finish status. The actions
 * come from the service's SelectedProductList, which the confirmation page fills. Each shown
 * action is matched to GetProductFinishStatus by its position among the shown actions, and the
 * Next button is switched off once the text is built.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Text;

using Ralsanex.Kernos.UI.Framework;

using UpdateManager.Definitions;
using UpdateManager.Definitions.Wizard.CommandBase;

using Ralsanex.Platform.UpdateManager.Services;
using Ralsanex.Platform.UpdateManager.Properties;
#endregion Imports.

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// Update Final page to show final result
    /// </summary>
    public class UpdateFinishView : Page
    {
         #region Private variables.

        /// <summary>
        /// Assigned in InitializeUI; OnLoad uses it right after that call, so the order there
        /// matters.
        /// </summary>
        private IProductWizardService productWizardService;

        /// <summary>
        /// Disposed with the page in Dispose when assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RichTextBox m_tbFinishStatus;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblViewHeader;

        #endregion


        #region Constructor.

        /// <summary>
        /// Default constructor.
        /// </summary>
        public UpdateFinishView()
        {
            InitializeComponent();
        }

        #endregion

        #region Init UI.
        /// <summary>
        /// This Method initializes UI.
        /// </summary>
        private void InitializeUI()
        {
            productWizardService = WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.UpdateProductService);
            IProductInformation[] products = productWizardService.AvailableProductList;
            List<IProductSetupAction> selectedList = new List<IProductSetupAction>();
            List<IProductSetupAction> listFilter = new List<IProductSetupAction>();
            // The selected actions are copied before the product list is checked for null.
            selectedList.AddRange(productWizardService.SelectedProductList);
            if (products != null)
            {
                StringBuilder displayStringBuilder = new StringBuilder();
                displayStringBuilder.Append(Resources.FinishView_ProductInstallationStatus + Environment.NewLine + Environment.NewLine);
                
                // Stop failures are reported before start failures, each as the operation's own
                // message followed by a fixed resource text.
                if (productWizardService.StopDorlerexServices.ServiceResultFail)
                {
                    displayStringBuilder.Append(productWizardService.StopDorlerexServices.OperationMessage + " " + Resources.DORLEREXService_ServiceStopFailed_Message + Environment.NewLine);
                }

                if (productWizardService.StartDorlerexServices.ServiceResultFail)
                {
                    displayStringBuilder.Append(productWizardService.StartDorlerexServices.OperationMessage + " " + Resources.DORLEREXService_ServiceStartFailedMessage + Environment.NewLine);
                }

                // Only removal patches, replacing patches, patches to add and dependency installs
                // get a line; plain installs and version updates are left out.
                foreach (IProductSetupAction setupAction in selectedList)
                {
                    if (setupAction.ProductAction == ProductActionStatus.UpdatePatchFound ||
                        setupAction.ProductAction == ProductActionStatus.InstallDependency ||
                        setupAction.ProductAction == ProductActionStatus.InstallPatchToAdd ||
                        setupAction.ProductAction == ProductActionStatus.UpdateReplacePatchToAdd)
                    {
                        listFilter.Add(setupAction);
                    }
                }

                // The index i counts positions in the filtered list and is also used on
                // GetProductFinishStatus, which is called again for each line, so that array must
                // be in the same order. For example, with two kept actions, the statuses at
                // positions 0 and 1 are used.
                for (int i = 0; i < listFilter.Count; i++)
                {
                    if (listFilter[i].ProductAction == ProductActionStatus.UpdateReplacePatchToAdd ||
                        listFilter[i].ProductAction == ProductActionStatus.UpdatePatchFound)
                    {
                        // Both branches write the same line: DisplaySPON, a dash, the version, a
                        // space and the status text.
                        displayStringBuilder.Append(listFilter[i].ProductInformation.DisplaySPON() + "-" + listFilter[i].ProductInformation.ProductVersion +
                                                    " " + productWizardService.GetProductFinishStatus()[i].ToString() + Environment.NewLine);
                    }
                    else if (listFilter[i].ProductAction == ProductActionStatus.InstallDependency ||
                             listFilter[i].ProductAction == ProductActionStatus.InstallPatchToAdd)
                    {
                        displayStringBuilder.Append(listFilter[i].ProductInformation.DisplaySPON() + "-" + listFilter[i].ProductInformation.ProductVersion +
                                                    " " + productWizardService.GetProductFinishStatus()[i].ToString() + Environment.NewLine);
                    }

                }
                m_tbFinishStatus.Text = displayStringBuilder.ToString();                
            }
        }

        #endregion

        #region OnLoad.
        /// <summary>
        /// This method is called when Finish view is loaded.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, then the text is built, which also assigns
            // productWizardService; only after that can the Next button be switched off.
            base.OnLoad(e);
            InitializeUI();
            productWizardService.UpdateNextButton(false);
        }
        #endregion

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls of the view.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblViewHeader = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbFinishStatus = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            this.m_lblViewHeader.AutoSize = true;
            this.m_lblViewHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblViewHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblViewHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblViewHeader.Location = new System.Drawing.Point(12, 6);
            this.m_lblViewHeader.Name = "m_lblViewHeader";
            this.m_lblViewHeader.Size = new System.Drawing.Size(39, 13);
            this.m_lblViewHeader.TabIndex = 9;
            this.m_lblViewHeader.Text = Resources.FinishView_Finish;
            this.m_tbFinishStatus.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbFinishStatus.Location = new System.Drawing.Point(15, 29);
            this.m_tbFinishStatus.Name = "m_tbFinishStatus";
            this.m_tbFinishStatus.ReadOnly = true;
            this.m_tbFinishStatus.Size = new System.Drawing.Size(475, 248);
            this.m_tbFinishStatus.TabIndex = 10;
            this.m_tbFinishStatus.Text = "";
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_tbFinishStatus);
            this.Controls.Add(this.m_lblViewHeader);
            this.Name = "UpdateFinishView";
            this.Size = new System.Drawing.Size(500, 295);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
