using System;

namespace UpdateManager.Definitions
{
    [Serializable]
    public class ExportProductResult
    {
        private ExportResult m_result;

        public ExportResult Result
        {
            get { return this.m_result; }
            set { this.m_result = value; }
        }
    }

    /// <summary>
    /// Remoted object; callers reach it through the inter-process channel.
    /// </summary>
    public class ExportProduct : MarshalByRefObject, IExportProduct
    {


        #region IExportProduct Members

        /// <summary>
        /// Returning null gives an infinite lease, so the remoted instance is never collected while
        /// the host runs.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Gets the settings manager through its inter-process URL, so the host publishing it must
        /// be running.
        /// </summary>
        public IProductInformation[] GetAllSoftwareProduct()
        {
            SettingsManager settingsManager = (SettingsManager)Activator.GetObject(typeof(SettingsManager), IpcConstants.GetObjectIpcUrl("DorlerexUpdateManager.SettingsManager"));
            IXMLProductInformationReader productInformationReader = XMLProductInformation.Instance;           
            return productInformationReader.GetUpdateProducts(settingsManager.SettingInfo.SoftwarePackagePath, true);
        }

        /// <summary>
        /// Reads the package path but never writes a package; the returned result keeps its
        /// default.
        /// </summary>
        public ExportProductResult CreateExportPackage(string destination, IProductInformation[] productInformation)
        {
            ExportProductResult exportResult = new ExportProductResult();
            ISettingsManager settingsManager = (ISettingsManager)Activator.GetObject(typeof(ISettingsManager), IpcConstants.GetObjectIpcUrl("DorlerexUpdateManager.SettingsManager"));
            ISettingsInfo settingInfo = settingsManager.SettingInfo;
            string softwarePackagePath = settingInfo.SoftwarePackagePath; 
            return exportResult;
        }

        public void UncompressExport(string PackagePath)
        {            
            ISettingsManager settingsManager = (ISettingsManager)Activator.GetObject(typeof(ISettingsManager), IpcConstants.GetObjectIpcUrl("DorlerexUpdateManager.SettingsManager"));
            ISettingsInfo settingInfo = settingsManager.SettingInfo;
            string softwarePackagePath = settingInfo.SoftwarePackagePath;
        }

        public void AddToArchive(string zipFileName, string fileToAdd)
        {
        }

        #endregion
    }
}
