/*
 * Builds the summary page of an add-product wizard from the products the user has marked. When the
 * page loads, it reads those products from the wizard service, asks the dependency logic for the
 * setup actions they entail, and writes a sectioned text report into a read-only rich text box.
 * Several passes over the same action list each feed their own StringBuilder, and shared flags
 * make sure each section header is written once; the builders are then joined in a fixed order and
 * the headers are bolded. A required system upgrade, an unavailable package, a conflict, missing
 * files or an invalid license each turn off the wizard's Next button, and the full action list is
 * handed back to the service as its selection. Afterwards, the baseline of the first available
 * product is compared with the current one, and an information box is shown when they differ and
 * the current baseline is nonzero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Remoting.Lifetime;
using System.Windows.Forms;
using System.Text;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.UpdateManager.Services;
using UpdateManager.Definitions;
using Ralsanex.Platform.UpdateManager.Automation;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;
using Ralsanex.Platform.UpdateManager.Properties;
using Ralsanex.Platform.UpdateManager.Automation.Items;
using Ralsanex.Platform.UpdateManager.Screens.Dependency;
using Ralsanex.Platform.UpdateManager.Screens.Software;
using Ralsanex.Platform.UpdateManager.Screens.AddProductConfirmation;
using Page = Ralsanex.Kernos.UI.Framework.Page;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// Wizard page whose whole content is computed on load; between loads it holds nothing but the
    /// two service references and its controls.
    /// </summary>
    public class AddProductConfirmationView : Page
    {
        /// <summary>
        /// Set in InitializeSummaryView and read again by CheckBaseLineChange, so the summary must
        /// be built before the baseline check runs.
        /// </summary>
        private IProductWizardService productWizardService;
        /// <summary>
        /// Looked up on each baseline check rather than in the constructor.
        /// </summary>
        private IAppGlobalSettingService globalSettingService;

        /// <summary>
        /// Designer container, released in Dispose only when non-null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Read-only, tab-accepting box that receives the entire summary; after the text is set,
        /// its Find and Select calls are also used to bold the section headers.
        /// </summary>
        private RichTextBox m_tbAction;
        private XLabel m_lblViewHeader;

        /// <summary>
        /// The controls must exist before the header label text can be assigned, so
        /// InitializeComponent runs first.
        /// </summary>
        public AddProductConfirmationView()
        {
            InitializeComponent();
            m_lblViewHeader.Text = Resources.General_Summary;
        }

        #region Public Methods & Overrides

        /// <summary>
        /// The base load runs first, then the summary is built, which assigns productWizardService.
        /// CheckBaseLineChange reads that field, so swapping the two calls would make it use a null
        /// service on the first load.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitializeSummaryView();
            CheckBaseLineChange();
        }

        #endregion Public Methods & Overrides

        #region Private Helpers
        /// <summary>
        /// Fills m_tbAction from the wizard's product list and sets the wizard's selection and Next
        /// button state. With a null list it only shows the not-selected text; with an empty list
        /// it still builds the report, which then holds just the opening confirmation text.
        /// </summary>
        private void InitializeSummaryView()
        {
            // Kept in a field so CheckBaseLineChange can reuse the same service instance.
            productWizardService = WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.AddProductService);
            // Set before any check, so the model is marked confirmed even when no products are
            // available or Next ends up disabled.
            ManageConfigurationDataModel.IsConfirmed = true;

            // Each flag starts true, meaning its section header has not been written yet; the
            // first entry of that section writes the header and clears the flag, so each header
            // appears once. isMessageShown is shared by the first and second passes, so the
            // reinstall header is written once across both.
            bool isUpdateMessageShown = true;
            bool isAddMessageShown = true;
            bool isMissingDependencyMessageShown = true;
            bool isSysUpgradeMessageShown = true;
            bool isMessageShown = true;

            IProductInformation[] reqproductInfo = productWizardService.AvailableProductList;  
            List<IProductSetupAction> unaccountedDependencies = new List<IProductSetupAction>();
            List<IProductSetupAction> selectedProductSetupActions = new List<IProductSetupAction>();
            List<IProductInformation> productList = new List<IProductInformation>();
            // Each becomes true on the first product with missing package files or an invalid
            // license; after the loops they decide whether those sections get their closing text
            // and disable Next.
            var missingFilesList = false;
            var invalidLicensesList = false;

            // Reused buffer for one product's missing file names; it is only cleared just before
            // being refilled with a non-empty array.
            var missingDependencyList = new List<string>();
            if (reqproductInfo != null)
            {
                // One builder per report section. They are joined in a fixed order near the end,
                // so the order in which the passes fill them does not change where a section
                // appears.
                StringBuilder sbAddUpdateMsg = new StringBuilder();
                StringBuilder sbSysUpgradeMsg = new StringBuilder();
                StringBuilder sbDependencyNotAvailableMsg = new StringBuilder();
                StringBuilder sbMissingFilesMsg = new StringBuilder();
                StringBuilder sbAddProductMsg = new StringBuilder();
                StringBuilder sbConflictsMsg = new StringBuilder();
                StringBuilder sbInvalidLicensesMsg = new StringBuilder();

                // The opening confirmation text always comes first, followed by a blank line.
                sbAddUpdateMsg.Append(Resources.ConfirmationView_ConfirmationMessage + Environment.NewLine + Environment.NewLine);
                IProductDependency productDependencyLogic = ProductDependencyWrapper.GetInstance();

                // Only products whose mark flag is set go to the dependency logic. The explicit
                // cast leaves a null entry null, which the check then skips; a non-null entry of
                // another type would throw.
                foreach (IProductInformation info in reqproductInfo)
                {
                    ProductInformation product = (ProductInformation)info;
                    if (product != null && product.isProductMarked)
                    {
                        productList.Add(product);
                    }
                }
                // The returned actions cover the marked products plus whatever the dependency
                // logic adds. Every later pass walks this same list in the same order.
                unaccountedDependencies.AddRange(productDependencyLogic.GetDependencyForInstall(productList.ToArray()));

                // Check for Product in different state.
                foreach (IProductSetupAction productDependency in unaccountedDependencies)
                {
                    // Every action is kept, the Install ones that the progression runs included. This array
                    // becomes SelectedProductList further down, whether or not Next ends up disabled.
                    {
                        selectedProductSetupActions.Add(productDependency);
                    }
                }
                //// Picking first set of Update or Remove.
                foreach (IProductSetupAction productDependency in unaccountedDependencies)
                {
                    // First pass: uninstall and update actions go under one header, and
                    // reinstall-type actions go under the second confirmation header.
                    // Reinstall-type actions also report their missing package files.
                    // AlreadyInstalled is ignored here and listed by the second pass instead.
                    switch (productDependency.ProductAction)
                    {
                        case ProductActionStatus.Uninstall:
                            {
                                // Uninstall and Update share this flag, so whichever comes first
                                // writes the header and both kinds are listed under it.
                                if (isUpdateMessageShown)
                                {
                                    sbAddUpdateMsg.Append(Resources.ConfirmationView_UninstallAddUpdateConfirmationMessage + Environment.NewLine);
                                    isUpdateMessageShown = false;
                                }

                                // Picks the name passed to the remove formatter according to
                                // whether SPON is set.
                                if (productDependency.ProductInformation.SPON != null)
                                {                                    
                                    sbAddUpdateMsg.Append("- " + UpdateManagerUIConstants.GetFormattedProductNameForRemove(productDependency.ProductInformation.DisplaySPON(), productDependency.ProductInformation.ProductVersion));                                    
                                }
                                else
                                {                                                                        
                                    sbAddUpdateMsg.Append("- " + UpdateManagerUIConstants.GetFormattedProductNameForRemove(productDependency.ProductInformation.SPON, productDependency.ProductInformation.ProductVersion));
                                }
                                break;
                            }
                        // Update entries always use DisplaySPON for the name.
                        case ProductActionStatus.Update:
                            {
                                if (isUpdateMessageShown)
                                {
                                    sbAddUpdateMsg.Append(Resources.ConfirmationView_UninstallAddUpdateConfirmationMessage + Environment.NewLine);
                                    isUpdateMessageShown = false;
                                }

                                sbAddUpdateMsg.Append("- " + UpdateManagerUIConstants.GetFormattedProductNameForRemove(productDependency.ProductInformation.DisplaySPON(), productDependency.ProductInformation.ProductVersion)); 
                                break;
                            }
                        case ProductActionStatus.Reinstall:
                            {
                                // Writes the missing-files header for the first affected product
                                // only, then one line per missing file made of the product's
                                // FileName, a dot and the file entry. The same block recurs in
                                // later cases with the same flag, so the header appears once
                                // across both passes.
                                if (productDependency.ProductInformation.GetMissingPackageFile().Length > 0)
                                {
                                    if (!missingFilesList)
                                    {
                                        missingFilesList = true;
                                        sbMissingFilesMsg.Append(Environment.NewLine);
                                        sbMissingFilesMsg.Append(Resources.ConfirmationView_MissingFilesMessage2 + Environment.NewLine + Environment.NewLine);
                                        sbMissingFilesMsg.Append(Resources.ConfirmationView_MissingFilesMessage + Environment.NewLine + Environment.NewLine);
                                    }
                                    missingDependencyList.Clear();
                                    missingDependencyList.AddRange(productDependency.ProductInformation.GetMissingPackageFile());
                                    foreach (string missingFile in missingDependencyList)
                                    {
                                        sbMissingFilesMsg.Append(productDependency.ProductInformation.FileName + "." + missingFile + Environment.NewLine);
                                    }
                                }
                                // Header for reinstall-type entries. Later AlreadySelected and
                                // InvalidLicense entries that are not dependencies land under this
                                // same header.
                                if (isMessageShown)
                                {
                                    sbAddUpdateMsg.Append(Environment.NewLine);
                                    sbAddUpdateMsg.Append(Resources.ConfirmationView_ConfirmationMessage2 + Environment.NewLine);
                                    isMessageShown = false;
                                }
                                sbAddUpdateMsg.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(productDependency.ProductInformation.DisplaySPON(), productDependency.ProductInformation.ProductVersion));
                                break;

                            }
                        // Actions in this state are listed here as reinstalls and again in the
                        // conflict list further down, which also disables Next for them.
                        case ProductActionStatus.DependencyMarkedForReinstall:
                            {
                                if (productDependency.ProductInformation.GetMissingPackageFile().Length > 0)
                                {
                                    if (!missingFilesList)
                                    {
                                        missingFilesList = true;
                                        sbMissingFilesMsg.Append(Environment.NewLine);
                                        sbMissingFilesMsg.Append(Resources.ConfirmationView_MissingFilesMessage2 + Environment.NewLine + Environment.NewLine);
                                        sbMissingFilesMsg.Append(Resources.ConfirmationView_MissingFilesMessage + Environment.NewLine + Environment.NewLine);
                                    }
                                    missingDependencyList.Clear();
                                    missingDependencyList.AddRange(productDependency.ProductInformation.GetMissingPackageFile());
                                    foreach (string missingFile in missingDependencyList)
                                    {
                                        sbMissingFilesMsg.Append(productDependency.ProductInformation.FileName + "." + missingFile + Environment.NewLine);
                                    }
                                }
                                if (isMessageShown)
                                {
                                    sbAddUpdateMsg.Append(Environment.NewLine);
                                    sbAddUpdateMsg.Append(Resources.ConfirmationView_ConfirmationMessage2 + Environment.NewLine);
                                    isMessageShown = false;
                                }
                                sbAddUpdateMsg.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(productDependency.ProductInformation.DisplaySPON(), productDependency.ProductInformation.ProductVersion));
                                break;
                            }
                        case ProductActionStatus.AlreadyInstalled:
                            {
                                break;
                            }
                    }
                }

                //// System upgrade section.
                foreach (IProductSetupAction productDependency in unaccountedDependencies)
                {
                    // Second pass: system upgrade requirements, unavailable packages, products to
                    // add and invalid licenses, each into its own builder.
                    switch (productDependency.ProductAction)
                    {
                        // The two system upgrade cases share one flag, so only the text of
                        // whichever occurs first is written; every later occurrence still disables
                        // Next.
                        case ProductActionStatus.SysUpgradeForSysImageReq:
                            {
                                if (isSysUpgradeMessageShown)
                                {
                                    // If multiple System image dependency is available, it will consider the lower version of System Image.
                                    ISystemImageDependency sysImageVerInfo = GetLowerSysImageVersion(productDependency.ProductInformation);
                                    sbSysUpgradeMsg.Append(Resources.SysUpgradeHeader + Environment.NewLine);
                                    sbSysUpgradeMsg.Append(Environment.NewLine);
                                    sbSysUpgradeMsg.Append(Resources.SysUpgradeMsg1);
                                    sbSysUpgradeMsg.Append(Environment.NewLine);
                                    // The format items are filled in order with the upgrade's
                                    // major version, the name from RegistryInfo.GetMDIName and the
                                    // system image's major.minor version. The first and last come
                                    // from the dependency chosen by GetLowerSysImageVersion.
                                    sbSysUpgradeMsg.Append(string.Format(Resources.SysUpgradeMsg2 + Environment.NewLine, sysImageVerInfo.SystemUpgradeVersion.MajorVersion, RegistryInfo.Instance.GetMDIName(), sysImageVerInfo.SystemImageVersion.GetMajorMinorVersion()));
                                    sbSysUpgradeMsg.Append(Environment.NewLine);
                                    sbSysUpgradeMsg.Append(Resources.SysUpgradeMsg3);
                                    isSysUpgradeMessageShown = false;
                                }
                                // Next is disabled for every action in this state, not only the
                                // first.
                                productWizardService.UpdateNextButton(false);
                                break;
                            }
                        // This text carries no version numbers, so no system image dependency is
                        // looked up.
                        case ProductActionStatus.SysUpgradeReq:
                            {
                                if (isSysUpgradeMessageShown)
                                {
                                    sbSysUpgradeMsg.Append(Resources.SysUpgradeHeader + Environment.NewLine);
                                    sbSysUpgradeMsg.Append(Environment.NewLine);
                                    sbSysUpgradeMsg.Append(Resources.SysUpgradeMsg4);
                                    sbSysUpgradeMsg.Append(Environment.NewLine);
                                    sbSysUpgradeMsg.Append(Environment.NewLine);
                                    sbSysUpgradeMsg.Append(Resources.SysUpgradeMsg3);
                                    isSysUpgradeMessageShown = false;
                                }
                                productWizardService.UpdateNextButton(false);
                                break;
                            }
                        // For unavailable packages, the header and the Next disable happen once,
                        // on the first such action.
                        case ProductActionStatus.PackageNotAvailable:   // In addition to Dependency, The product is manually added.
                            {
                                if (isMissingDependencyMessageShown)
                                {
                                    sbDependencyNotAvailableMsg.Append(Environment.NewLine);
                                    sbDependencyNotAvailableMsg.Append(Resources.ConfirmationView_DependencyNotAvailableMessage2 + Environment.NewLine + Environment.NewLine);
                                    sbDependencyNotAvailableMsg.Append(Resources.ConfirmationView_DependencyNotAvailableMessage + Environment.NewLine + Environment.NewLine);
                                    isMissingDependencyMessageShown = false;
                                    productWizardService.UpdateNextButton(false);
                                }

                                // Chooses the name for the line: DisplaySPSN when
                                // NSIdentificationNumber is non-empty and not "0", otherwise SPSN.
                                if (!string.IsNullOrEmpty(productDependency.ProductInformation.NSIdentificationNumber))
                                {
                                    if (productDependency.ProductInformation.NSIdentificationNumber != "0")
                                    {  
                                        sbDependencyNotAvailableMsg.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(productDependency.ProductInformation.DisplaySPSN(), productDependency.ProductInformation.ProductVersion));
                                    }
                                    else
                                    {
                                        sbDependencyNotAvailableMsg.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(productDependency.ProductInformation.SPSN, productDependency.ProductInformation.ProductVersion));
                                    }                                   
                                }
                                else
                                {
                                    sbDependencyNotAvailableMsg.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(productDependency.ProductInformation.SPSN, productDependency.ProductInformation.ProductVersion));
                                }
                                break;

                            }
                        // Install and AlreadyInstalled entries share the add header. The name uses
                        // DisplaySPON when either identification number is set, and SPSN
                        // otherwise.
                        case ProductActionStatus.Install:
                        case ProductActionStatus.AlreadyInstalled:
                            {
                                if (isAddMessageShown)
                                {
                                    sbAddProductMsg.Append(Environment.NewLine);
                                    sbAddProductMsg.Append(Resources.ConfirmationView_ConfirmationMessage3 + Environment.NewLine);
                                    isAddMessageShown = false;
                                }

                                if (productDependency.ProductInformation.GetMissingPackageFile().Length > 0)
                                {
                                    if (!missingFilesList)
                                    {
                                        missingFilesList = true;
                                        sbMissingFilesMsg.Append(Environment.NewLine);
                                        sbMissingFilesMsg.Append(Resources.ConfirmationView_MissingFilesMessage2 + Environment.NewLine + Environment.NewLine);
                                        sbMissingFilesMsg.Append(Resources.ConfirmationView_MissingFilesMessage + Environment.NewLine + Environment.NewLine);
                                    }
                                    missingDependencyList.Clear();
                                    missingDependencyList.AddRange(productDependency.ProductInformation.GetMissingPackageFile());
                                    foreach (string missingFile in missingDependencyList)
                                    {
                                        sbMissingFilesMsg.Append(productDependency.ProductInformation.FileName + "." + missingFile + Environment.NewLine);
                                    }
                                }

                                if (productDependency.ProductInformation.NSIdentificationNumber != null || productDependency.ProductInformation.HFIdentificationNumber != null)
                                {
                                    sbAddProductMsg.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(productDependency.ProductInformation.DisplaySPON(), productDependency.ProductInformation.ProductVersion));
                                }
                                else
                                {  
                                    sbAddProductMsg.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(productDependency.ProductInformation.SPSN, productDependency.ProductInformation.ProductVersion));
                                }                                                           
                                break;
                            }
                        // Writes no header of its own, so its line falls under the add header only
                        // when an earlier action in this pass has written it.
                        case ProductActionStatus.InstallDependency:
                            {

                                if (productDependency.ProductInformation.GetMissingPackageFile().Length > 0)
                                {
                                    if (!missingFilesList)
                                    {
                                        missingFilesList = true;
                                        sbMissingFilesMsg.Append(Environment.NewLine);
                                        sbMissingFilesMsg.Append(Resources.ConfirmationView_MissingFilesMessage2 + Environment.NewLine + Environment.NewLine);
                                        sbMissingFilesMsg.Append(Resources.ConfirmationView_MissingFilesMessage + Environment.NewLine + Environment.NewLine);
                                    }
                                    missingDependencyList.Clear();
                                    missingDependencyList.AddRange(productDependency.ProductInformation.GetMissingPackageFile());
                                    foreach (string missingFile in missingDependencyList)
                                    {
                                        sbMissingFilesMsg.Append(productDependency.ProductInformation.FileName + "." + missingFile + Environment.NewLine);
                                    }
                                }
                               
                                sbAddProductMsg.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(productDependency.ProductInformation.DisplaySPON(), productDependency.ProductInformation.ProductVersion));                                
                                break;
                            }
                        // A product that is a dependency goes to the add section; any other goes
                        // to the reinstall section built by the first pass. Missing files are
                        // reported either way.
                        case ProductActionStatus.AlreadySelected:
                            {
                                if(productDependency.ProductInformation.IsProductDependency)
                                {
                                    if (isAddMessageShown)
                                    {
                                        sbAddProductMsg.Append(Environment.NewLine);
                                        sbAddProductMsg.Append(Resources.ConfirmationView_ConfirmationMessage3 + Environment.NewLine);
                                        isAddMessageShown = false;
                                    }
                                    if (productDependency.ProductInformation.NSIdentificationNumber != null || productDependency.ProductInformation.HFIdentificationNumber != null)
                                    {
                                        sbAddProductMsg.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(productDependency.ProductInformation.DisplaySPON(), productDependency.ProductInformation.ProductVersion));
                                    }
                                    else
                                    {
                                        sbAddProductMsg.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(productDependency.ProductInformation.SPSN, productDependency.ProductInformation.ProductVersion));
                                    }
                                }
                                else
                                {
                                    if (isMessageShown)
                                    {
                                        sbAddUpdateMsg.Append(Environment.NewLine);
                                        sbAddUpdateMsg.Append(Resources.ConfirmationView_ConfirmationMessage2 + Environment.NewLine);
                                        isMessageShown = false;
                                    }
                                    sbAddUpdateMsg.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(productDependency.ProductInformation.DisplaySPON(), productDependency.ProductInformation.ProductVersion));
                                }

                                if (productDependency.ProductInformation.GetMissingPackageFile().Length > 0)
                                {
                                    if (!missingFilesList)
                                    {
                                        missingFilesList = true;
                                        sbMissingFilesMsg.Append(Environment.NewLine);
                                        sbMissingFilesMsg.Append(Resources.ConfirmationView_MissingFilesMessage2 + Environment.NewLine + Environment.NewLine);
                                        sbMissingFilesMsg.Append(Resources.ConfirmationView_MissingFilesMessage + Environment.NewLine + Environment.NewLine);
                                    }
                                    missingDependencyList.Clear();
                                    missingDependencyList.AddRange(productDependency.ProductInformation.GetMissingPackageFile());
                                    foreach (string missingFile in missingDependencyList)
                                    {
                                        sbMissingFilesMsg.Append(productDependency.ProductInformation.FileName + "." + missingFile + Environment.NewLine);
                                    }
                                }
                                break;
                            }
                        // InvalidLicense entries are placed like AlreadySelected ones and are also
                        // listed by SPON and version in the license section, whose header is
                        // written once. Next is disabled after the loop, not here.
                        case ProductActionStatus.InvalidLicense:
                            {
                                if(productDependency.ProductInformation.IsProductDependency)
                                {
                                    if (isAddMessageShown)
                                    {
                                        sbAddProductMsg.Append(Environment.NewLine);
                                        sbAddProductMsg.Append(Resources.ConfirmationView_ConfirmationMessage3 + Environment.NewLine);
                                        isAddMessageShown = false;
                                    }
                                    if (productDependency.ProductInformation.NSIdentificationNumber != null || productDependency.ProductInformation.HFIdentificationNumber != null)
                                    {
                                        sbAddProductMsg.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(productDependency.ProductInformation.DisplaySPON(), productDependency.ProductInformation.ProductVersion));
                                    }
                                    else
                                    {
                                        sbAddProductMsg.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(productDependency.ProductInformation.SPSN, productDependency.ProductInformation.ProductVersion));
                                    }
                                }
                                else
                                {
                                    if (isMessageShown)
                                    {
                                        sbAddUpdateMsg.Append(Environment.NewLine);
                                        sbAddUpdateMsg.Append(Resources.ConfirmationView_ConfirmationMessage2 + Environment.NewLine);
                                        isMessageShown = false;
                                    }
                                    sbAddUpdateMsg.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(productDependency.ProductInformation.DisplaySPON(), productDependency.ProductInformation.ProductVersion));
                                }
                                if (!invalidLicensesList)
                                {
                                    invalidLicensesList = true;
                                    sbInvalidLicensesMsg.Append(Environment.NewLine);
                                    sbInvalidLicensesMsg.Append(Resources.ConfirmationView_InvalidLicense_Header + Environment.NewLine + Environment.NewLine);
                                    sbInvalidLicensesMsg.Append(Resources.ConfirmationView_InvalidLicense_Message + Environment.NewLine);
                                }
                                // Each license line starts with a newline, so entries follow the
                                // header text rather than ending lines themselves.
                                sbInvalidLicensesMsg.Append(Environment.NewLine + productDependency.ProductInformation.SPON + " " + productDependency.ProductInformation.ProductVersion.ToString());
                                break;
                            }
                    }
                }

                {
                    // Conflict pass: Conflicting and DependencyMarkedForReinstall actions are
                    // listed by SPSN under one header, and each one disables Next.
                    bool isConflictListShown = false;
                    foreach (IProductSetupAction productDependency in unaccountedDependencies)
                    {
                        if (productDependency.ProductAction == ProductActionStatus.Conflicting || productDependency.ProductAction == ProductActionStatus.DependencyMarkedForReinstall)
                        {
                            if (!isConflictListShown)
                            {
                                isConflictListShown = true;
                                sbConflictsMsg.Append(Environment.NewLine);
                                sbConflictsMsg.Append(Resources.Message_Conflict);
                                sbConflictsMsg.Append(Environment.NewLine);                            
                            }
                            sbConflictsMsg.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(productDependency.ProductInformation.SPSN, productDependency.ProductInformation.ProductVersion));
                            productWizardService.UpdateNextButton(false);
                        }
                    }

                    // The list is only cleared right before a non-empty refill, so it is non-empty
                    // exactly when some action had missing package files. In that case the closing
                    // text is added and Next is disabled.
                    if (missingDependencyList.Count > 0)
                    {
                        sbMissingFilesMsg.Append(Environment.NewLine + Resources.ConfirmationView_MissingFilesMessage1);
                        productWizardService.UpdateNextButton(false);
                    }

                    // The closing text and the Next disable for the license section happen once,
                    // after all actions are seen.
                    if (invalidLicensesList)
                    {
                        sbInvalidLicensesMsg.Append(Environment.NewLine + Environment.NewLine + Resources.ConfirmationView_InvalidLicense_MessageEnd);
                        productWizardService.UpdateNextButton(false);
                    }

                    // Every action is handed back, including blocked ones; only the Next state set
                    // above keeps the wizard from going on.
                    productWizardService.SelectedProductList = selectedProductSetupActions.ToArray();

                    // Final order: the opening text with update and reinstall entries, then
                    // additions, system upgrade, invalid licenses, unavailable packages, conflicts
                    // and missing files. An empty builder adds nothing, so absent sections leave
                    // no gap.
                    sbAddUpdateMsg.Append(sbAddProductMsg);
                    sbAddUpdateMsg.Append(sbSysUpgradeMsg);
                    sbAddUpdateMsg.Append(sbInvalidLicensesMsg);
                    sbAddUpdateMsg.Append(sbDependencyNotAvailableMsg);
                    sbAddUpdateMsg.Append(sbConflictsMsg);
                    sbAddUpdateMsg.Append(sbMissingFilesMsg);
                    sbAddUpdateMsg.Append(Environment.NewLine);
                    // The text has to be set before the header lookups below, because Find and
                    // Select work on the box's current contents.
                    m_tbAction.Text = sbAddUpdateMsg.ToString();

                    {
                        // Each header is located with RichTextBox.Find, which returns -1 when the
                        // text is absent. Headers that are found are selected and given a bold
                        // font.
                        var headerIndex = 0;
                        headerIndex = m_tbAction.Find(Resources.ConfirmationView_InvalidLicense_Header);

                        if (headerIndex > 0)
                        {
                            m_tbAction.Select(headerIndex, Resources.ConfirmationView_InvalidLicense_Header.Length);
                            m_tbAction.SelectionFont = new Font("Tahoma", 9, FontStyle.Bold);
                            headerIndex = 0;
                        }

                        headerIndex = m_tbAction.Find(Resources.SysUpgradeHeader);

                        if(headerIndex > 0)
                        {
                            m_tbAction.Select(headerIndex, Resources.SysUpgradeHeader.Length);
                            m_tbAction.SelectionFont = new Font("Tahoma", 9, FontStyle.Bold);
                        }
                        
                        headerIndex = m_tbAction.Find(Resources.ConfirmationView_DependencyNotAvailableMessage2);

                        if (headerIndex > 0)
                        {
                            m_tbAction.Select(headerIndex, Resources.ConfirmationView_DependencyNotAvailableMessage2.Length);
                            m_tbAction.SelectionFont = new Font("Tahoma", 9, FontStyle.Bold);
                            headerIndex = 0;
                        }

                        // This header is only selected here; the bold font is applied after the
                        // block.
                        headerIndex = m_tbAction.Find(Resources.ConfirmationView_MissingFilesMessage2);

                        if (headerIndex > 0)
                        {
                            m_tbAction.Select(headerIndex, Resources.ConfirmationView_MissingFilesMessage2.Length);
                            headerIndex = 0;
                        }


                        // Applies to whatever is selected at this point: the missing-files header
                        // when it was found, otherwise the last header selected above.
                        m_tbAction.SelectionFont = new Font("Tahoma", 9, FontStyle.Bold);

                        // Returning here keeps the not-selected text below from replacing the
                        // summary.
                        return;
                    }
                }
            }
            // Reached only when the wizard's product list is null.
            m_tbAction.Text = Resources.ConfirmationView_NotSelected;
        }

        #endregion Private Helpers

        #region Property Changed event

        /// <summary>
        /// Warns when the first available product belongs to a different baseline than the current
        /// one. It needs productWizardService already set by InitializeSummaryView.
        /// </summary>
        private void CheckBaseLineChange()
        {
            globalSettingService = WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
            // Stops before the index below when there is no product to compare.
            if (productWizardService.AvailableProductList == null || productWizardService.AvailableProductList.Length == 0)
            {
                return;
            }
            // Only the first product's baseline is compared.
            IProductInformation productTemp = productWizardService.AvailableProductList[0];
            IBaseLineInformation baseLineInfo = globalSettingService.CurrentBaseLine;
            // Example: a product baseline of 5 against a current baseline of 4 shows the message.
            // A current baseline of 0 never does, whatever the product's value.
            if (productTemp.SPBaselineInfo.BaseLineVersion != baseLineInfo.BaseLineVersion && baseLineInfo.BaseLineVersion != 0)
            {
                MessageBox.Show(Resources.SelectionView_BaselinceChangeMsg1 + Environment.NewLine + Resources.SelectionView_BaselinceChangeMsg2, Resources.General_InstallationHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private ISystemImageDependency GetLowerSysImageVersion(IProductInformation product)
        {
            IProductVersion productVersion = RegistryInfo.Instance.GetSystemImageVersion();
            ISystemImageDependency sysImageVerInfo = new SystemImageDependency();
            // Starting point for the minimum search; any dependency with a lower version replaces
            // it.
            sysImageVerInfo.SystemImageVersion.SetProductVersion("999.999.999.999");

            foreach (ISystemImageDependency sysImageDependency in product.SystemImageDependencies)
            {
                // Checked before the minimum comparison, so an exact major.minor match wins over
                // any lower version.
                if (IsVersionEqual(sysImageDependency.SystemImageVersion, productVersion))
                {
                    return sysImageDependency;
                }
                if (IsVersionHigher(sysImageVerInfo.SystemImageVersion, sysImageDependency.SystemImageVersion))
                {
                    sysImageVerInfo = sysImageDependency;
                }
            }
            return sysImageVerInfo;

        }

        private bool IsVersionHigher(IProductVersion ProductVersion1, IProductVersion ProductVersion2)
        {
            IProductVersion productVersion1 = ProductVersion1;
            IProductVersion productVersion2 = ProductVersion2;

            if(productVersion1.MajorVersion > productVersion2.MajorVersion || (productVersion1.MajorVersion == productVersion2.MajorVersion && productVersion1.MinorVersion > productVersion2.MinorVersion) || 
               (productVersion1.MajorVersion == productVersion2.MajorVersion && productVersion1.MinorVersion == productVersion2.MinorVersion && productVersion1.ServicePackVersion > productVersion2.ServicePackVersion) ||
               (productVersion1.MajorVersion == productVersion2.MajorVersion && productVersion1.MinorVersion == productVersion2.MinorVersion && productVersion1.ServicePackVersion == productVersion2.ServicePackVersion && productVersion1.BuildVersion > productVersion2.BuildVersion) )
                               
            {
                return true;
            }
            return false;
        }

        private bool IsVersionEqual(IProductVersion productVersion1, IProductVersion productVersion2)
        {
            if (productVersion1.MajorVersion == productVersion2.MajorVersion && productVersion1.MinorVersion == productVersion2.MinorVersion)
            {
                return true;
            }
            return false;
        }
        #endregion Property Changed Event

        #region Designer Codes
        // Since designer can not understand this class.
        protected override void Dispose(bool disposing)
        {
            // components is released only when disposing and when it was created; the base page is
            // disposed either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the read-only summary box and the bold header label and places them on the page.
        /// The label's text is set afterwards by the constructor from resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tbAction = new System.Windows.Forms.RichTextBox();
            this.m_lblViewHeader = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.SuspendLayout();
            // 
            // m_tbAction
            // 
            this.m_tbAction.AcceptsTab = true;
            this.m_tbAction.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_tbAction.Location = new System.Drawing.Point(9, 36);
            this.m_tbAction.Name = "m_tbAction";
            this.m_tbAction.ReadOnly = true;
            this.m_tbAction.Size = new System.Drawing.Size(487, 247);
            this.m_tbAction.TabIndex = 0;
            this.m_tbAction.Text = "";
            // 
            // m_lblViewHeader
            // 
            this.m_lblViewHeader.AutoSize = true;
            this.m_lblViewHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblViewHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_lblViewHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblViewHeader.Location = new System.Drawing.Point(8, 8);
            this.m_lblViewHeader.Name = "m_lblViewHeader";
            this.m_lblViewHeader.Size = new System.Drawing.Size(80, 13);
            this.m_lblViewHeader.TabIndex = 9;
            // 
            // AddProductConfirmationView
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lblViewHeader);
            this.Controls.Add(this.m_tbAction);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "AddProductConfirmationView";
            this.Size = new System.Drawing.Size(500, 295);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Designer Codes

    }
}
