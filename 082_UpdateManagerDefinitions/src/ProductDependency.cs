/*
 * Works out which products to install, uninstall or flag for a user's selection, which installed
 * products to remove for an uninstall, and the dependency tree used to create a configuration.
 * GetDependencyForInstall drives the install path. It compares the selection's baseline with the
 * installed one, checks each product's system image needs, package files and license, and walks
 * declared dependencies recursively through CheckDependencies, checkHardDependencies and
 * checkSoftDependencies. Those methods append to the shared dependencyList field, and removal
 * candidates collect in m_removeProductsList. The merged list is marked for conflicts and then
 * deduplicated. Most list fields are re-created at the start of the public entry points, so
 * concurrent calls on one instance would share and overwrite them.
 */
using System;
using Ralsanex.Kernos.Licensing;
using System.Collections.Generic;
using UpdateManager.Definitions.RemotingWrappers;
using System.IO;
namespace UpdateManager.Definitions
{
    /// <summary>
    /// This class is responsible for checking the products to be installed and uninstalled.
    /// </summary> 
    public class ProductDependency: MarshalByRefObject,IProductDependency
    {
        #region Private
        /// <summary>
        /// Collected by getDependencyForCreateConfig. It is re-created at the start of each
        /// GetDependencyForCreateConfiguration call and reversed before being returned.
        /// </summary>
        private List<IDependendProductinformation> m_dependendProductinformations;
        /// <summary>
        /// Verdicts for the selected products, built by GetDependencyForInstall. DoesListContains
        /// and DoesListContainsAnotherVersion only test it for null before scanning dependencyList.
        /// </summary>
        private List<IProductSetupAction> m_productSetupList;
        /// <summary>
        /// Re-created by GetDependencyForRemove. GetRemoveProducts returns this list, while its
        /// real output goes into m_removeProductsList.
        /// </summary>
        private List<IProductSetupAction> m_productRemoveSetupList;
        /// <summary>
        /// Uninstall and UnInstallDependency actions queued by GetRemoveProducts,
        /// GetRemoveDependency, IfAnyNSinDependency, GetOwnBaseProducts and
        /// IsDependencyOtherVersionInstalled. CheckInUninstallList and DoesListContainsForRemove
        /// read it to avoid duplicates and to reject installed matches that are about to be
        /// removed.
        /// </summary>
        private List<IProductSetupAction> m_removeProductsList; 
        /// <summary>
        /// Working list for one selected product's dependency walk. GetDependency re-creates it,
        /// and checkExistingDependency, the hard and soft checks and CheckActualDependency append
        /// to it. GetDependencyForRemove declares a local with the same name, which hides this
        /// field inside that method.
        /// </summary>
        private List<IProductSetupAction> dependencyList;
        /// <summary>
        /// File names on the current recursion path of getDependencyForCreateConfig. A name that is
        /// already present means the walk has come back to a package it is still expanding.
        /// </summary>
        private List<string> m_configChain;
        /// <summary>
        /// The selected product currently being resolved, set just before GetDependency runs.
        /// CheckDependencies compares nested owners against it to choose between Hard and
        /// Soft_Hard.
        /// </summary>
        private IProductInformation parentProductInfo; 
        #endregion
        #region Static
        /// <summary>
        /// Returns the list  of all actual products that need to be installed.
        /// </summary>
        /// <param name="products">The array of IProductInformation</param>
        /// <returns>array of IProductInformation</returns>
        public IProductSetupAction[] GetDependencyForInstall(IProductInformation[] products)
        {
            // Builds the catalogue of every package under the configured software package path.
            // Every dependency lookup below searches this array, not only the user's selection.
            XMLProductInformation xmlProductInformation=XMLProductInformation.Instance;
            ISettingsManager settingsManager = SettingsWrapper.GetInstance();
            // Reset per call. Each selected product adds at least one action here, either a
            // failure status or an Install, sometimes preceded by its dependencies.
            m_productSetupList = new List<IProductSetupAction>();
            IProductInformation[] productInformations = xmlProductInformation.GetAllProducts(settingsManager.SettingInfo.SoftwarePackagePath, true);
            List<IProductSetupAction> uiProductList = new List<IProductSetupAction>();
            // Re-created so removal candidates from an earlier call do not carry over. Several
            // helpers called below append to it as a side effect.
            m_removeProductsList = new List<IProductSetupAction>();
            // The installed state. Its baseline decides whether this is a baseline change (remove
            // everything) or an update within the same baseline.
            ICurrentProducts currentProducts = ProductsInstalled.GetObject();          
            IBaseLineInformation currentBaseInfo = currentProducts.GetCurrentBaseLineInformation();
            #region "Check for case where baselines are null or mismatch"

            // products[0] stands for the whole selection's baseline, so the array must be
            // non-empty. Example: installed baseline version 3 and selection version 4 means every
            // installed product goes to GetDependencyForRemove. An installed version of 0 or no
            // baseline skips this. GetDependencyForRemove replaces m_removeProductsList with its
            // own list, so the result is appended to that replacement, not to the list created
            // above.
            if (currentBaseInfo != null && products[0].SPBaselineInfo.BaseLineVersion != currentBaseInfo.BaseLineVersion && currentBaseInfo.BaseLineVersion !=0)
            {
                IProductInformation[] productList = currentProducts.GetCurrentSoftwaresProduct(true);
                IProductSetupAction[] resultList = GetDependencyForRemove(productList);
                m_removeProductsList.AddRange(resultList);
            }
            
            #endregion
            // The installed system image and system upgrade versions. These are compared with each
            // product's SystemImageDependencies below.
            IProductVersion systemVersion = RegistryInfo.Instance.GetSystemImageVersion();
            IProductVersion sysUpdateVersion = RegistryInfo.Instance.GetSystemUpgradeVersion();
           
            // isValid records whether the product's system image requirement is met. isValidMatch
            // records whether some dependency names exactly the installed image's major.minor.
            bool isValid;
            bool isValidMatch;
            

            // Each selected product passes through the checks in a fixed order: baseline-based
            // removals, system image, package files, license, then either dependency resolution or
            // a plain Install.
            foreach (IProductInformation productInfo in products)
            {              
                #region "Check for existence of NS and remove"
                // Same baseline and non-zero version: GetRemoveProducts queues installed versions
                // this product replaces, and IfAnyNSinDependency queues installed NS products that
                // depend on it. The return value of GetRemoveProducts is not used; its effect is
                // on m_removeProductsList.
                if (currentBaseInfo != null && products[0].SPBaselineInfo.BaseLineVersion == currentBaseInfo.BaseLineVersion && currentBaseInfo.BaseLineVersion != 0)
                {
                    GetRemoveProducts(productInfo);
                    IfAnyNSinDependency(productInfo);
                }
                #endregion
                // Cleared for every product, so a product without system image dependencies
                // reaches the package checks unaffected by this flag.
                isValid = false;
                #region check for system image dependence

                // Products that declare no system image dependency skip this whole block.
                if (productInfo.SystemImageDependencies.Length > 0)
                {
                    isValidMatch = false;
                    ProductVersion productVersion=new ProductVersion("0.0.0.0");
                    // First pass: look for a dependency whose image major.minor equals the
                    // installed one, and let the upgrade major decide. Example: system 5.2 with
                    // dependency image 5.2 needing upgrade major 3 while the installed upgrade
                    // major is 2 gives isValidMatch true and isValid false, which later becomes
                    // SysUpgradeForSysImageReq.
                    foreach (ISystemImageDependency systemImageDependency in productInfo.SystemImageDependencies)
                    {
                        if ((systemVersion.MajorVersion == systemImageDependency.SystemImageVersion.MajorVersion) && (systemVersion.MinorVersion == systemImageDependency.SystemImageVersion.MinorVersion))
                        {
                            isValidMatch = true;
                            if (sysUpdateVersion.MajorVersion >= systemImageDependency.SystemUpgradeVersion.MajorVersion)
                            {
                                isValid = true;
                                break;
                            }
                            isValid = false;
                            break;                           
                        }                       
                    }

                    // Second pass when no image matched exactly. Each dependency overwrites
                    // isValid, so only the last one's comparison counts. Example: system 6.0 with
                    // dependencies [5.1, 7.0] sets true, then false, so the product ends as
                    // SysUpgradeReq.
                    if (!isValidMatch)
                    {
                        isValid = false;
                        foreach (ISystemImageDependency systemImageDependency in productInfo.SystemImageDependencies)
                        {
                            if (systemVersion.MajorVersion > systemImageDependency.SystemImageVersion.MajorVersion)
                            {
                                isValid = true;
                            }                                          
                            else if (systemVersion.MajorVersion == systemImageDependency.SystemImageVersion.MajorVersion && systemVersion.MinorVersion > systemImageDependency.SystemImageVersion.MinorVersion)
                            {
                                isValid = true;
                            }                                                                        
                            else
                            {
                                isValid = false;
                            }                           
                        }                        
                    }
                    // A failing product is recorded with the reason and skipped by continue, so
                    // its package files, license and dependencies are never examined.
                    if (!isValid)
                    {
                        if (isValidMatch)
                        {
                            m_productSetupList.Add(new ProductSetupAction(productInfo, ProductActionStatus.SysUpgradeForSysImageReq));
                        }
                        else
                        {
                            m_productSetupList.Add(new ProductSetupAction(productInfo, ProductActionStatus.SysUpgradeReq));
                        }
                        continue;
                    }
                }
                #endregion

                #region "Check for package files and licensing"
                // Package files are checked before the license. A product that fails either check
                // is not expanded into its dependencies.
                if (!ValidatePackageFiles(productInfo))
                {
                    m_productSetupList.Add(new ProductSetupAction(productInfo, ProductActionStatus.PackageFilesMissing));
                }                
                else if (!ValidateLicensing(productInfo))
                {
                    m_productSetupList.Add(new ProductSetupAction(productInfo, ProductActionStatus.InvalidLicense));
                }
                #endregion

                else if (productInfo.ProductDependencies.Length > 0)
                {
                    // Must be assigned before GetDependency, because CheckDependencies reads it
                    // when choosing the dependency type.
                    parentProductInfo = productInfo;
                    #region "Check current installed baseline and find that NS existing in that baseline removed"
                    // Only for NS products on the installed baseline: queue installed products
                    // that depend on this one, and installed builds of the same major.minor with a
                    // higher service pack, for removal.
                    if (currentBaseInfo != null && productInfo.NSIdentificationNumber != null && products[0].SPBaselineInfo.BaseLineVersion == currentBaseInfo.BaseLineVersion)
                    {
                        GetRemoveDependency(productInfo);
                        GetOwnBaseProducts(productInfo);
                    }
                    #endregion               
                    // GetDependency returns the resolved dependency actions followed by this
                    // product as Install.
                    m_productSetupList.AddRange(GetDependency(productInformations, productInfo, products));
                }
                else
                {
                    bool isProductFound;
                    // The duplicate-version check below runs only while the list holds at most one
                    // entry. With two or more entries the product is appended as Install, and
                    // later conflicts are left to CheckConflictingDependency.
                    if (m_productSetupList.Count > 1)
                    {
                        m_productSetupList.Add(new ProductSetupAction (productInfo, ProductActionStatus.Install));
                    }
                    else
                    {
                        isProductFound = false;
                        foreach (IProductSetupAction productSetupInfo in m_productSetupList)
                        {
                            // SPSN is compared without regard to case. Example: the single
                            // existing entry is 2.x of the same SPSN and this product is 3.x, so
                            // this product is added as Conflicting.
                            if (productSetupInfo.ProductInformation.SPSN.ToLower() == productInfo.SPSN.ToLower() && productSetupInfo.ProductInformation.ProductVersion.MajorVersion != productInfo.ProductVersion.MajorVersion)
                            {
                                isProductFound = true;
                            }
                        }
                        if (isProductFound)
                        {
                            m_productSetupList.Add(new ProductSetupAction(productInfo, ProductActionStatus.Conflicting));
                        }
                        else
                        {
                            m_productSetupList.Add(new ProductSetupAction(productInfo, ProductActionStatus.Install));
                        }
                    }
                }               
            }
            // Removals go first. UniqueProductList keeps the first entry for a product and merges
            // later ones into it, so an Uninstall followed by an Install of the same build becomes
            // one Install.
            uiProductList.AddRange(m_removeProductsList.ToArray());
            uiProductList.AddRange(m_productSetupList.ToArray());
            // Changes actions in place on the shared action objects. Those changes are then seen
            // by UniqueProductList, which receives a new array holding the same objects.
            CheckConflictingDependency(uiProductList.ToArray());
            return UniqueProductList(uiProductList.ToArray());
        }

        /// <summary>
        /// This function checks whether all package files of the product exist
        /// </summary>
        /// <param name="product">This product package will checked for all existence of fils </param>
        /// <returns>true if no package file is missing</returns>
        private bool ValidatePackageFiles(IProductInformation product)
        {
            // Valid only when GetMissingPackageFile reports no missing files.
            if (product.GetMissingPackageFile().Length > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// This function validate the licensing of the products
        /// </summary>
        /// <param name="product">the product whose will be validated </param>
        /// <returns>returns </returns>
        private bool ValidateLicensing(IProductInformation product)
        {
               
                // The result mirrors the product's IsCompliance flag.
                if (product.IsCompliance)
                {
                    return true;
                }
                else
                {
                    return false;
                }
           
        }

        /// <summary>
        /// The function returns a list of <see cref="IProductSetupAction"/> that needs to  be uninstall.  
        /// </summary>
        /// <param name="productInfo">the selected IProductInformation</param>
        /// <returns></returns>
        private List<IProductSetupAction> GetRemoveProducts(IProductInformation productInfo)
        {
             // Holds product pack data read from an installed product's own folder. Whether it is
             // present decides which replacement rules apply below.
             IProductInformation productPackInfo=null;           
            XMLProductInformation xmlProductInformation=XMLProductInformation.Instance;
            List<IProductInformation> productsFromRegistry = RegistryInfo.Instance.GetAvailableProductsFromRegisty();
          
            // Only installed products with the same SPSN are compared. Products that allow
            // multiple installation are never queued here.
            foreach (IProductInformation productFromRegistry in productsFromRegistry)
            {
                #region Allow multiple installation with same baseline also eg: Training package
                if ((productInfo.SPSN.ToLower() == productFromRegistry.SPSN.ToLower())&& !productInfo.AllowMultipleInstallation )
                {
                    // Each installed product keeps its data in a folder under the common
                    // application data directory, named by its installation GUID.
                    string productFullPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\DORLEREX\UpdateManager\" + productFromRegistry.InstallationGUID;
                    productPackInfo = xmlProductInformation.GetProductPack(productFullPath);
                    // No product pack: the installed build is replaced when major or minor
                    // differs. Example: installed 2.3 and new 2.4 gives Uninstall; installed 2.4
                    // SP1 and new 2.4 SP2 is left alone.
                    if (productPackInfo == null)
                    {
                        if ((productInfo.ProductVersion.MajorVersion != productFromRegistry.ProductVersion.MajorVersion)||(productInfo.ProductVersion.MajorVersion == productFromRegistry.ProductVersion.MajorVersion && productInfo.ProductVersion.MinorVersion != productFromRegistry.ProductVersion.MinorVersion))
                        {
                            m_removeProductsList.Add(new ProductSetupAction(productFromRegistry,ProductActionStatus.Uninstall));
                        }
                    }
                    else
                    {
                        // With a product pack, a different major removes the installed product
                        // and, through GetRemoveDependency, every installed product that depends
                        // on it.
                        if (productInfo.ProductVersion.MajorVersion != productFromRegistry.ProductVersion.MajorVersion)
                        {
                            GetRemoveDependency(productFromRegistry);
                            m_removeProductsList.Add(new ProductSetupAction(productFromRegistry, ProductActionStatus.Uninstall));
                        }
                        else if (productInfo.ProductVersion.MajorVersion == productFromRegistry.ProductVersion.MajorVersion && productInfo.ProductVersion.MinorVersion != productFromRegistry.ProductVersion.MinorVersion)
                        {
                            m_removeProductsList.Add(new ProductSetupAction(productFromRegistry, ProductActionStatus.Uninstall));
                        }                            
                            
                                
                        else if (productInfo.NSIdentificationNumber != null && productInfo.SPPackageType == PackageType.ProductPack)
                        {
                            GetRemoveDependency(productFromRegistry);
                            m_removeProductsList.Add(new ProductSetupAction(productFromRegistry, ProductActionStatus.Uninstall));
                        }                           
                                
                        else if (productInfo.NSIdentificationNumber != null && productInfo.SPPackageType == PackageType.ServicePack && productPackInfo.NSIdentificationNumber != null && productPackInfo.SPPackageType == PackageType.ProductPack&& !productInfo.NSIdentificationNumber.Contains (productFromRegistry.NSIdentificationNumber ))
                        {
                            GetRemoveDependency(productFromRegistry);
                            m_removeProductsList.Add(new ProductSetupAction(productFromRegistry, ProductActionStatus.Uninstall));
                        }
                        else if (productInfo.NSIdentificationNumber != null && productInfo.SPPackageType == PackageType.ServicePack && productInfo.isNsIndexPresent && productFromRegistry.NSIdentificationNumber == null && productFromRegistry.ProductVersion.NS.Length != 0 )
                        {
                            GetRemoveDependency(productFromRegistry);
                            m_removeProductsList.Add(new ProductSetupAction(productFromRegistry, ProductActionStatus.Uninstall));
                        }
                        else if (productInfo.ProductVersion.MajorVersion == productFromRegistry.ProductVersion.MajorVersion && productInfo.ProductVersion.MinorVersion == productFromRegistry.ProductVersion.MinorVersion && productInfo.ProductVersion.ServicePackVersion > productFromRegistry.ProductVersion.ServicePackVersion && productFromRegistry.NSIdentificationNumber != null && (productInfo.NSIdentificationNumber == null || !productInfo.NSIdentificationNumber.Contains(productFromRegistry.NSIdentificationNumber)))
                        {
                            GetRemoveDependency(productFromRegistry);
                             m_removeProductsList.Add(new ProductSetupAction(productFromRegistry, ProductActionStatus.Uninstall));
                        }
                    }
                }
                #endregion
            }
          
            // Callers use the side effect on m_removeProductsList, not this returned list.
            return m_productRemoveSetupList;
        }

        /// <summary>
        /// This function Filter the actual list of products
        /// </summary>
        /// <param name="productList">the complete products selected by user</param>
        /// <returns>list of products actually need to be installed</returns>
        private IProductSetupAction[] UniqueProductList(IProductSetupAction[] productList)
        {            
            // Keeps the first entry for each product. Later entries that match it are merged into
            // it and dropped.
            List<IProductSetupAction> uniqueProductList=new List<IProductSetupAction>() ;
            for (int loopcounter = 0; loopcounter < productList.Length; loopcounter++)
            {
                bool isExists = false;
                // The inner loop does not break, so one later entry can be merged into several
                // earlier entries with the same SPSN.
                foreach (IProductSetupAction baseProduct in uniqueProductList)
                {
                    // For multiple-installation products, comparison is skipped unless SPSN and
                    // the full version string both match, so different versions of such products
                    // are all kept.
                    if (productList[loopcounter].ProductInformation.AllowMultipleInstallation &&
                        !(baseProduct.ProductInformation.SPSN.ToLower() == productList[loopcounter].ProductInformation.SPSN.ToLower() &&
                        baseProduct.ProductInformation.ProductVersion.GetProductVersion().Equals(productList[loopcounter].ProductInformation.ProductVersion.GetProductVersion())))
                    {
                        continue;
                    }
                        if (baseProduct.ProductInformation.SPSN.ToLower() == productList[loopcounter].ProductInformation.SPSN.ToLower())
                        {
                            // Example: the earlier entry is dependency 2.5 SP1 InstallDependency
                            // and the later is 2.3 SP1 InstallDependency. The later is dropped and
                            // 2.5 stays, but only when the earlier entry does not allow multiple
                            // installation.
                            if (CheckGreaterMinorVersionCase(baseProduct, productList[loopcounter]))
                            {
                                if (!baseProduct.ProductInformation.AllowMultipleInstallation)
                                {
                                    isExists = true;
                                    baseProduct.ProductAction = GetStrongProductActionStatus(baseProduct.ProductAction, productList[loopcounter].ProductAction);
                                }
                            }
                            else if (CheckGreaterServicepackVersionCase(baseProduct, productList[loopcounter]))
                            {
                                isExists = true;
                                baseProduct.ProductAction = GetStrongProductActionStatus(baseProduct.ProductAction, productList[loopcounter].ProductAction);
                            }
                            else if (CheckExactProduct(baseProduct, productList[loopcounter]))
                            {
                                isExists = true;
                                baseProduct.ProductAction = GetStrongProductActionStatus(baseProduct.ProductAction, productList[loopcounter].ProductAction);
                            }                           
                            else if (CheckExactProductwithDifferentAction(baseProduct, productList[loopcounter]))
                            {
                                isExists = true;
                                baseProduct.ProductAction = GetStrongProductActionStatus(baseProduct.ProductAction, productList[loopcounter].ProductAction);
                            }                           
                        }                        
                
                }
                if (!isExists)
                {
                    uniqueProductList.Add(productList[loopcounter]);
                }

            }
            return uniqueProductList.ToArray();
           
        }

        /// <summary>
        /// This function checks whether products are exact same but actions are different
        /// </summary>
        /// <param name="productInfo1">first product ProductInformation</param>
        /// <param name="producuInfo2">second  product ProductInformation</param>
        /// <returns></returns>
        private bool CheckExactProductwithDifferentAction(IProductSetupAction productInfo1, IProductSetupAction producuInfo2)
        {
            // Compares build identity only (major, minor, service pack, NS and HF identifications)
            // and returns true for any match, whatever the actions. Only the four
            // uninstall-to-install pairs below change the first entry's action. Example: Uninstall
            // merged with InstallDependency becomes InstallDependency. Every other pair keeps the
            // first action and still reports a match.
            if (productInfo1.ProductInformation.ProductVersion.MajorVersion == producuInfo2.ProductInformation.ProductVersion.MajorVersion && productInfo1.ProductInformation.ProductVersion.MinorVersion == producuInfo2.ProductInformation.ProductVersion.MinorVersion && productInfo1.ProductInformation.ProductVersion.ServicePackVersion == producuInfo2.ProductInformation.ProductVersion.ServicePackVersion && productInfo1.ProductInformation.NSIdentificationNumber == producuInfo2.ProductInformation.NSIdentificationNumber && productInfo1.ProductInformation.HFIdentificationNumber == producuInfo2.ProductInformation.HFIdentificationNumber)
            {
                if (productInfo1.ProductAction == ProductActionStatus.Uninstall && producuInfo2.ProductAction == ProductActionStatus.Install)
                {
                    productInfo1.ProductAction = producuInfo2.ProductAction;
                }
                else if (productInfo1.ProductAction == ProductActionStatus.Uninstall && producuInfo2.ProductAction == ProductActionStatus.InstallDependency)
                {
                    productInfo1.ProductAction = producuInfo2.ProductAction;
                }
                else if (productInfo1.ProductAction == ProductActionStatus.UnInstallDependency && producuInfo2.ProductAction == ProductActionStatus.Install)
                {
                    productInfo1.ProductAction = producuInfo2.ProductAction;
                }
                else if (productInfo1.ProductAction == ProductActionStatus.UnInstallDependency && producuInfo2.ProductAction==ProductActionStatus.InstallDependency)
                {
                    productInfo1.ProductAction = producuInfo2.ProductAction;
                }
                return true;
            
            }
            return false;
        }

        /// <summary>
        /// This function validates the duplicacy of ProductInformation
        /// </summary>
        /// <param name="productInfo1">first product ProductInformation</param>
        /// <param name="producuInfo2">second  product ProductInformation</param>
        private bool CheckExactProduct(IProductSetupAction productInfo1,IProductSetupAction producuInfo2)
        {

            // Requires the same build identity and the same action. It is checked before the
            // different-action case, so exact duplicates merge without altering actions.
            if(productInfo1.ProductInformation.ProductVersion.MajorVersion == producuInfo2.ProductInformation.ProductVersion.MajorVersion && productInfo1.ProductInformation.ProductVersion.MinorVersion == producuInfo2.ProductInformation.ProductVersion.MinorVersion && productInfo1.ProductInformation.ProductVersion.ServicePackVersion == producuInfo2.ProductInformation.ProductVersion.ServicePackVersion && productInfo1.ProductInformation.NSIdentificationNumber  ==producuInfo2.ProductInformation.NSIdentificationNumber && productInfo1.ProductInformation.HFIdentificationNumber  == producuInfo2.ProductInformation.HFIdentificationNumber && productInfo1.ProductAction == producuInfo2.ProductAction)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This function validates and resolve the dependencies based on servicepack
        /// </summary>
        /// <param name="productInfo1">first product ProductInformation</param>
        /// <param name="productInfo2">second  product ProductInformation</param>
        private bool CheckGreaterServicepackVersionCase(IProductSetupAction productInfo1, IProductSetupAction productInfo2)
        {
            // Only entries marked as Dependency can absorb another entry this way.
            if (productInfo1.ProductInformation.ProductType == ProductType.Dependency)
            {
                // Both service packs must be above 0 and the first at least as high as the second.
                // Example: base 2.1 SP3 and other 2.1 SP2 qualify; base 2.1 SP0 never does.
                if (productInfo1.ProductInformation.ProductVersion.MajorVersion == productInfo2.ProductInformation.ProductVersion.MajorVersion && productInfo1.ProductInformation.ProductVersion.MinorVersion == productInfo2.ProductInformation.ProductVersion.MinorVersion && productInfo1.ProductInformation.ProductVersion.ServicePackVersion >= productInfo2.ProductInformation.ProductVersion.ServicePackVersion && productInfo1.ProductInformation.ProductVersion.ServicePackVersion > 0 && productInfo2.ProductInformation.ProductVersion.ServicePackVersion > 0 && productInfo1.ProductInformation.NSIdentificationNumber == productInfo2.ProductInformation.NSIdentificationNumber && productInfo1.ProductInformation.HFIdentificationNumber == productInfo2.ProductInformation.HFIdentificationNumber)
                {
                    // This accepts a base action other than PackageFilesMissing, Uninstall and
                    // UnInstallDependency, or a ConflictingDependency / InstallDependency base.
                    if (productInfo1.ProductAction != ProductActionStatus.PackageFilesMissing && (productInfo1.ProductAction != ProductActionStatus.Uninstall && productInfo1.ProductAction != ProductActionStatus.UnInstallDependency) || productInfo1.ProductAction == ProductActionStatus.ConflictingDependency || productInfo1.ProductAction == ProductActionStatus.InstallDependency)
                    {
                        return true;
                     
                    }
                    else if (productInfo2.ProductAction == ProductActionStatus.InstallDependency)
                    {
                        if (productInfo1.ProductAction == ProductActionStatus.Uninstall || productInfo1.ProductAction == ProductActionStatus.UnInstallDependency)
                        {
                            return false;
                        }                        
                    }
                    return false;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This function validates and resolves dependencies based on  minor version number
        /// </summary>
        /// <param name="productInfo1">first product ProductInformation</param>
        /// <param name="producuInfo2">second  product ProductInformation</param>
        private bool CheckGreaterMinorVersionCase(IProductSetupAction productInfo1, IProductSetupAction producuInfo2)
        {
            // As with the service pack case, only a Dependency entry can absorb a lower minor
            // version.
            if(productInfo1.ProductInformation.ProductType==ProductType.Dependency )
            {
                // Same major, service pack, NS and HF identifications, and the base has the
                // strictly higher minor. Example: base 3.4 SP1 against other 3.2 SP1 qualifies;
                // 3.4 SP1 against 3.2 SP2 does not.
                if (productInfo1.ProductInformation.ProductVersion.MajorVersion ==producuInfo2.ProductInformation.ProductVersion.MajorVersion && productInfo1.ProductInformation.ProductVersion.MinorVersion > producuInfo2.ProductInformation.ProductVersion.MinorVersion && productInfo1.ProductInformation.ProductVersion.ServicePackVersion ==producuInfo2.ProductInformation.ProductVersion.ServicePackVersion && productInfo1.ProductInformation.NSIdentificationNumber == producuInfo2.ProductInformation.NSIdentificationNumber && productInfo1.ProductInformation.HFIdentificationNumber == producuInfo2.ProductInformation.HFIdentificationNumber)                  
                {                   
                    // The result is true when the other entry is not Install and the base is
                    // not PackageFilesMissing, Uninstall or UnInstallDependency.
                    if (productInfo1.ProductAction != ProductActionStatus.PackageFilesMissing && producuInfo2.ProductAction != ProductActionStatus.Install &&
                                                                                           (productInfo1.ProductAction != ProductActionStatus.Uninstall && productInfo1.ProductAction != ProductActionStatus.UnInstallDependency) ||
                                                                                            (productInfo1.ProductAction == ProductActionStatus.ConflictingDependency || productInfo1.ProductAction == ProductActionStatus.InstallDependency) && producuInfo2.ProductAction != ProductActionStatus.Install )
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This functions checks the product for conflicting dependency
        /// </summary>
        /// <param name="productList">the list of actual products</param>
        private void CheckConflictingDependency(IProductSetupAction[] productList)
        {
            // Each entry that does not allow multiple installation is compared with every entry,
            // including itself, but itself never matches because the versions are equal.
            for (int loopCounter = 0;loopCounter<productList.Length ; loopCounter++)
            {
                if (!productList[loopCounter].ProductInformation.AllowMultipleInstallation)
                {
                    foreach (IProductSetupAction actionInfo in productList)
                    {
                        if (productList[loopCounter].ProductInformation.SPSN.ToLower() == actionInfo.ProductInformation.SPSN.ToLower())
                        {
                            // Only entries whose major or minor differs count. Entries differing
                            // only in service pack are left to UniqueProductList.
                            if (productList[loopCounter].ProductInformation.ProductVersion.MajorVersion != actionInfo.ProductInformation.ProductVersion.MajorVersion || productList[loopCounter].ProductInformation.ProductVersion.MinorVersion != actionInfo.ProductInformation.ProductVersion.MinorVersion)
                            {
                                // Example: a dependency wants 2.1 (InstallDependency) while the
                                // user chose 2.4 (Install), so the 2.1 entry becomes
                                // ConflictingDependency. When both are InstallDependency, only the
                                // earlier one is marked, because by the time the later one is
                                // checked the earlier one's action has already changed.
                                if ((productList[loopCounter].ProductAction == ProductActionStatus.InstallDependency && actionInfo.ProductAction == ProductActionStatus.Install) || (productList[loopCounter].ProductAction == ProductActionStatus.InstallDependency && actionInfo.ProductAction == ProductActionStatus.InstallDependency))
                                {
                                    productList[loopCounter].ProductAction = ProductActionStatus.ConflictingDependency;                                
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This function will unify the status with strong status
        /// </summary>
        /// <param name="status1">first status</param>
        /// <param name="status2">second status</param>
        private ProductActionStatus GetStrongProductActionStatus(ProductActionStatus status1,ProductActionStatus  status2)
        {
            // Install wins over any other status. Otherwise the first status is kept, so merge
            // order matters.
            if (status1==ProductActionStatus.Install || status2 == ProductActionStatus.Install )
            {
                return ProductActionStatus.Install;
            }
            return status1;
        }

        /// <summary>
        /// This function returns a ProductInformation list that will be uninstalled 
        /// </summary>
        /// <param name="inList">collecetion of All IProductInformation with cretain duplicate products</param>
        /// <returns>IProductInformation array where duplicates removed</returns>
        private IProductSetupAction[] GetUniqueProductListForRemove(IProductSetupAction[] inList)
        {
            // Deduplicates by SPSN, major and minor only, ignoring service pack and action. The
            // first entry for each wins.
            List<IProductSetupAction> uniqueProducts = new List<IProductSetupAction>();
            for (int loopCounter = 0; loopCounter <= inList.Length - 1; loopCounter++)
            {
                bool found = false;
                foreach (IProductSetupAction actionInfo in uniqueProducts)
                {
                    // Entries without product information are never added, and they never cause an
                    // earlier entry to be replaced.
                    if (inList[loopCounter].ProductInformation != null)
                    {

                        if (actionInfo.ProductInformation.SPSN.ToLower() == inList[loopCounter].ProductInformation.SPSN.ToLower() && actionInfo.ProductInformation.ProductVersion.MajorVersion == inList[loopCounter].ProductInformation.ProductVersion.MajorVersion && actionInfo.ProductInformation.ProductVersion.MinorVersion == inList[loopCounter].ProductInformation.ProductVersion.MinorVersion)
                        {
                            found = true;
                        }
                    }
                    else
                    {
                        found = true;
                    }
                }
                if (!found && inList [loopCounter].ProductInformation !=null)
                {
                    uniqueProducts.Add(inList[loopCounter]);
                }
            }
           
            return uniqueProducts.ToArray();

        }


        /// <summary>
        /// This function returns the dependency product
        /// </summary>
        /// <param name="allProducts">the list of actual of products</param>
        /// <param name="productInfo">the ProductInformation whose dependency need to be found</param>
        /// <param name="selectedProducts">the selected products</param>
        /// <returns>list of dependency products</returns>
        private List<IProductSetupAction> GetDependency(IProductInformation[] allProducts,IProductInformation productInfo, IProductInformation[] selectedProducts)
        {
            // Builds the dependency list for one selected product. The resolved dependencies come
            // first and the product itself is appended last as Install.
            List<IProductSetupAction> productDependencies=new List<IProductSetupAction>();
            dependencyList = new List<IProductSetupAction>();      
            int level = 0;
            // A full successful walk keeps its list. On failure the partial list is discarded and
            // CheckActualDependency rebuilds it, so unresolved dependencies show as
            // PackageNotAvailable instead of simply being missing.
            if (CheckDependencies(allProducts, productInfo, level, selectedProducts))
            {
                dependencyList.Add(new ProductSetupAction(productInfo, ProductActionStatus.Install));
                productDependencies.AddRange(dependencyList.ToArray());                
            }
            else
            {
                dependencyList = new List<IProductSetupAction>();
                CheckActualDependency(allProducts, productInfo);
                // The selected product is added as Install even when some of its dependencies
                // could not be resolved. Those failures show in the statuses of the preceding
                // entries.
                dependencyList.Add(new ProductSetupAction(productInfo, ProductActionStatus.Install));
                productDependencies.AddRange(dependencyList.ToArray());
 
            }
            return productDependencies;
        }
        /// <summary>
        /// This function  actual dependency and finds whether product is installed or available in SPU,if not taged as N/A
        /// </summary>
        /// <param name="allProducts">the list og all products in SPU and Activation folder</param>
        /// <param name="proInfo">the product whose dependency needs to be resolved</param>
        private void CheckActualDependency(IProductInformation[] allProducts, IProductInformation proInfo)
        {
            bool productFound = false;
            // Each declared dependency is first offered to checkExistingDependency, which may
            // itself add AlreadyInstalled or conflict entries or queue removals.
            foreach (IProductInformation productDependeniesInfo in proInfo.ProductDependencies)
            {
                if (!checkExistingDependency(productDependeniesInfo))
                {
                    if (allProducts != null)
                    {
                        foreach (IProductInformation Info in allProducts)
                        {
                            productFound = false;
                            // Only catalogue packages on the same baseline (SPON and version) as
                            // the declared dependency are considered.
                            if (productDependeniesInfo.SPBaselineInfo.BaseLineSPON == Info.SPBaselineInfo.BaseLineSPON && productDependeniesInfo.SPBaselineInfo.BaseLineVersion == Info.SPBaselineInfo.BaseLineVersion)
                            {

                                // An exact match is required on SPSN, major, minor, service pack
                                // and the NS and HF identifications.
                                if (productDependeniesInfo.SPSN.ToLower() == Info.SPSN.ToLower() && productDependeniesInfo.ProductVersion.MajorVersion == Info.ProductVersion.MajorVersion && productDependeniesInfo.ProductVersion.MinorVersion == Info.ProductVersion.MinorVersion && productDependeniesInfo.ProductVersion.ServicePackVersion == Info.ProductVersion.ServicePackVersion && productDependeniesInfo.NSIdentificationNumber == Info.NSIdentificationNumber && productDependeniesInfo.HFIdentificationNumber == Info.HFIdentificationNumber)
                                {
                                    // Broken candidates are recorded with their failure status and
                                    // the search stops without recursing into their dependencies.
                                    if (!ValidatePackageFiles(Info))
                                    {
                                        Info.IsProductDependency = true;
                                        productFound = true;
                                        dependencyList.Add(new ProductSetupAction(Info, ProductActionStatus.PackageFilesMissing));
                                        break;
                                    }
                                    else if (!ValidateLicensing(Info))
                                    {
                                        Info.IsProductDependency = true;
                                        productFound = true;
                                        dependencyList.Add(new ProductSetupAction(Info,ProductActionStatus.InvalidLicense));
                                        break;
                                    }
                                    // The dependency is added before its own dependencies, so in
                                    // this rebuilt list each dependency comes before its nested
                                    // ones, the reverse of the successful walk.
                                    dependencyList.Add(new ProductSetupAction (Info,ProductActionStatus.InstallDependency));                                    
                                    CheckActualDependency(allProducts, Info);
                                    productFound = true;
                                    break;
                                }
                                productFound = false;
                            }
                            else
                            {
                                productFound = false;
                            }
                        }
                    }
                    // Still false after the search means no exact catalogue match, so the declared
                    // dependency itself is reported as PackageNotAvailable.
                    if (productFound == false)
                    {
                        dependencyList.Add(new ProductSetupAction(productDependeniesInfo,ProductActionStatus.PackageNotAvailable));
                    }
                }
                else
                {
                    productFound = true;
                }
            }

        }

        /// <summary>
        /// Checks the dependency for all products in SPU and activation folder
        /// </summary>
        /// <param name="allProducts">All products in SPU and Activation folder</param>
        /// <param name="productInfo">Product Information whose dependency needs to be resolved </param>
        /// <param name="level"></param>
        /// <param name="selectedProducts">The products that currently user has selected</param>
        private bool CheckDependencies(IProductInformation[] allProducts, IProductInformation productInfo, int level, IProductInformation[] selectedProducts)
        {
            // Starts true and only turns false. A product with no dependencies therefore passes,
            // and one failing dependency fails the product while the remaining dependencies are
            // still processed.
            bool returnResult = true;
            if (productInfo.ProductDependencies.Length < 1)
                returnResult = true;
          
            foreach (IProductInformation productDependenciesInfo in productInfo.ProductDependencies)
            {


                // Changes the declared dependency object itself, so the type assigned here stays
                // on it for later list checks.
                productDependenciesInfo.ProductType = ProductType.Dependency;
                // Only service packs and hotfixes can have hard dependencies. Every other package
                // type treats all its dependencies as soft.
                if (productInfo.SPPackageType == PackageType.ServicePack || productInfo.SPPackageType == PackageType.HotFix)
                {
                    // The dependency is an earlier build of the same product: same SPSN and
                    // major.minor, with the owner's service pack at or above the dependency's.
                    // Example: owner 3.2 SP2 declares 3.2 SP1 of itself.
                    if ((productInfo.SPSN.ToLower() == productDependenciesInfo.SPSN.ToLower() && productInfo.ProductVersion.MajorVersion == productDependenciesInfo.ProductVersion.MajorVersion && productInfo.ProductVersion.MinorVersion == productDependenciesInfo.ProductVersion.MinorVersion && productInfo.ProductVersion.ServicePackVersion >= productDependenciesInfo.ProductVersion.ServicePackVersion))
                    {
                        // Hard when the owner is user-selected or matches the top-level product on
                        // SPSN, major and minor. Otherwise Soft_Hard. Both kinds are resolved by
                        // the exact-match hard check.
                        if (productInfo.ProductType == ProductType.UserSelected || (parentProductInfo.SPSN.ToLower() == productInfo.SPSN.ToLower() && parentProductInfo.ProductVersion.MajorVersion == productInfo.ProductVersion.MajorVersion && parentProductInfo.ProductVersion.MinorVersion == productInfo.ProductVersion.MinorVersion))
                        {
                            productDependenciesInfo.ProductDependencyType = DependencyType.Hard;
                        }
                        else
                        {
                            productDependenciesInfo.ProductDependencyType = DependencyType.Soft_Hard;
                        }
                        if (productDependenciesInfo.ProductDependencyType == DependencyType.Hard || productDependenciesInfo.ProductDependencyType == DependencyType.Soft_Hard)
                        {
                            if (!checkHardDependencies(allProducts, productDependenciesInfo, level++, selectedProducts))
                            {
                                returnResult = false;
                            }
                        }
                    }
                    else if (productInfo.NSIdentificationNumber != null)
                    {
                        productDependenciesInfo.ProductDependencyType = DependencyType.Hard;
                        if (productDependenciesInfo.ProductDependencyType == DependencyType.Hard)
                        {
                            if (!checkHardDependencies(allProducts, productDependenciesInfo, level++, selectedProducts))
                            {
                                returnResult = false;
                            }
                        }
                    }
                    else
                    {
                        // Plain service pack or hotfix dependencies on other products may be met
                        // by an equal or newer build, hence Soft.
                        productDependenciesInfo.ProductDependencyType = DependencyType.Soft;
                        if (!checkSoftDependencies(allProducts, productDependenciesInfo, level++, selectedProducts))
                        {
                            returnResult = false;
                        }
                    }
                }
                else
                {
                    productDependenciesInfo.ProductDependencyType = DependencyType.Soft;
                    if (!checkSoftDependencies(allProducts, productDependenciesInfo, level++, selectedProducts))
                    {
                        returnResult = false;
                    }
                }
            }
            return returnResult;
        }

        /// <summary>
        /// This function checks whether product is in selected products or not
        /// </summary>
        /// <param name="selectedProducts">The selected products</param>
        /// <param name="pInfo">the product to be checked</param>
        /// <returns></returns>
        private IProductInformation checkInSelectedProducts(IProductInformation[] selectedProducts, IProductInformation pInfo)
        {
            // Returns the first selected plain product (no NS or HF identification) with the same
            // SPSN and major whose minor and service pack are each at least the requested ones.
            // Example: requested 2.1 SP0 matches selected 2.3 SP1, but requested 2.1 SP2 does not
            // match selected 2.3 SP0, because the service pack is compared on its own. Returns
            // null when nothing matches.
            IProductInformation present = null;
            if (pInfo == null)
            {
                return null;
            }
            foreach (IProductInformation productInfo in selectedProducts)
            {
                if (productInfo.HFIdentificationNumber == null && productInfo.NSIdentificationNumber == null && pInfo.SPSN.ToLower() == productInfo.SPSN.ToLower() && pInfo.ProductVersion.MajorVersion == productInfo.ProductVersion.MajorVersion && pInfo.ProductVersion.MinorVersion <= productInfo.ProductVersion.MinorVersion && pInfo.ProductVersion.ServicePackVersion <= productInfo.ProductVersion.ServicePackVersion)
                {
                    present = productInfo;
                    break;
                }
            }
            return present;
        }
        /// <summary>
        /// this functions checks each product  dependency with his parent in order to find wheather dependency is satisfied or not
        /// </summary>
        /// <param name="allProducts">the actual list of products prsent in SPU and Activaton Folder</param>
        /// <param name="pInfo">the dependency product whose parent need to be find either  available or not</param>
        /// <param name="level"></param>
        /// <param name="selectedProducts">The selected products</param>
        /// <returns>true or false</returns>
        private bool checkSoftDependencies(IProductInformation[] allProducts, IProductInformation pInfo, int level, IProductInformation[] selectedProducts)
        {
            bool dependencyResult = false;
            bool productFound = false;

            // A dependency already satisfied by an installed build or by the current walk list
            // counts as met, and nothing more is searched.
            if (!checkExistingDependency(pInfo))
            {
                if (allProducts != null)
                {                    
                    IProductInformation selectedProduct;
                    foreach (IProductInformation info in allProducts)
                    {
                        // Candidates must share the dependency's baseline SPON and version.
                        if (pInfo.SPBaselineInfo.BaseLineSPON == info.SPBaselineInfo.BaseLineSPON && pInfo.SPBaselineInfo.BaseLineVersion == info.SPBaselineInfo.BaseLineVersion)
                        {
                            if (pInfo.SPSN.ToLower() == info.SPSN.ToLower())
                            {
                                // NS or HF dependencies need an exact build, exactly as in the
                                // hard check.
                                if (pInfo.NSIdentificationNumber != null || pInfo.HFIdentificationNumber != null)
                                {
                                    if (pInfo.ProductVersion.MajorVersion == info.ProductVersion.MajorVersion && pInfo.ProductVersion.MinorVersion == info.ProductVersion.MinorVersion && pInfo.ProductVersion.ServicePackVersion == info.ProductVersion.ServicePackVersion)
                                    {
                                        if (pInfo.NSIdentificationNumber == info.NSIdentificationNumber)
                                        {
                                            if (pInfo.HFIdentificationNumber == info.HFIdentificationNumber)
                                            {
                                                // Unlike the hard check, a broken exact match is
                                                // recorded but the search goes on, since there is no
                                                // break. A later duplicate of the same build could
                                                // still be accepted.
                                                if (!ValidatePackageFiles(info))
                                                {
                                                    info.IsProductDependency = true;
                                                    productFound = false;
                                                    dependencyList.Add(new ProductSetupAction(info, ProductActionStatus.PackageFilesMissing));                                                 
                                                }
                                                else if (!ValidateLicensing(info))
                                                {
                                                    info.IsProductDependency = true;
                                                    productFound = false;
                                                    dependencyList.Add(new ProductSetupAction(info,ProductActionStatus.InvalidLicense));
                                                                                                   
                                                }
                                                else
                                                {
                                                    info.ProductType = ProductType.Dependency;
                                                    info.ProductDependencyType = DependencyType.Soft;
                                                    // The match is marked Dependency and Soft before
                                                    // recursing. It is added as InstallDependency only
                                                    // when its own dependencies resolve, but the search
                                                    // stops either way.
                                                    if (CheckDependencies(allProducts, info, level++, selectedProducts))
                                                    {
                                                        dependencyList.Add(new ProductSetupAction (info,ProductActionStatus.InstallDependency ));
                                                        dependencyResult = true;
                                                    }
                                                    productFound = true;
                                                    break;
                                                }
                                            }
                                        }                                       
                                    }                                    
                                }
                            }
                            // Plain dependency: any plain catalogue build of the same SPSN and
                            // major whose version is equal or newer satisfies it. Example:
                            // requesting 2.1 SP0 accepts 2.1 SP0, 2.1 SP3 or 2.2 SP0, but not 3.0.
                            if (pInfo.SPSN.ToLower() == info.SPSN.ToLower() && pInfo.NSIdentificationNumber == null && pInfo.HFIdentificationNumber == null && pInfo.ProductVersion.MajorVersion == info.ProductVersion.MajorVersion && info.NSIdentificationNumber == null && info.HFIdentificationNumber == null && (pInfo.ProductVersion.MinorVersion < info.ProductVersion.MinorVersion || (pInfo.ProductVersion.MinorVersion == info.ProductVersion.MinorVersion && pInfo.ProductVersion.ServicePackVersion <= info.ProductVersion.ServicePackVersion)))
                            {

                                // A matching build the user already selected is preferred over the
                                // catalogue candidate, so the user's version is the one checked
                                // and added.
                                selectedProduct = checkInSelectedProducts(selectedProducts, pInfo);
                                if (selectedProduct == null)
                                    selectedProduct = info;
                                // A candidate with missing files or an invalid license is skipped
                                // without being recorded, and the scan moves on to the next
                                // catalogue entry.
                                if (!ValidatePackageFiles(selectedProduct))
                                {
                                    selectedProduct.IsProductDependency = true;
                                    productFound = false;                                                       
                                }
                                else if (!ValidateLicensing(selectedProduct))
                                {
                                    selectedProduct.IsProductDependency = true;
                                    productFound = false;                                    
                                }
                                else
                                {
                                    // A service pack build is acceptable only when its base build
                                    // (service pack 0) is also in the catalogue.
                                    if (selectedProduct.ProductVersion.ServicePackVersion > 0)
                                    {
                                        if (CheckBaseVersionAvailable(allProducts, selectedProduct))
                                        {
                                            selectedProduct.ProductType = ProductType.Dependency;
                                            selectedProduct.ProductDependencyType = DependencyType.Soft;
                                            if (CheckDependencies(allProducts, selectedProduct, level++, selectedProducts))
                                            {
                                                // Before the dependency is added, installed builds
                                                // it replaces are queued for removal.
                                                GetRemoveProducts(selectedProduct);
                                                dependencyList.Add(new ProductSetupAction (selectedProduct,ProductActionStatus.InstallDependency));
                                               
                                                dependencyResult = true;
                                            }
                                            else
                                            {
                                                dependencyResult = false;
                                                // A candidate whose own dependencies fail is passed
                                                // over. The next matching catalogue entry may still
                                                // satisfy the requirement.
                                                continue;
                                            }
                                            productFound = true;
                                            break;
                                        }
                                        else
                                        {
                                            dependencyResult = false;
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        selectedProduct.ProductType = ProductType.Dependency;
                                        selectedProduct.ProductDependencyType = DependencyType.Soft;
                                        if (CheckDependencies(allProducts, selectedProduct, level++, selectedProducts))
                                        {
                                            GetRemoveProducts(selectedProduct);
                                            dependencyList.Add(new ProductSetupAction(selectedProduct,ProductActionStatus.InstallDependency));                                        
                                            dependencyResult = true;
                                        }
                                        else
                                        {
                                            dependencyResult = false;
                                            continue;
                                        }
                                        productFound = true;
                                        break;

                                    }
                                }
                            }
                            else
                            {
                                productFound = false;
                            }
                        }
                        else
                        {
                            productFound = false;
                        }
                    }
                }

                // Only a break after an accepted candidate leaves productFound true. Otherwise the
                // dependency counts as unmet.
                if (productFound == false)
                {
                    dependencyResult = false;
                
                }
            }
            else
            {
                dependencyResult = true;
            }
            return dependencyResult;
           
        }

        /// <summary>
        /// This function checks whether base version of NS/HF is in SPU,if available only installation is allowed
        /// </summary>
        /// <param name="allProducts">list of all products in SPU</param>
        /// <param name="productInfo">Product needs to be checked</param>
        /// <returns>true/false</returns>
        private bool CheckBaseVersionAvailable(IProductInformation[] allProducts, IProductInformation productInfo)
        {
            bool valid = false;
            foreach (IProductInformation tempProductInfo in allProducts)
            {
                // Looks for the service pack 0 build with the same SPSN, major.minor and NS and HF
                // identifications. Example: 4.0 SP2 passes only if 4.0 SP0 is also in the
                // catalogue.
                if (tempProductInfo.SPSN.ToLower() == productInfo.SPSN.ToLower() && tempProductInfo.ProductVersion.MajorVersion == productInfo.ProductVersion.MajorVersion && tempProductInfo.ProductVersion.MinorVersion == productInfo.ProductVersion.MinorVersion && tempProductInfo.ProductVersion.ServicePackVersion == 0 && tempProductInfo.NSIdentificationNumber == productInfo.NSIdentificationNumber && tempProductInfo.HFIdentificationNumber == productInfo.HFIdentificationNumber)
                {
                    valid = true;
                }
            }
            return valid;

        }

        /// <summary>
        ///  this functions checks each product  dependency with his parent in order to find wheather dependency is satisfied or not
        /// </summary>
        /// <param name="allProducts">the actual list of products prsent in SPU and Activaton Folder</param>
        /// <param name="pInfo">the dependency product whose parent need to be find either  available or not</param>
        /// <param name="level"></param>
        /// <param name="selectedProducts">The selected products</param>
        /// <returns>true or false</returns>
        private bool checkHardDependencies(IProductInformation[] allProducts, IProductInformation pInfo, int level, IProductInformation[] selectedProducts)
        {
            bool dependencyResult = false;
            bool productFound = false;
            if (!checkExistingDependency(pInfo))
            {
                // Hard dependencies accept only an exact build on the same baseline. No
                // newer-version substitution is allowed.
                foreach (IProductInformation info in allProducts)
                {
                    if (pInfo.SPBaselineInfo.BaseLineSPON == info.SPBaselineInfo.BaseLineSPON && pInfo.SPBaselineInfo.BaseLineVersion == info.SPBaselineInfo.BaseLineVersion)
                    {
                        if (pInfo.SPSN.ToLower() == info.SPSN.ToLower() && pInfo.ProductVersion.MajorVersion == info.ProductVersion.MajorVersion && pInfo.ProductVersion.MinorVersion == info.ProductVersion.MinorVersion && pInfo.ProductVersion.ServicePackVersion == info.ProductVersion.ServicePackVersion)
                        {
                            if (pInfo.NSIdentificationNumber == info.NSIdentificationNumber)
                            {
                                if (pInfo.HFIdentificationNumber == info.HFIdentificationNumber)
                                {
                                    // A broken exact match ends the search at once with a failure
                                    // entry, and its dependencies are not walked.
                                    if (!ValidatePackageFiles(info))
                                    {
                                        dependencyResult = false;
                                        info.IsProductDependency = true;
                                        dependencyList.Add(new ProductSetupAction(info, ProductActionStatus.PackageFilesMissing));
                                        break;
                                    }
                                    else if (!ValidateLicensing(info))
                                    {
                                        dependencyResult = false;
                                        info.IsProductDependency = true;
                                        dependencyList.Add(new ProductSetupAction(info, ProductActionStatus.InvalidLicense));
                                        break;
                                    }
                                    else
                                    {
                                        // Marked Dependency and Hard before recursing, which
                                        // affects how the list checks later treat it.
                                        info.ProductType = ProductType.Dependency;
                                        info.ProductDependencyType = DependencyType.Hard;
                                        // The nested dependencies are resolved first, so they
                                        // enter dependencyList before this entry.
                                        if (CheckDependencies(allProducts, info, level++, selectedProducts))
                                        {
                                            dependencyList.Add(new ProductSetupAction(info,ProductActionStatus.InstallDependency));                                           
                                            dependencyResult = true;
                                        }
                                        productFound = true;
                                        break;
                                    }
                                }
                            }                            
                        }
                    }

                    // Cleared after each non-matching candidate. Only the break paths above skip
                    // this, so it is true only after an accepted match.
                    productFound = false;
                }

                if (productFound == false)
                {
                    dependencyResult = false;
                }
            }
            else
            {
                dependencyResult = true;
            }
            return dependencyResult;
        }

        /// <summary>
        /// This function checks whther the dependency is already in any actual list or not
        /// </summary>
        /// <param name="pInfo">the product for checking</param>
        /// <returns></returns>
        private bool checkExistingDependency(IProductInformation pInfo)
        {
            // The four checks run in order and the first hit wins. Each may add to dependencyList
            // or m_removeProductsList as a side effect, even though the caller only sees the
            // boolean.
            bool resultCode = false;
            if (IsDependencyInstalled(pInfo))
            {
                // The requirement is met by an installed build, and that is recorded so it appears
                // in the result list.
                dependencyList.Add(new ProductSetupAction(pInfo, ProductActionStatus.AlreadyInstalled));
                resultCode = true;
            }
            else if (IsDependencyOtherVersionInstalled(pInfo))
            {
                ValidateLicensing(pInfo);
                resultCode = true;
            }
            else if (DoesListContains(pInfo))
            {
                resultCode = true;
            }
            else if (DoesListContainsAnotherVersion(pInfo))
            {
                resultCode = true;
            }           
            return resultCode;
        }
        /// <summary>
        /// This function checks whether product is in uninstalllist or not,in case of ssc product with same baseline is allowed/this function will be obsolute soon
        /// </summary>
        /// <param name="product">the product toe be checked</param>
        /// <returns></returns>
        private bool CheckInUninstallList(IProductInformation product)
        {
            foreach (IProductSetupAction productInfo in m_removeProductsList)
            {

                // Matches on SPSN, major, minor and the NS and HF identifications, ignoring
                // service pack. Any queued removal of that build therefore disqualifies an
                // installed match.
                if (product.SPSN.ToLower() == productInfo.ProductInformation.SPSN.ToLower() && product.ProductVersion.MajorVersion == productInfo.ProductInformation.ProductVersion.MajorVersion && product.ProductVersion.MinorVersion == productInfo.ProductInformation.ProductVersion.MinorVersion && product.HFIdentificationNumber == productInfo.ProductInformation.HFIdentificationNumber && product.NSIdentificationNumber == productInfo.ProductInformation.NSIdentificationNumber)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the list of dependendency SW products from Registry
        /// </summary>
        /// <param name="productInfo">the SW Product whose dependency needs to be find</param>
        /// <returns>the collection of dependancies</returns>
        private  IProductInformation[] GetDependencyFromRegistry(IProductInformation productInfo)
        {
           
            // Collects installed products that declare a dependency on the given SPSN. Versions
            // are not compared, and a product listing its own SPSN is ignored.
            List<IProductInformation> dependencyProductsFromRegistry = new List<IProductInformation>();
            List<IProductInformation> availableProductsFromRegistry = RegistryInfo.Instance.GetAvailableProductsFromRegisty();           
            foreach (IProductInformation productInfoFromRegistry in availableProductsFromRegistry)
            {
                IProductInformation[] dependenciesFromRegistry = productInfoFromRegistry.ProductDependencies;
                foreach (IProductInformation dependencyFromRegistry in dependenciesFromRegistry)
                {
                    if (dependencyFromRegistry.SPSN.ToLower() != productInfoFromRegistry.SPSN.ToLower())
                    {
                        if (dependencyFromRegistry.SPSN.ToLower().Equals(productInfo.SPSN.ToLower()))
                        {
                            // A product that lists the SPSN more than once is added once for each
                            // listing.
                            dependencyProductsFromRegistry.Add(productInfoFromRegistry);
                        }
                    }
                }
            }
            return dependencyProductsFromRegistry.ToArray();
        }

        /// <summary>
        /// This function will check if any NS existing in bundled NSs
        /// </summary>
        /// <param name="productInfo"></param>
        private void IfAnyNSinDependency(IProductInformation productInfo)
        {
             // Like GetDependencyFromRegistry, but only installed NS products are taken, and they
             // are queued directly as UnInstallDependency without following their own dependents.
             List<IProductInformation> availableProductsFromRegistry = RegistryInfo.Instance.GetAvailableProductsFromRegisty();
                    
            foreach (IProductInformation productInfoFromRegistry in availableProductsFromRegistry)
            {
                IProductInformation[] dependenciesFromRegistry = productInfoFromRegistry.ProductDependencies;
                foreach (IProductInformation dependencyFromRegistry in dependenciesFromRegistry)
                {
                    if (dependencyFromRegistry.SPSN.ToLower().Equals(productInfo.SPSN.ToLower()) && dependencyFromRegistry.SPSN.ToLower() != productInfoFromRegistry.SPSN.ToLower()&& productInfoFromRegistry.NSIdentificationNumber!=null)
                    {
                        m_removeProductsList.Add(new ProductSetupAction(productInfoFromRegistry,ProductActionStatus.UnInstallDependency));
                    }
                }
            }
          
        }

       /// <summary>
        /// This function will check for earlier version of NSs existing 
       /// </summary>
       /// <param name="productInfo"></param>
        private void GetOwnBaseProducts(IProductInformation productInfo)
        {
            // Queues installed builds of the same SPSN and major.minor whose service pack is
            // higher than the NS product being installed. Example: installing 3.1 SP1 NS while 3.1
            // SP2 is installed queues 3.1 SP2 for Uninstall.
            List<IProductInformation> availableProductsFromRegistry = RegistryInfo.Instance.GetAvailableProductsFromRegisty();
            foreach (IProductInformation productInfoFromRegistry in availableProductsFromRegistry)
            {

                if (productInfo.SPSN.ToLower().Equals(productInfoFromRegistry.SPSN.ToLower()) && productInfo.ProductVersion.MajorVersion == productInfoFromRegistry.ProductVersion.MajorVersion && productInfo.ProductVersion.MinorVersion == productInfoFromRegistry.ProductVersion.MinorVersion&& productInfo.ProductVersion.ServicePackVersion < productInfoFromRegistry.ProductVersion.ServicePackVersion && productInfo.NSIdentificationNumber != null)
                {
                    m_removeProductsList.Add(new ProductSetupAction(productInfoFromRegistry, ProductActionStatus.Uninstall));
                }
            }

        }

        /// <summary>
        /// Returns the list of Products need to removed to proceed for futher installtion
        /// </summary>
        /// <param name="products">the list of SW products selected by user</param>
        /// <returns>collection of IProductInformation</returns>
        public IProductSetupAction[] GetDependencyForRemove(IProductInformation[] products)
        {

            // Both lists are re-created. GetDependencyForInstall depends on this replacement when
            // it calls here for a baseline change.
            m_productRemoveSetupList = new List<IProductSetupAction>();
            List<IProductSetupAction> removeProductsList = new List<IProductSetupAction>();
            // Local list for the products themselves, kept apart from the queued dependents.
            List<IProductSetupAction> dependencyList = new List<IProductSetupAction>();
            IProductInformation productPackInfo = null;
            XMLProductInformation xmlProductInformation = XMLProductInformation.Instance;
            m_removeProductsList = new List<IProductSetupAction>();
            foreach (IProductInformation productInfoFromRegistry in products)
            {
                // Queues, recursively, every installed product that depends on this one before the
                // product itself is handled.
                GetRemoveDependency(productInfoFromRegistry);
                string productFullPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\DORLEREX\UpdateManager\" + productInfoFromRegistry.InstallationGUID;
                // The product pack data from the install folder is preferred, and the registry
                // entry is used when none is found.
                productPackInfo = xmlProductInformation.GetProductPack(productFullPath);
                if (productPackInfo != null)
                    dependencyList.Add(new ProductSetupAction(productPackInfo, ProductActionStatus.Uninstall));
                else
                    dependencyList.Add(new ProductSetupAction(productInfoFromRegistry, ProductActionStatus.Uninstall));
            }
            // GetRemoveDependency adds a dependent before recursing into that dependent's own
            // dependents. Reversing places the last-found dependents first.
            m_removeProductsList.Reverse();
            foreach (IProductSetupAction actionInfo in m_removeProductsList)
            {
                foreach (IProductInformation info in products)
                {
                    // A queued dependent that is itself one of the products asked to be removed is
                    // relabelled as a direct Uninstall.
                    if (actionInfo.ProductInformation.Equals(info))
                    { 
                        actionInfo.ProductAction = ProductActionStatus.Uninstall;
                    }
                }
            }
            removeProductsList.AddRange(m_removeProductsList);
            removeProductsList.AddRange(dependencyList);
            // Dependents come before the requested products, and deduplication keeps the first
            // entry per SPSN and major.minor. A product present in both keeps its dependent-list
            // action.
            IProductSetupAction[] actualProductList = GetUniqueProductListForRemove(removeProductsList.ToArray ());
            return actualProductList;
        }

        /// <summary>
        /// this function checks and  removes dependent 
        /// </summary>
        /// <param name="pInfo"></param>
        private void GetRemoveDependency(IProductInformation pInfo)
        {
           // Finds installed products that depend on pInfo and queues each as UnInstallDependency,
           // then repeats for their own dependents.
           List< IProductInformation> dependencyProducts = new List<IProductInformation>();
           dependencyProducts.AddRange(GetDependencyFromRegistry(pInfo));   
               
            if(dependencyProducts.Count>0)
            {
                foreach (IProductInformation productInfo in dependencyProducts)
                {
                    // Nothing is queued when more than one installed version of pInfo's SPSN
                    // exists. An entry is queued before recursing, and queued entries are skipped,
                    // so each installed product is expanded at most once, even in a cycle.
                    if (!OtherVersionExists(pInfo)&& !DoesListContainsForRemove(productInfo))
                    {
                        m_removeProductsList.Add(new ProductSetupAction(productInfo, ProductActionStatus.UnInstallDependency));
                        GetRemoveDependency(productInfo);
                    }
                }
            }
         }

       
        /// <summary>
        /// This function validates whether product is already in install list. so not needed to insert in product list
        /// </summary>
        /// <param name="ownproduct">Product to be checekd duplicacy</param>
        /// <returns></returns>
        private bool DoesListContains(IProductInformation ownproduct)
        {
            // Tells whether pInfo is already in the current walk list.
            if (m_productSetupList != null)
            {
                foreach (IProductSetupAction productinfo in dependencyList)
                {
                    // Hard dependencies need an Equals match. Other types match on SPSN, major,
                    // minor, service pack and NS identification, and ignore HF.
                    if (ownproduct.ProductDependencyType == DependencyType.Hard)
                    {
                        if (productinfo.ProductInformation.Equals(ownproduct))

                            return true;
                    }
                    else
                    {
                        if (productinfo.ProductInformation.SPSN.ToLower() == ownproduct.SPSN.ToLower() && productinfo.ProductInformation.ProductVersion.MajorVersion == ownproduct.ProductVersion.MajorVersion && productinfo.ProductInformation.ProductVersion.MinorVersion == ownproduct.ProductVersion.MinorVersion && productinfo.ProductInformation.ProductVersion.ServicePackVersion == ownproduct.ProductVersion.ServicePackVersion && productinfo.ProductInformation.NSIdentificationNumber == ownproduct.NSIdentificationNumber)                      
                        {

                            return true;

                        }
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// This function validates whether product is already in uninstall list. so not needed to insert in product list
        /// </summary>
        /// <param name="ownproduct">Product to be checekd duplicacy</param>
        /// <returns></returns>
        private bool DoesListContainsForRemove(IProductInformation ownproduct)
        { 
            // A product already queued for removal, tested with Equals, is not queued again.
            if(m_removeProductsList!=null)
            {
                foreach (IProductSetupAction productinfo in m_removeProductsList)
                {                  
                   if (productinfo.ProductInformation.Equals(ownproduct))                   
                       return true;                    
                }
            }
            return false;
        }

        /// <summary>
        ///this function validates whether other version of the pInfo present in product list 
        /// </summary>        
        private bool DoesListContainsAnotherVersion(IProductInformation pInfo)
        {
            // Resolves the case where the walk list already holds another version of the same
            // SPSN. Products that allow multiple installation are never compared.
            if (m_productSetupList != null)
            {
                foreach (IProductSetupAction productinfo in dependencyList)
                {                    
                    if (pInfo.SPSN.ToLower() == productinfo.ProductInformation.SPSN.ToLower() && !pInfo.AllowMultipleInstallation)
                    {
                        // Hard request: a lower non-Hard minor already in the list is set to
                        // AlreadySelected and the requested build is added. Example: list has soft
                        // 2.1 and hard 2.3 arrives, so 2.1 becomes AlreadySelected and 2.3 becomes
                        // InstallDependency. A higher non-Hard minor, or a different major, gives
                        // ConflictingDependency.
                        if (pInfo.ProductDependencyType == DependencyType.Hard)
                        {
                            if (productinfo.ProductInformation.ProductVersion.MajorVersion == pInfo.ProductVersion.MajorVersion && productinfo.ProductInformation.ProductVersion.MinorVersion < pInfo.ProductVersion.MinorVersion && productinfo.ProductInformation.ProductDependencyType != DependencyType.Hard)
                            {
                                productinfo.ProductAction = ProductActionStatus.AlreadySelected;
                                dependencyList.Add(new ProductSetupAction(pInfo,ProductActionStatus.InstallDependency));
                                return true;
                            }
                            else if (productinfo.ProductInformation.ProductVersion.MajorVersion == pInfo.ProductVersion.MajorVersion && productinfo.ProductInformation.ProductVersion.MinorVersion > pInfo.ProductVersion.MinorVersion && productinfo.ProductInformation.ProductDependencyType != DependencyType.Hard)
                            {
                                dependencyList.Add(new ProductSetupAction(pInfo,ProductActionStatus.ConflictingDependency));
                                return true;
                            }
                            else if (productinfo.ProductInformation.ProductVersion.MajorVersion != pInfo.ProductVersion.MajorVersion)
                            {
                                dependencyList.Add(new ProductSetupAction (pInfo,ProductActionStatus.ConflictingDependency));
                                return true;
                            }
                        }
                        else if (pInfo.ProductDependencyType == DependencyType.Soft)
                        {
                            if (productinfo.ProductInformation.ProductVersion.MajorVersion == pInfo.ProductVersion.MajorVersion && productinfo.ProductInformation.ProductVersion.MinorVersion > pInfo.ProductVersion.MinorVersion && productinfo.ProductInformation.ProductDependencyType != DependencyType.Hard)
                            {
                                return true;
                            }
                            else if (productinfo.ProductInformation.ProductVersion.MajorVersion == pInfo.ProductVersion.MajorVersion && productinfo.ProductInformation.ProductVersion.MinorVersion < pInfo.ProductVersion.MinorVersion && productinfo.ProductInformation.ProductDependencyType == DependencyType.Hard)
                            {
                                dependencyList.Add(new ProductSetupAction(pInfo, ProductActionStatus.ConflictingDependency));
                                return true;
                            }
                            else if (productinfo.ProductInformation.ProductVersion.MajorVersion != pInfo.ProductVersion.MajorVersion)
                            {
                                dependencyList.Add(new ProductSetupAction (pInfo,ProductActionStatus.ConflictingDependency));
                                return true;
                            }
                        }                       
                    }
                }
            }
            return false;

        }

        /// <summary>
        ///this function checks wether the dependency is full filled for not with installed products
        /// </summary>
        /// <param name="pInfo">ProductInformation dependency</param>
        /// <returns></returns>                   
        public bool IsDependencyInstalled(IProductInformation pInfo)
        {
            try
            {
                // Met when an installed build has the same SPSN, major, minor and NS
                // identification and a service pack at least as high. Example: requested 2.1 SP1
                // with 2.1 SP3 installed is met.
                List<IProductInformation> productsFromRegistry = RegistryInfo.Instance.GetAvailableProductsFromRegisty() ;                             
              
                    foreach (IProductInformation productFromRegistry in productsFromRegistry)
                    {
                        if (pInfo.SPSN.ToLower() == productFromRegistry.SPSN.ToLower() && pInfo.ProductVersion.MajorVersion == productFromRegistry.ProductVersion.MajorVersion && pInfo.ProductVersion.MinorVersion == productFromRegistry.ProductVersion.MinorVersion && pInfo.ProductVersion.ServicePackVersion <= productFromRegistry.ProductVersion.ServicePackVersion && pInfo.NSIdentificationNumber == productFromRegistry.NSIdentificationNumber)
                        {
                            // An installed match that is queued for removal does not count.
                            if (CheckInUninstallList (pInfo))
                            {
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        }
                    }                             
                return false;                
            }
            catch (Exception bomex)
            {
                // Any failure while reading the registry is logged and treated as not installed.
                EventLogger.Error(bomex, "IsDependencyInstalled");
                return false;
            }          
        }

        /// <summary>
        ///this function checks wether the dependency is full filled for not with installed products
        /// </summary>
        /// <param name="pInfo">ProductInformation dependency</param>
        /// <returns></returns>                   
        public bool IsDependencyOtherVersionInstalled(IProductInformation pInfo)
        {           
            
            // The current baseline is read outside the try block, so failures here reach the
            // caller instead of being logged.
            ICurrentProducts currentProducts = ProductsInstalled.GetObject();
            IBaseLineInformation currentBaseInfo = currentProducts.GetCurrentBaseLineInformation();
            try
            {               
                List<IProductInformation> productsFromRegistry = RegistryInfo.Instance.GetAvailableProductsFromRegisty();                              
                // The first installed entry with the same SPSN that meets one of the branches
                // decides. Entries matching none of them are passed over.
                foreach (IProductInformation productFromRegistry in productsFromRegistry)
                {
                    if (pInfo.SPSN.ToLower() == productFromRegistry.SPSN.ToLower())
                    {                       
                       
                        #region allow multiple installation with same baseline. eg:traning packages
                        // Products allowing multiple installation never count another version as
                        // installed.
                        if (!pInfo.AllowMultipleInstallation)
                        {
                            // A different major replaces the installed version, so it is queued
                            // for removal and the dependency stays unmet.
                            if (pInfo.ProductVersion.MajorVersion != productFromRegistry.ProductVersion.MajorVersion)
                            {
                                m_removeProductsList.Add(new ProductSetupAction(productFromRegistry, ProductActionStatus.Uninstall));
                                return false;
                            }
                            else if (pInfo.ProductVersion.MajorVersion == productFromRegistry.ProductVersion.MajorVersion && pInfo.ProductVersion.MinorVersion != productFromRegistry.ProductVersion.MinorVersion && pInfo.ProductDependencyType == DependencyType.Hard)
                            {
                                m_removeProductsList.Add(new ProductSetupAction(productFromRegistry, ProductActionStatus.Uninstall));
                                return false;
                            }
                            else if (pInfo.ProductVersion.MajorVersion == productFromRegistry.ProductVersion.MajorVersion && pInfo.ProductVersion.MinorVersion < productFromRegistry.ProductVersion.MinorVersion && pInfo.ProductDependencyType == DependencyType.Soft && (currentBaseInfo == null || (pInfo.SPBaselineInfo.BaseLineSPON == currentBaseInfo.BaseLineSPON && pInfo.SPBaselineInfo.BaseLineVersion == currentBaseInfo.BaseLineVersion)))
                            {
                                dependencyList.Add(new ProductSetupAction(pInfo, ProductActionStatus.AlreadyInstalled));
                                return true;
                            }
                            else if (pInfo.ProductVersion.MajorVersion == productFromRegistry.ProductVersion.MajorVersion && pInfo.ProductVersion.MinorVersion == productFromRegistry.ProductVersion.MinorVersion && pInfo.ProductVersion.ServicePackVersion <= productFromRegistry.ProductVersion.ServicePackVersion && pInfo.ProductDependencyType == DependencyType.Soft)
                            {
                                if (CheckInUninstallList(pInfo))
                                {
                                    return false;
                                }
                                else
                                {
                                    dependencyList.Add(new ProductSetupAction(pInfo, ProductActionStatus.AlreadyInstalled));

                                    return true;
                                }
                            }
                            else if (pInfo.ProductVersion.MajorVersion == productFromRegistry.ProductVersion.MajorVersion && pInfo.ProductVersion.MinorVersion > productFromRegistry.ProductVersion.MinorVersion && pInfo.ProductDependencyType == DependencyType.Soft)
                            {
                                m_removeProductsList.Add(new ProductSetupAction(productFromRegistry, ProductActionStatus.Uninstall));
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                         #endregion
                    }
                }               
                return false;                
            }
            catch (Exception bomex)
            {
                EventLogger.Error(bomex, "IsDependencyOtherVersionInstalled");
                return false;
            }           
        }

        /// <summary>
        /// This function checks whether more than one verison of package exists
        /// </summary>
        /// <param name="product">Product to the checked</param>
        /// <returns></returns>
        private bool OtherVersionExists(IProductInformation product)
        {
            // Counts installed entries with this SPSN, case-insensitively. True only for two or
            // more.
            List<IProductInformation> productsFromRegistry = RegistryInfo.Instance.GetAvailableProductsFromRegisty ();
            int counter=0;
            foreach (IProductInformation productFromRegistry in productsFromRegistry)
            {
                if (productFromRegistry.SPSN.ToLower() == product.SPSN.ToLower())
                {
                    counter++;
                }
            }
            if (counter <= 1)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// This function returns all dependency for Configurtion creation
        /// </summary>
        /// <param name="product">The product selected by user</param>
        /// <returns>the dependency information</returns>
        public IDependendProductinformation[] GetDependencyForCreateConfiguration(IProductInformation product)
        {
            // Both lists are re-created so results and the cycle path from earlier calls do not
            // carry over.
            m_dependendProductinformations=new List<IDependendProductinformation>();
            m_configChain = new List<string>();
            try
            {
                getDependencyForCreateConfig(product);
                // Entries are added before their own dependencies are visited, so reversing puts
                // the most recently visited dependencies first.
                m_dependendProductinformations.Reverse();
            }
            catch (StackOverflowException)
            {
                m_dependendProductinformations.Clear();
                m_dependendProductinformations.Add(new DependendProductinformation (product,DependendProductStatus.CircularDependency));               
            }
            return m_dependendProductinformations.ToArray();            
        }

        /// <summary>
        /// This function returns all dependency for Configurtion creation
        /// </summary>
        /// <param name="product">The product selected by user</param>
        /// <returns>the dependency information</returns>
        private void getDependencyForCreateConfig(IProductInformation productInfo)
        {
            XMLProductInformation xmlProductInformation = XMLProductInformation.Instance;            
            foreach (IProductInformation productInfoFromDependency in productInfo.ProductDependencies)
            {
                // The dependency's XML file name is built from baseline SPON, SPSN and version
                // string. It has no directory, so FileInfo resolves it against the process's
                // current directory.
                string fileName = productInfoFromDependency.SPBaselineInfo.BaseLineSPON + " " + productInfoFromDependency.SPSN + " " + productInfoFromDependency.ProductVersion.GetProductVersion() + ".xml";
                FileInfo fileInfo = new FileInfo(fileName);              
                IProductInformation dependentPackage = XMLProductInformation.GetXmlInfo(fileInfo,true);               
                // A dependency whose XML cannot be read is reported as NotAvailable and its
                // dependencies are not followed.
                if (dependentPackage == null)
                {
                    m_dependendProductinformations.Add(new DependendProductinformation(productInfoFromDependency,DependendProductStatus.NotAvailable));
                }
                else
                {
                    DependendProductinformation dependendProductinformation = new DependendProductinformation (dependentPackage,DependendProductStatus.Available);
                    // A dependency reached again by another route is moved to the end, so only one
                    // entry per equal item is kept.
                    if (m_dependendProductinformations.Contains(dependendProductinformation))
                        m_dependendProductinformations.Remove(dependendProductinformation);
                    m_dependendProductinformations.Add(dependendProductinformation);
                    // m_configChain holds only the current path. A package shared by two branches
                    // is therefore not treated as a cycle; only a return to one still being
                    // expanded is.
                    if (m_configChain.Contains(fileName))
                        throw new StackOverflowException();
                    m_configChain.Add(fileName);
                    getDependencyForCreateConfig(dependentPackage);
                    // Removed after its subtree is done, so sibling branches may visit the same
                    // package again.
                    m_configChain.Remove(fileName);
                }
            }           
        }

        /// <summary>
        /// This function initialized instance for never timedOut,
        /// since the GetDependencyForInstall and GetDependencyForRemove 
        /// are expensive functions so it will designed for once per app success
        /// </summary>
        public override object InitializeLifetimeService()
        {
            // Returning null gives the remoted object no lease expiry, so it stays alive for as
            // long as the application runs.
            return null;
        }
        #endregion 
    }
}
