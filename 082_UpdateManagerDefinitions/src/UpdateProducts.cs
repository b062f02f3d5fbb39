/*
 * Finds the update packages and baselines that apply to products recorded in the registry. Package
 * products are read through an XML product reader at the package path held by the settings
 * manager, and installed products come from RegistryInfo. The two lists are paired by SPSN,
 * ignoring case, and filtered by baseline number and by ordered comparisons of major, minor,
 * service pack and build, plus hotfix and NS lists. GetAllSoftwareProductUpdates hands the package
 * list to FetchProductList, which picks candidates, can keep one per SPSN, then prunes them with
 * finalNewProductList. One instance serves remoting callers for its whole lifetime.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using UpdateManager.Business.Configuration;
using UpdateManager.Definitions.RemotingWrappers;

#endregion

namespace UpdateManager.Definitions
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets remote callers use this instance by reference instead
    /// of receiving a copy.
    /// </summary>
    public class UpdateProducts : MarshalByRefObject, IUpdateProducts
    {
        #region Private Data Members

        /// <summary>
        /// Package product reader. Every public lookup calls its GetUpdateProducts with
        /// SettingInfo.SoftwarePackagePath from _settingsManager.
        /// </summary>
        private IXMLProductInformationReader mpi;
        /// <summary>
        /// Holds the package path. GetAllBaseLine is the only method here that calls
        /// RefreshPackageLocation before reading that path.
        /// </summary>
        ISettingsManager _settingsManager;
        #endregion

        #region Constructor
        /// <summary>
        /// Both dependencies come from shared accessors, so all instances use the same product
        /// reader and settings object.
        /// </summary>
        public UpdateProducts()
            : base()
        {
            mpi = XMLProductInformation.Instance;
            _settingsManager = SettingsWrapper.GetInstance();
        }

        #endregion

        #region Overridden Methods
        /// <summary>
        /// Under .NET remoting, a null lifetime service means the lease never expires, so the
        /// remoted object is not collected while clients still hold proxies.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        #endregion

        #region Public Methods
        public IBaseLineInformation[] GetAllBaseLine(bool checkCompliance)
        {
            // The parameter is reset to false here, so RefreshPackageLocation and
            // GetUpdateProducts both receive false whatever the caller passes.
            checkCompliance = false;
            _settingsManager.RefreshPackageLocation(checkCompliance);
            IProductInformation[] products = mpi.GetUpdateProducts(_settingsManager.SettingInfo.SoftwarePackagePath, checkCompliance);
            List<IBaseLineInformation> baselines = new List<IBaseLineInformation>();
            // Keeps one entry per BaseLineVersion, and the first product met with that version
            // supplies the SPON. For example, package versions 3, 1, 3 give [3, 1], which sorts to
            // [1, 3].
            foreach (IProductInformation product in products)
            {
                // With an empty list the scan below would find nothing either, so this branch just
                // adds the first product directly.
                if (baselines.Count < 1)
                {
                    baselines.Add(new BaseLineInformation(product.SPBaselineInfo.BaseLineVersion, product.SPBaselineInfo.BaseLineSPON));
                }
                else
                {
                    bool alreadyListed = false;
                    for (int n = 0;n < baselines.Count;n++)
                    {
                        if (baselines[n].BaseLineVersion == product.SPBaselineInfo.BaseLineVersion)
                        {
                            alreadyListed = true;
                            break;
                        }
                    }
                    if (!alreadyListed)
                    {
                        baselines.Add(new BaseLineInformation(product.SPBaselineInfo.BaseLineVersion, product.SPBaselineInfo.BaseLineSPON));
                    }
                }
            }
            // Ascending by BaseLineVersion; see baseLineComparer.
            baselines.Sort(new baseLineComparer());
            return baselines.ToArray();
        }



        /// <summary>
        /// Returns the baselines of package products that are ahead of some registry product with
        /// the same SPSN. Unlike GetAllBaseLine, the result is not sorted and the package location
        /// is not refreshed first.
        /// </summary>
        public IBaseLineInformation[] GetBaseLinesForUpdates()
        {
            List<string> baselineIds = new List<string>();
            List<IBaseLineInformation> baselines = new List<IBaseLineInformation>();
            // Compliance is passed as false, the same value GetAllBaseLine ends up using.
            IProductInformation[] allProducts = mpi.GetUpdateProducts(_settingsManager.SettingInfo.SoftwarePackagePath, false);
            List<IProductInformation> availableProducts = RegistryInfo.Instance.GetAvailableProductsFromRegisty();
            // Each registry product is compared with each package product, so the cost is the
            // product of the two list sizes.
            foreach (IProductInformation productsFromRegistry1 in availableProducts)
            {
                foreach (IProductInformation allProduct in allProducts)
                {
                    IProductVersion currentProductVersion = allProduct.ProductVersion;
                    IProductVersion availableProductVersion = productsFromRegistry1.ProductVersion;
                    if (allProduct.SPSN.ToLower() == productsFromRegistry1.SPSN.ToLower())
                    {
                        // A package qualifies if it is ahead on major, then minor, then service
                        // pack. At the same major.minor with service pack not lower, it also
                        // qualifies when it lists a hotfix or an NS id and IsHotFixInstalled is
                        // false, which here checks whether the package's first hotfix appears in
                        // the installed product's list. Build numbers are not considered.
                        if (currentProductVersion.MajorVersion > availableProductVersion.MajorVersion ||
                            currentProductVersion.MajorVersion == availableProductVersion.MajorVersion &&
                            currentProductVersion.MinorVersion > availableProductVersion.MinorVersion ||
                            currentProductVersion.MajorVersion == availableProductVersion.MajorVersion &&
                            currentProductVersion.MinorVersion == availableProductVersion.MinorVersion &&
                            currentProductVersion.ServicePackVersion > availableProductVersion.ServicePackVersion ||
                            currentProductVersion.MajorVersion == availableProductVersion.MajorVersion &&
                            currentProductVersion.MinorVersion == availableProductVersion.MinorVersion &&
                            currentProductVersion.ServicePackVersion >= availableProductVersion.ServicePackVersion &&
                            (currentProductVersion.HotFixes != null && currentProductVersion.HotFixes.Length > 0 ||
                             currentProductVersion.NS != null && currentProductVersion.NS.Length > 0) &&
                            (!IsHotFixInstalled(availableProductVersion, currentProductVersion)))
                        {
                            // Deduplicates on SPON and version joined by a space, so a version
                            // listed under two SPONs gives two entries. GetAllBaseLine
                            // deduplicates on version alone.
                            if (!baselineIds.Contains(allProduct.SPBaselineInfo.BaseLineSPON + " " +
                                              allProduct.SPBaselineInfo.BaseLineVersion))
                            {
                                baselineIds.Add(allProduct.SPBaselineInfo.BaseLineSPON + " " +
                                                allProduct.SPBaselineInfo.BaseLineVersion);

                                baselines.Add(
                                    new BaseLineInformation(allProduct.SPBaselineInfo.BaseLineVersion,
                                                            allProduct.SPBaselineInfo.BaseLineSPON));
                            }
                        }
                    }
                }
            }
            return baselines.ToArray();
        }

        /// <summary>
        /// Returns true only if ProductVersion1 is strictly greater, comparing major, then minor,
        /// then service pack, then build. Hotfix and NS lists are ignored. For example, 2.1.0 build
        /// 5 against 2.1.0 build 3 is true, and equal versions give false.
        /// </summary>
        public bool IsVersionHigher(IProductVersion ProductVersion1, IProductVersion ProductVersion2)
        {

            IProductVersion currentProductVersion = ProductVersion1;
            IProductVersion availableProductVersion = ProductVersion2;
            // Because && binds tighter than ||, this condition reads as four alternatives, each
            // requiring equality on all the earlier fields.
            if (currentProductVersion.MajorVersion > availableProductVersion.MajorVersion ||
                                currentProductVersion.MajorVersion == availableProductVersion.MajorVersion &&
                                currentProductVersion.MinorVersion > availableProductVersion.MinorVersion ||
                                currentProductVersion.MajorVersion == availableProductVersion.MajorVersion &&
                                currentProductVersion.MinorVersion == availableProductVersion.MinorVersion &&
                                currentProductVersion.ServicePackVersion > availableProductVersion.ServicePackVersion ||
                                currentProductVersion.MajorVersion == availableProductVersion.MajorVersion &&
                                currentProductVersion.MinorVersion == availableProductVersion.MinorVersion &&
                                currentProductVersion.ServicePackVersion == availableProductVersion.ServicePackVersion &&
                                currentProductVersion.BuildVersion > availableProductVersion.BuildVersion)
            {
                return true;

            }
            return false;
        }
        /// <summary>
        /// checkCompliance is not used. Packages are always read with false, and getRecent and
        /// baseLineVersion go straight to FetchProductList.
        /// </summary>
        public IProductInformation[] GetAllSoftwareProductUpdates(bool getRecent, int baseLineVersion, bool checkCompliance)
        {
            IProductInformation[] allProducts = mpi.GetUpdateProducts(_settingsManager.SettingInfo.SoftwarePackagePath, false);
            return FetchProductList(allProducts, baseLineVersion, getRecent);
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Orders baselines by BaseLineVersion ascending and ignores SPON, so two baselines with
        /// the same version compare equal.
        /// </summary>
        private class baseLineComparer : IComparer<IBaseLineInformation>
        {
            public int Compare(IBaseLineInformation x, IBaseLineInformation y)
            {
                if (x.BaseLineVersion < y.BaseLineVersion)
                    return -1;
                if (x.BaseLineVersion == y.BaseLineVersion)
                    return 0;
                else
                    return 1;
            }
        }

        /// <summary>
        /// Fetches the list of product information available on the software package location
        /// </summary>
        private IProductInformation[] FetchProductList(IProductInformation[] CurrentProduct, int baseLineVersion, bool getRecent)
        {
            // Candidates are collected without duplicates, matched by Contains, then optionally
            // reduced to one per SPSN and pruned by finalNewProductList.
            List<IProductInformation> newProductList = new List<IProductInformation>();
            List<IProductInformation> productsFromRegistry = RegistryInfo.Instance.GetAvailableProductsFromRegisty();
            if (productsFromRegistry != null)
            {
                // The foreach variable and the cast below are typed as ProductInformation, so an
                // element of another IProductInformation type throws InvalidCastException.
                foreach (ProductInformation installedProduct in productsFromRegistry)
                {
                    foreach (IProductInformation product in CurrentProduct)
                    {
                        ProductInformation availableProduct = (ProductInformation)product;
                        // A package must sit on the requested baseline, share the installed
                        // product's SPSN ignoring case, and have a baseline no lower than the
                        // installed one.
                        if (availableProduct.SPBaselineInfo.BaseLineVersion == baseLineVersion
                            && availableProduct.SPSN.ToLower() == installedProduct.SPSN.ToLower()
                            && availableProduct.SPBaselineInfo.BaseLineVersion >= installedProduct.SPBaselineInfo.BaseLineVersion
                           )
                        {
                            // A strictly higher baseline is accepted with no version, hotfix or NS
                            // checks.
                            if (availableProduct.SPBaselineInfo.BaseLineVersion > installedProduct.SPBaselineInfo.BaseLineVersion)
                            {
                                if (!newProductList.Contains(availableProduct))
                                {
                                    newProductList.Add(availableProduct);
                                }
                            }
                            else
                            {
                                IProductVersion availableProductVersion = availableProduct.ProductVersion;
                                IProductVersion installedProductVersion = installedProduct.ProductVersion;
                                // Same baseline: this branch handles pairs where the installed NS
                                // list is empty and the package has no NS list. It reads NS.Length
                                // directly, so the installed product's NS list must not be null
                                // here.
                                if (installedProduct.ProductVersion.NS.Length < 1 && availableProductVersion.NS == null)
                                {
                                    // The package must be ahead on major, minor or service pack.
                                    // Otherwise it must match major.minor with service pack not
                                    // lower, and its first hotfix and first NS entry must be
                                    // absent from the installed lists. On top of that, the second
                                    // group of conditions must hold.
                                    if ((availableProductVersion.MajorVersion > installedProductVersion.MajorVersion ||
                                        availableProductVersion.MajorVersion == installedProductVersion.MajorVersion &&
                                        availableProductVersion.MinorVersion > installedProductVersion.MinorVersion ||
                                        availableProductVersion.MajorVersion == installedProductVersion.MajorVersion &&
                                        availableProductVersion.MinorVersion == installedProductVersion.MinorVersion &&
                                        availableProductVersion.ServicePackVersion > installedProductVersion.ServicePackVersion ||
                                        availableProductVersion.MajorVersion == installedProductVersion.MajorVersion &&
                                        availableProductVersion.MinorVersion == installedProductVersion.MinorVersion &&
                                        availableProductVersion.ServicePackVersion >= installedProductVersion.ServicePackVersion &&
                                        (!IsHotFixInstalled(installedProductVersion, availableProductVersion)) &&
                                        (!IsNSInstalled(installedProductVersion, availableProductVersion))) &&
                                        (availableProductVersion.MajorVersion != installedProductVersion.MajorVersion ||
                                        availableProductVersion.MinorVersion != installedProductVersion.MinorVersion ||
                                        availableProductVersion.ServicePackVersion != installedProductVersion.ServicePackVersion
                                        ||
                                        installedProductVersion.NS == null || availableProductVersion.HotFixes == null ||
                                        IsNsMainProductPresent(installedProductVersion, availableProductVersion)
                                        ))
                                    {
                                        // Even a qualifying package is dropped if any registry
                                        // product already records it, as judged by IsInCurrent.
                                        bool alreadyInstalled = IsInCurrent(availableProduct, productsFromRegistry);
                                        if (!alreadyInstalled)
                                        {
                                            if (!newProductList.Contains(availableProduct))
                                            {
                                                newProductList.Add(availableProduct);
                                            }
                                        }
                                    }
                                }
                                else if (availableProduct.NSIdentificationNumber != null && installedProduct.NSIdentificationNumber != null
                                     && availableProduct.isNsIndexPresent && availableProductVersion.MajorVersion == installedProductVersion.MajorVersion
                                     && availableProductVersion.MinorVersion == installedProductVersion.MinorVersion &&
                                     availableProduct.NSIdentificationNumber.Contains(installedProduct.NSIdentificationNumber) &&
                                     availableProduct.NSIdentificationNumber != installedProduct.NSIdentificationNumber)
                                {
                                    bool alreadyInstalled = IsInCurrent(availableProduct, productsFromRegistry);
                                    if (!alreadyInstalled)
                                    {
                                        newProductList.Add(availableProduct);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Collapses the candidates to one product per SPSN. Each later entry with the same
            // SPSN is compared, then removed, so each SPSN survives once, at the position where it
            // first appeared.
            if (getRecent)
            {
                List<IProductInformation> recentProducts = new List<IProductInformation>();
                for (int i = 0; i < newProductList.Count; i++)
                {
                    IProductInformation latestProduct = (newProductList[i]);
                    int j = i + 1;
                    // j only advances on a skip, because RemoveAt shifts the next entry into slot
                    // j. Tracing [A v1, B v1, A v2]: at i=0, B is skipped and A v2 replaces A v1
                    // and is removed, giving [A v1, B v1]. A v2 and then B v1 are added.
                    while (j < newProductList.Count)
                    {
                        // SPSN is compared with case here, unlike the case-insensitive matches
                        // elsewhere in this file.
                        if (latestProduct.SPSN != newProductList[j].SPSN)
                        {
                            j++;
                            continue;
                        }
                        if (IsVersionHigher(newProductList[j].ProductVersion, latestProduct.ProductVersion))
                        {
                            latestProduct = newProductList[j];
                        }
                        // When the current pick's NS id contains the other entry's NS id, the pick
                        // switches to that other entry, even after the version check above.
                        if (latestProduct.NSIdentificationNumber != null && newProductList[j].NSIdentificationNumber != null && latestProduct.NSIdentificationNumber.Contains(newProductList[j].NSIdentificationNumber))
                        {
                            latestProduct = newProductList[j];
                        }
                        newProductList.RemoveAt(j);
                    }
                    recentProducts.Add(latestProduct);
                }
                recentProducts = finalNewProductList(recentProducts);
                return recentProducts.ToArray();
            }
            else
            {
                // Sorting happens only in this branch, before pruning. The recent branch keeps
                // first-seen order.
                newProductList.Sort(new ProductInformationComparer());
                newProductList = finalNewProductList(newProductList);
                return newProductList.ToArray();
            }
        }

        /// <summary>
        /// Walks the candidates in order and compares each one only with the entries already kept.
        /// A kept entry counts as a match when SPSN (ignoring case), major, minor and service pack
        /// are all equal. A candidate is added when addIfFound ends false.
        /// </summary>
        private List<IProductInformation> finalNewProductList(List<IProductInformation> newProductList)
        {
            List<IProductInformation> productInfoList = new List<IProductInformation>();
            for (int i = 0; i < newProductList.Count; i++)
            {
                bool addIfFound = false;
                bool removeIfFound = false;
                // Every matching kept entry can change the flags. In the hotfix branch addIfFound
                // is only ever set to true, while the other branch sets it either way, so the last
                // matching entry decides.
                foreach (IProductInformation item in productInfoList)
                {
                    if (item.SPSN.ToLower() == newProductList[i].SPSN.ToLower() && item.ProductVersion.MajorVersion == newProductList[i].ProductVersion.MajorVersion &&
                        item.ProductVersion.MinorVersion == newProductList[i].ProductVersion.MinorVersion && item.ProductVersion.ServicePackVersion == newProductList[i].ProductVersion.ServicePackVersion)
                    {

                        // A kept entry with the same version parts, a lower build and identical HF
                        // and NS id strings (ordinal ==) marks the candidate as its replacement.
                        if (item.SPSN.ToLower() == newProductList[i].SPSN.ToLower() && item.ProductVersion.MajorVersion == newProductList[i].ProductVersion.MajorVersion &&
                    item.ProductVersion.MinorVersion == newProductList[i].ProductVersion.MinorVersion && item.ProductVersion.ServicePackVersion == newProductList[i].ProductVersion.ServicePackVersion
                    && item.ProductVersion.BuildVersion < newProductList[i].ProductVersion.BuildVersion && item.HFIdentificationNumber == newProductList[i].HFIdentificationNumber && item.NSIdentificationNumber == newProductList[i].NSIdentificationNumber
                        )
                        {
                            removeIfFound = true;
                        }

                        // Taken when at least one side has a hotfix list. The candidate is then
                        // skipped if its first hotfix appears in the kept entry's list.
                        if ((item.ProductVersion.HotFixes != null && newProductList[i].ProductVersion.HotFixes != null) ||
                            (item.ProductVersion.HotFixes == null && newProductList[i].ProductVersion.HotFixes != null) ||
                            (item.ProductVersion.HotFixes != null && newProductList[i].ProductVersion.HotFixes == null))
                        {
                            if (IsHotFixInstalled(item.ProductVersion, newProductList[i].ProductVersion))
                            {
                                addIfFound = true;
                            }
                        }
                        else
                        {
                            // With no hotfix lists on either side, a candidate that has an NS list
                            // and isNsIndexPresent set is kept; otherwise it is skipped.
                            if (newProductList[i].ProductVersion.NS != null &&
                                newProductList[i].isNsIndexPresent)
                            {
                                addIfFound = false;
                            }
                            else
                            {
                                addIfFound = true;
                            }
                        }
                        // A replacement is always added, whatever the hotfix or NS outcome.
                        if (removeIfFound)
                            addIfFound = false;

                    }
                }
                if (!addIfFound)
                {
                    productInfoList.Add(newProductList[i]);
                }
                // productInfoList can only be non-empty from the second pass on, so i is at least
                // 1 and i-1 is a valid index. List.Remove does nothing if that entry was never
                // kept.
                if (removeIfFound && productInfoList.Count > 0)
                {

                    // This removes the input entry just before the candidate, which is the
                    // superseded lower build when it directly precedes the candidate, as after
                    // sorting.
                    productInfoList.Remove(newProductList[i - 1]);

                }
            }
            return productInfoList;
        }

        /// <summary>
        /// Returns true when available's first hotfix equals, ordinally and with case, some entry
        /// of install.HotFixes. Later entries in available are ignored. It returns false if install
        /// has no hotfix list, or if available's list is null or empty while install's list is
        /// non-empty.
        /// </summary>
        private bool IsHotFixInstalled(IProductVersion install, IProductVersion available)
        {
            if (install.HotFixes != null)
            {
                foreach (string hf in install.HotFixes)
                {
                    if (available.HotFixes == null || available.HotFixes.Length < 1)
                    {
                        return false;
                    }
                    else if (hf.Equals(available.HotFixes[0]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region Validation Function

        /// <summary>
        /// Check whether the NS of the available version is already installed.
        /// </summary>
        private static bool IsNSInstalled(IProductVersion install, IProductVersion available)
        {
            // Mirrors IsHotFixInstalled for NS lists: only available.NS[0] is looked for in
            // install.NS, compared ordinally.
            if (install.NS != null)
            {
                foreach (string ns in install.NS)
                {
                    if (available.NS == null || available.NS.Length < 1)
                    {
                        return false;
                    }
                    else if (ns.Equals(available.NS[0]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Check whether Main Product(on which the NS is applied for the first time.) of NS is installed.
        /// </summary>
        private static bool IsNsMainProductPresent(IProductVersion install, IProductVersion available)
        {
            // A package without an NS list yields true. Otherwise each of its NS entries is
            // checked for containing any installed NS entry as a substring, so install.NS must be
            // non-null when available.NS is non-null.
            if (available.NS != null)
            {
                foreach (string ns in available.NS)
                {
                    foreach (string hf in install.NS)
                    {

                        if (available.NS == null || available.NS.Length < 1)
                        {
                            return false;
                        }
                        else if (ns.Contains(hf))
                        {
                            return true;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Decides whether a package is already recorded among the registry products, matching on
        /// SPSN and baseline and then on NS or HF ids or on the full version.
        /// </summary>
        private bool IsInCurrent(IProductInformation pInfo, List<IProductInformation> installedProducts)
        {
            foreach (ProductInformation currPInfo in installedProducts)
            {
                // This first test compares SPSN with case. An entry whose SPSN differs only in
                // case skips the id checks and falls through to the case-insensitive test below.
                if (currPInfo.SPSN == pInfo.SPSN && currPInfo.SPBaselineInfo.BaseLineVersion == pInfo.SPBaselineInfo.BaseLineVersion)
                {
                    // When the package carries an NS or HF id, the answer comes from the first
                    // registry entry with the same SPSN and baseline. Its NS and hotfix lists are
                    // searched ignoring case.
                    if (!string.IsNullOrEmpty(pInfo.NSIdentificationNumber) || !string.IsNullOrEmpty(pInfo.HFIdentificationNumber))
                    {
                        if (!string.IsNullOrEmpty(pInfo.NSIdentificationNumber) && currPInfo.ProductVersion.NS != null)
                        {

                            foreach (string s in currPInfo.ProductVersion.NS)
                            {
                                if (s.ToLower().Equals(pInfo.NSIdentificationNumber.ToLower()))
                                {
                                    return true;
                                }

                            }
                        }

                        if (!string.IsNullOrEmpty(pInfo.HFIdentificationNumber) && currPInfo.ProductVersion.HotFixes != null)
                        {
                            foreach (string s in currPInfo.ProductVersion.HotFixes)
                            {
                                if (s.ToLower().Equals(pInfo.HFIdentificationNumber.ToLower()))
                                {
                                    return true;
                                }

                            }
                        }

                        // Returns at once, so later registry entries are never examined for a
                        // package that has an id.
                        return false;
                    }


                }
                // Reached for id-less packages, or when the case-sensitive match above failed. It
                // needs an SPSN match ignoring case, an equal baseline, and versions equal by
                // UpdateManagerConstants.IsProductVersionEqual.
                if (currPInfo.SPSN.ToLower() == pInfo.SPSN.ToLower() && currPInfo.SPBaselineInfo.BaseLineVersion == pInfo.SPBaselineInfo.BaseLineVersion && UpdateManagerConstants.IsProductVersionEqual(currPInfo.ProductVersion, pInfo.ProductVersion))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
