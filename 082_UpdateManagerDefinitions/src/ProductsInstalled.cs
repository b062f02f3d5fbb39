using System;
using System.Collections.Generic;

namespace UpdateManager.Definitions
{
    /// <summary>
    /// This class implements singleton pattern and is ued to access the currently installed sofware in the lcoal 
    /// sytem.
    /// </summary>
    public class ProductsInstalled : MarshalByRefObject, ICurrentProducts
    {

        private readonly RegistryInfo m_regInfo;
        /// <summary>
        /// Initialises member variables
        /// </summary>
        private ProductsInstalled()
        {
            m_regInfo = RegistryInfo.Instance;
            updateProduct = new UpdateProducts();
        }

        /// <summary>
        /// Method that controls the life time service of the object. Object with lease time 
        /// at null lives forever.
        /// </summary>
        /// <returns>null</returns>
        public override Object InitializeLifetimeService()
        {
            // A null lease keeps this remoted singleton alive for as long as its process runs.
            return null;
        }

        /// <summary>
        /// Returns the currently installed baseline from the registry
        /// </summary>
        /// <returns>IBaseLineInformation type instance</returns>
        public IBaseLineInformation GetCurrentBaseLine()
        {
            IBaseLineInformation baseLine = m_regInfo.GetAvailableToolBoxFromRegisty();
            return baseLine;
        }

        /// <summary>
        /// Gets the baseLine product XML file information
        /// </summary>
        /// <returns></returns>
        public IBaseLineInformation GetCurrentBaseLineInformation()
        {
            IXMLProductInformationReader reader = XMLProductInformation.Instance;
            IBaseLineInformation baseLine = reader.GetCurrentBaselineInfo();
            return baseLine;
        }

        /// <summary>
        /// Get the list of products in installed default installation folder . 
        /// </summary>
        /// <returns>List of installed product array.</returns>
        public IProductInformation[] GetCurrentSoftwaresProduct(bool checkCompliance)
        {
            // These static flags are reset before each scan; the update calls below may set them
            // again.
            NewProducts.IsProductInCompatible = false;
            NewProducts.IsLicenseInCompatible = false;
            var lstCurrentProducts = new List<IProductInformation>();
            var installedProducts = m_regInfo.GetAvailableProductsFromRegisty();
            if (installedProducts != null && installedProducts.Count > 0)
            {
                lstCurrentProducts.AddRange(installedProducts);
            }
            IBaseLineInformation currentBaseLine = m_regInfo.GetAvailableToolBoxFromRegisty();
            IBaseLineInformation[] baseLineList = updateProduct.GetAllBaseLine(checkCompliance); 
            if (baseLineList != null)
            {
                if (baseLineList.Length > 0)
                {
                    foreach (IBaseLineInformation baseLineInfo in baseLineList)
                    {
                        // Only baselines at or above the installed baseline version are searched
                        // for updates; a null current baseline throws here.
                        if (baseLineInfo.BaseLineVersion >= currentBaseLine.BaseLineVersion)
                        {
                            IProductInformation[] infos = updateProduct.GetAllSoftwareProductUpdates(false, baseLineInfo.BaseLineVersion,checkCompliance);
                            if (installedProducts != null)
                            {
                                foreach (IProductInformation info in installedProducts)
                                {
                                    // Once a product is marked it stays marked, so a later
                                    // baseline with no update cannot clear it. The flag lives on
                                    // the registry objects, which are the same objects returned in
                                    // the list.
                                    if (!info.isProductMarked)
                                    {
                                        info.isProductMarked = IsUpdateAvailable(info, infos);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return lstCurrentProducts.ToArray();
        }

        public bool IsProductInstalled(IProductInformation productInformation)
        {
            return RegistryInfo.Instance.IsProductInstalled(productInformation.SPSN, productInformation.ProductVersion.GetProductVersion());
        }

        private static bool IsUpdateAvailable(IProductInformation installedProduct, IEnumerable<IProductInformation> updateList)
        {
            bool isUpdateAvailable = false;
            foreach (IProductInformation information in updateList)
            {
                // An update is considered only when its baseline is not older than the installed
                // product's baseline.
                if (installedProduct.SPBaselineInfo.BaseLineVersion <= information.SPBaselineInfo.BaseLineVersion)
                {
                    if (installedProduct.SPSN.ToLower() == information.SPSN.ToLower())
                    {
                        IProductVersion availableProduct = information.ProductVersion;
                        IProductVersion installedVersion = installedProduct.ProductVersion;
                        // The order is major, then minor, then service pack. When all three are
                        // equal, the update counts as new only if it lists a hotfix or an NS id and
                        // neither its first hotfix nor its first NS id is already installed. For
                        // example, 5.2 SP1 with installed hotfix "7" and available first hotfix "7"
                        // gives no update, and neither does a 5.2 SP1 that lists none.
                        if (availableProduct.MajorVersion > installedVersion.MajorVersion ||
                            (availableProduct.MajorVersion == installedVersion.MajorVersion &&
                             availableProduct.MinorVersion > installedVersion.MinorVersion) ||
                            (availableProduct.MajorVersion == installedVersion.MajorVersion &&
                             availableProduct.MinorVersion == installedVersion.MinorVersion &&
                             availableProduct.ServicePackVersion > installedVersion.ServicePackVersion) ||
                            (availableProduct.MajorVersion == installedVersion.MajorVersion &&
                             availableProduct.MinorVersion == installedVersion.MinorVersion &&
                             availableProduct.ServicePackVersion == installedVersion.ServicePackVersion &&
                             (availableProduct.HotFixes != null && availableProduct.HotFixes.Length > 0 ||
                              availableProduct.NS != null && availableProduct.NS.Length > 0) &&
                             !IsHotFixInstalled(installedVersion, availableProduct) &&
                             !IsNSInstalled(installedVersion, availableProduct)))
                        {
                            isUpdateAvailable = true;
                        }
                    }
                }
            }
            return isUpdateAvailable;
        }

        private static bool IsHotFixInstalled(IProductVersion install, IProductVersion available)
        {
            if (install.HotFixes != null)
            {
                foreach (String hotFix in install.HotFixes)
                {
                    // When the available package has no hotfixes, this reports not installed,
                    // which lets an equal version count as an update if it lists an NS id that is
                    // not installed.
                    if (available.HotFixes == null || available.HotFixes.Length < 1)
                    {
                        return false;
                    }
                    // Only the first hotfix of the available package is compared against each
                    // installed one.
                    if (hotFix.Equals(available.HotFixes[0]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        private static bool IsNSInstalled(IProductVersion install, IProductVersion available)
        {
            if (install.NS != null)
            {
                foreach (String ns in install.NS)
                {
                    if (available.NS == null || available.NS.Length < 1)
                    {
                        return false;
                    }
                    // Only the first NS id of the available package is compared.
                    if (ns.Equals(available.NS[0]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private IUpdateProducts updateProduct = new UpdateProducts();

        private static ICurrentProducts m_currentProducts;

        private static readonly object m_currentProductsLock = new object();

        /// <summary>
        /// Gets the only existing object of the class ProdcutsInstalled.
        /// </summary>
        /// <returns></returns>
        public static ICurrentProducts GetObject()
        {
            // This lazy creation is locked, so threads calling it at once share one instance.
            lock (m_currentProductsLock)
            {
                if (m_currentProducts == null)
                {
                    m_currentProducts = new ProductsInstalled();
                    
                }
                return m_currentProducts;
            }
        }
    }
}
