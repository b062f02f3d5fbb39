using System;
using System.Collections.Generic;
using UpdateManager.Definitions;
using UpdateManager.Automation.Data;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// Process-wide wizard state. Every page and action reads and writes these same static fields,
    /// so values persist from one wizard run to the next until they are reset.
    /// </summary>
    public static class ManageConfigurationDataModel
    {
        #region Variable
        #region Flags And Status Variables

        static ManageConfigurationType m_ConfigType = ManageConfigurationType.LoadConfiguration;
        private static string m_configNameSelected;        
        private static string m_exportFileName;
        /// <summary>
        /// Backs IsNewConfiguration. A value of 1 makes the import page list the chosen baseline's
        /// configurations; -1 or any other value lists all saved ones.
        /// </summary>
        private static int m_isCreateConfig = -1;
        public static bool IsListSelected;
        static bool m_isIncludePackageSelected= false;
        static bool m_isCurrentConfigSelected;
        public static bool IsConfirmed;
        /// <summary>
        /// One shared instance for the process; callers change its properties, never the reference.
        /// </summary>
        private static readonly ImportConfigurationStatus m_importStatus = new ImportConfigurationStatus();
        static string m_finishConfigStatus;
        static bool m_isImportConfiguration;
        static string m_importConfigurationName;
        #endregion Flags
        #region Lists

        private static List<string> m_configList = new List<string>();
        /// <summary>
        /// These readonly lists are exposed through their getters and filled or cleared in place,
        /// so every holder of a reference sees the same contents.
        /// </summary>
        private static readonly List<IBaseLineInformation> m_BaseLineList = new List<IBaseLineInformation>();
        private static readonly List<IProductInformation> m_productInformationList = new List<IProductInformation>();
        static List<IProductInformation> m_productDependencyList;
        private static readonly List<IProductInformation> m_productsUninstalled = new List<IProductInformation>();

        #endregion Lists

        #endregion Variable

        #region Async Delegates and Methods

        public delegate void ViewControlHandler();

        #endregion
        #region Functions
        #region General Functions
        
        /// <summary>
        /// Function to reset all configuration related lists
        /// </summary>
        public static void Reset()
        {
            // Clears only the import flag of ImportConfigStatus, not its file name.
            // ProductDependencyList, ExportFileName, IsNewConfiguration, isImportConfiguration and
            // importConfigurationName keep their values.
            ConfigurationList.Clear();
            BaseLineList.Clear();
            ProductInformationList.Clear();
            ProductUninstallList.Clear();
            IsIncludePackageSelected = false;
			m_importStatus.IsImportConfigurationEnabled = false;
            ConfigurationSelected = string.Empty;
        }

        public static void SetUninstallProducts(IProductInformation[] productInformations)
        {
            // Replaces the previous contents. A null array makes AddRange throw after the list has
            // already been cleared.
            ProductUninstallList.Clear();
            ProductUninstallList.AddRange(productInformations);
        }

        /// <summary> 
        ///  function to check if the product are checked
        /// </summary>
        /// <return>
        /// True or false
        /// </return>
        public static bool IsItemSelected()
        {
            bool isItemSelected = false;
            // An empty list, or one holding only null or unmarked entries, gives false. The loop
            // stops at the first marked product.
            if (m_productInformationList != null)
            {
                foreach (IProductInformation prodInof in m_productInformationList)
                {
                    if (prodInof != null)
                        if (prodInof.isProductMarked)
                        {
                            isItemSelected = true;
                            break;
                        }
                }
            }
            return isItemSelected;
        }

        #endregion General Functions

        /// <summary>
        /// Gets or Sets the current Configuration Type, Load OR Edit
        /// </summary>
        public static ManageConfigurationType ConfigurationType
        {
            get { return m_ConfigType; }
            set 
            { 
                m_ConfigType = value;
            }
        }

        #region Import Configuration
        /// <summary>
        /// Gets or Sets the Import Configuration file status
        /// </summary>
        public static bool isImportConfiguration
        {
            get { return m_isImportConfiguration; }
            set { m_isImportConfiguration = value; }
        }

        /// <summary>
        /// Gets or Sets the imported configuration name 
        /// </summary>
        public static string importConfigurationName
        {
            get { return m_importConfigurationName; }
            set { m_importConfigurationName = value; }
        }
        #endregion
        /// <summary>
        /// Function to set Finish Config Wizard Status
        /// </summary>
        public static void SetFinishConfigStatus(string setStatus)
        {
            m_finishConfigStatus = setStatus;
        }

        /// <summary>
        /// Function to get Finish Config Wizard Status
        /// </summary>
        public static string GetFinishConfigStatus()
        {
            return m_finishConfigStatus;
        }

        /// <summary>
        /// Gets or Sets the Selected Configuration
        /// </summary>
        public static string ConfigurationSelected
        {
            get { return m_configNameSelected; }
            set { m_configNameSelected = value; }
        }

        /// <summary>
        /// Gets or Sets Export file name
        /// </summary>
        public static string ExportFileName
        {
            get { return m_exportFileName; }
            set { m_exportFileName = value; }
        }

        /// <summary>
        /// Gets or Sets the list of Configurations obtained from the server
        /// </summary>
        public static List<string> ConfigurationList
        {
            get { return m_configList; }
            set 
            {
                if (m_configList == null)
                    m_configList = new List<string>();
                m_configList = value;
            }
        }

        /// <summary>
        /// Function to clear the list of configurations
        /// </summary>
        public static void ResetConfigurationList()
        {
            m_configList.Clear();
        }

        /// <summary>
        /// Function to save list of dependent products
        /// </summary>
        /// <param name="newList"></param>
        public static void SetProductDependencyList(List<IProductInformation> newList)
        {
            // The list is created on first use, so ProductDependencyList is null until this has
            // run once.
            if (ProductDependencyList == null)
            {
                m_productDependencyList = new List<IProductInformation>();
            }
            // Entries are copied, so later changes to newList do not affect the stored list.
            // newList must not be null.
            m_productDependencyList.Clear();
            foreach (IProductInformation product in newList)
            {
                m_productDependencyList.Add(product);
            }
        }
        
        /// <summary>
        /// Dependency list related to selected product
        /// </summary>
        public static List<IProductInformation> ProductDependencyList
        {
            get { return m_productDependencyList; }
        }
        /// <summary>
        /// Gets or Sets whether create new configuration or not
        /// </summary>
        public static int IsNewConfiguration
        {
            get { return m_isCreateConfig; }
            set {  m_isCreateConfig = value;  }
        }

        /// <summary>
        /// List of BaseLines
        /// </summary>
        public static List<IBaseLineInformation> BaseLineList
        {
            get { return m_BaseLineList; }
        }

        /// <summary>
        /// Gets or Sets if the Current Configuration is Selected
        /// </summary>
        public static bool CurrentConfigSelected
        {
            get { return m_isCurrentConfigSelected; }
            set { m_isCurrentConfigSelected = value; }
        }

        /// <summary>
        /// List of Product Information
        /// </summary>
        public static List<IProductInformation> ProductInformationList
        {
            get { return m_productInformationList; }
        }

        /// <summary>
        /// List of uninstall products
        /// </summary>
        public static List<IProductInformation> ProductUninstallList
        {
            get { return m_productsUninstalled; }
        }

        /// <summary>
        /// Gets or Sets whether the include package option is selected
        /// </summary>
        public static bool IsIncludePackageSelected
        {
            get { return m_isIncludePackageSelected; }
            set { m_isIncludePackageSelected = value; }
        }

        /// <summary>
        /// Gets the import configuration status
        /// </summary>
        public static ImportConfigurationStatus ImportConfigStatus
        {
            get { return m_importStatus; }
        }

        /// <summary>
        /// Function to set the product selection status
        /// </summary>
        /// <param name="row"></param>
        /// <param name="state"></param>
        public static void SetProductSelStatus(int row, bool state)
        {
            // row must be from 0 to Count-1 of ProductInformationList; otherwise the list indexer
            // throws ArgumentOutOfRangeException.
            m_productInformationList[row].isProductMarked = state;
        }
        #endregion
    }
}
