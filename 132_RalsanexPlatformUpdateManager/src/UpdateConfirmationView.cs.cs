/*
 * Builds the wizard's review-and-confirm page. When the page loads, it reads the products marked
 * in the shared product wizard service and expands them into setup actions through the dependency
 * wrapper. Three passes over those actions fill separate text sections: planned removals and
 * installs, system upgrade notes, invalid licenses, dependency errors, conflicts and missing
 * package files. Each section's heading is written only once, and blocking cases switch the Next
 * button off. The filtered action list is written back to the service for later pages, and a final
 * baseline check may show an information box.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.ServiceProcess;
using System.Resources;
using System.Security.Principal;
using System.Data;

using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.Controls;

using UpdateManager.Model;
using UpdateManager.Definitions;
using UpdateManager.Definitions.Wizard;
using UpdateManager.Definitions.Wizard.CommandBase;
using UpdateManager.Definitions.Wizard.CommandBase.CommandFactory;
using UpdateManager.Definitions.Wizard.CommandBase.UpdateCommands;
using UpdateManager.Definitions.Wizard.CommandBase.UninstallCommands;
using UpdateManager.Definitions.Wizard.Common;
using UpdateManager.Automation;

using Ralsanex.Platform.UpdateManager.Services;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;
using Ralsanex.Platform.UpdateManager.Properties;
#endregion Imports.

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// View to display review and confirm the action need to be available.
    /// </summary>
    public class UpdateConfirmationView : Page
    {
        #region Private variables.

        /// <summary>
        /// Assigned on every load in InitializeSummaryView; CheckBaselineChange reads it
        /// afterwards, so that method must run after the summary is built.
        /// </summary>
        private IProductWizardService productWizardService;
        /// <summary>
        /// Looked up in CheckBaselineChange only, to read the current baseline for comparison.
        /// </summary>
        private IAppGlobalSettingService globalSettingService;

        /// <summary>
        /// Disposed together with the page in Dispose, but only when it has been assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Read-only rich text box that receives the whole joined summary; some headings inside it
        /// are then bolded in place by selecting their text.
        /// </summary>
        private System.Windows.Forms.RichTextBox m_tbAction;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblViewHeader;

        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public UpdateConfirmationView()
        {
            // The controls must exist before the constructor sets the header label's text.
            InitializeComponent();
            
            m_lblViewHeader.Text = Resources.General_Summary;
        }

        #region View Event Handler.

        /// <summary>
        /// This method Page Load event handler.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            // The base load runs first, then the summary is built, and the baseline check comes
            // last because it uses productWizardService, which the summary step assigns.
            base.OnLoad(e);
            InitializeSummaryView();
            CheckBaselineChange();
        }

        /// <summary>
        /// This method display the summary of the different action need to be perform by the selected products.
        /// </summary>
        private void InitializeSummaryView()
        {
            // The service is fetched again on each load, so showing the page again rebuilds the
            // summary from the service's current state.
            productWizardService = WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.UpdateProductService);
            // The configuration is marked as confirmed as soon as the summary is built, whether or
            // not any product is marked or any blocking case is found below.
            ManageConfigurationDataModel.IsConfirmed = true;
            StringBuilder sbMessage = new StringBuilder();
            // A null product list skips all processing and leads to the not-selected message at
            // the end; an empty array still enters the branch and yields only the opening
            // confirmation text.
            IProductInformation[] products = productWizardService.AvailableProductList;
            // unfilteredLst holds every resolved action and drives all three passes;
            // lstActionFilter holds the same actions minus those whose package is not available,
            // and is the list handed on to later pages.
            List<IProductSetupAction> unfilteredLst = new List<IProductSetupAction>();
            List<IProductInformation> selectedProducts =new List<IProductInformation>();
            List<IProductSetupAction> lstActionFilter = new List<IProductSetupAction>();
            // flagMissingFile and flagInvalidFile turn true once their heading is written; the
            // other flags start true and turn false once theirs is written. Either way, each
            // heading appears at most once per load.
            bool flagMissingFile = false;
            bool flagSysImageUpdate = true;
            bool flagDependency = true;
            bool flagUninstall = true;
            bool flagProdInstall = true;
            bool flagProdUpdate = true;
            bool flagInvalidFile = false;

            // Scratch list cleared and refilled for each product that has missing files. After the
            // passes, it is non-empty exactly when at least one product had missing files, which
            // the closing check below relies on.
            List<string> MissingFileList = new List<string>();
            if (products != null)
            {
                // The dependency resolver is obtained from its wrapper and used once, to expand
                // the marked products.
                IProductDependency productDependency = ProductDependencyWrapper.GetInstance();

                // One builder per section; they are joined in a fixed order at the end, whatever
                // order the actions arrive in.
                StringBuilder sbUninstallation = new StringBuilder();
                StringBuilder sbSysUpgrade = new StringBuilder();
                StringBuilder sbMissingFile = new StringBuilder();
                StringBuilder sbDependency = new StringBuilder();
                StringBuilder sbConflict = new StringBuilder();
                StringBuilder sbInvalidlicense = new StringBuilder();

                // The removal and install section always opens with the general confirmation
                // message, so it has text even when no action below adds to it.
                sbUninstallation.Append(Resources.ConfirmationView_ConfirmationMessage + Environment.NewLine + Environment.NewLine);

                // Only entries with isProductMarked set take part in the resolution; null entries
                // and unmarked products are skipped.
                foreach (ProductInformation _product in products)
                {
                    ProductInformation product = (ProductInformation)_product;

                    if (product != null && product.isProductMarked)
                    {
                        selectedProducts.Add(product);
                    }
                }

                // Resolves the marked products into setup actions, which may add dependency
                // products or error states; every pass below works on this resolved list.
                unfilteredLst.AddRange(productDependency.GetDependencyForInstall(selectedProducts.ToArray()));

                #region Filter Action Needed Product List
                // Actions with PackageNotAvailable are removed only from the list passed on to
                // later pages. The passes below iterate unfilteredLst, so they still see these
                // actions.
                foreach (IProductSetupAction item in unfilteredLst ) 
                {
                    if (item.ProductAction != ProductActionStatus.PackageNotAvailable)
                    {
                        lstActionFilter.Add(item);
                    }
                }
                #endregion

                #region First Loop

                // First pass: patches that replace or remove an existing product, and patches to
                // add.
                foreach (IProductSetupAction productAction in unfilteredLst)
                {
                    switch (productAction.ProductAction)
                    {
                        // This case and UpdatePatchFound share flagUninstall, so one removal
                        // heading covers both kinds of action.
                        case ProductActionStatus.UpdateReplacePatchToAdd:                                                        
                        {
                            if (flagUninstall)
                            {
                                sbUninstallation.Append(Resources.ConfirmationView_UninstallAddUpdateConfirmationMessage + Environment.NewLine);
                                flagUninstall = false;
                            }

                            if (productAction.ProductInformation.SPON != null)
                            {
                                sbUninstallation.Append("- " + UpdateManagerUIConstants.GetFormattedProductNameForRemove(productAction.ProductInformation.DisplaySPON(),productAction.ProductInformation.ProductVersion));
                            }
                            else
                            {
                                sbUninstallation.Append("- " + UpdateManagerUIConstants.GetFormattedProductNameForRemove(productAction.ProductInformation.SPON, productAction.ProductInformation.ProductVersion));
                            }                        
                        }
                        break;
                        case ProductActionStatus.UpdatePatchFound:
                        {
                            if (flagUninstall)
                            {
                                sbUninstallation.Append(Resources.ConfirmationView_UninstallAddUpdateConfirmationMessage + Environment.NewLine);
                                flagUninstall = false;
                            }

                            sbUninstallation.Append("- " + UpdateManagerUIConstants.GetFormattedProductNameForRemove(productAction.ProductInformation.SPON, productAction.ProductInformation.ProductVersion));

                            break;
                        }
                        // A patch to add first lists its missing files, if any, then the product
                        // itself under the install heading.
                        case ProductActionStatus.InstallPatchToAdd:
                        {
                            // Missing files are listed one per line as FileName + "." + entry. For
                            // example, a FileName of "Core" with missing entries "a" and "b" adds
                            // the lines "Core.a" and "Core.b".
                            if (productAction.ProductInformation.GetMissingPackageFile().Length > 0)
                            {
                                if (!flagMissingFile)
                                {
                                    flagMissingFile = true;
                                    sbMissingFile.Append(Environment.NewLine);
                                    sbMissingFile.Append(Resources.ConfirmationView_MissingFilesMessage2 + Environment.NewLine + Environment.NewLine);
                                    sbMissingFile.Append(Resources.ConfirmationView_MissingFilesMessage + Environment.NewLine + Environment.NewLine);
                                }
                                MissingFileList.Clear();
                                MissingFileList.AddRange(productAction.ProductInformation.GetMissingPackageFile());
                                foreach (string item in MissingFileList)
                                {
                                    sbMissingFile.Append(productAction.ProductInformation.FileName + "." + item + Environment.NewLine);
                                }
                            }
                            // flagProdInstall is shared with the second pass, so this install
                            // heading appears only once across both passes.
                            if (flagProdInstall)
                            {
                                sbUninstallation.Append(Environment.NewLine);
                                sbUninstallation.Append(Resources.ConfirmationView_ConfirmationMessage2 + Environment.NewLine);
                                flagProdInstall = false;
                            }
                            sbUninstallation.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(productAction.ProductInformation.DisplaySPON(), productAction.ProductInformation.ProductVersion));
                            break;
                        }                        
                    }// Switch case close.

                }// First foreach loop close.

                #endregion First Loop.

                #region Second Loop. 

                // Second pass: system upgrade notes, dependency errors, installs and updates,
                // missing files and invalid licenses, each appended to its own section.
                foreach (IProductSetupAction pas in unfilteredLst)
                {
                    switch (pas.ProductAction)
                    {
                        // Both upgrade cases share flagSysImageUpdate, so only the first upgrade
                        // action of either kind writes a message. Next is still switched off for
                        // every such action.
                        case ProductActionStatus.SysUpgradeReq:
                            if (flagSysImageUpdate)
                            {
                                // Picks the image dependency whose major.minor matches the
                                // installed image, or else the lowest one, to supply the versions
                                // quoted in the message.
                                ISystemImageDependency sysPropA = GetLowerSysImageVersion(pas.ProductInformation);

                                sbSysUpgrade.Append(Resources.SysUpgradeHeader + Environment.NewLine);
                                sbSysUpgrade.Append(Environment.NewLine);
                                sbSysUpgrade.Append(Resources.SysUpgradeMsg1);
                                sbSysUpgrade.Append(Environment.NewLine);
                                // The format placeholders receive, in order: the upgrade's major
                                // version, the MDI name from the registry, and the image's
                                // major.minor text.
                                sbSysUpgrade.Append(string.Format(Resources.SysUpgradeMsg2 + Environment.NewLine, sysPropA.SystemUpgradeVersion.MajorVersion, RegistryInfo.Instance.GetMDIName(), sysPropA.SystemImageVersion.GetMajorMinorVersion()));
                                sbSysUpgrade.Append(Environment.NewLine);
                                sbSysUpgrade.Append(Resources.SysUpgradeMsg3);
                                flagSysImageUpdate = false;
                            }
                            productWizardService.UpdateNextButton(false);
                            break;
                        case ProductActionStatus.SysUpgradeForSysImageReq:
                            if (flagSysImageUpdate)
                            {
                                sbSysUpgrade.Append(Resources.SysUpgradeHeader + Environment.NewLine);
                                sbSysUpgrade.Append(Environment.NewLine);
                                sbSysUpgrade.Append(Resources.SysUpgradeMsg4);
                                sbSysUpgrade.Append(Environment.NewLine);
                                sbSysUpgrade.Append(Environment.NewLine);
                                sbSysUpgrade.Append(Resources.SysUpgradeMsg3);
                                flagSysImageUpdate = false;
                            }
                            productWizardService.UpdateNextButton(false);
                            break;
                        // The dependency-error heading is written once, and Next is switched off
                        // at that moment; later errors of the same kind only add their product
                        // line.
                        case ProductActionStatus.ErrorProductDependencyErrorAndMissing:
                            if (flagDependency)
                            {
                                sbDependency.Append(Environment.NewLine);
                                sbDependency.Append(Resources.ConfirmationView_DependencyNotAvailableMessage2 + Environment.NewLine + Environment.NewLine);
                                sbDependency.Append(Resources.ConfirmationView_DependencyNotAvailableMessage + Environment.NewLine + Environment.NewLine);
                                flagDependency = false;
                                productWizardService.UpdateNextButton(false);
                            }
                            // DisplaySPSN is used only when the NS identification number is
                            // non-empty and not "0", and the version's NS part is set. Every other
                            // case falls back to the raw SPSN.
                            if(!string.IsNullOrEmpty(pas.ProductInformation.NSIdentificationNumber ) && pas.ProductInformation.ProductVersion.NS !=null)
                            {
                                if(pas.ProductInformation.NSIdentificationNumber != "0")
                                {
                                    sbDependency.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(pas.ProductInformation.DisplaySPSN(), pas.ProductInformation.ProductVersion));
                                }
                                else
                                {
                                    sbDependency.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(pas.ProductInformation.SPSN, pas.ProductInformation.ProductVersion)); 
                                }
                            }
                            else
                            {
                                sbDependency.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(pas.ProductInformation.SPSN, pas.ProductInformation.ProductVersion));
                            }
                            break;
                        // Dependencies to install always go under the third confirmation heading.
                        // flagProdUpdate shares that heading with the dependency entries of the
                        // install, update, files-missing and invalid-license cases.
                        case ProductActionStatus.InstallDependency:
                            if (flagProdUpdate)
                            {
                                sbUninstallation.Append(Environment.NewLine);
                                sbUninstallation.Append(Resources.ConfirmationView_ConfirmationMessage3 + Environment.NewLine);
                                flagProdUpdate = false;
                            }
                            // Missing files are collected exactly as in the first pass, under the
                            // same single heading.
                            if (pas.ProductInformation.GetMissingPackageFile().Length > 0)
                            {
                                if (!flagMissingFile)
                                {
                                    flagMissingFile = true;
                                    sbMissingFile.Append(Environment.NewLine);
                                    sbMissingFile.Append(Resources.ConfirmationView_MissingFilesMessage2 + Environment.NewLine + Environment.NewLine);
                                    sbMissingFile.Append(Resources.ConfirmationView_MissingFilesMessage + Environment.NewLine + Environment.NewLine);
                                }
                                MissingFileList.Clear();
                                MissingFileList.AddRange(pas.ProductInformation.GetMissingPackageFile());
                                foreach (string item in MissingFileList)
                                {
                                    sbMissingFile.Append(pas.ProductInformation.FileName + "." + item + Environment.NewLine);
                                }
                            }
                            
                            // DisplaySPON is used when either the NS or the HF identification
                            // number is non-null; otherwise the raw SPSN is shown.
                            if (pas.ProductInformation.NSIdentificationNumber != null || pas.ProductInformation.HFIdentificationNumber != null)
                            {
                                sbUninstallation.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(pas.ProductInformation.DisplaySPON(), pas.ProductInformation.ProductVersion));
                            }
                            else
                            {
                                sbUninstallation.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(pas.ProductInformation.SPSN, pas.ProductInformation.ProductVersion));
                            }   
                            break;

                        // Plain installs and version updates are split by IsProductDependency.
                        // Dependencies go under the third confirmation heading with the same name
                        // choice as above; other products go under the install heading by
                        // DisplaySPON.
                        case ProductActionStatus.Install:
                        case ProductActionStatus.UpdateVersionFound:
                            if (pas.ProductInformation.IsProductDependency)
                            {
                                if (flagProdUpdate)
                                {
                                    sbUninstallation.Append(Environment.NewLine);
                                    sbUninstallation.Append(Resources.ConfirmationView_ConfirmationMessage3 + Environment.NewLine);
                                    flagProdUpdate = false;
                                }

                                if (pas.ProductInformation.NSIdentificationNumber != null || pas.ProductInformation.HFIdentificationNumber != null)
                                {
                                    sbUninstallation.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(pas.ProductInformation.DisplaySPON(),pas.ProductInformation.ProductVersion ));
                                }
                                else
                                {
                                    sbUninstallation.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(pas.ProductInformation.SPSN, pas.ProductInformation.ProductVersion)); 
                                }
                            }
                            else
                            {
                                if (flagProdInstall)
                                {
                                    sbUninstallation.Append(Environment.NewLine);
                                    sbUninstallation.Append(Resources.ConfirmationView_ConfirmationMessage2 + Environment.NewLine);
                                    flagProdInstall = false;
                                }
                                sbUninstallation.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(pas.ProductInformation.DisplaySPON(), pas.ProductInformation.ProductVersion));                                
                            }

                            // Missing files are listed after the product line, in the same
                            // FileName.entry form and under the same heading as the other cases.
                            if (pas.ProductInformation.GetMissingPackageFile().Length > 0)
                            {
                                if (!flagMissingFile)
                                {
                                    flagMissingFile = true;
                                    sbMissingFile.Append(Environment.NewLine);
                                    sbMissingFile.Append(Resources.ConfirmationView_MissingFilesMessage2 + Environment.NewLine + Environment.NewLine);
                                    sbMissingFile.Append(Resources.ConfirmationView_MissingFilesMessage + Environment.NewLine + Environment.NewLine);
                                }
                                MissingFileList.Clear();
                                MissingFileList.AddRange(pas.ProductInformation.GetMissingPackageFile());
                                foreach (string item in MissingFileList)
                                {
                                    sbMissingFile.Append(pas.ProductInformation.FileName + "." + item + Environment.NewLine);
                                }
                            }
                            break;
                        // This case writes no heading of its own in the main section, so its
                        // product line follows whichever heading was written last.
                        case ProductActionStatus.PackageFilesMissing:
                            if (pas.ProductInformation.GetMissingPackageFile().Length > 0)
                            {
                                if (!flagMissingFile)
                                {
                                    flagMissingFile = true;
                                    sbMissingFile.Append(Environment.NewLine);
                                    sbMissingFile.Append(Resources.ConfirmationView_MissingFilesMessage2 + Environment.NewLine + Environment.NewLine);
                                    sbMissingFile.Append(Resources.ConfirmationView_MissingFilesMessage + Environment.NewLine + Environment.NewLine);
                                }
                                MissingFileList.Clear();
                                MissingFileList.AddRange(pas.ProductInformation.GetMissingPackageFile());
                                foreach (string item in MissingFileList)
                                {
                                    sbMissingFile.Append(pas.ProductInformation.FileName + "." + item + Environment.NewLine);
                                }
                            }
                            sbUninstallation.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(pas.ProductInformation.DisplaySPON(), pas.ProductInformation.ProductVersion));

                            break;



                        // Same layout as plain installs: a heading chosen by IsProductDependency,
                        // the product line, then any missing files.
                        case ProductActionStatus.InstallPackageFilesMissing:
                            if (pas.ProductInformation.IsProductDependency)
                            {
                                if (flagProdUpdate)
                                {
                                    sbUninstallation.Append(Environment.NewLine);
                                    sbUninstallation.Append(Resources.ConfirmationView_ConfirmationMessage3 + Environment.NewLine);
                                    flagProdUpdate = false;
                                }

                                if (pas.ProductInformation.NSIdentificationNumber != null || pas.ProductInformation.HFIdentificationNumber != null)
                                {
                                    sbUninstallation.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(pas.ProductInformation.DisplaySPON(), pas.ProductInformation.ProductVersion));                               
                                }
                                else
                                {                                    
                                    sbUninstallation.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(pas.ProductInformation.SPSN, pas.ProductInformation.ProductVersion));                                    
                                }          
                            }
                            else
                            {
                                if (flagProdInstall)
                                {
                                    sbUninstallation.Append(Environment.NewLine);
                                    sbUninstallation.Append(Resources.ConfirmationView_ConfirmationMessage2 + Environment.NewLine);
                                    flagProdInstall = false;
                                }
                         
                                sbUninstallation.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(pas.ProductInformation.DisplaySPON(), pas.ProductInformation.ProductVersion));                                
                            }
                            if (pas.ProductInformation.GetMissingPackageFile().Length > 0)
                            {
                                if (!flagMissingFile)
                                {
                                    flagMissingFile = true;
                                    sbMissingFile.Append(Environment.NewLine);
                                    sbMissingFile.Append(Resources.ConfirmationView_MissingFilesMessage2 + Environment.NewLine + Environment.NewLine);
                                    sbMissingFile.Append(Resources.ConfirmationView_MissingFilesMessage + Environment.NewLine + Environment.NewLine);
                                }
                                MissingFileList.Clear();
                                MissingFileList.AddRange(pas.ProductInformation.GetMissingPackageFile());
                                foreach (string item in MissingFileList)
                                {
                                    sbMissingFile.Append(pas.ProductInformation.FileName + "." + item + Environment.NewLine);
                                }
                            }
                            break;

                        // A product with an invalid license is listed twice: in the main section
                        // like an install, and in the invalid-license section.
                        case ProductActionStatus.InvalidLicense:
                            if (pas.ProductInformation.IsProductDependency)
                            {
                                if (flagProdUpdate)
                                {
                                    sbUninstallation.Append(Environment.NewLine);
                                    sbUninstallation.Append(Resources.ConfirmationView_ConfirmationMessage3 + Environment.NewLine);
                                    flagProdUpdate = false;
                                }

                                if (pas.ProductInformation.NSIdentificationNumber != null || pas.ProductInformation.HFIdentificationNumber != null)
                                {
                                    sbUninstallation.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(pas.ProductInformation.DisplaySPON(), pas.ProductInformation.ProductVersion));
                                }
                                else
                                {
                                    sbUninstallation.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(pas.ProductInformation.SPSN, pas.ProductInformation.ProductVersion)); 
                                }
                            }
                            else
                            {
                                if (flagProdInstall)
                                {
                                    sbUninstallation.Append(Environment.NewLine);
                                    sbUninstallation.Append(Resources.ConfirmationView_ConfirmationMessage2 + Environment.NewLine);
                                    flagProdInstall = false;
                                }
                                sbUninstallation.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(pas.ProductInformation.DisplaySPON(), pas.ProductInformation.ProductVersion));
                            }
                            if (!flagInvalidFile)
                            {
                                flagInvalidFile = true;
                                sbInvalidlicense.Append(Environment.NewLine);
                                sbInvalidlicense.Append(Resources.ConfirmationView_InvalidLicense_Header + Environment.NewLine + Environment.NewLine);
                                sbInvalidlicense.Append(Resources.ConfirmationView_InvalidLicense_Message + Environment.NewLine);
                            }
                            // Entries in the invalid-license section always use the raw SPON
                            // followed by the version's text, with no display-name formatting.
                            sbInvalidlicense.Append(Environment.NewLine + pas.ProductInformation.SPON + " " + pas.ProductInformation.ProductVersion.ToString ()); 
                            break;
                    }//Switch case close.
                }//Second foreach loop close.   
#endregion Second Loop.

                #region Third Loop

                // Third pass: every conflicting dependency is listed by SPSN under a single
                // conflict heading, and each one switches Next off.
                bool flagConflict = false;
                foreach(IProductSetupAction productAction in unfilteredLst)
                {
                    if (productAction.ProductAction == ProductActionStatus.ConflictingDependency)
                    {
                        if (!flagConflict)
                        {
                            flagConflict = true;
                            sbConflict.Append(Environment.NewLine);
                            sbConflict.Append(Resources.Message_Conflict);
                            sbConflict.Append(Environment.NewLine);
                        }
                        sbConflict.Append("- " + UpdateManagerUIConstants.GetFormattedProductName(productAction.ProductInformation.SPSN ,productAction.ProductInformation.ProductVersion));
                        productWizardService.UpdateNextButton(false);
                    }
                }

                // Any missing file closes that section with a final message and switches Next off.
                if (MissingFileList.Count > 0)
                {
                    sbMissingFile.Append(Environment.NewLine + Resources.ConfirmationView_MissingFilesMessage1);
                    productWizardService.UpdateNextButton(false);
                }
                // Any invalid license closes that section with a final message and switches Next
                // off.
                if (flagInvalidFile)
                {
                    sbInvalidlicense.Append(Environment.NewLine + Environment.NewLine + Resources.ConfirmationView_InvalidLicense_MessageEnd);
                    productWizardService.UpdateNextButton(false);
                }
                // Stores the filtered actions in the service; the finish page reads them back as
                // SelectedProductList.
                productWizardService.SelectedProductList = lstActionFilter.ToArray();
                #endregion Third Loop.

                // Sections are joined in this order: removals and installs, system upgrade,
                // invalid license, dependency errors, conflicts, missing files.
                sbMessage.Append(sbUninstallation);
                sbMessage.Append(sbSysUpgrade);
                sbMessage.Append(sbInvalidlicense);                
                sbMessage.Append(sbDependency);
                sbMessage.Append(sbConflict);
                sbMessage.Append(sbMissingFile);
                sbMessage.Append(Environment.NewLine);
                m_tbAction.Text = sbMessage.ToString();


                #region Highlight Info Labels

                int s_start;
                // Bold heading font, created anew on each load and applied to the selected heading
                // text below.
                System.Drawing.Font headerFont = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                // sbSysUpgrade Messages
                s_start = m_tbAction.Find(Resources.SysUpgradeHeader);
                // Find returns the start of the first match, or -1 when the text is absent. Only
                // the first occurrence of each heading is bolded, and only when its index is above
                // zero; the leading confirmation text places every later section past index zero.
                if (s_start > 0)
                {
                    m_tbAction.Select(s_start, Resources.SysUpgradeHeader.Length);
                    m_tbAction.SelectionFont = headerFont;
                }

                // sbInvalidlicense Messages
                s_start = m_tbAction.Find(Resources.ConfirmationView_InvalidLicense_Header);
                if (s_start > 0)
                {
                    m_tbAction.Select(s_start, Resources.ConfirmationView_InvalidLicense_Header.Length);
                    m_tbAction.SelectionFont = headerFont;
                    s_start = 0;
                }

                // sbDependency Messages
                s_start = m_tbAction.Find(Resources.ConfirmationView_DependencyNotAvailableMessage2);
                if (s_start > 0)
                {
                    m_tbAction.Select(s_start, Resources.ConfirmationView_DependencyNotAvailableMessage2.Length);
                    m_tbAction.SelectionFont = headerFont;
                    s_start = 0;
                }

                // sbMissingFile Messages
                s_start = m_tbAction.Find(Resources.ConfirmationView_MissingFilesMessage2);
                if (s_start > 0)
                {
                    m_tbAction.Select(s_start, Resources.ConfirmationView_MissingFilesMessage2.Length);
                    m_tbAction.SelectionFont = headerFont;
                    s_start = 0;
                }

                #endregion
            }
            else
            {
                // With a null product list, no actions are resolved and the service's selected
                // list is left unchanged.
                m_tbAction.Text = Resources.ConfirmationView_Product_NotSelected;
            }
        }
        #endregion

        #region Public & Private Member Function

        /// <summary>
        /// If loading selected product Baseline is greater than  installed product Baseline, 
        /// then display notification message to user.
        /// </summary>
        private void CheckBaselineChange()
        {
            // The settings service is fetched on each call, just before the current baseline is
            // read.
            globalSettingService = WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);

            IProductInformation[] products = productWizardService.AvailableProductList;
            // With no products, there is nothing to compare and no message is shown.
            if (products == null || products.Length == 0)
            {
                return;
            }

            // Only the first available product's baseline is compared; the others are ignored.
            IProductInformation productInformation = products[0];
            IBaseLineInformation currentBaseline = globalSettingService.CurrentBaseLine;

            // A current baseline of zero never triggers the message. For example, a product
            // baseline of 3 against a current 2 shows the box, while 3 against a current 0 does
            // not.
            if (productInformation.SPBaselineInfo.BaseLineVersion > currentBaseline.BaseLineVersion && currentBaseline.BaseLineVersion !=0)
            {
                MessageBox.Show(Resources.SelectionView_BaselinceChangeMsg1 + Environment.NewLine + Resources.SelectionView_BaselinceChangeMsg2, Resources.General_InstallationHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// This method returns the lower system image version.
        /// </summary>
        private ISystemImageDependency GetLowerSysImageVersion(IProductInformation product)
        {
            // The installed image version comes from the registry info singleton and is compared
            // by major.minor only.
            IProductVersion platformImage = RegistryInfo.Instance.GetSystemImageVersion();
            ISystemImageDependency systemOut = new SystemImageDependency();
            // Starting value for the running minimum; a dependency replaces it only when this
            // value is higher.
            systemOut.SystemImageVersion.SetProductVersion("999.999.999.999");

            ISystemImageDependency systemIN;

            // Returns at once the first dependency whose major.minor equals the installed image;
            // otherwise it keeps the lowest version seen. For example, with installed 4.1 and
            // dependencies 5.0 and 4.2, none match and 4.2 is returned. With no dependencies, the
            // starting object is returned.
            foreach (ISystemImageDependency system in product.SystemImageDependencies)
            {
                if (IsVersionEqual(system.SystemImageVersion, platformImage))
                {
                    systemIN = system;
                    return systemIN;                    
                }

                if (IsVersionHigher(systemOut.SystemImageVersion, system.SystemImageVersion))
                {
                    systemOut = system;
                }
            }
            return systemOut;
        }

        /// <summary>
        /// This method compare the two version product.
        /// </summary>
        private bool IsVersionHigher(IProductVersion ProductVersion1, IProductVersion ProductVersion2)
        {
            IProductVersion pv1 = ProductVersion1;
            IProductVersion pv2 = ProductVersion2;             
            if (
                (pv1.MajorVersion > pv2.MajorVersion) ||
                ((pv1.MajorVersion == pv2.MajorVersion) && (pv1.MinorVersion > pv2.MinorVersion)) ||
                ((pv1.MajorVersion == pv2.MajorVersion) && (pv1.MinorVersion == pv2.MinorVersion) && (pv1.ServicePackVersion > pv2.ServicePackVersion)) ||
                ((pv1.MajorVersion == pv2.MajorVersion) && (pv1.MinorVersion == pv2.MinorVersion) && (pv1.ServicePackVersion == pv2.ServicePackVersion) && (pv1.BuildVersion > pv2.BuildVersion))
            )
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
        #endregion

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose and only when assigned; the
            // base class then releases the rest.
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
            this.m_tbAction = new System.Windows.Forms.RichTextBox();
            this.m_lblViewHeader = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.SuspendLayout();
            this.m_tbAction.Location = new System.Drawing.Point(9, 36);
            this.m_tbAction.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbAction.Name = "m_tbAction";
            this.m_tbAction.ReadOnly = true;
            this.m_tbAction.Size = new System.Drawing.Size(487, 247);
            this.m_tbAction.TabIndex = 0;
            this.m_tbAction.Text = "";
            this.m_lblViewHeader.AutoSize = true;
            this.m_lblViewHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblViewHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblViewHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblViewHeader.Location = new System.Drawing.Point(8, 9);
            this.m_lblViewHeader.Name = "m_lblViewHeader";
            this.m_lblViewHeader.Size = new System.Drawing.Size(80, 13);
            this.m_lblViewHeader.TabIndex = 9;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_tbAction);
            this.Controls.Add(this.m_lblViewHeader);
            this.Name = "UpdateConfirmationView";
            this.Size = new System.Drawing.Size(500, 295);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    } //UpdateConfirmationView Close.
} // Namspace Close.
