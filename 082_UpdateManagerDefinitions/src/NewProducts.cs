/*
 * Collects baselines and software products from the package folder named in the settings, reading
 * them through the XMLProductInformation singleton captured in the constructor, and filters them
 * against the product list read from the registry. FetchProduct narrows a list to one baseline
 * and, when asked, reduces it to the most recent entry per SPSN, after which mostRecentProductList
 * drops adjacent NS duplicates. As a remoting object its lease never expires, and the static
 * compatibility flags and the update-in-progress flag are shared by every instance in the process.
 */
using System;
using System.Collections.Generic;
using UpdateManager.Definitions.Properties;
using System.Collections;
using Ralsanex.Kernos.Licensing;
using Ralsanex.Kernos.Licensing.Data;
using UpdateManager.Definitions.RemotingWrappers;

namespace UpdateManager.Definitions
{
    public class NewProducts: MarshalByRefObject, INewProducts
    {
         /// <summary>
         /// Orders baselines by BaseLineVersion ascending; equal versions compare as 0, so their
         /// relative order after sorting is not fixed.
         /// </summary>
         class BaseLineComparer : IComparer<IBaseLineInformation>
        {

            #region IComparer<IBaseLineInformation> Members

            public int Compare(IBaseLineInformation x, IBaseLineInformation y)
            {
                if (x.BaseLineVersion < y.BaseLineVersion)
                {
                    return -1;
                }
                else if (x.BaseLineVersion == y.BaseLineVersion)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }

            #endregion
        }

        /// <summary>
        /// Product manifest reader, set once in the constructor and used by each query method.
        /// </summary>
        private IXMLProductInformationReader mpi;
        /// <summary>
        /// Static, so the value set through IsProductInCompatible is seen by every instance in the
        /// process.
        /// </summary>
        private static bool m_isProductInCompatible;
        private static bool m_isLicenseInCompatible;
        private static object synObject = new object();
        private static bool isUpdateInProgress;

        public NewProducts()
        {
            this.mpi = XMLProductInformation.Instance;
        }

        public override object InitializeLifetimeService()
        {
            // A null lease keeps this remoting object alive for as long as the host runs.
            return null;
        }
        public static bool IsProductInCompatible
        {
            get
            {
                return NewProducts.m_isProductInCompatible;
            }
            set
            {
                NewProducts.m_isProductInCompatible = value;
            }
        }

        public static bool IsLicenseInCompatible
        {
            get
            {
                return m_isLicenseInCompatible;
            }
            set
            {
                NewProducts.m_isLicenseInCompatible = value;
            }
        }

        #region Members
        /// <summary>
        /// Gets the available software product's baseline information from xml manifest
        /// </summary>
        /// <param name="checkCompliance">To check Complaince or not</param>
        /// <returns>Array of the Baselines</returns>
        public IBaseLineInformation[] GetAllBaseLineInformation(bool checkCompliance)
        {
            //Added to reset the security flag, to set this flag you have to use CheckCompliance property
           checkCompliance = false;
            // The package folder is read from the current settings on each call, so a settings
            // change takes effect on the next query.
            ISettingsManager settingManager = SettingsWrapper.GetInstance();
            // checkCompliance has been forced to false just above, so this call never asks the
            // reader to check compliance regardless of what the caller passed.
            IProductInformation[] productsInformation = this.mpi.GetUpdateProducts(settingManager.SettingInfo.SoftwarePackagePath, checkCompliance);

            List<IBaseLineInformation> baseLine = new List<IBaseLineInformation>();

            foreach (IProductInformation productInformation in productsInformation)
            {

                // The first product always adds its baseline; later ones add only when no stored
                // baseline has the same version, so the first SPON seen for a version wins.
                if (baseLine.Count < 1)
                {
                    baseLine.Add(new BaseLineInformation(productInformation.SPBaselineInfo.BaseLineVersion, productInformation.SPBaselineInfo.BaseLineSPON));
                }
                else
                {
                    bool fAdd = false;
                    for (int i = 0; i < baseLine.Count; i++)
                    {
                        if (baseLine[i].BaseLineVersion == productInformation.SPBaselineInfo.BaseLineVersion)
                        {
                            fAdd = true;
                            break;
                        }
                    }
                    if (fAdd == false)
                    {
                        baseLine.Add(new BaseLineInformation(productInformation.SPBaselineInfo.BaseLineVersion, productInformation.SPBaselineInfo.BaseLineSPON));
                    }
                }
            }
            // For example, baselines found in the order 5, 2, 5, 3 leave 5, 2, 3 and are returned
            // as 2, 3, 5.
            baseLine.Sort(new BaseLineComparer());
            return baseLine.ToArray();
        }

        /// <summary>
        /// Gets the available software product's baseline information from directory scan
        /// </summary>
        /// <returns>Array of the Baselines</returns>
        public IBaseLineInformation[] GetBaseLinesNewProducts()
        {
            List<string> productInfo = new List<string>();
            List<IBaseLineInformation> baselineInfo = new List<IBaseLineInformation>();

            ISettingsManager settingManager = SettingsWrapper.GetInstance();
            IProductInformation[] productsInformation = this.mpi.GetNewProductsInfo(settingManager.SettingInfo.SoftwarePackagePath, false);
            // A null product array from the reader gives an empty result instead of an exception.
            if (productsInformation != null)
            {
                foreach (IProductInformation productInformation in productsInformation)
                {
                    // Unlike GetAllBaseLineInformation, duplicates are keyed on SPON plus version,
                    // so two baselines with the same version but different SPON are both kept, and
                    // the result is left in the order found.
                    if (!productInfo.Contains(productInformation.SPBaselineInfo.BaseLineSPON + " " + productInformation.SPBaselineInfo.BaseLineVersion.ToString()))
                    {
                        productInfo.Add(productInformation.SPBaselineInfo.BaseLineSPON + " " + productInformation.SPBaselineInfo.BaseLineVersion);
                        baselineInfo.Add(new BaseLineInformation(productInformation.SPBaselineInfo.BaseLineVersion, productInformation.SPBaselineInfo.BaseLineSPON));
                    }
                }
            }
            return baselineInfo.ToArray();
        }

        /// <summary>
        /// Gets the software product's information of the newly added products
        /// </summary>
        /// <param name="getRecent">True >- to gets new product's else false</param>
        /// <param name="baseLineVersion">base line version to compare</param>
        /// <param name="checkCompliance">True - check the compliance flag for the product else false</param>
        /// <returns>Array of new software product's information</returns>
        public IProductInformation[] GetAllSoftwareProductNew(Boolean getRecent, Int32 baseLineVersion, Boolean checkCompliance)
        {
            ISettingsManager settingManager = SettingsWrapper.GetInstance();
            IProductInformation[] productsInformation = this.mpi.GetNewProductsInfo(settingManager.SettingInfo.SoftwarePackagePath, false);

            // FetchProduct applies the baseline filter and, when getRecent is true, the
            // most-recent reduction.
            return FetchProduct(getRecent, productsInformation, baseLineVersion);
        }
        public bool GetIsProductCompatible()
        {
            XMLProductInformation xmlInfo = XMLProductInformation.Instance;
            // Returns whatever the XML reader reports about a newer update manager being required.
            return (xmlInfo.IsLatestUpdateManagerRequired());
        }
        /// <summary>
        /// Fetch the recent product from all the given products if the flag is set to true
        /// </summary>
        /// <param name="getRecent">True - fetch the recent products else false</param>
        /// <param name="NewProduct">products to fetch from</param>
        /// <param name="baseLineVersion">sBaseline to fetch</param>
        /// <returns></returns>
        private IProductInformation[] FetchProduct(Boolean getRecent, IProductInformation[] NewProduct, Int32 baseLineVersion)
        {
            List<IProductInformation> ProductInfo = new List<IProductInformation>();
            // The registry list only gates the filter: when it is null, no product is returned
            // even if NewProduct has entries.
            List<IProductInformation> products = (RegistryInfo.Instance).GetAvailableProductsFromRegisty();

            //Fetch the product from the given product list with the given baseline version
            if (products != null && NewProduct != null)
            {
                foreach (IProductInformation product in NewProduct)
                {
                    ProductInformation prod = (ProductInformation)product;
                    // A product is kept only if it is on the requested baseline, is not a HotFix
                    // package and its manifest identification version does not exceed the version
                    // this code supports.
                    if (prod.SPBaselineInfo.BaseLineVersion == baseLineVersion &&
                        (prod.SPPackageType != PackageType.HotFix) && (prod.ManifestIdentificationVersion <= UpdateManagerConstants.UPDATEMANGERMANIFESTVERSION))
                    {
                        ProductInfo.Add(prod);
                    }
                }
            }
            //Fetch the recent product based on the getRecent flag value
            if (getRecent)
            {
                List<IProductInformation> filterList = new List<IProductInformation>();

                for (int i = 0; i < ProductInfo.Count; i++)
                {
                    IProductInformation baseProduct = ProductInfo[i];
                    // The product right after i is captured before any removals, so it may later
                    // be compared even if it has been removed from ProductInfo.
                    IProductInformation lastCompareProduct = i + 1 < ProductInfo.Count ? ProductInfo[i + 1] : null;

                    // j advances only when nothing is removed, because RemoveAt shifts the next
                    // product into index j.
                    for (int j = i + 1; j < ProductInfo.Count; )
                    {
                        if (!isProductNew(baseProduct, ProductInfo[j]))
                        {
                            IProductVersion ProductVersion1 = ProductInfo[j].ProductVersion;
                            IProductVersion ProductVersion2 = baseProduct.ProductVersion;

                            // A product carrying NS without an NS index goes straight to the
                            // result and is taken out of the comparison.
                            if (ProductVersion1.NS != null && ProductInfo[j].isNsIndexPresent == false)
                            {
                                filterList.Add(ProductInfo[j]);
                                ProductInfo.RemoveAt(j);
                            }
                            else if (ProductVersion1.NS != null && ProductInfo[j].isNsIndexPresent == true)
                            {
                                // A product with an NS index first removes earlier results whose
                                // NS identification number it contains, then takes their place in
                                // the result.
                                for (int NsCnt = filterList.Count - 1; NsCnt >= 0; NsCnt--)
                                {
                                    if (filterList[NsCnt].NSIdentificationNumber != null && ProductInfo[j].NSIdentificationNumber.Contains(filterList[NsCnt].NSIdentificationNumber))
                                    {
                                        filterList.Remove(filterList[NsCnt]);
                                    }
                                }
                                filterList.Add(ProductInfo[j]);
                                ProductInfo.RemoveAt(j);
                            }
                            else if (ProductVersion1.MajorVersion > ProductVersion2.MajorVersion
                                || (ProductVersion1.MajorVersion == ProductVersion2.MajorVersion && ProductVersion1.MinorVersion > ProductVersion2.MinorVersion)
                                || (ProductVersion1.MajorVersion == ProductVersion2.MajorVersion && ProductVersion1.MinorVersion == ProductVersion2.MinorVersion
                                && ProductVersion1.ServicePackVersion > ProductVersion2.ServicePackVersion))
                            {
                                IProductInformation tempbaseProduct = ProductInfo[j];
                                ProductInfo[i] = tempbaseProduct;
                                ProductInfo.RemoveAt(j);
                                baseProduct = tempbaseProduct;
                            }
                            else
                            {
                                // An older or equal version of the same SPSN is dropped.
                                ProductInfo.RemoveAt(j);
                            }
                        }
                        else
                        {
                            j++;
                        }
                    }
                    // The surviving product for this SPSN is added once; Contains checks by
                    // reference.
                    if (!filterList.Contains(baseProduct))
                    { filterList.Add(baseProduct); }
                    if (lastCompareProduct != null)
                    {
                        // A neighbour with the same minor and service pack numbers but a different
                        // NS is kept as well, so differing NS builds of one version both reach the
                        // result.
                        if (baseProduct.ProductVersion.MinorVersion == lastCompareProduct.ProductVersion.MinorVersion &&
                            baseProduct.ProductVersion.ServicePackVersion == lastCompareProduct.ProductVersion.ServicePackVersion &&
                            baseProduct.ProductVersion.NS != lastCompareProduct.ProductVersion.NS && !filterList.Contains(lastCompareProduct))
                        {
                            filterList.Add(lastCompareProduct);
                        }
                    }
                }
                // Drops adjacent NS duplicates, then sorts the result with
                // ProductInformationComparer.
                filterList = mostRecentProductList(filterList);
                filterList.Sort(new ProductInformationComparer());
                return filterList.ToArray();
            }
            return ProductInfo.ToArray();
        }

        private bool isProductNew(IProductInformation product1, IProductInformation product2)
        {
            // Products are different when their SPSN differ ignoring case; SPSN must not be null
            // here.
            return product1.SPSN.ToLower() != product2.SPSN.ToLower();
        }

        /// <summary>
        /// Copies the list, skipping an entry that repeats the one just before it in the input:
        /// same SPSN ignoring case, same major and minor version, both NS identification numbers
        /// set, and the earlier one containing the later one.
        /// </summary>
        public List<IProductInformation> mostRecentProductList(List<IProductInformation> filterList)
        {
            List<IProductInformation> destinationFilterList = new List<IProductInformation>();
            for (int i = 0; i < filterList.Count; i++)
            {
                if (destinationFilterList.Count < 1)
                {
                    // The first entry is always kept, so a non-empty input never yields an empty
                    // result.
                    destinationFilterList.Add(filterList[0]);
                }
                else if ((filterList[i - 1].NSIdentificationNumber != null) && (filterList[i].NSIdentificationNumber != null) &&
                    filterList[i - 1].SPSN.ToLower() == filterList[i].SPSN.ToLower() && filterList[i - 1].ProductVersion.MajorVersion == filterList[i].ProductVersion.MajorVersion &&
                    filterList[i - 1].ProductVersion.MinorVersion == filterList[i].ProductVersion.MinorVersion && filterList[i - 1].NSIdentificationNumber.Contains(filterList[i].NSIdentificationNumber))
                {
                }

                else
                {
                    destinationFilterList.Add(filterList[i]);
                }
            }
            return destinationFilterList;
        }
        
        /// <summary>
        /// To fetch all the products belonging to the given baseline version in the Release Manifest.
        /// </summary>
        /// <param name="baseLineVersion"> - base line version to compare</param>
        public IProductInformation[] GetAllSoftwareProductNewNoAuthorize(int baseLineVersion)
        {
            List<IProductInformation> ProductList = new List<IProductInformation>();
            ISettingsManager settingManager = SettingsWrapper.GetInstance();
            // Unlike FetchProduct, this reads all products from the package folder, passes true to
            // the reader and does not exclude HotFix packages.
            IProductInformation[] productsInformation = this.mpi.GetAllProducts(settingManager.SettingInfo.SoftwarePackagePath, true);

            List<IProductInformation> products = (RegistryInfo.Instance).GetAvailableProductsFromRegisty();

            //Fetch the product from the given product list with the given baseline version
            if (products != null)
            {
                foreach (IProductInformation product in productsInformation)
                {
                    ProductInformation info = (ProductInformation)product;
                    // Only an exact match of the manifest identification version is accepted here,
                    // whereas FetchProduct accepts any version up to the supported one.
                    if (info.SPBaselineInfo.BaseLineVersion == baseLineVersion && info.ManifestIdentificationVersion == UpdateManagerConstants.UPDATEMANGERMANIFESTVERSION)
                    {
                        ProductList.Add(info);
                    }
                }
            }
            return ProductList.ToArray();
            
        }

        /// <summary>
        /// Reads and writes of the shared static flag are both taken under synObject, so each
        /// thread sees the latest value.
        /// </summary>
        private bool IsUpdateInProgress
        {
            get
            {
                bool unlockResult;
                lock (synObject)
                {
                    unlockResult = isUpdateInProgress;
                }
                return unlockResult;
            }
            set
            {
                lock (synObject)
                {
                    isUpdateInProgress = value;
                }
            }
        }
        #endregion

    }
}
