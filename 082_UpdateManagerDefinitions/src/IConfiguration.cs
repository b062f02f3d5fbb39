using System;
using System.Collections.Generic;
using System.Linq;

namespace UpdateManager.Definitions
{
    /// <summary>
    /// Registry-backed access to installed products, baselines and dependency records.
    /// </summary>
    interface IConfiguration
    {
        /// <summary>
        /// Gets the available products from the registry.
        /// </summary>
        /// <returns>List of Currently installed Products</returns>
        List<IProductInformation> GetAvailableProductsFromRegisty();
        /// <summary>
        /// Gets the available tool box from the registry.
        /// </summary>
        /// <returns>BaseLine Information of current software</returns>
        IBaseLineInformation GetAvailableToolBoxFromRegisty();
        /// <summary>
        /// Sets the dependancies in the installer.
        /// </summary>
        /// <param name="productInformation">The product information.</param>
        /// <param name="dependentProductInfo">The dependent product info.</param>
        /// <returns>
        /// Result wether operation is successfull or not
        /// </returns>
        bool SetDependancies(IProductInformation productInformation, IProductInformation dependentProductInfo);
        /// <summary>
        /// Writes the into registry.
        /// </summary>
        /// <param name="productInformation">The product information.</param>
        /// <returns>
        /// True if function success
        /// </returns>
        bool WriteIntoRegistry(IProductInformation productInformation);
        /// <summary>
        /// Delects from registry.
        /// </summary>
        /// <param name="ProductName">Name of the product.</param>
        /// <param name="Version">The version.</param>
        /// <param name="GUID">The GUID.</param>
        bool DelectFromRegistry(string ProductName, IProductVersion Version, string GUID);


        /// <summary>
        /// Removes the whole registry subtree of a product version under the given baseline name.
        /// </summary>
        bool DelectRegistrySubKeyTree(string ProductName, IProductVersion Version,string SpBaseLineName);

        /// <summary>
        /// Version here is a plain string, unlike the IProductVersion taken by the other registry
        /// calls.
        /// </summary>
        bool IsProductInstalled(string ProductName, string Version);

        /// <summary>
        /// All four out values are set by the implementation; the return tells whether they were
        /// read.
        /// </summary>
        bool UpdateAboutWindow(out string CopyRightsFrom, out string CopyRightsTo, out string ProductName, out string Version);
       
        /// <summary>
        /// Returns the version that the given product depends on during removal.
        /// </summary>
        IProductVersion UnInstallationDependancy(string SPSN, IProductVersion productVersion);

        /// <summary>
        /// Version of this update tool, checked against a product's UpdateManagerDependency.
        /// </summary>
        IProductVersion GetUpdateManagerVersion(); 
    }
}
