/*
 * Scans a configured package folder for XML manifests, parses each one into product information,
 * and keeps a sorted, license-checked cache that a singleton serves to callers. The static
 * constructor detects the device type, loads settings, subscribes to the folder monitor's location
 * event and reads the installed update manager version. Each location event or explicit refresh
 * builds a new list separately and then swaps it in under a shared lock. Queries compare the
 * cached packages with installed products from the registry to list new ones, find a product pack
 * or baseline, and decide whether a newer update manager is needed. License application passes
 * package details to the license manager.
 */
using System;
using Ralsanex.Kernos.Licensing;
using System.Xml;
using System.IO;
using UpdateManager.Definitions;
using Ralsanex.Kernos.Licensing.Data;
using Ralsanex.Kernos.Licensing.Data.Xml;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UpdateManager.Definitions
{
    /// <summary>
    /// Nearly all state is static, so the singleton instance and the static refresh methods share
    /// one cache, one lock and one settings manager. The instance members mostly read that shared
    /// state.
    /// </summary>
    public class XMLProductInformation : IXMLProductInformationReader
    {
        #region Private Variables
        /// <summary>
        /// Cache of parsed manifests from the package folder. It is replaced as a whole, never
        /// edited in place, and it is read and swapped under syncObject so that readers see either
        /// the old list or the finished new one.
        /// </summary>
        private static List<IProductInformation> packageLocationList;

        /// <summary>
        /// Device type detected once at type initialization. Manifests are matched against it
        /// case-insensitively to decide whether a package is authorized for this device.
        /// </summary>
        private static readonly string deviceType;
        private static XMLProductInformation instance;

        /// <summary>
        /// Guards both singleton creation and the swap of packageLocationList, so a refresh and a
        /// first call to Instance serialize on the same lock.
        /// </summary>
        private static object syncObject = new object();

        private static ISettingsManager _settingsManager = null;

        /// <summary>
        /// Installed update manager version. It is set at type load and refreshed by
        /// IsLatestUpdateManagerRequired, and GetProductInfo reads it to reject manifests that
        /// depend on a newer update manager.
        /// </summary>
        private static IProductVersion _umVersion;
        #endregion


        #region Constructor

        /// <summary>
        /// Runs once before the first use of the type. Its order matters: settings must be
        /// available before any refresh runs, and the monitor subscription means later folder
        /// changes trigger UpdatePackageLocationList automatically.
        /// </summary>
        static XMLProductInformation()
        {
            DeviceIdentification di = new DeviceIdentification();
            deviceType = di.GetCurrentDeviceType();

            _settingsManager = UpdateManager.Definitions.RemotingWrappers.SettingsWrapper.GetInstance();
            // Reads the settings entry up front. Later members read SoftwarePackagePath through
            // SettingInfo instead of reading it again.
            _settingsManager.ReadSettingEntry();
            // From this point every LocationUpdate raised by the monitor rebuilds the cache with
            // compliance checking through Instance_LocationUpdate.
            UpdateManagerMonitor.Instance.LocationUpdate += new EventHandler(Instance_LocationUpdate);

            // Stored once here, so the dependency check in GetProductInfo has a version to compare
            // against even if IsLatestUpdateManagerRequired is never called.
            _umVersion = RegistryInfo.Instance.GetUpdateManagerVersion();

            XmlManager xmlManager = new XmlManager();
            // Runs the XML manager's file verification once during type initialization, after the
            // version and settings are loaded.
            xmlManager.VerifyGSLFile();
        }

        /// <summary>
        /// Creating the instance resets the shared cache to an empty list. That gives
        /// GetAllProducts a non-null list before any scan completes.
        /// </summary>
        private XMLProductInformation()
        {
            packageLocationList = new List<IProductInformation>(); 
        }

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock after the first creation, and
        /// the inner test stops two threads that both saw null from each building an instance.
        /// </summary>
        public static XMLProductInformation Instance
        {
            get
            {

                if (instance == null)
                {
                    lock (syncObject)
                    {
                        if (instance == null)
                        {
                            instance = new XMLProductInformation();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Public entry point for a full rescan. It re-reads settings, points the monitor at the
        /// possibly changed package path, turns watching back on and then rebuilds the cache. Any
        /// failure is logged and swallowed, so callers cannot tell whether the refresh worked.
        /// </summary>
        public static void RefreshpackageLocationList(bool checkCompliance)
        {
            try
            {
                ISettingsInfo settingsInfo = _settingsManager.ReadSettingEntry();
                UpdateManagerMonitor.Instance.UpdateSoftwareDirectory(settingsInfo.SoftwarePackagePath);
                // Set after the directory change so that watching resumes on the new path, not the
                // old one.
                UpdateManagerMonitor.Instance.ResumeDirectoryWatch = true;
                UpdatePackageLocationList(checkCompliance);
            }
            catch (Exception ex)
            {
                EventLogger.Error(ex, "RefreshpackageLocationList");
            }
        }

        /// <summary>
        /// Event handler for monitor location changes. It always asks for compliance checking, and
        /// exceptions are logged instead of being raised back into the monitor.
        /// </summary>
        private static void Instance_LocationUpdate(object sender, EventArgs e)
        {
            try
            {
                UpdatePackageLocationList(true);
            }
            catch (Exception ex)
            {
                EventLogger.Error(ex, "RefreshpackageLocationList");
            }
        }

        /// <summary>
        /// Rebuilds the cache. It parses every manifest in the package folder, sorts the results,
        /// optionally asks the license manager which protected packages are compliant, and
        /// publishes the list. Publishing happens in finally, so the partial or empty list built so
        /// far replaces the cache even after an error or an early return.
        /// </summary>
        private static void UpdatePackageLocationList(bool checkCompliance)
        {
            // The parameter is overwritten here, so every rebuild runs the compliance pass
            // whatever the caller passed.
            checkCompliance = true;

            // Unsubscribing for the duration of the scan keeps folder events raised while
            // manifests are being read from starting a nested rebuild. The handler is reattached
            // in finally.
            UpdateManagerMonitor.Instance.LocationUpdate -= new EventHandler(Instance_LocationUpdate);

            // All work goes into this local list. The shared cache is touched only once, at the
            // end, under the lock.
            List<IProductInformation> tempPackageLocationList = new List<IProductInformation>();
            try
            {
                string softwarePackagePath = _settingsManager.SettingInfo.SoftwarePackagePath;
                if (Directory.Exists(softwarePackagePath))
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(_settingsManager.SettingInfo.SoftwarePackagePath);
                    if (!dirInfo.Exists)
                    {
                        packageLocationList = tempPackageLocationList;
                    }

                    // The filter is a shared constant. Each matching file is parsed separately,
                    // and a file that throws or fails validation is skipped, so one bad manifest
                    // does not drop the others.
                    FileInfo[] xmlFileNames = dirInfo.GetFiles(UpdateManagerConstants.XMLFileFilter);
                    IProductInformation productInformation = null;
                    foreach (FileInfo eachFileName in xmlFileNames)
                    {
                        try
                        {
                            // GetXmlInfo returns null for any manifest that is incomplete, not
                            // authorized for this device, or too new, and those files are left out
                            // of the cache.
                            productInformation = GetXmlInfo(eachFileName, true);
                            if (productInformation != null)
                            {
                                tempPackageLocationList.Add(productInformation);
                            }
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                    }
                    // Sorting before the compliance pass keeps the published list in comparer
                    // order. GetNewProductsInfo relies on that order later.
                    tempPackageLocationList.Sort(new ProductInformationComparer());

                    if (checkCompliance)
                    {
                        List<PackageCompliance> packages = new List<PackageCompliance>();
                        foreach (IProductInformation productInfo in tempPackageLocationList)
                        {
                            if (productInfo != null)
                            {
                                // Only protected packages that are not hot fixes or service packs
                                // go to the license manager. Every other package is marked
                                // compliant at once. For example, an unprotected product pack and
                                // a protected hot fix both end up with IsCompliance true without
                                // any license query.
                                if (productInfo.IsInstallationProtected == true && productInfo.SPPackageType != PackageType.HotFix && productInfo.SPPackageType != PackageType.ServicePack)
                                {
                                    try
                                    {
                                        // A package is identified by short name, licensing system
                                        // version and release date. The same three values are used
                                        // below to match results back to products.
                                        PackageCompliance packageCompliance = new PackageCompliance(productInfo.SPSN, productInfo.RequiredLicensingSystemVersion, productInfo.ProductReleaseDate, false);
                                        packages.Add(packageCompliance);

                                        // Registers the package's license module data with the
                                        // license manager before the batch compliance query. A
                                        // failure here is logged and the package stays in the
                                        // query list.
                                        AddApplicationModuleAssociation(productInfo);
                                    }
                                    catch (System.Exception exc)
                                    {
                                        EventLogger.Error(exc, "UpdatePackageLocationList:AddApplicationModuleAssociation");
                                    }
                                }
                                else productInfo.IsCompliance = true;
                            }
                        }

                        // Converted to an array because the license manager fills in the results
                        // through a ref parameter.
                        PackageCompliance[] packageArray = packages.ToArray();

                        try
                        {
                            // The folder is checked again just before the query because it could
                            // have been removed during the scan.
                            if(Directory.Exists(softwarePackagePath))                          
                                LicenseManager.IsPackageCompliant(ref packageArray);
                        }
                        catch (System.Exception exc)
                        {
                            EventLogger.Error(exc, "UpdatePackageLocationList:LicenseManager.IsPackageCompliant");
                            // Returning here still runs finally, so the parsed list is published,
                            // but protected packages keep whatever compliance flag they had by
                            // default.
                            return;
                        }

                        // Copies each compliance result onto every cached product with the same
                        // short name (case-insensitive), licensing system version and release
                        // date. Duplicates in the list all receive the same flag.
                        foreach (PackageCompliance eachPackageCompliance in packageArray)
                        {
                            foreach (IProductInformation eachProduct in tempPackageLocationList)
                            {
                                if (eachPackageCompliance.SoftwareProductShortName.Equals(eachProduct.SPSN, StringComparison.OrdinalIgnoreCase) && eachPackageCompliance.LicensingSystemVersion == eachProduct.RequiredLicensingSystemVersion) 
                                {
                                    if (eachPackageCompliance.ReleaseDate.Equals(eachProduct.ProductReleaseDate))
                                    {
                                        eachProduct.IsCompliance = eachPackageCompliance.Compliant;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogger.Error(ex, "UpdatePackageLocationList");
            }
            finally
            {
                // Swapping the reference under the lock is the only write to the shared list, so
                // GetAllProducts copies either the old list or the complete new one.
                lock (syncObject)
                {
                    packageLocationList = tempPackageLocationList;
                }

                // Reattached even when the scan failed, so later folder changes still trigger
                // rebuilds.
                UpdateManagerMonitor.Instance.LocationUpdate += new EventHandler(Instance_LocationUpdate);
            }
        }

        /// <summary>
        /// CData holds the serialized licensing document taken from the manifest. Nothing is done
        /// when it is empty, and deserialization or registration errors are logged rather than
        /// thrown, so callers go on with the next package.
        /// </summary>
        private static void AddApplicationModuleAssociation(IProductInformation productInformation)
        {
            try
            {
                if (!string.IsNullOrEmpty(productInformation.CData))
                {
                    LicensingDocument lincesingdoc = (LicensingDocument)Serializer.DeserializeFromString(typeof(LicensingDocument), productInformation.CData);
                    LicenseManager.AddApplicationModulesAssociation(lincesingdoc);
                }
            }
            catch (Exception ex)
            {
                EventLogger.Error(ex, "AddApplicationModuleAssociation");
            }
        }

        /// <summary>
        /// Passes the typed array on to ApplyLicense, which takes it as an object.
        /// </summary>
        public static void LicenseApply(IProductInformation[] installedProducts)
        {
            //Note that this is a re-direct to preserve backward compatibility, the method name is incorrect

            ApplyLicense(installedProducts);
        }

        /// <summary>
        /// Registers each product's module associations and then applies licenses for all of them
        /// in one call. An empty array still calls Apply with an empty package list.
        /// </summary>
        public static void ApplyLicense(object objInstalledProducts)
        {
            // The cast runs before the try block, so an argument of the wrong type throws to the
            // caller. A null argument casts to null and then fails inside the try, where it is
            // logged.
            IProductInformation[] installedProducts = (IProductInformation[])objInstalledProducts;

            try
            {
                List<Package> packages = new List<Package>();
                if (installedProducts.Length > 0)
                {
                    Package package;
                    for (int index = 0 ; index < installedProducts.Length ; index++)
                    {
                        package = new Package();
                        // Association is registered per product before its package entry is built,
                        // matching the order used during the rebuild's compliance pass.
                        AddApplicationModuleAssociation(installedProducts[index]);

                        package.LicensingSystemVersion = installedProducts[index].RequiredLicensingSystemVersion;
                        package.ReleaseDate = installedProducts[index].ProductReleaseDate;
                        package.SoftwareProductShortName = installedProducts[index].SPSN;
                        packages.Add(package);
                    }
                }
                // A single Apply call covers the whole batch. Any exception is logged and not
                // raised further.
                LicenseManager.Apply(packages.ToArray());
            }
            catch (Exception ex)
            {
                EventLogger.Error(ex, "ApplyLicense");
            }
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Value is fixed at type initialization and compared case-insensitively against manifest
        /// device lists.
        /// </summary>
        public static string DeviceType
        {
            get
            {
                return deviceType;
            }
        }

        /// <summary>
        /// Returns the cached snapshot. GetAllProducts ignores both arguments.
        /// </summary>
        public IProductInformation[] GetUpdateProducts(string path, bool checkCompliance)
        {
            return GetAllProducts(path, checkCompliance);
        }

        /// <summary>
        /// Lists cached packages that are not already covered by an installed product and that are
        /// authorized for this device. The path only has to exist: the packages themselves come
        /// from the cache, not from rescanning path. The result is then reduced by
        /// finalNewProductList. Returns null if anything throws, and an empty array if the path is
        /// missing.
        /// </summary>
        public IProductInformation[] GetNewProductsInfo(string path, bool checkCompliance)
        {
            List<IProductInformation> newProductList = new List<IProductInformation>();
            try
            {
                // If the registry returns null, no product is evaluated and the result is an empty
                // array after the final filter.
                List<IProductInformation> installedProductsList = RegistryInfo.Instance.GetAvailableProductsFromRegisty();

                if (installedProductsList != null)
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(path);
                    if (!dirInfo.Exists)
                    {
                        return newProductList.ToArray();
                    }

                    FileInfo[] xmlFileNames = dirInfo.GetFiles(UpdateManagerConstants.XMLFileFilter);

                    // Products are taken from the cached list, which is already sorted and
                    // filtered for this device.
                    IProductInformation[] availableProductsList = GetAllProducts("", false);

                    bool isInstalledProduct;
                    foreach (IProductInformation availableProduct in availableProductsList)
                    {
                        isInstalledProduct = false;
                        // With no installed products, every available product counts as not
                        // installed and goes to the authorization checks below.
                        if (installedProductsList.Count > 0)
                        {
                            foreach (IProductInformation installProduct in installedProductsList)
                            {
                                //compare name, baseline version, baseline name
                                if (availableProduct != null && installProduct.SPSN.ToLower() == availableProduct.SPSN.ToLower() &&
                                    installProduct.SPBaselineInfo.BaseLineSPON.ToLower() == availableProduct.SPBaselineInfo.BaseLineSPON.ToLower() &&
                                    installProduct.SPBaselineInfo.BaseLineVersion == availableProduct.SPBaselineInfo.BaseLineVersion
                                    )
                                {
                                    /*
                                     * compare if the installed product is at least as new as the available product
                                     * compare service pack number
                                     * compare NS numbers (if exists)
                                     */

                                    if (installProduct.ProductVersion.NS.Length > 0)
                                    {
                                        // Reached when the installed product has at least one NS
                                        // entry. If the available product also has NS data, NS
                                        // identifiers are compared only when the installed version
                                        // is at least as new. Otherwise a newer or equal installed
                                        // major, minor and service pack version is enough.
                                        if (availableProduct.ProductVersion.NS != null)
                                        {
                                            // This branch is entered when the installed version is
                                            // equal to or newer than the available one, comparing
                                            // major, minor and service pack numbers.
                                            if ((installProduct.ProductVersion.MajorVersion == availableProduct.ProductVersion.MajorVersion &&
                                                installProduct.ProductVersion.MinorVersion == availableProduct.ProductVersion.MinorVersion &&
                                                installProduct.ProductVersion.ServicePackVersion == availableProduct.ProductVersion.ServicePackVersion
                                                ) 
                                                ||
                                                (installProduct.ProductVersion.MajorVersion > availableProduct.ProductVersion.MajorVersion
                                                ) ||
                                                (installProduct.ProductVersion.MajorVersion == availableProduct.ProductVersion.MajorVersion &&
                                                installProduct.ProductVersion.MinorVersion > availableProduct.ProductVersion.MinorVersion
                                                ) ||
                                                (installProduct.ProductVersion.MajorVersion == availableProduct.ProductVersion.MajorVersion &&
                                                installProduct.ProductVersion.MinorVersion == availableProduct.ProductVersion.MinorVersion &&
                                                installProduct.ProductVersion.ServicePackVersion > availableProduct.ProductVersion.ServicePackVersion
                                                )
                                                )
                                            {
                                                //SP/NS present
                                                if (installProduct.NSIdentificationNumber == availableProduct.NSIdentificationNumber)
                                                {
                                                    // Identical NS identifiers mean the same package is
                                                    // already installed.
                                                    isInstalledProduct = true;

                                                }
                                                //NS not present in available product
                                                else if (installProduct.NSIdentificationNumber.Contains(availableProduct.NSIdentificationNumber))
                                                {
                                                    // Substring containment also counts as installed.
                                                    // For example, installed NS "12-3" contains
                                                    // available "12", so the available package is
                                                    // treated as present.
                                                    isInstalledProduct = true;
                                                }

                                                //NS not present in installed but present in available product
                                                else if (availableProduct.NSIdentificationNumber.Contains(installProduct.NSIdentificationNumber))
                                                {
                                                    // The reverse containment: available "12-3" contains
                                                    // installed "12", which also marks it installed.
                                                    isInstalledProduct = true;
                                                }
                                                else
                                                {
                                                    // Different, unrelated NS identifiers mean the
                                                    // available package is a separate NS build, so it
                                                    // stays a candidate.
                                                    isInstalledProduct = false;
                                                }
                                            }

                                        }
                                        else if ((
                                             installProduct.ProductVersion.MajorVersion > availableProduct.ProductVersion.MajorVersion
                                                ) ||
                                                (installProduct.ProductVersion.MajorVersion == availableProduct.ProductVersion.MajorVersion &&
                                                installProduct.ProductVersion.MinorVersion > availableProduct.ProductVersion.MinorVersion
                                                ) ||
                                                (installProduct.ProductVersion.MajorVersion == availableProduct.ProductVersion.MajorVersion &&
                                                installProduct.ProductVersion.MinorVersion == availableProduct.ProductVersion.MinorVersion &&
                                                installProduct.ProductVersion.ServicePackVersion > availableProduct.ProductVersion.ServicePackVersion) || (installProduct.ProductVersion.MajorVersion == availableProduct.ProductVersion.MajorVersion &&installProduct.ProductVersion.MinorVersion == availableProduct.ProductVersion.MinorVersion &&installProduct.ProductVersion.ServicePackVersion == availableProduct.ProductVersion.ServicePackVersion))
                                        {
                                                // The available package has no NS data and the
                                                // installed version is the same or newer, so the
                                                // package adds nothing.
                                                isInstalledProduct = true;
                                        }
                                    }
                                    else //NS not present in installed product
                                    {
                                        // The installed product has no NS entries. An available
                                        // package that carries NS data is then a candidate, and
                                        // one without NS data is treated as installed whatever the
                                        // version numbers are.
                                        if (availableProduct.ProductVersion.NS != null)//exists in available product
                                        {
                                            isInstalledProduct = false;
                                        }
                                        else //no NS in both
                                        {
                                            isInstalledProduct = true;
                                        }
                                    }
                                }
                            }
                        }


                        //restrict the version shown when: same product is available but with older version
                        //(only supposed to work when there are minor/large upgrades, but should work when 
                        //serial numbers are present)
                        if (!isInstalledProduct && availableProduct != null)
                        {
                            // When the registry allows all devices, the device list is not
                            // checked. Packages whose SPON equals their own baseline name are
                            // never offered, in this branch or the next.
                            if (RegistryInfo.Instance.GetIsAuthorizedDeviceAll())
                            {
                                if (availableProduct.SPON != availableProduct.SPBaselineInfo.BaseLineSPON)
                                {
                                    
                                    newProductList.Add(availableProduct);
                                }
                            }
                            else
                            {
                                //add if it is supported by this box
                                foreach (string authDevice in availableProduct.AuthorizeDevice)
                                {
                                    // Adds the product once for each entry in its authorized
                                    // device list that matches this device, ignoring case.
                                    if (authDevice.Equals(XMLProductInformation.DeviceType, StringComparison.OrdinalIgnoreCase) )
                                    {
                                        if(availableProduct.SPON != availableProduct.SPBaselineInfo.BaseLineSPON)
                                            newProductList.Add(availableProduct);
                                    }
                                }
                            }
                            // Resets the flag before the next available product is evaluated.
                            isInstalledProduct = false;
                        }
                    }
                }

                // Sorted with the same comparer as the cache, so finalNewProductList sees related
                // versions next to each other.
                newProductList.Sort(new ProductInformationComparer());
            }

            catch (Exception)
            {
                // Any failure while comparing products returns null instead of a partial list, so
                // callers must handle null as well as an empty array.
                return null;
            }

            // Removes candidates already covered by an earlier entry with the same name and
            // version, keeping newer hot fix builds.
            newProductList = finalNewProductList(newProductList);

            return newProductList.ToArray();
        }

        /// <summary>
        /// True only if some installed NS entry equals the available product's first NS entry. It
        /// returns false when the installed side has no NS array, and as soon as the available side
        /// has none or an empty one. For example, installed NS {"7","9"} against available {"9"}
        /// returns true on the second entry.
        /// </summary>
        private static bool IsNSInstalled(IProductVersion install, IProductVersion available)
        {
            if (install.NS != null)
            {
                foreach (string eachNSInstalled in install.NS)
                {
                    if (available.NS == null || available.NS.Length < 1)
                    {
                        return false;
                    }

                    if (eachNSInstalled.Equals(available.NS[0]))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Walks the sorted candidates and keeps one entry for each product line. A candidate is
        /// dropped if a kept entry with the same short name and major, minor and service pack
        /// version already covers it. Covering means neither has NS data, or the kept entry's NS
        /// matches the candidate's first NS. A later build with the same HF and NS identifiers
        /// replaces the earlier one.
        /// </summary>
        private List<IProductInformation> finalNewProductList(List<IProductInformation>  newProductList)
        {
            List<IProductInformation> finalProductList = new List<IProductInformation>();
            for (int index = 0; index < newProductList.Count; index++)
            {
                //compare latest version
                bool isInstalled = false;
                // Set when a kept entry is the same package with a lower build number. Once set
                // for this candidate it also forces isInstalled back to false for every later kept
                // entry checked.
                bool isNsPresentInFinal = false;
                foreach (IProductInformation eachProduct in finalProductList)
                {
                    if ((eachProduct.SPSN.ToLower() == newProductList[index].SPSN.ToLower()) && (eachProduct.ProductVersion.MajorVersion == newProductList[index].ProductVersion.MajorVersion)
                        && (eachProduct.ProductVersion.MinorVersion == newProductList[index].ProductVersion.MinorVersion)
                        && (eachProduct.ProductVersion.ServicePackVersion == newProductList[index].ProductVersion.ServicePackVersion)
                        )
                    {
                            // For example, kept 5.0.1 build 10 and candidate 5.0.1 build 12, both
                            // with the same HF and NS identifiers, set the flag, so the candidate
                            // is added and the earlier build removed.
                            if (eachProduct.SPSN.ToLower() == newProductList[index].SPSN.ToLower() && eachProduct.ProductVersion.MajorVersion == newProductList[index].ProductVersion.MajorVersion
                                && eachProduct.ProductVersion.MinorVersion == newProductList[index].ProductVersion.MinorVersion 
                                && eachProduct.ProductVersion.ServicePackVersion == newProductList[index].ProductVersion.ServicePackVersion &&
                                eachProduct.ProductVersion.BuildVersion < newProductList[index].ProductVersion.BuildVersion &&
                                eachProduct.HFIdentificationNumber == newProductList[index].HFIdentificationNumber &&
                                eachProduct.NSIdentificationNumber == newProductList[index].NSIdentificationNumber
                                ) //only replaces for HFs
                            {
                                isNsPresentInFinal = true;
                            }
                        //if both have NS or if NS is present only in availbale product
                        if ((eachProduct.ProductVersion.NS != null && newProductList[index].ProductVersion.NS != null) || 
                            ((eachProduct.ProductVersion.NS == null) && newProductList[index].ProductVersion.NS != null) ||
                            (eachProduct.ProductVersion.NS != null && newProductList[index].ProductVersion.NS == null)
                            )
                        {
                            // When either side carries NS data, the candidate counts as covered
                            // only if the kept entry's NS list contains the candidate's first NS
                            // value.
                            if (IsNSInstalled(eachProduct.ProductVersion, newProductList[index].ProductVersion))
                                isInstalled = true;
                        }
                        else
                        {
                            // Neither side has NS data, so the same name and version means the
                            // candidate is a duplicate.
                            isInstalled = true;
                        }
                    }

                    if (isNsPresentInFinal)
                    {
                        isInstalled = false;
                    }
                }

                // Candidates not covered by any kept entry are added in their sorted order.
                if (!isInstalled)
                {
                    finalProductList.Add(newProductList[index]);

                }
                // Removes the entry just before the candidate in the sorted input, which the sort
                // places next to it as its earlier build.
                if (isNsPresentInFinal)
                    finalProductList.Remove(newProductList[index - 1]);
            }
            return finalProductList;
        }

        /// <summary>
        /// Parses each XML file in path and returns the first manifest whose package type is
        /// product pack. Returns null if the folder is missing or has no XML files.
        /// </summary>
        public IProductInformation GetProductPack(string path)
        {
            IProductInformation productInformation = null;
            DirectoryInfo dirInfo = new DirectoryInfo(path);
            if (!dirInfo.Exists)
            {
                return null;
            }
            FileInfo[] xmlFileNames = dirInfo.GetFiles(UpdateManagerConstants.XMLFileFilter);
            foreach (FileInfo eachFileName in xmlFileNames)
            {
                // Parses by full path, so manifests are read from path itself and not from the
                // configured package folder.
                productInformation = GetXmlInfoFullPath(eachFileName.FullName);
                if (productInformation != null && productInformation.SPPackageType == PackageType.ProductPack)
                {
                    return productInformation;
                }
            }

            // If no product pack is found, this is the result of the last file parsed. That may be
            // null or a valid package of another type.
            return productInformation;
        }

        /// <summary>
        /// Returns true as soon as any manifest in the package folder either uses a manifest
        /// version newer than this build supports or depends on a newer update manager. Only those
        /// two elements are read, so manifests that full parsing would reject are still counted.
        /// </summary>
        public bool IsLatestUpdateManagerRequired()
        {
            // Refreshes the shared installed version first. GetProductInfo uses the same field, so
            // later cache rebuilds use this value too.
            _umVersion = RegistryInfo.Instance.GetUpdateManagerVersion();

            string softwarePackagePath = _settingsManager.SettingInfo.SoftwarePackagePath;
            if (Directory.Exists(softwarePackagePath))
            {
                DirectoryInfo dirInfo = new DirectoryInfo(_settingsManager.SettingInfo.SoftwarePackagePath);

                FileInfo[] xmlFileNames = dirInfo.GetFiles(UpdateManagerConstants.XMLFileFilter);

                foreach (FileInfo eachFileName in xmlFileNames)
                {
                    try
                    {
                        // The stream is passed to the reader inside the using block, so disposing
                        // the reader at the end of each file closes the file handle.
                        using (XmlTextReader xtr = new XmlTextReader(new FileStream(eachFileName.FullName, FileMode.Open, FileAccess.Read)))
                        {
                            // Clearing the resolver stops the reader from fetching external
                            // resources such as DTDs or entities while loading the manifest.
                            xtr.XmlResolver = null;
                            XmlDocument xmlDoc = new XmlDocument();
                            xmlDoc.Load(xtr);

                            XmlNode node = xmlDoc.SelectSingleNode("/DorlerexProductInformation/ManifestIdentificationVersion");
                            if (node != null)
                            {
                                // For example, with a supported version of 4 a manifest stating 5
                                // returns true. A value that does not convert throws and the file
                                // is skipped.
                                if (UpdateManagerConstants.UPDATEMANGERMANIFESTVERSION < Convert.ToInt32(node.InnerText))
                                {
                                    return true;
                                }
                            }

                            node = xmlDoc.SelectSingleNode("/DorlerexProductInformation/UpdateManagerDependency");
                            if (node != null)
                            {
                                IProductVersion temp = new ProductVersion();
                                temp.SetProductVersion(node.InnerText);
                                if (IsVersionHigher(temp, _umVersion))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Unreadable or malformed files are skipped so that one bad manifest does
                        // not hide a requirement stated in another.
                        continue;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the baseline of the current installation. It looks for subfolders with GUID-shaped
        /// names under the update manager folder in common application data and reads the first XML
        /// file of the first such folder that has one.
        /// </summary>
        public IBaseLineInformation GetCurrentBaselineInfo()
        {
            // Accepts a GUID with or without surrounding braces, anchored to the whole folder
            // name.
            String guidPattern = @"^(\{{0,1}([0-9a-fA-F]){8}-([0-9a-fA-F]){4}-([0-9a-fA-F]){4}-([0-9a-fA-F]){4}-([0-9a-fA-F]){12}\}{0,1})$";
            BaseLineInformation baseLineInfo = null;

            // Starts as an empty object, so if nothing is found the caller gets blank baseline
            // fields, not null.
            baseLineInfo = new BaseLineInformation();
            string workingDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\DORLEREX\UpdateManager\";

            DirectoryInfo currentDirInfo = new DirectoryInfo(workingDirectory);
            if (currentDirInfo.Exists)
            {
                if (currentDirInfo.GetDirectories().Length > 0)
                {
                    DirectoryInfo[] directories = currentDirInfo.GetDirectories();
                    foreach (DirectoryInfo dirInfo in directories)
                    {
                        if (Regex.Match(dirInfo.Name, guidPattern).Success)
                        {
                            FileInfo[] xmlFileNames = dirInfo.GetFiles(UpdateManagerConstants.XMLFileFilter);
                            if (xmlFileNames != null && xmlFileNames.Length > 0)
                            {
                                // GetBaselineXmlInfo returns null for a malformed file, so the
                                // result can be null here even though it started as an empty
                                // object.
                                baseLineInfo = GetBaselineXmlInfo(xmlFileNames[0]);
                                break;
                            }
                        }
                    }
                }
            }
            // The folder search stops at the first GUID folder with an XML file, even if that file
            // turns out to be invalid.
            return baseLineInfo;
        }

        /// <summary>
        /// Takes the manufacturer from the product pack manifest in the update manager's common
        /// application data folder.
        /// </summary>
        public string ManufacturerName()
        {
            string workingDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\DORLEREX\UpdateManager\";
            IProductInformation productInfo = GetProductPack(workingDirectory);
            if (productInfo != null)
            {
                return productInfo.Manufacturer;
            }
            // Fixed default used when no manifest is found in that folder. GetProductPack can also
            // return a manifest of another type, whose manufacturer is then used.
            return "Dorlerex";
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Parses the manifest with this file name from the configured package folder. Only the
        /// name of the given file is used, so a file from another directory is looked up in the
        /// package folder instead.
        /// </summary>
        public static IProductInformation GetXmlInfo(FileInfo file, bool isAuthorizedCheck)
        {
            ProductInformation currentInfo = new ProductInformation();
            return GetProductInfo(_settingsManager.SettingInfo.SoftwarePackagePath + @"\" + file.Name);
        }

        /// <summary>
        /// Reads one manifest and fills a ProductInformation from it. Any missing required element,
        /// invalid value, unsupported manifest version, unauthorized device or exception gives
        /// null, and the caller skips the file. Extra sections are required only from certain
        /// manifest versions: 2 and above add licensing data, 3 and above add update manager and
        /// system image dependencies, and 4 and above read service components.
        /// </summary>
        private static IProductInformation GetProductInfo(string file)
        {
            ProductInformation currentInfo = new ProductInformation();
            FileInfo fileInformation = new FileInfo(file);
            // Strips the extension to form the file name, so "setup.xml" becomes "setup". Replace
            // removes every occurrence of the extension text, not just the last one.
            currentInfo.FileName = fileInformation.Name.Replace(fileInformation.Extension, string.Empty);

            try
            {
                using (XmlTextReader xtr = new XmlTextReader(new FileStream(file, FileMode.Open, FileAccess.Read)))
                {
                    xtr.XmlResolver = null;
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(xtr);
                    // The document is already loaded in memory, so closing early releases the file
                    // before the long parse. Disposal at the end of the using block is still safe.
                    xtr.Close();

                    XmlNode tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/ManifestIdentification");

                    if (tempNode != null)
                    {
                        // The identification text must equal the fixed manifest marker, ignoring
                        // case and surrounding whitespace. The untrimmed text is what gets stored.
                        if (string.IsNullOrEmpty(tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n')) || tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n').ToLower() != "updatemanagermanifest".ToLower())
                            return null;

                        currentInfo.ManifestIdentification = tempNode.InnerText;
                    }
                    else
                        return null;

                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/ManifestIdentificationVersion");
                    if (tempNode != null)
                    {
                        currentInfo.ManifestIdentificationVersion = Convert.ToInt32(tempNode.InnerText);
                        // Manifests written for a newer schema than this build understands are
                        // rejected instead of half-parsed.
                        if (UpdateManagerConstants.UPDATEMANGERMANIFESTVERSION < currentInfo.ManifestIdentificationVersion)
                            return null;
                    }
                    else
                        return null;


                    // The value is stored as it stands, without trimming or format checks, but the
                    // element must be present.
                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/InstallationGUID");
                    if (tempNode != null)
                    {
                        currentInfo.InstallationGUID = tempNode.InnerText;
                    }
                    else
                    {
                        return null;
                    }

                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/Manufacturer");
                    if (tempNode != null)
                    {
                        currentInfo.Manufacturer = tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n');
                    }
                    else
                    {
                        return null;
                    }

                    // The device list is required. A blank entry rejects the whole manifest, and
                    // the manifest is kept only if this device appears in it or the registry
                    // authorizes all devices.
                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/AuthorizedDevices");
                    bool isAuthorizedDevice = false;
                    if (tempNode != null)
                    {
                        List<string> authDeviceList = new List<string>();

                        for (int index = 0; index < tempNode.ChildNodes.Count; index++)
                        {
                            if (string.IsNullOrEmpty(tempNode.ChildNodes[index].InnerText.Trim().TrimEnd('\r').Trim('\n')))
                            {
                                return null;
                            }

                            if (DeviceType.ToLower() == tempNode.ChildNodes[index].InnerText.Trim().TrimEnd('\r').Trim('\n').ToLower())
                            {
                                isAuthorizedDevice = true;
                            }
                            authDeviceList.Add(tempNode.ChildNodes[index].InnerText.Trim().TrimEnd('\r').Trim('\n'));
                        }
                        // This override is applied only after the list has been read, so blank
                        // entries are still rejected even on devices where all packages are
                        // allowed.
                        if (RegistryInfo.Instance.GetIsAuthorizedDeviceAll())
                        {
                            isAuthorizedDevice = true;
                        }

                        if (!isAuthorizedDevice)
                            return null;

                        currentInfo.AuthorizeDevice = authDeviceList.ToArray();
                    }
                    else
                    {
                        return null;
                    }

                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/BaselineName");
                    if (tempNode != null)
                    {
                        currentInfo.SPBaselineInfo.BaseLineSPON = tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n');
                    }
                    else
                    {
                        return null;
                    }

                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/BaselineVersion");
                    if (tempNode != null)
                    {
                        // A non-numeric baseline version throws during conversion, which the outer
                        // catch turns into null.
                        currentInfo.SPBaselineInfo.BaseLineVersion = Convert.ToInt32(tempNode.InnerText.Trim());
                    }
                    else
                    {
                        return null;
                    }

                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/SPON");
                    if (tempNode != null)
                    {
                        currentInfo.SPON = tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n');
                    }
                    else
                    {
                        return null;
                    }

                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/SPSN");
                    if (tempNode != null)
                    {
                        currentInfo.SPSN = tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n');
                    }
                    else
                    {
                        return null;
                    }
                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/ProductVersion");
                    if (tempNode != null)
                    {
                        // The version text is parsed by SetProductVersion. The major, minor,
                        // service pack and build parts used in the comparisons elsewhere come from
                        // here.
                        currentInfo.ProductVersion.SetProductVersion(tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n'));
                    }
                    else
                    {
                        return null;
                    }

                    // A missing PackageType element leaves the package type at its
                    // ProductInformation default, while an empty element means product pack.
                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/PackageType");
                    string packageType;
                    if (tempNode != null)
                    {
                        if (string.IsNullOrEmpty(tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n').ToLower()))
                        {
                            currentInfo.SPPackageType = PackageType.ProductPack;
                        }
                        else
                        {
                            packageType = tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n').ToLower();

                            switch (packageType)
                            {
                                case "productpack":
                                    currentInfo.SPPackageType = PackageType.ProductPack;
                                    break;
                                case "servicepack":
                                    currentInfo.SPPackageType = PackageType.ServicePack;
                                    break;
                                case "hotfix":
                                    currentInfo.SPPackageType = PackageType.HotFix;
                                    break;
                                default:
                                    // Any package type name other than the three accepted ones
                                    // rejects the manifest.
                                    return null;
                            }
                        }
                    }

                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/NSIdentificationNumber");
                    if (tempNode != null)
                    {
                        currentInfo.NSIdentificationNumber = tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n');
                        // An empty value and "0" both mean no NS package. The identifier is then
                        // null and ProductVersion.NS is not set, which is how GetNewProductsInfo
                        // tells NS builds apart.
                        if (string.IsNullOrEmpty(currentInfo.NSIdentificationNumber) || currentInfo.NSIdentificationNumber.Equals("0"))
                        {
                            currentInfo.NSIdentificationNumber = null;
                        }
                        else
                        {
                            currentInfo.ProductVersion.NS = new string[1];
                            currentInfo.ProductVersion.NS[0] = currentInfo.NSIdentificationNumber;
                            // A hyphen marks an indexed NS number, so "12-3" sets isNsIndexPresent
                            // and "12" does not.
                            if (currentInfo.NSIdentificationNumber.Contains("-"))
                            {
                                currentInfo.isNsIndexPresent = true;
                            }
                            else
                            {
                                currentInfo.isNsIndexPresent = false;
                            }
                        }
                    }
                    else
                    {
                        return null;
                    }

                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/HFIdentificationNumber");
                    if (tempNode != null)
                    {
                        currentInfo.HFIdentificationNumber = tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n');
                        // Handled like the NS number: empty or "0" means no hot fix, otherwise it
                        // becomes the single HotFixes entry.
                        if (string.IsNullOrEmpty(currentInfo.HFIdentificationNumber) || currentInfo.HFIdentificationNumber.Equals("0"))
                        {
                            currentInfo.HFIdentificationNumber = null;
                        }
                        else
                        {
                            currentInfo.ProductVersion.HotFixes = new string[1];
                            currentInfo.ProductVersion.HotFixes[0] = currentInfo.HFIdentificationNumber;
                        }
                    }
                    else
                    {
                        return null;
                    }

                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/ExeFilePresent");
                    bool isYes;
                    if (tempNode != null)
                    {
                        // The file presence flags are true only for "yes" in any letter case. Any
                        // other text, including "true", gives false, but the element must exist.
                        isYes = tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n').ToLower().Equals("yes");
                        currentInfo.ExeFilePresent = isYes;
                    }
                    else
                    {
                        return null;
                    }

                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/MsiFilePresent");
                    if (tempNode != null)
                    {
                        isYes = tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n').ToLower().Equals("yes");
                        currentInfo.MsiFilePresent = isYes;
                    }
                    else
                    {
                        return null;
                    }
                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/CabFilePresent");
                    if (tempNode != null)
                    {
                        isYes = tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n').ToLower().Equals("yes");
                        currentInfo.CabFilePresent = isYes;
                    }
                    else
                    {
                        return null;
                    }

                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/PrqFilePresent");
                    if (tempNode != null)
                    {
                        isYes = tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n').ToLower().Equals("yes");
                        currentInfo.PrqFilePresent = isYes;
                    }
                    else
                    {
                        return null;
                    }

                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/MsiFilenameRequired");
                    if (tempNode != null)
                    {
                        currentInfo.MsiFilenameRequired = tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n');
                    }
                    else
                    {
                        return null;
                    }

                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/PrqFilenameRequired");
                    if (tempNode != null)
                    {
                        currentInfo.PrqFilenameRequired = tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n');
                    }
                    else
                    {
                        return null;
                    }

                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/AllowMultipleInstallation");
                    if (tempNode != null)
                    {
                        isYes = tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n').ToLower().Equals("yes");
                        currentInfo.AllowMultipleInstallation = isYes;
                    }
                    else
                    {
                        return null;
                    }

                    // Optional section. Each child that has child elements becomes one dependency,
                    // and children without child elements are ignored.
                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/ProductDependencies");
                    if (tempNode != null)
                    {
                        for (int index = 0; index < tempNode.ChildNodes.Count; index++)
                        {
                            IProductInformation tempDependency = new ProductInformation();

                            if (tempNode.ChildNodes[index].HasChildNodes)
                            {
                                // Each dependency must have exactly the constant number of tags,
                                // so one with a tag missing or added rejects the whole manifest,
                                // even when the tag names themselves are unknown.
                                if (tempNode.ChildNodes[index].ChildNodes.Count != UpdateManagerConstants.MANIFEST_DEPENDENCY_TAG_COUNT)
                                    return null;

                                foreach (XmlNode eachDependency in tempNode.ChildNodes[index].ChildNodes)
                                {
                                    switch (eachDependency.Name.Trim().ToLower().ToString())
                                    {
                                        case "productbaseline":
                                            if (string.IsNullOrEmpty(eachDependency.InnerText.Trim().TrimEnd('\r').Trim('\n')))
                                                return null;
                                            tempDependency.SPBaselineInfo.BaseLineSPON = eachDependency.InnerText.Trim().TrimEnd('\r').Trim('\n');
                                            // Dependencies have no baseline version of their own
                                            // and take the manifest's baseline version.
                                            tempDependency.SPBaselineInfo.BaseLineVersion = currentInfo.SPBaselineInfo.BaseLineVersion;
                                            break;

                                        case "productname":
                                            if (string.IsNullOrEmpty(eachDependency.InnerText.Trim().TrimEnd('\r').Trim('\n')))
                                                return null;
                                            tempDependency.SPSN = eachDependency.InnerText.Trim().TrimEnd('\r').Trim('\n');
                                            break;

                                        case "productversion":
                                            if (string.IsNullOrEmpty(eachDependency.InnerText.Trim().TrimEnd('\r').Trim('\n')))
                                                return null;
                                            tempDependency.ProductVersion = new ProductVersion(eachDependency.InnerText.Trim().TrimEnd('\r').Trim('\n'));
                                            break;

                                        case "productns":
                                            tempDependency.NSIdentificationNumber = eachDependency.InnerText.Trim().TrimEnd('\r').Trim('\n');
                                            if (string.IsNullOrEmpty(tempDependency.NSIdentificationNumber) || tempDependency.NSIdentificationNumber.Equals("0"))
                                            {
                                                tempDependency.NSIdentificationNumber = null;
                                            }
                                            break;

                                        // Unknown tag names are ignored, but they still count
                                        // toward the tag total checked above.
                                        default:
                                            break;
                                    }
                                }

                                currentInfo.ProductDependencyAdd(tempDependency);
                            }
                        }
                    }

                    // Version 2 and above must supply release date, licensing version, license
                    // data and protection flag. Manifests at version 1 skip them, so those fields
                    // keep their defaults and take part in compliance matching with those values.
                    if (currentInfo.ManifestIdentificationVersion > 1)
                    {
                        tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/ProductReleaseDate");
                        if (tempNode != null)
                        {
                            // Converted with the current culture's date rules. A date that fails
                            // to parse rejects the manifest through the outer catch.
                            currentInfo.ProductReleaseDate = Convert.ToDateTime(tempNode.InnerText);
                        }
                        else
                        {
                            return null;
                        }

                        tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/RequiredLicensingSystemVersion");
                        if (tempNode != null)
                        {
                            currentInfo.RequiredLicensingSystemVersion = Convert.ToInt32(tempNode.InnerText);
                        }
                        else
                        {
                            return null;
                        }

                        tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/ApplicationModulesAssociationLicenseKey");
                        if (tempNode != null)
                        {
                            // Reads the element's first child, which is expected to be a CDATA
                            // section holding the licensing document. An empty element has no
                            // first child, and the resulting exception rejects the manifest.
                            currentInfo.CData = tempNode.FirstChild.InnerText;
                        }
                        else
                        {
                            return null;
                        }

                        tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/IsInstallationProtected");
                        if (tempNode != null)
                        {
                            currentInfo.IsInstallationProtected = (tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n').ToLower().Equals("yes"));
                        }
                        else
                        {
                            return null;
                        }
                    }

                    // Version 3 and above require an update manager dependency, and a package
                    // needing a newer update manager than the installed one is dropped from the
                    // cache.
                    if (currentInfo.ManifestIdentificationVersion > 2)
                    {
                        tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/UpdateManagerDependency");
                        if (tempNode != null)
                        {
                            // Compared with IsVersionHigher, so a dependency equal to the
                            // installed version is accepted.
                            currentInfo.UpdateManagerDependency.SetProductVersion(tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n'));
                            if (IsVersionHigher(currentInfo.UpdateManagerDependency, _umVersion))
                                return null;
                        }
                        else
                        {
                            return null;
                        }

                        // Optional section. Each entry with child elements must have exactly two
                        // tags, and a recognized tag with empty text rejects the manifest.
                        tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/SystemImageDependencies");
                        if (tempNode != null)
                        {
                            for (int index = 0; index < tempNode.ChildNodes.Count; index++)
                            {
                                ISystemImageDependency tempDependency = new SystemImageDependency();

                                if (tempNode.ChildNodes[index].HasChildNodes)
                                {
                                    // Two is the count of the known tags, image version and
                                    // upgrade version. Two tags with unknown names pass this check
                                    // but set neither version.
                                    if (tempNode.ChildNodes[index].ChildNodes.Count != 2)
                                        return null;

                                    foreach (XmlNode eachDependency in tempNode.ChildNodes[index].ChildNodes)
                                    {
                                        switch (eachDependency.Name.Trim().ToLower().ToString())
                                        {
                                            case "systemimageversion":
                                                if (string.IsNullOrEmpty(eachDependency.InnerText.Trim().TrimEnd('\r').Trim('\n')))
                                                    return null;
                                                tempDependency.SystemImageVersion.SetProductVersion(eachDependency.InnerText.Trim().TrimEnd('\r').Trim('\n'));
                                                break;

                                            case "systemupgradeversion":
                                                if (string.IsNullOrEmpty(eachDependency.InnerText.Trim().TrimEnd('\r').Trim('\n')))
                                                    return null;
                                                tempDependency.SystemUpgradeVersion.SetProductVersion(eachDependency.InnerText.Trim().TrimEnd('\r').Trim('\n'));
                                                break;

                                            default:
                                                break;
                                        }
                                    }

                                    currentInfo.SystemImageDependencyAdd(tempDependency);
                                }
                            }
                        }

                    }


                    // Version 4 and above may list Windows service components. Unlike the other
                    // sections, empty values here are skipped rather than rejecting the manifest.
                    if (currentInfo.ManifestIdentificationVersion >= 4)
                    {
                        // Declared outside the loop, so a component that omits a tag or leaves it
                        // empty keeps the value read for the previous component.
                        string windowsServiceName = string.Empty;
                        string windowsServiceStartIndex = string.Empty;
                        string windowsServiceStopIndex = string.Empty;
                        string serviceRestartRequired = string.Empty;

                        tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/WindowsServiceComponents");
                        if (tempNode != null)
                        {
                            for (int index = 0; index < tempNode.ChildNodes.Count; index++)
                            {
                                if (tempNode.ChildNodes[index].HasChildNodes)
                                {
                                    foreach (XmlNode eachXMLNode in tempNode.ChildNodes[index].ChildNodes)
                                    {
                                        switch (eachXMLNode.Name.Trim().ToLower().ToString())
                                        {
                                            case "windowsservicename":
                                                // Inside the switch, continue moves on to the next
                                                // child element of this component and leaves the
                                                // stored value unchanged.
                                                if (string.IsNullOrEmpty(eachXMLNode.InnerText.Trim().TrimEnd('\r').Trim('\n')))
                                                    continue;
                                                windowsServiceName = eachXMLNode.InnerText.Trim().TrimEnd('\r').Trim('\n');
                                                break;

                                            case "windowsservicestartindex":
                                                if (string.IsNullOrEmpty(eachXMLNode.InnerText.Trim().TrimEnd('\r').Trim('\n')))
                                                    continue;
                                                windowsServiceStartIndex = eachXMLNode.InnerText.Trim().TrimEnd('\r').Trim('\n');
                                                break;

                                            case "windowsservicestopindex":
                                                if (string.IsNullOrEmpty(eachXMLNode.InnerText.Trim().TrimEnd('\r').Trim('\n')))
                                                    continue;
                                                windowsServiceStopIndex = eachXMLNode.InnerText.Trim().TrimEnd('\r').Trim('\n');
                                                break;

                                            case "windowsservicerestartrequired":
                                                if (!String.IsNullOrEmpty(eachXMLNode.InnerText.Trim().TrimEnd('\r').Trim('\n')))
                                                {
                                                    serviceRestartRequired = eachXMLNode.InnerText.Trim().TrimEnd('\r').Trim('\n');
                                                }                                               
                                                break;

                                            default:
                                                break;

                                        }
                                    }
                                    // A component is added for every entry that has child
                                    // elements, even if none of its tags matched.
                                    currentInfo.WindowsServiceComponentAdd(new WindowsServiceComponent(windowsServiceName, windowsServiceStartIndex, windowsServiceStopIndex, serviceRestartRequired));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any conversion, XML or file error rejects the manifest instead of reaching the
                // caller.
                return null;
            }

            return currentInfo;
        }

        private static bool IsVersionHigher(IProductVersion ProductVersion1, IProductVersion ProductVersion2)
        {
            IProductVersion check = ProductVersion1;
            IProductVersion installed = ProductVersion2;
            if ((check.MajorVersion > installed.MajorVersion) ||
                ((check.MajorVersion == installed.MajorVersion) && (check.MinorVersion > installed.MinorVersion)) ||
                ((check.MajorVersion == installed.MajorVersion) && (check.MinorVersion == installed.MinorVersion) && (check.ServicePackVersion > installed.ServicePackVersion)) ||
                ((check.MajorVersion == installed.MajorVersion) && (check.MinorVersion == installed.MinorVersion) && (check.ServicePackVersion == installed.ServicePackVersion) && (check.BuildVersion > installed.BuildVersion)))
                return true;
            return false;
        }

        #endregion

        #region Interface Members

        /// <summary>
        /// Parses a manifest from any full path, unlike GetXmlInfo, which always reads from the
        /// configured package folder.
        /// </summary>
        public IProductInformation GetXmlInfoFullPath(string file)
        {
            return XMLProductInformation.GetProductInfo(file);
        }

        /// <summary>
        /// Reads only the baseline name and version from a manifest. Returns null if either is
        /// missing, the version is not an integer, or the file cannot be read.
        /// </summary>
        public BaseLineInformation GetBaselineXmlInfo(FileInfo file)
        {
            BaseLineInformation baseLineInfo = new BaseLineInformation();
            try
            {

                using (XmlTextReader xtr = new XmlTextReader(new FileStream(file.FullName, FileMode.Open, FileAccess.Read)))
                {
                    xtr.XmlResolver = null;
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(xtr);

                    //return a null entry for invalid format XML
                    XmlNode tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/BaselineName");
                    if (tempNode != null)
                    {
                        baseLineInfo.BaseLineSPON = tempNode.InnerText.Trim().TrimEnd('\r').Trim('\n');
                    }
                    else
                    {
                        return null;
                    }

                    tempNode = xmlDoc.SelectSingleNode("/DorlerexProductInformation/BaselineVersion");
                    if (tempNode != null)
                    {
                        // Unlike GetProductInfo, the text is not trimmed before conversion, but
                        // Convert.ToInt32 accepts surrounding whitespace.
                        baseLineInfo.BaseLineVersion = Convert.ToInt32(tempNode.InnerText);
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }

            return baseLineInfo;
        }

        /// <summary>
        /// Returns a copy of the cached list and ignores both arguments. Callers get a fixed
        /// snapshot that later refreshes do not change.
        /// </summary>
        public IProductInformation[] GetAllProducts(string path, bool checkCompliance)
        {
            IProductInformation[] result;

            // Copying under the same lock used for the swap means the array reflects a single
            // complete list.
            lock (syncObject)
            {
                result = packageLocationList.ToArray();
            }

            return result;
        }

        #endregion
    }
}
