/*
 * Carries out the configuration action chosen in the wizard when the finish page loads, and writes
 * the outcome into a read-only text box. OnLoad calls ConfigurationAction, which branches on
 * ManageConfigurationDataModel.ConfigurationType. A load reports service stop and start failures
 * and per-product results from the product wizard service. A create or edit saves the marked
 * products plus the stored dependencies under the selected configuration name. An export writes
 * the configuration to a file the user picks. It reads the lists and isProductMarked flags that
 * ConfigConfirmationView leaves in the shared model, so results depend on that page having loaded
 * with the current selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;
using Ralsanex.Platform.UpdateManager.Services;
using UpdateManager.Definitions;

namespace Ralsanex.Platform.UpdateManager
{
    public class ConfigFinishView : Page
    {
        private XLabel m_lblProdFinish;
        /// <summary>
        /// Looked up again on each load; only the load case reads from it.
        /// </summary>
        private IProductWizardService productWizardService;
        private RichTextBox m_tbFinishStatus;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ConfigFinishView()
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// The action runs on every load, so revisiting the page saves, reports or exports again.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ConfigurationAction();
        }

        void ConfigurationAction()
        {
            // Looked up by the ManageConfigurationService name. Its stop and start results and
            // per-product statuses are what the load case reports.
            productWizardService =
                WorkContext.Services.GetService<IProductWizardService>(
                    UpdateManagerUIConstants.ServiceNames.ManageConfigurationService);

            IProductInformation[] productListForActions = ManageConfigurationDataModel.ProductInformationList.ToArray();
            IProductInformation[] uninstProductListForActions =
                ManageConfigurationDataModel.ProductUninstallList.ToArray();
            var shettext = new StringBuilder();
            switch (ManageConfigurationDataModel.ConfigurationType)
            {             
                case ManageConfigurationType.LoadConfiguration:
                    if (productListForActions != null)
                    {
                        if (productWizardService.StopDorlerexServices.ServiceResultFail)
                        {
                            shettext.Append(productWizardService.StopDorlerexServices.OperationMessage + " " + Properties.Resources.DORLEREXService_ServiceStopFailed_Message + Environment.NewLine);
                        }

                        if (productWizardService.StartDorlerexServices.ServiceResultFail)
                        {
                            shettext.Append(productWizardService.StartDorlerexServices.OperationMessage + " " + Properties.Resources.DORLEREXService_ServiceStartFailedMessage + Environment.NewLine);
                        }

                        shettext.Append(ManageConfigurationDataModel.ConfigurationSelected + " " + ManageConfigurationDataModel.GetFinishConfigStatus() + Environment.NewLine);
                        var iCount = 0;

                        // One counter runs across both loops, so the finish statuses are taken
                        // with the marked products to uninstall first and the marked selections
                        // after them. With B marked in the uninstall list, A unmarked and C marked
                        // in the selection, B reads status 0 and C reads status 1. The status
                        // collection needs an entry for each marked product in both lists, or the
                        // indexer throws.
                        foreach (var product in uninstProductListForActions)
                        {
                            // A null entry casts to null and is skipped by the check below; a
                            // non-null entry of another type throws InvalidCastException.
                            var product1 = (ProductInformation)product;
                            if (product1 != null && product1.isProductMarked)
                            {
                                shettext.Append(product1.DisplaySPON() + "-" + product1.ProductVersion + " " +
                                                productWizardService.GetProductFinishStatus()[iCount].ToString() +
                                                Environment.NewLine);
                                iCount++;

                            }

                        }
                        foreach (var product in productListForActions)
                        {
                            var product1 = (ProductInformation)product;
                            if (product1 != null && product1.isProductMarked)
                            {
                                shettext.Append(product1.DisplaySPON() + "-" + product1.ProductVersion + " " +
                                                productWizardService.GetProductFinishStatus()[iCount].ToString() +
                                                Environment.NewLine);
                                iCount++;

                            }
                        }

                    }
                    m_tbFinishStatus.Text = shettext.ToString();
                    // Called only in the load case, after the summary has been built from the
                    // marked flags.
                    productWizardService.ResetProductSelection();
                    break;
                case ManageConfigurationType.CreateConfiguration:

                    shettext.Append(ManageConfigurationDataModel.ConfigurationSelected + "  " + Environment.NewLine);
                    IManageConfiguration manageConfig = ManageConfigurationWrapper.GetInstance();
                    var createProdList = new System.Collections.Generic.List<IProductInformation>();
                    // The saved set is the dependencies stored by the confirmation page followed
                    // by every marked selected product, passed through GetUniqueProductList before
                    // saving.
                    foreach (var product in ManageConfigurationDataModel.ProductDependencyList)
                    {
                        createProdList.Add(product);
                    }
                    foreach (var product in ManageConfigurationDataModel.ProductInformationList)
                    {
                        if (product.isProductMarked)
                            createProdList.Add(product);
                    }

                    createProdList = UpdateManagerUIConstants.GetUniqueProductList(createProdList);
                    // Each product is wrapped in a ProductConfiguration and the array is saved
                    // under the name held in ConfigurationSelected.
                    var productsConfigList = new System.Collections.Generic.List<ProductConfiguration>();
                    foreach (var product in createProdList)
                        productsConfigList.Add(new ProductConfiguration(product));
                    manageConfig = new ManageConfiguration();
                    manageConfig.SaveConfiguration(ManageConfigurationDataModel.ConfigurationSelected,
                                                     productsConfigList.ToArray());

                    productListForActions = ManageConfigurationDataModel.ProductInformationList.ToArray();
                    if (productListForActions != null)
                    {
                        // The listing shows every saved product, dependencies included, not only
                        // the user's own selection.
                        foreach (ProductInformation product in createProdList)
                        {
                            shettext.Append("\t#. " + product.DisplaySPON() + "-" + product.ProductVersion + Environment.NewLine);
                        }
                        m_tbFinishStatus.Text = shettext.ToString();
                    }
                    else
                    {
                        m_tbFinishStatus.Text = Properties.Resources.ConfirmationView_Product_NotSelected;
                    }
                    break;
                case ManageConfigurationType.EditConfiguration:
                    // Builds and saves the same product set as the create case, but uses a new
                    // ManageConfiguration directly and writes no configuration-name line above the
                    // listing.
                    bool bNewConfig = ManageConfigurationDataModel.IsNewConfiguration == 1;
                    IManageConfiguration manageConfig1 = new ManageConfiguration();
                    var createProdList1 = new System.Collections.Generic.List<IProductInformation>();
                    foreach (var product in ManageConfigurationDataModel.ProductDependencyList)
                    {
                        createProdList1.Add(product);
                    }
                    foreach (var product in ManageConfigurationDataModel.ProductInformationList)
                    {
                        if (product.isProductMarked)
                            createProdList1.Add(product);
                    }

                    createProdList1 = UpdateManagerUIConstants.GetUniqueProductList(createProdList1);
                    var productsConfigList1 = new System.Collections.Generic.List<ProductConfiguration>();
                    foreach (var product in createProdList1)
                        productsConfigList1.Add(new ProductConfiguration(product));
                    manageConfig1.SaveConfiguration(ManageConfigurationDataModel.ConfigurationSelected,
                                                     productsConfigList1.ToArray());
                    productListForActions = ManageConfigurationDataModel.ProductInformationList.ToArray();
                    if (productListForActions != null)
                    {
                        foreach (ProductInformation product in createProdList1)
                        {
                            shettext.Append("\t#. " + product.DisplaySPON() + "-" + product.ProductVersion + Environment.NewLine);
                        }
                        m_tbFinishStatus.Text = shettext.ToString();
                    }
                    else
                    {
                        m_tbFinishStatus.Text = Properties.Resources.ConfirmationView_Product_NotSelected;
                    }
                    break;
                case ManageConfigurationType.ExportConfiguration:
                    // When packages are to be included, the export is abandoned if loading the
                    // configuration reports any unavailable products. The text box then keeps the
                    // empty text set by the designer.
                    if (ManageConfigurationDataModel.IsIncludePackageSelected)
                    {
                        var manageConfiguration = ManageConfigurationWrapper.GetInstance();
                        var resultLoadConfiguration =
                            manageConfiguration.LoadConfiguration(ManageConfigurationDataModel.ConfigurationSelected);
                        if (resultLoadConfiguration.UnAvailableProducts.Length > 0)
                        {
                            return;
                        }
                    }
                    // The using block disposes the dialog on every exit, including the early
                    // returns on cancel.
                    using (var save = new SaveFileDialog { AddExtension = true, Filter = UpdateManagerConstants.CompressFileFilter })
                    {
                        DialogResult result = save.ShowDialog();
                        if (result != DialogResult.OK)
                        {
                            return;
                        }
                        // The dialog is shown again until the chosen name contains ".umc"; inside
                        // the loop only Cancel ends it without exporting. For example,
                        // "backup.zip" reopens the dialog, while "site.umc" goes on to the export.
                        while (true)
                        {
                            if (save.FileName.Contains(".umc"))
                                break;
                            result = save.ShowDialog();
                            if (result == DialogResult.Cancel)
                            {
                                return;
                            }
                        }

                        var exportConfig = new ManageConfiguration();
                        // ExportConfiguration reports success as a bool; the text shows the target
                        // path on success and a failure note otherwise.
                        bool bexport = exportConfig.ExportConfiguration(save.FileName, ManageConfigurationDataModel.ConfigurationSelected, ManageConfigurationDataModel.IsIncludePackageSelected);
                        m_tbFinishStatus.Text = ManageConfigurationDataModel.ConfigurationSelected + " " +
                                                (bexport ? "exported to " + save.FileName : "export failed");
                    }

                    break;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from a finalizer;
            // base.Dispose handles the child controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblProdFinish = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbFinishStatus = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // m_lblProdFinish
            // 
            this.m_lblProdFinish.AutoSize = true;
            this.m_lblProdFinish.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblProdFinish.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblProdFinish.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblProdFinish.Location = new System.Drawing.Point(8, 14);
            this.m_lblProdFinish.Name = "m_lblProdFinish";
            this.m_lblProdFinish.Size = new System.Drawing.Size(39, 13);
            this.m_lblProdFinish.TabIndex = 4;
            this.m_lblProdFinish.Text = "Finish";
            // 
            // m_tbFinishStatus
            // 
            this.m_tbFinishStatus.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.m_tbFinishStatus.Location = new System.Drawing.Point(9, 51);
            this.m_tbFinishStatus.Name = "m_tbFinishStatus";
            this.m_tbFinishStatus.ReadOnly = true;
            this.m_tbFinishStatus.Size = new System.Drawing.Size(482, 213);
            this.m_tbFinishStatus.TabIndex = 10;
            this.m_tbFinishStatus.Text = "";
            // 
            // ConfigFinishView
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_tbFinishStatus);
            this.Controls.Add(this.m_lblProdFinish);
            this.Name = "ConfigFinishView";
            this.Size = new System.Drawing.Size(500, 295);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
