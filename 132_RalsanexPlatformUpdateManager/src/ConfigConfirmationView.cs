/*
 * Builds the confirmation page of a configuration wizard. It fills a read-only rich text box with
 * what a load, create or edit of the selected configuration will do, and it enables or disables
 * the host's Next button to match. All the work happens in OnLoad, which branches on
 * ManageConfigurationDataModel.ConfigurationType and both reads and writes that shared model: it
 * clears and refills ProductUninstallList, sets isProductMarked on product objects and stores the
 * available dependencies through SetProductDependencyList. ConfigFinishView reads the same lists
 * and flags when it acts on the configuration, so its behaviour depends on the values left by this
 * page's most recent load. The load case also queries an installed-products object over IPC, and
 * the create and edit cases ask ProductDependencyWrapper for dependencies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Ralsanex.Kernos.Windows.Controls;

using UpdateManager.Definitions;

using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;

namespace Ralsanex.Platform.UpdateManager
{
    public class ConfigConfirmationView : Page
    {
        private readonly List<IProductInformation> newProductList;
        private readonly List<IProductInformation> dependencyList;
        private XLabel m_lblViewHeader;
        private RichTextBox m_tbAction;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The header text comes from resources and is assigned after InitializeComponent, so it
        /// replaces the designer's "Confirmation" caption.
        /// </summary>
        public ConfigConfirmationView()
        {
            dependencyList = new List<IProductInformation>();
            newProductList = new List<IProductInformation>();
            InitializeComponent();
            m_lblViewHeader.Text = Properties.Resources.General_Summary;
        }
        /// <summary>
        /// Runs on every load of the page, so each visit recomputes the summary and the shared
        /// lists from the current ManageConfigurationDataModel. Only the load, create and edit
        /// types are handled; any other ConfigurationType leaves the text box unchanged.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            IProductInformation[] listOfProducts;
            var productList = new List<IProductInformation>();
            var taskText = new StringBuilder();
            // Emptied on each load so entries from an earlier visit do not pile up. The load
            // branch below refills it with installed products that are absent from the selection,
            // and the create and edit branches leave it empty.
            ManageConfigurationDataModel.ProductUninstallList.Clear();
            // Set when at least one product must be removed or added; the load branch uses it to
            // decide whether Next ends enabled.
            bool isProductUninstall = false;
            switch (ManageConfigurationDataModel.ConfigurationType)
            {
                case ManageConfigurationType.LoadConfiguration:
                    // LoadConfiguration reports whether the named configuration references
                    // products that are not available. The selection is compared with the
                    // installed products only when none are missing.
                    var manageConfig = ManageConfigurationWrapper.GetInstance();
                    ResultLoadConfiguration resultLoadConfiguration = manageConfig.LoadConfiguration(ManageConfigurationDataModel.ConfigurationSelected);
                    // Show unAvailable packages message
                    if (!resultLoadConfiguration.AreProductsUnavailable)
                    {
                        taskText.Append(" " + Environment.NewLine);

                        listOfProducts = ManageConfigurationDataModel.ProductInformationList.ToArray();
                        // ToArray never returns null, so only the length check matters. With an
                        // empty selection the not-selected message is shown and Next is disabled.
                        if (listOfProducts != null && listOfProducts.Length > 0)
                        {
                            // GetObject only creates a remoting proxy for the IPC URL built from
                            // this name. An unreachable server shows up as an exception at the
                            // first call on it, GetCurrentSoftwaresProduct.
                            var iCurrentProduct = (ICurrentProducts)Activator.GetObject(typeof(ICurrentProducts),
                                                                    IpcConstants.GetObjectIpcUrl("DorlerexUpdateManager.ProductsInstalled"));

                            IProductInformation[] currentProduct = iCurrentProduct.GetCurrentSoftwaresProduct(true);
                            iCurrentProduct.GetCurrentBaseLineInformation();

                            listOfProducts = ManageConfigurationDataModel.ProductInformationList.ToArray();
                            // Each installed product is compared with every selected product. A
                            // match needs the same baseline version, the same SPSN ignoring case
                            // and an equal GetProductVersion result. A matched selected product is
                            // unmarked and listed. An installed product with no match is marked,
                            // queued in ProductUninstallList and listed. For example, installed A
                            // 1.0 and B 2.0 against selected A 1.0 and C 3.0 unmarks A, queues B
                            // for removal and lists A and B.
                            foreach (IProductInformation prod in currentProduct)
                            {
                                bool selectedProd = false;
                                foreach (IProductInformation prdList in listOfProducts)
                                {
                                    if (prdList.SPBaselineInfo.BaseLineVersion == prod.SPBaselineInfo.BaseLineVersion)
                                    {
                                        if (prdList.SPSN.ToLower() == prod.SPSN.ToLower() && prdList.ProductVersion.GetProductVersion().Equals(prod.ProductVersion.GetProductVersion()))
                                        {
                                            selectedProd = true;
                                            prdList.isProductMarked = false;
                                            taskText.Append(prdList.DisplaySPON() + "-" + prdList.ProductVersion + ": " + Environment.NewLine);

                                            // The Next button is found by its name among the
                                            // controls of this page's grandparent container. While
                                            // Parent is null the button is left alone, and a
                                            // renamed button is simply never matched. Here it is
                                            // switched off, and the loop below may switch it back
                                            // on.
                                            if (Parent != null)
                                            {
                                                foreach (Control cntrl in Parent.Parent.Controls)
                                                {
                                                    if (cntrl.Name == "m_btnNext")
                                                    {
                                                        cntrl.Enabled = false;
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                                if (!selectedProd)
                                {
                                    prod.isProductMarked = true;
                                    isProductUninstall = true;
                                    ManageConfigurationDataModel.ProductUninstallList.Add(prod);
                                    taskText.Append(prod.DisplaySPON() + "-" + prod.ProductVersion + ": " + Environment.NewLine);
                                }
                            }
                            if (listOfProducts != null)
                            {
                                // Any selected product still marked after matching is one the
                                // configuration adds, so it is listed too. Once isProductUninstall
                                // is set, by an unmatched installed product or by a marked
                                // selection, Next is enabled, which overrides the disabling above.
                                // Continuing the example, B has already set the flag, so Next ends
                                // enabled and C is listed after A and B.
                                foreach (IProductInformation prt in listOfProducts)
                                {
                                    // The cast requires every entry to be the concrete
                                    // ProductInformation type; any other IProductInformation
                                    // implementation throws InvalidCastException.
                                    var prti = (ProductInformation)prt;

                                    if (prti.isProductMarked)
                                    {
                                        isProductUninstall = true;
                                        taskText.Append(prti.DisplaySPON() + "-" + prti.ProductVersion + ": " + Environment.NewLine);
                                    }

                                    if (isProductUninstall)
                                    {
                                        if (Parent != null)
                                        {
                                            foreach (Control cntrl in Parent.Parent.Controls)
                                            {
                                                if (cntrl.Name == "m_btnNext")
                                                {
                                                    cntrl.Enabled = true;
                                                }
                                            }
                                        }
                                    }
                                }

                                // The text holds a leading blank line followed by one
                                // "name-version:" line per matched, removed or added product.
                                m_tbAction.Text = taskText.ToString();
                            }
                            else
                            {
                                m_tbAction.Text = Properties.Resources.ConfirmationView_Product_NotSelected;
                            }
                        }
                        else
                        {
                            m_tbAction.Text = Properties.Resources.ConfirmationView_Product_NotSelected;
                            if (Parent != null)
                            {
                                foreach (Control cntrl in Parent.Parent.Controls)
                                {
                                    if (cntrl.Name == "m_btnNext")
                                    {
                                        cntrl.Enabled = false;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // When products are missing, nothing is compared with the installed set.
                        // Each unavailable product is appended after "- " using its formatted
                        // name, and Next is disabled so the wizard cannot move on.
                        taskText.Append(" " + Environment.NewLine);
                        foreach (IProductInformation product in resultLoadConfiguration.UnAvailableProducts)
                        {
                            taskText.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(product.SPON, product.ProductVersion));
                        }

                        taskText.Append(" ");

                        m_tbAction.Text = taskText.ToString();

                        if (Parent != null)
                        {
                            foreach (Control cntrl in Parent.Parent.Controls)
                            {
                                if (cntrl.Name == "m_btnNext")
                                {
                                    cntrl.Enabled = false;
                                }
                            }
                        }
                    }
                    break;
                // Dependencies are gathered only for marked products in the selection; null and
                // unmarked entries contribute nothing.
                case ManageConfigurationType.CreateConfiguration:
                    productList = ManageConfigurationDataModel.ProductInformationList;
                    var dependendProductinformationList = new List<IDependendProductinformation>();
                    foreach (var product1 in productList)
                    {
                        if (product1 != null && product1.isProductMarked)
                        {
                            var productDependency = ProductDependencyWrapper.GetInstance();
                            var x = productDependency.GetDependencyForCreateConfiguration(product1);
                            dependendProductinformationList.AddRange(x);
                        }
                    }

                    // dependencyProductlist receives installable dependencies, installProductList
                    // receives those without a package, and availableProductlist receives the
                    // installable ones not already selected.
                    var dependencyProductlist = new List<IProductInformation>();
                    var installProductList = new List<IProductInformation>();
                    var availableProductlist = new List<IProductInformation>();
                    // Each dependency is kept once: an entry whose SPSN (ignoring case) and
                    // version already appear in dependencyProductlist is skipped. Available
                    // entries go to dependencyProductlist and NotAvailable entries to
                    // installProductList; any other status is dropped. Because the duplicate check
                    // only looks at dependencyProductlist, a NotAvailable product returned twice
                    // is added twice here and is reduced to one entry later by
                    // GetUniqueProductList.
                    for (int count = 0; count < dependendProductinformationList.Count; count++)
                    {
                        bool check = false;
                        foreach (IProductInformation productinfo in dependencyProductlist)
                        {
                            if (productinfo.SPSN.ToLower() == dependendProductinformationList[count].ProductInformation.SPSN.ToLower() && productinfo.ProductVersion.GetProductVersion().Equals(dependendProductinformationList[count].ProductInformation.ProductVersion.GetProductVersion()))
                                check = true;
                        }
                        if (!check)
                        {
                            if (dependendProductinformationList[count].ProductStatus == DependendProductStatus.Available)
                                dependencyProductlist.Add(dependendProductinformationList[count].ProductInformation);
                            else if (dependendProductinformationList[count].ProductStatus == DependendProductStatus.NotAvailable)
                                installProductList.Add(dependendProductinformationList[count].ProductInformation);
                        }
                    }
                    // Stores the installable dependencies in the shared model; ConfigFinishView
                    // adds them to the configuration it saves.
                    ManageConfigurationDataModel.SetProductDependencyList(dependencyProductlist);
                    // Any dependency without an installable package disables Next. Nothing later
                    // in this branch enables it again.
                    if (installProductList.Count > 0)
                    {
                        if (Parent != null)
                        {
                            foreach (Control cntrl in Parent.Parent.Controls)
                            {
                                if (cntrl.Name == "m_btnNext")
                                {
                                    cntrl.Enabled = false;
                                }
                            }
                        }
                    }

                    // Dependencies that are already selected and marked are left out, so only the
                    // extra products pulled in by dependencies are listed under
                    // ConfirmationMessage3. This check compares SPON exactly, while the duplicate
                    // check above compares SPSN ignoring case.
                    foreach (ProductInformation productinfo in dependencyProductlist)
                    {
                        bool check = false;
                        foreach (ProductInformation product in productList)
                        {
                            if (product != null && product.isProductMarked && productinfo.SPON.Equals(product.SPON) &&
                                productinfo.ProductVersion.GetProductVersion().Equals(
                                    product.ProductVersion.GetProductVersion()))
                            {
                                check = true;
                                break;
                            }
                        }
                        if (!check)
                            availableProductlist.Add(productinfo);
                    }

                    if (productList != null)
                    {
                        // The summary lists the marked selections, then a blank line, the extra
                        // dependencies under ConfirmationMessage3, and each missing package with
                        // the MSINotAvailable text. For example, selecting A whose dependencies
                        // come back as B Available, C NotAvailable, B Available and C NotAvailable
                        // yields a line for A, the message, a line for B and a single line for C,
                        // and Next is disabled because of C.
                        foreach (ProductInformation product in productList)
                        {
                            if (product.isProductMarked)
                                taskText.Append("\t#. " + product.DisplaySPON() + "-" + product.ProductVersion +
                                                Environment.NewLine);
                        }
                        taskText.Append(Environment.NewLine);

                        if (availableProductlist.Count > 0)
                            taskText.Append(Properties.Resources.ConfirmationView_ConfirmationMessage3 + Environment.NewLine);

                        foreach (IProductInformation product in availableProductlist)
                        {
                            // These are the same objects held in the list passed to
                            // SetProductDependencyList, so the mark is visible through the shared
                            // model as well.
                            product.isProductMarked = true;
                            taskText.Append("\t#. " + product.DisplaySPON() + "-" + product.ProductVersion +
                                            Environment.NewLine);
                        }
                        // Collapses repeated NotAvailable entries that the duplicate check above
                        // lets through.
                        installProductList = UpdateManagerConstants.GetUniqueProductList(installProductList);
                        foreach (IProductInformation product in installProductList)
                        {
                            taskText.Append(product.SPSN + " " + product.ProductVersion + " " +
                                            Properties.Resources.ConfirmationView_MSINotAvailable + Environment.NewLine);
                        }
                        taskText.Append(Environment.NewLine);
                        m_tbAction.Text = taskText.ToString();
                    }
                    else
                    {
                        m_tbAction.Text = Properties.Resources.ConfirmationView_Product_NotSelected;
                    }
                    break;
                // Repeats the create case step for step, including the call to
                // GetDependencyForCreateConfiguration. The same selection therefore produces the
                // same summary, Next state and stored dependency list in both cases.
                case ManageConfigurationType.EditConfiguration:
                    productList = ManageConfigurationDataModel.ProductInformationList;
                    var dependendProductinformationList1 = new List<IDependendProductinformation>();

                    productList = ManageConfigurationDataModel.ProductInformationList;
                    foreach (var product1 in productList)
                    {
                        if (product1 != null && product1.isProductMarked)
                        {
                            var productDependency = ProductDependencyWrapper.GetInstance();
                            var x = productDependency.GetDependencyForCreateConfiguration(product1);
                            dependendProductinformationList1.AddRange(x);
                        }
                    }

                    var dependencyProductlist1 = new List<IProductInformation>();
                    var installProductList1 = new List<IProductInformation>();
                    var availableProductlist1 = new List<IProductInformation>();
                    // Same single-entry filtering as in the create case: the duplicate check looks
                    // only at dependencyProductlist1, and statuses other than Available and
                    // NotAvailable are dropped.
                    for (int count = 0; count < dependendProductinformationList1.Count; count++)
                    {
                        bool check = false;
                        foreach (IProductInformation productinfo in dependencyProductlist1)
                        {
                            if (productinfo.SPSN.ToLower() == dependendProductinformationList1[count].ProductInformation.SPSN.ToLower() && productinfo.ProductVersion.GetProductVersion().Equals(dependendProductinformationList1[count].ProductInformation.ProductVersion.GetProductVersion()))
                                check = true;
                        }
                        if (!check)
                        {
                            if (dependendProductinformationList1[count].ProductStatus == DependendProductStatus.Available)
                                dependencyProductlist1.Add(dependendProductinformationList1[count].ProductInformation);
                            else if (dependendProductinformationList1[count].ProductStatus == DependendProductStatus.NotAvailable)
                                installProductList1.Add(dependendProductinformationList1[count].ProductInformation);
                        }
                    }
                    ManageConfigurationDataModel.SetProductDependencyList(dependencyProductlist1);
                    // As in the create case, a dependency without a package disables Next.
                    if (installProductList1.Count > 0)
                    {
                        if (Parent != null)
                        {
                            foreach (Control cntrl in Parent.Parent.Controls)
                            {
                                if (cntrl.Name == "m_btnNext")
                                {
                                    cntrl.Enabled = false;
                                }
                            }
                        }
                    }

                    // Keeps only dependencies not already selected and marked, matching SPON
                    // exactly and version by GetProductVersion.
                    foreach (ProductInformation productinfo in dependencyProductlist1)
                    {
                        bool check = false;
                        foreach (ProductInformation product in productList)
                        {
                            if (product != null && product.isProductMarked && productinfo.SPON.Equals(product.SPON) &&
                                productinfo.ProductVersion.GetProductVersion().Equals(
                                    product.ProductVersion.GetProductVersion()))
                            {
                                check = true;
                                break;
                            }
                        }
                        if (!check)
                            availableProductlist1.Add(productinfo);
                    }

                    if (productList != null)
                    {
                        foreach (ProductInformation product in productList)
                        {
                            if (product.isProductMarked)
                                taskText.Append("\t#. " + product.DisplaySPON() + "-" + product.ProductVersion +
                                                Environment.NewLine);
                        }
                        taskText.Append(Environment.NewLine);

                        if (availableProductlist1.Count > 0)
                            taskText.Append(Properties.Resources.ConfirmationView_ConfirmationMessage3 + Environment.NewLine);

                        foreach (IProductInformation product in availableProductlist1)
                        {
                            product.isProductMarked = true;
                            taskText.Append("\t#. " + product.DisplaySPON() + "-" + product.ProductVersion +
                                            Environment.NewLine);
                        }
                        installProductList1 = UpdateManagerConstants.GetUniqueProductList(installProductList1);
                        foreach (IProductInformation product in installProductList1)
                        {
                            taskText.Append(product.SPSN + " " + product.ProductVersion + " " +
                                            Properties.Resources.ConfirmationView_MSINotAvailable + Environment.NewLine);
                        }
                        taskText.Append(Environment.NewLine);
                        m_tbAction.Text = taskText.ToString();
                    }
                    else
                    {
                        m_tbAction.Text = Properties.Resources.ConfirmationView_Product_NotSelected;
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
            this.m_lblViewHeader = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_tbAction = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // m_lblViewHeader
            // 
            this.m_lblViewHeader.AutoSize = true;
            this.m_lblViewHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblViewHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblViewHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblViewHeader.Location = new System.Drawing.Point(9, 31);
            this.m_lblViewHeader.Name = "m_lblViewHeader";
            this.m_lblViewHeader.Size = new System.Drawing.Size(80, 13);
            this.m_lblViewHeader.TabIndex = 11;
            this.m_lblViewHeader.Text = "Confirmation";
            // 
            // m_tbAction
            // 
            this.m_tbAction.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbAction.Location = new System.Drawing.Point(9, 51);
            this.m_tbAction.Name = "m_tbAction";
            this.m_tbAction.ReadOnly = true;
            this.m_tbAction.Size = new System.Drawing.Size(482, 213);
            this.m_tbAction.TabIndex = 10;
            this.m_tbAction.Text = "";
            // 
            // ConfigConfirmationView
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lblViewHeader);
            this.Controls.Add(this.m_tbAction);
            this.Name = "ConfigConfirmationView";
            this.Size = new System.Drawing.Size(500, 295);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
