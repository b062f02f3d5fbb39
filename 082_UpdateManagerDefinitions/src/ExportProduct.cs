using System;
using System.IO;
using System.IO.Compression;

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
        /// Writes a zip archive at destination holding, for each product, the files of the package
        /// folder named after its manifest (the manifest, setup and help files).
        /// </summary>
        public ExportProductResult CreateExportPackage(string destination, IProductInformation[] productInformation)
        {
            ExportProductResult exportResult = new ExportProductResult();
            ISettingsManager settingsManager = (ISettingsManager)Activator.GetObject(typeof(ISettingsManager), IpcConstants.GetObjectIpcUrl("DorlerexUpdateManager.SettingsManager"));
            ISettingsInfo settingInfo = settingsManager.SettingInfo;
            string softwarePackagePath = settingInfo.SoftwarePackagePath; 
            try
            {
                using (ZipArchive archive = new ZipArchive(File.Create(destination), ZipArchiveMode.Create))
                {
                    // A product read from the registry, not from a manifest, names no files; the
                    // wizard leaves an empty slot for each product it does not export.
                    foreach (IProductInformation product in productInformation)
                    {
                        if (product != null && product.FileName != null)
                            foreach (string file in Directory.GetFiles(softwarePackagePath, product.FileName + ".*"))
                                archive.CreateEntryFromFile(file, Path.GetFileName(file));
                    }
                }
                exportResult.Result = ExportResult.Success;
            }
            catch (Exception ex)
            {
                LogEntry.LogInstance.WriteLogEntry("CreateExportPackage " + ex.Message);
                exportResult.Result = ExportResult.Failed;
            }
            return exportResult;
        }

        /// <summary>
        /// Extracts a package made by CreateExportPackage into the package folder, replacing files
        /// of the same name.
        /// </summary>
        public void UncompressExport(string PackagePath)
        {            
            ISettingsManager settingsManager = (ISettingsManager)Activator.GetObject(typeof(ISettingsManager), IpcConstants.GetObjectIpcUrl("DorlerexUpdateManager.SettingsManager"));
            ISettingsInfo settingInfo = settingsManager.SettingInfo;
            string softwarePackagePath = settingInfo.SoftwarePackagePath;
            Directory.CreateDirectory(softwarePackagePath);
            using (ZipArchive archive = ZipFile.OpenRead(PackagePath))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                    entry.ExtractToFile(Path.Combine(softwarePackagePath, entry.Name), true);
            }
        }

        /// <summary>
        /// Adds the file under its own name, replacing an entry of that name; the archive is
        /// created when it does not exist.
        /// </summary>
        public void AddToArchive(string zipFileName, string fileToAdd)
        {
            using (ZipArchive archive = ZipFile.Open(zipFileName, ZipArchiveMode.Update))
            {
                string entryName = Path.GetFileName(fileToAdd);
                ZipArchiveEntry existing = archive.GetEntry(entryName);
                if (existing != null)
                    existing.Delete();
                archive.CreateEntryFromFile(fileToAdd, entryName);
            }
        }

        #endregion
    }
}
