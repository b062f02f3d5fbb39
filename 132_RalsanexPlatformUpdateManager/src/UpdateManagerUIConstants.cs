namespace Ralsanex.Platform.UpdateManager
{
    using System.Collections.Generic;
    using System.Text;
    using Ralsanex.Platform.UpdateManager.Properties;

    /// <summary>
    /// Constant values for the UpdateManager UI
    /// </summary>
    internal static class UpdateManagerUIConstants
    {
        /// <summary>
        /// AppPath for updatemanager.
        /// </summary>
        public static string UpdateManagerAppRegistryPath = "SOFTWARE\\Dorlerex\\UpdateManager";

        /// <summary>
        /// UpdateManager service name.
        /// </summary>
        public static string UpdateManagerServiceName = "UpdateManagerService";

        /// <summary>
        /// DORLEREX update manager license string.
        /// </summary>
        public static string UpdateManagerLicense = "License.rtf";

        /// <summary>
        /// Norrazo update manager license string.
        /// </summary>
        public static string UpdateManagerNorrazoLicense = "NorrazoLicense.rtf";

        /// <summary>
        /// Name of the DORLEREX ToolBox process.
        /// </summary>
        public static string DORLEREXToolBoxProcess = "ToolBox";

        /// <summary>
        /// Name of the DORLEREX Update Manager.
        /// </summary>
        public static string DORLEREXUpdateManager = "DORLEREX Update Manager";

        /// <summary>
        /// Gets the DORLEREX support web site.
        /// </summary>
        public static string DORLEREXSupportWebSite = "http://www.vendor-support.example/support";

        /// <summary>
        /// Gets the DORLEREX support mail id.
        /// </summary>
        public static string DORLEREXSupportMailId = "Mailto:support@vendor-support.example";

        /// <summary>
        /// Gets the Norrazo support web site.
        /// </summary>
        public static string NorrazoSupportWebSite = "http://www.partner-cables.example";

        /// <summary>
        /// Gets the Norrazo support mail id.
        /// </summary>
        public static string NorrazoSupportMailId = "Mailto:dutyeng@partner-cables.example";

        /// <summary>
        /// Max Character Length for Product Name.
        /// </summary>
        private const int MAX_PROD_LENGTH = 72;

        /// <summary>
        /// Header name for NS products
        /// </summary>
        public const string NSNAMEHEADER = "(NS-";

        /// <summary>
        /// Gets the formatted product name.
        /// </summary>
        /// <param name="productName">Name of the product.</param>
        /// <param name="ProductVersion">The product version.</param>
        /// <returns>Formatted productname with its version and new line appended.</returns>
        public static string GetFormattedProductName(string productName, global::UpdateManager.Definitions.IProductVersion ProductVersion)
        {
            // An empty string is returned here only when both the name and the version text are
            // empty.
            if (string.IsNullOrEmpty(productName) && string.IsNullOrEmpty(ProductVersion.ToString()))
            {
                return string.Empty;
            }

            StringBuilder maketab;
            string prodName;

            StringBuilder updatedProdName = new StringBuilder();
            // A null name gives an empty string, with no version appended.
            if (productName != null)
            {
                // Names over 50 characters are cut to 50 and shown with "...". For example, a
                // 60-character name shows 53 characters.
                if (productName.Length > 50)
                {
                    prodName = productName.Substring(0, 50);

                    updatedProdName.Append(prodName + "...");
                    // The cut name replaces productName, so the Length > 40 test below sees 50.
                    productName = prodName;
                    // maketab is never written to; its Capacity only carries the tab count. It
                    // starts at 72 minus the name length, which is between 22 and 72.
                    maketab = new StringBuilder(MAX_PROD_LENGTH - prodName.Length);
                }
                else
                {
                    updatedProdName.Append(productName);
                    maketab = new StringBuilder(MAX_PROD_LENGTH - productName.Length);
                }

                // This is always true, since the name is at most 50 characters here.
                if (maketab.Capacity > 0)
                {
                    // A 24-character name gives 48, which divides by 8 and is over 47, so 48/9 = 5
                    // tabs. A 32-character name gives 40, so 40/7 = 5. A 41-character name gives
                    // 31 with remainder 7, so 31/7 = 4. A 30-character name gives 42, so 42/8 = 5.
                    // A cut name gives 22/8 = 2.
                    int tabrem = maketab.Capacity % 8;
                    if (tabrem == 0 && maketab.Capacity > 47)
                    {
                        maketab.Capacity = maketab.Capacity / 9;
                    }
                    else if (tabrem == 0 && maketab.Capacity < 47)
                    {
                        maketab.Capacity = maketab.Capacity / 7;
                    }
                    else if (tabrem > 6 && productName.Length > 40)
                    {
                        maketab.Capacity = maketab.Capacity / 7;
                    }
                    else if ((tabrem != 0 && maketab.Capacity == 65) || maketab.Capacity == 66)
                    {
                        // This branch is reached for names of 6 or 7 characters. 66/9 and 65/9
                        // give 7 tabs, where /8 would give 8.
                        maketab.Capacity = maketab.Capacity / 9;
                    }
                    else
                    {
                        maketab.Capacity = maketab.Capacity / 8;
                    }
                    
                    for (int indx = 0; indx < maketab.Capacity; indx++)
                    {
                        updatedProdName.Append("\t");
                    }

                    // Each result ends with NewLine, so results can be joined one after another
                    // into a list.
                    updatedProdName.Append("- " + ProductVersion.ToString());
                    
                    updatedProdName.Append(System.Environment.NewLine);
                }
            }

            productName = updatedProdName.ToString();
            return productName;
        }

        /// <summary>
        /// Gets the formatted product name for remove.
        /// </summary>
        /// <param name="productName">Name of the product.</param>
        /// <param name="ProductVersion">The product version.</param>
        /// <returns>formatted string for given product.</returns>
        public static string GetFormattedProductNameForRemove(string productName, global::UpdateManager.Definitions.IProductVersion ProductVersion)
        {
            if (string.IsNullOrEmpty(productName) && string.IsNullOrEmpty(ProductVersion.ToString()))
            {
                return string.Empty;
            }

            StringBuilder maketab;
            string prodName;

            StringBuilder updatedProdName = new StringBuilder();

            // productName must not be null here, because its Length is read without a check.
            if (productName.Length > 50)
            {
                prodName = productName.Substring(0, 50);

                updatedProdName.Append(prodName + "...");
                productName = prodName;
                maketab = new StringBuilder(MAX_PROD_LENGTH - prodName.Length);
            }
            else
            {
                updatedProdName.Append(productName);
                maketab = new StringBuilder(MAX_PROD_LENGTH - productName.Length);
            }

            // These are the same tab rules as in GetFormattedProductName except for the 65/66
            // case, so names of 6 or 7 characters get 8 tabs here.
            if (maketab.Capacity > 0)
            {
                int tabrem = maketab.Capacity % 8;
                if (tabrem == 0 && maketab.Capacity > 47)
                {
                    maketab.Capacity = maketab.Capacity / 9;
                }
                else if (tabrem == 0 && maketab.Capacity < 47)
                {
                    maketab.Capacity = maketab.Capacity / 7;
                }
                else if (tabrem > 6 && productName.Length > 40)
                {
                    maketab.Capacity = maketab.Capacity / 7;
                }
                else
                {
                    maketab.Capacity = maketab.Capacity / 8;
                }

                for (int indx = 0; indx < maketab.Capacity; indx++)
                {
                    updatedProdName.Append("\t");
                }

                // Only the major and minor parts of the version are shown.
                updatedProdName.Append("- " + ProductVersion.MajorVersion.ToString() + "." + ProductVersion.MinorVersion.ToString());
                
                updatedProdName.Append(System.Environment.NewLine);
            }

            productName = updatedProdName.ToString();
            return productName;
        }

        /// <summary>
        /// Gets the unique product list.
        /// </summary>
        /// <param name="productInformationList">List of product informationList from which unique products have to be selected.</param>
        /// <returns>List of product information.</returns>
        public static List<global::UpdateManager.Definitions.IProductInformation> GetUniqueProductList(List<global::UpdateManager.Definitions.IProductInformation> productInformationList)
        {
            List<global::UpdateManager.Definitions.IProductInformation> uniqueProductInformationList = new List<global::UpdateManager.Definitions.IProductInformation>();

            // This keeps the first entry for each SPSN and version pair, in input order. SPSN is
            // matched case-insensitively, and the version by Equals on GetProductVersion(). An
            // empty list gives an empty list.
            for (int indx = 0; indx < productInformationList.Count; indx++)
            {
                bool exists = false;

                foreach (global::UpdateManager.Definitions.IProductInformation item in uniqueProductInformationList)
                {
                    if (((item.SPSN.ToLower() == productInformationList[indx].SPSN.ToLower()) && (item.ProductVersion.GetProductVersion().Equals(productInformationList[indx].ProductVersion.GetProductVersion()))))
                    {
                        exists = true;
                    }
                }

                if (!exists)
                {
                    uniqueProductInformationList.Add(productInformationList[indx]);
                }
            }

            return uniqueProductInformationList;
        }

        /// <summary>
        /// Constants related to the services.
        /// </summary>
        public static class ServiceNames
        {
            /// <summary>
            /// Service for the AppGlobalSettingService.
            /// </summary>
            public static string AppGlobalSettingService = "Service.AppGlobalSettingService";

            /// <summary>
            /// Service for AddProductService.
            /// </summary>
            public static string AddProductService = "Service.AddProductService";

            /// <summary>
            /// Service for UpdateProductService.
            /// </summary>
            public static string UpdateProductService = "Service.UpdateProductService";

            /// <summary>
            /// Service for Remove Product service.
            /// </summary>
            public static string RemoveProductService = "Service.RemoveProductService";

            /// <summary>
            /// Service for Manage ConfigurationService.
            /// </summary>
            public static string ManageConfigurationService = "Service.ManageConfigurationService";
        }
    }
}
