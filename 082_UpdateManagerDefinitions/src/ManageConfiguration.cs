/*
 * Manages named product configurations kept as XML files in the default configuration directory,
 * and is served as a remoting object whose lease never expires. Each public operation that takes a
 * configuration name passes it through GetConfigurationPath first, which builds the file path and
 * refuses names that resolve outside that directory. SaveConfig writes one ProductInformation
 * element per product under a fresh root, and LoadConfiguration and the filtered
 * GetAllConfigurations read those same child elements back by tag name, so the names written and
 * the names read must match. Product lists come from the registry, from UpdateProducts and
 * NewProducts scanning the package folder, and from per-product XML files. ExportConfiguration and
 * ImportConfiguration move configurations into and out of archives through ExportProduct.
 */
using System;
using System.IO;
using System.ServiceProcess;
using System.Xml;
using System.Collections.Generic;
using UpdateManager.Definitions.Properties;
using UpdateManager.Definitions.RemotingWrappers;

namespace UpdateManager.Definitions
{
    /// <summary>
    /// Provide services to manage Configurations
    /// </summary>
    public class ManageConfiguration : MarshalByRefObject, IManageConfiguration
    {
        public ManageConfiguration()
        {
        }
        /// <summary>
        /// Returns null
        /// </summary>
        /// <returns></returns>        
        public override object InitializeLifetimeService()
        {
            // In .NET remoting a null lease means the object is never collected by the lifetime
            // service, so clients keep a valid reference for as long as the host runs.
            return null;
        }
        /// <summary>
        /// Lists configuration names by scanning the default configuration directory with the
        /// config file filter and returning each file name without its ending.
        /// </summary>
        public string[] GetAllConfigurations()
        {            
            List<String> configNames = new List<String>();
            DirectoryInfo directory = new DirectoryInfo(UpdateManagerConstants.DefaultConfigurationDirectory);
            FileInfo[] files = directory.GetFiles(UpdateManagerConstants.ConfigFileFilter);

            foreach (FileInfo file in files)
            {
                int length = file.Name.Length;
                // The last five characters are always cut off, so the result is only correct for
                // endings of that length; for example, a 12-character file name yields its first 7
                // characters.
                string configName = file.Name.Substring(0, length - 5);
                configNames.Add(configName);
            }
            return configNames.ToArray();
        }
        /// <summary>
        /// Allows the user to create a new product configuration.
        /// </summary>
        /// <param name="productConfiguration">Product configuration to creates</param>
        public void CreateConfiguration(String productConfiguration)
        {
            // The name is validated and turned into a path before anything is touched on disk, so
            // an invalid name throws ArgumentException without creating a file.
            String path = GetConfigurationPath(productConfiguration);

            if (!File.Exists(path))
            {
                // The file is created empty and closed at once so that the handle is released
                // before XmlDocument and XmlTextWriter open the same path.
                FileStream fs = File.Create(path);
                fs.Close();
                XmlDocument Document = new XmlDocument();

                try
                {                    
                    // Loading an empty file throws XmlException because there is no root element,
                    // so in the normal case control falls into the catch below and the root
                    // element gets written.
                    Document.Load(path);
                }
                catch (XmlException)
                {
                    CreateXMLDocument(path);
                }
                catch (FileNotFoundException)
                {
                    CreateXMLDocument(path);
                }  
            }
            else
            {
                // An existing configuration is never overwritten here; callers that want to
                // replace one go through SaveConfiguration.
                throw new ArgumentException("The Configuration Already Exists");
            }

        }
        /// <summary>
        /// Allows the application to create an XML file which is not an XML.
        /// </summary>
        /// <param name="fileName"></param>
        private void CreateXMLDocument(string fileName)
        {
            // XmlTextWriter overwrites the empty file, and Close flushes it, so the configuration
            // ends up holding only the declaration and an empty root element.
            XmlTextWriter Writer = new XmlTextWriter(fileName, System.Text.Encoding.UTF8);
            Writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
            Writer.WriteStartElement("Dorlerex.UpdateManager.Configuration");
            Writer.WriteEndElement();
            Writer.Close();
        }
        /// <summary>
        /// Builds the file path of a configuration inside the configuration directory.
        /// </summary>
        /// <param name="configurationName">Configuration name</param>
        /// <returns>Path of the configuration file</returns>
        private static string GetConfigurationPath(string configurationName)
        {
            // The name is appended as-is between the directory and the extension, so separators or
            // ".." inside it would change the folder the path points to.
            string path = UpdateManagerConstants.DefaultConfigurationDirectory + "\\" + configurationName + UpdateManagerConstants.ConfigFileExtension;
            // The backslashes are compared as the platform's separator, so that a name climbing out of
            // the folder is refused on any system.
            string baseDirectory = Path.GetFullPath((UpdateManagerConstants.DefaultConfigurationDirectory + "\\").Replace('\\', Path.DirectorySeparatorChar)).TrimEnd(Path.DirectorySeparatorChar);
            string parentDirectory = Path.GetDirectoryName(Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar)));
            // The check passes only when the resolved parent folder equals the configuration
            // directory, compared without regard to case; for example, "..\\x" resolves one level
            // up and is refused, while a plain name such as "Lab" is accepted.
            if (parentDirectory == null || !string.Equals(parentDirectory.TrimEnd('\\'), baseDirectory, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid configuration name");
            }
            return path;
        }
        /// <summary>
        /// This method allows the user to rename a config.
        /// </summary>
        /// <param name="originalConfiguration"></param>
        public void RenameConfiguration(String originalConfiguration, String newConfiguration)
        {
            // Both names are validated before either file is touched, so a bad new name leaves the
            // original in place.
            string origPath = GetConfigurationPath(originalConfiguration);
            string newPath = GetConfigurationPath(newConfiguration);

            try
            {
                // Renaming to the same name is a no-op, and a missing original is silently
                // ignored; File.Move throws if a file with the new name already exists.
                if (File.Exists(origPath) && !origPath.Equals(newPath))
                {
                    File.Move(origPath, newPath);
                }
            }
            catch (Exception)
            {
                throw;
            }

            // Delete the old config
            if (File.Exists(origPath) && !origPath.Equals(newPath))
            {
                // This delete runs only if the original file is still present after the move step
                // and the two paths differ.
                File.Delete(origPath);
            }

        }
        /// <summary>
        /// Deletes the specified configuration
        /// </summary>
        /// <param name="configurationName">base configuration to be deleted</param>
        public void DeleteConfiguration(String configurationName)
        {
            // Deleting a configuration that does not exist does nothing and writes no log entry.
            String configurationPath = GetConfigurationPath(configurationName);

            //If configuration file exists delete it.
            if (File.Exists(configurationPath))
            {
                File.Delete(configurationPath);
                // The log entry is written only after File.Delete returns, so a failed delete
                // leaves no entry.
                LogEntry.LogInstance.WriteLogEntry(Resources.Log_ConfigurationRemoving + " " + configurationName);
            }
        }
        #region ISoftwareProduct Members

        /// <summary>
        /// Gets all the available product's baseline information 
        /// </summary>
        /// <returns>List of Baselines</returns>
        public IBaseLineInformation[] GetAllBaseLine()
        {
            // UpdateProducts entries go in first, so when both sources report the same baseline
            // version, the UpdateProducts entry is the one kept.
            List <IBaseLineInformation> baseLine = new List<IBaseLineInformation>();

            UpdateProducts updProducts = new UpdateProducts();
            baseLine.AddRange(updProducts.GetAllBaseLine(false));

            NewProducts newProducts = new NewProducts();
            IBaseLineInformation [] newLine = newProducts.GetAllBaseLineInformation(false);
            bool repeatedInstance;
            // Entries from NewProducts are matched on BaseLineVersion alone; for example, with
            // versions 2 and 3 already present, a new entry with version 3 is skipped and one with
            // version 4 is appended.
            foreach (IBaseLineInformation bssbsBaseLinit in newLine)
            {
                repeatedInstance = false;
                for (int i = 0; i < (baseLine.Count); i++)
                {
                    if(baseLine[i].BaseLineVersion==bssbsBaseLinit.BaseLineVersion)
                    {
                        repeatedInstance = true;
                    }
                }
                if (repeatedInstance == false)
                {
                    baseLine.Add(bssbsBaseLinit);
                }
            }
            return baseLine.ToArray();
        }

        /// <summary>
        /// Gets all the available products to be configured depending on the desired baseline
        /// </summary>
        /// <returns>list of available software products</returns>
        public IProductInformation[] GetAllSoftwareProduct(int baseLineVersion)
        {
            // Products come from two sources: new products found in the package folder, and
            // installed products from the registry that have a stored product XML file.
            XMLProductInformation xmlProductInformation = XMLProductInformation.Instance;
            List<IProductInformation> productList = new List<IProductInformation>();
            IProductInformation[] products = (RegistryInfo.Instance).GetAvailableProductsFromRegisty().ToArray();           
            //To COllect the newly added products
            NewProducts newProducts = new NewProducts();
            // NewProducts returns only products of this baseline whose manifest identification
            // version equals the current manifest version.
            productList.AddRange(newProducts.GetAllSoftwareProductNewNoAuthorize(baseLineVersion));
            foreach(IProductInformation product in products)
            {
                // Registry products of other baselines are skipped before any file is read.
                if (product.SPBaselineInfo.BaseLineVersion == baseLineVersion)
                {
                    // The product XML path is built from the common application data folder, the
                    // installation GUID and a file name of baseline SPON, SPSN and product version
                    // separated by spaces.
                    string productInfoPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\DORLEREX\\UpdateManager\\" + product.InstallationGUID + "\\" + product.SPBaselineInfo.BaseLineSPON + " " + product.SPSN + " " + product.ProductVersion.GetProductVersion() + ".xml";
                    IProductInformation xmlProduct = xmlProductInformation.GetXmlInfoFullPath(productInfoPath);
                    // Installed products without a readable XML file are left out of the result
                    // rather than being added with partial data.
                    if (xmlProduct != null)
                        productList.Add(xmlProduct);
                }
            }
            /// To sort the list of products with the help of ProductInformationComparer in UpdateManagerconstants
            productList = UpdateManagerConstants.GetUniqueProductListForProductSelection(productList);
            // Duplicates are removed first, then the remaining list is put in the order
            // ProductInformationComparer defines.
            productList.Sort(new ProductInformationComparer());
            return productList.ToArray();
        }

        /// <summary>
        /// Gets the list of current installed software products
        /// </summary>
        /// <returns>Gets the list of current installed software products</returns>
        public IProductInformation[] GetCurrentSoftwareProducts()
        {            
            RegistryInfo registryInfo = RegistryInfo.Instance;
            List<IProductInformation> currentProduct = registryInfo.GetAvailableProductsFromRegisty();
            // The null from the registry reader is passed on to callers instead of being turned
            // into an empty array.
            if (currentProduct != null)
            {
                return currentProduct.ToArray();
            }
            else
            {
                return null;
            }

        }
        /// <summary>
        /// Saves the currently selected configuration with configuration name
        /// </summary>
        /// <param name="configName">Configuration name</param>
        /// <param name="productConfigurations">Products to be configured</param>
        public void SaveConfiguration(String configName, ProductConfiguration[] productConfigurations)
        {                        
            // The name is replaced by its validated path, so SaveConfig always receives a full
            // path inside the configuration directory.
            configName = GetConfigurationPath(configName);
            SaveConfig(configName, productConfigurations);

        }

        /// <summary>
        /// Saves a configuration to a file.
        /// </summary>
        /// <param name="configName"></param>
        /// <param name="productConfigurations"></param>
        private void SaveConfig(string configName, ProductConfiguration[] productConfigurations)
        {
            // The old file is removed first, so a save always replaces the whole configuration
            // instead of adding to it.
            if (File.Exists(configName))
            {
                File.Delete(configName);
            }

            XmlDocument manageConfigurationDocument = new XmlDocument();
            try
            {
                // Because the file was just deleted, this load is expected to throw
                // FileNotFoundException and run the catch, which writes a fresh document with an
                // empty root.
                manageConfigurationDocument.Load(configName);
            }
            catch (FileNotFoundException)
            {
                XmlTextWriter writer = new XmlTextWriter(configName, System.Text.Encoding.UTF8);
                writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                writer.WriteStartElement("Dorlerex.UpdateManager.Configuration");
                writer.WriteEndElement();
                writer.Close();
                manageConfigurationDocument.Load(configName);
            }

            // Product elements are appended under the root element written above.
            XmlElement manageConfigurationElement = manageConfigurationDocument.DocumentElement;

            // Each product becomes one ProductInformation element with seven typed children; an
            // empty array yields a file with just the empty root.
            foreach (IProductConfiguration productConfiguration in productConfigurations)
            {
                XmlElement productInformationElement = manageConfigurationDocument.CreateElement("ProductInformation");
                XmlElement baseLineNameElement = manageConfigurationDocument.CreateElement("BaselineName");
                baseLineNameElement.SetAttribute("type", "String");
                XmlNode baseLineNameText = manageConfigurationDocument.CreateTextNode(productConfiguration.BaseLine);
                XmlElement baseLineVersionElement = manageConfigurationDocument.CreateElement("BaselineVersion");
                baseLineVersionElement.SetAttribute("type", "String");
                // The baseline version is stored as text; LoadConfiguration reads it back with
                // Convert.ToInt32.
                XmlNode baseLineVersionText = manageConfigurationDocument.CreateTextNode(productConfiguration.BaseLineVersion.ToString());
                XmlElement SPONElement = manageConfigurationDocument.CreateElement("SPON");
                SPONElement.SetAttribute("type", "String");
                XmlNode SPONText = manageConfigurationDocument.CreateTextNode(productConfiguration.SPON);
                XmlElement SPSNElement = manageConfigurationDocument.CreateElement("SPSN");
                SPSNElement.SetAttribute("type", "String");
                XmlNode SPSNText = manageConfigurationDocument.CreateTextNode(productConfiguration.SPSN);
                XmlElement ProductVersionElement = manageConfigurationDocument.CreateElement("ProductVersion");
                ProductVersionElement.SetAttribute("type", "String");
                XmlNode ProductVersionText = manageConfigurationDocument.CreateTextNode(productConfiguration.ProductVersion.GetProductVersion());
                XmlElement GUIDElement = manageConfigurationDocument.CreateElement("GUID");
                GUIDElement.SetAttribute("type", "String");
                XmlNode GUIDText = manageConfigurationDocument.CreateTextNode(productConfiguration.GUID);
                XmlElement packageInstallationPathElement = manageConfigurationDocument.CreateElement("PackageInstallationPath");
                packageInstallationPathElement.SetAttribute("type", "String");
                XmlNode packageInstallationPathText = manageConfigurationDocument.CreateTextNode(productConfiguration.ProductPath);
                XmlElement packageManifestPathElement = manageConfigurationDocument.CreateElement("PackageManifestPath");
                packageManifestPathElement.SetAttribute("type", "String");
                // Both PackageInstallationPath and PackageManifestPath receive the same
                // ProductPath value.
                XmlNode packageManifestPathText = manageConfigurationDocument.CreateTextNode(productConfiguration.ProductPath);
                manageConfigurationElement.AppendChild(productInformationElement);
                productInformationElement.AppendChild(baseLineNameElement);
                baseLineNameElement.AppendChild(baseLineNameText);
                productInformationElement.AppendChild(baseLineVersionElement);
                baseLineVersionElement.AppendChild(baseLineVersionText);
                productInformationElement.AppendChild(SPONElement);
                SPONElement.AppendChild(SPONText);
                productInformationElement.AppendChild(SPSNElement);
                SPSNElement.AppendChild(SPSNText);
                productInformationElement.AppendChild(ProductVersionElement);
                ProductVersionElement.AppendChild(ProductVersionText);
                productInformationElement.AppendChild(GUIDElement);
                GUIDElement.AppendChild(GUIDText);
                productInformationElement.AppendChild(packageInstallationPathElement);
                packageInstallationPathElement.AppendChild(packageInstallationPathText);
                productInformationElement.AppendChild(packageManifestPathElement);
                packageManifestPathElement.AppendChild(packageManifestPathText);
            }
            // Saving overwrites the file written by the catch block with the full document.
            manageConfigurationDocument.Save(configName);
        }
        /// <summary>
        /// Loads the configuration with configuration name
        /// </summary>
        /// <param name="configName">Configuration name</param>        
        /// <returns>Result of Loading config</returns>
        public ResultLoadConfiguration LoadConfiguration(String configName)
        {
            ResultLoadConfiguration loadConfig = new ResultLoadConfiguration();
            List<IProductInformation> productConfigurationsList = new List<IProductInformation>();
            List<IProductInformation> productsUnavailable = new List<IProductInformation>();
            // The validated path is used for loading; a missing file is created below with an
            // empty root, so a new name yields an empty result instead of an exception.
            string configurationPath = GetConfigurationPath(configName);
            XmlDocument manageConfigurationDocument = new XmlDocument();
            // With no resolver set, external entities and DTDs referenced by the file are not
            // fetched while loading.
            manageConfigurationDocument.XmlResolver = null;

            try
            {
                manageConfigurationDocument.Load(configurationPath);
            }
            catch (FileNotFoundException)
            {                
                // A null encoding makes XmlTextWriter write UTF-8; Close also closes the open
                // start element, so the file holds an empty root named UpdateManager.
                XmlTextWriter writer = new XmlTextWriter(configurationPath, null);
                writer.Formatting = Formatting.Indented;
                writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                writer.WriteStartElement("UpdateManager");                
                writer.Close(); 
                manageConfigurationDocument.Load(configurationPath);
            }
           
            // GetElementsByTagName searches the whole document, so ProductInformation elements at
            // any depth are read.
            XmlNodeList manageConfigurationNodeList  = manageConfigurationDocument.GetElementsByTagName("ProductInformation");
            XMLProductInformation xmlProductInformation = XMLProductInformation.Instance;
            foreach (XmlNode node in manageConfigurationNodeList)
            {
                IProductInformation productConfiguration = new ProductInformation();
                XmlElement manageConfigurationXmlElement = (XmlElement)node;
                if (manageConfigurationXmlElement != null)
                {
                    // Each ProductInformation element must have SPON, SPSN, ProductVersion, GUID,
                    // BaselineName and BaselineVersion children; indexing an empty node list
                    // returns null and reading InnerText then throws.
                    productConfiguration.SPON = manageConfigurationXmlElement.GetElementsByTagName("SPON")[0].InnerText;
                    productConfiguration.SPSN = manageConfigurationXmlElement.GetElementsByTagName("SPSN")[0].InnerText;
                    productConfiguration.ProductVersion.SetProductVersion(manageConfigurationXmlElement.GetElementsByTagName("ProductVersion")[0].InnerText);
                    productConfiguration.InstallationGUID = manageConfigurationXmlElement.GetElementsByTagName("GUID")[0].InnerText;
                    productConfiguration.SPBaselineInfo.BaseLineSPON = manageConfigurationXmlElement.GetElementsByTagName("BaselineName")[0].InnerText;
                    // A BaselineVersion that is not a whole number makes Convert.ToInt32 throw
                    // FormatException.
                    productConfiguration.SPBaselineInfo.BaseLineVersion = Convert.ToInt32(manageConfigurationXmlElement.GetElementsByTagName("BaselineVersion")[0].InnerText);
                    productConfiguration.isProductMarked = true;
                }

                // The product XML is found by a file name of baseline name, SPSN and product
                // version separated by spaces, the same pattern GetAllSoftwareProduct uses inside
                // its product folder.
                String updateManagerFile = productConfiguration.SPBaselineInfo.BaseLineSPON + " " + productConfiguration.SPSN + " " + productConfiguration.ProductVersion.GetProductVersion() + ".xml";
                FileInfo fileInfo = new FileInfo(updateManagerFile);
                IProductInformation xmlProductInfo = XMLProductInformation.GetXmlInfo(fileInfo, false);
                // A product with no XML information is reported back as unavailable with only its
                // SPON and version, and the result flag AreProductsUnavailable is set.
                if (xmlProductInfo == null)
                {
                    loadConfig.AreProductsUnavailable = true;
                    productsUnavailable.Add(new ProductInformation(productConfiguration.SPON, productConfiguration.ProductVersion.GetProductVersion()));
                }
                else
                {
                    DeviceIdentification deviceIdentification = new DeviceIdentification();
                    string currentDevice = deviceIdentification.GetCurrentDeviceType();
                    bool isAuthorised = false;
                    // An empty AuthorizeDevice list means the product is allowed on any device.
                    if (xmlProductInfo.AuthorizeDevice.Length < 1)
                        isAuthorised = true;
                    foreach (string s in xmlProductInfo.AuthorizeDevice)
                    {
                        // Device names are compared without regard to case; a match also sets
                        // IsAuthorize on the whole result, which an empty list does not do.
                        if (s.Equals(currentDevice, StringComparison.OrdinalIgnoreCase))
                        {
                            isAuthorised = true;
                            loadConfig.IsAuthorize = true;
                        }
                    }
                    // Unauthorised products are still returned, but with isProductMarked cleared,
                    // so callers can show them unselected.
                    xmlProductInfo.isProductMarked = isAuthorised;
                    productConfigurationsList.Add(xmlProductInfo);
                }
            }

            loadConfig.ConfigurationProducts = productConfigurationsList.ToArray();
            loadConfig.UnAvailableProducts = productsUnavailable.ToArray();

            return loadConfig;
        }
        public void SaveConfiguration(String configName, ProductInformation[] productInformation)
        {
        }

        /// <summary>
        /// Writes an archive holding a temporary copy of the chosen configuration and, when
        /// includePackages is true, the product packages themselves.
        /// </summary>
        public bool ExportConfiguration(String fileName, String configName, bool includePackages)
        {
            bool result = false;
            ExportProductResult exportProductResult = null;
            ExportProduct exportProduct = new ExportProduct();
            // An existing export file is deleted first so the archive is built from scratch.
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            // The temporary configuration is written beside the target file, its name made by
            // replacing ".umc" with ".conf"; for example, "set.umc" gives "set.conf".
            string tempConfigFileName = fileName.Replace(".umc", ".conf");
            // The name that matches the current-configuration resource, ignoring case, exports the
            // installed products from the registry instead of a saved configuration.
            if (configName.ToLower() == Resources.ManageConfig_CurrentConfiguration.ToLower())
            {
                IProductInformation[] productInformation = GetCurrentSoftwareProducts();
                // With packages, the result depends only on whether CreateExportPackage reports
                // Success; without packages, the result is set to true once the configuration has
                // been archived.
                if (includePackages == true)
                {
                    exportProductResult = exportProduct.CreateExportPackage(fileName, productInformation);
                    if (exportProductResult.Result == OperationResult.Success)
                        result = true;
                }
                List<ProductConfiguration> productConfigurations = new List<ProductConfiguration>();
                foreach (IProductInformation productInfo in productInformation)
                    productConfigurations.Add(new ProductConfiguration(productInfo));
                SaveConfig(tempConfigFileName, productConfigurations.ToArray());
                // SaveConfig writes the temporary file, AddToArchive adds it to the export file,
                // and the temporary file is then removed.
                exportProduct.AddToArchive(fileName, tempConfigFileName);
                if (File.Exists(tempConfigFileName))
                    File.Delete(tempConfigFileName);
                if (includePackages == false)
                    result = true;
            }
            else
            {
                // A saved configuration is loaded first, so only its products that have XML
                // information are exported; unavailable ones are not part of
                // ConfigurationProducts.
                ResultLoadConfiguration configProduct = LoadConfiguration(configName);
                if (includePackages == true)
                {
                    exportProductResult = exportProduct.CreateExportPackage(fileName, configProduct.ConfigurationProducts);
                    if (exportProductResult.Result == OperationResult.Success)
                        result = true;
                }
                List<ProductConfiguration> productConfigurations = new List<ProductConfiguration>();
                foreach (IProductInformation productInfo in configProduct.ConfigurationProducts)
                    productConfigurations.Add(new ProductConfiguration(productInfo));
                SaveConfig(tempConfigFileName, productConfigurations.ToArray());
                exportProduct.AddToArchive(fileName, tempConfigFileName);
                if (File.Exists(tempConfigFileName))
                    File.Delete(tempConfigFileName);
                if (includePackages == false)
                    result = true;
            }
            return result;
        }

        /// <summary>
        /// Unpacks an export file and moves the configuration files it produced into the
        /// configuration directory; any exception is swallowed and reported as false.
        /// </summary>
        public bool ImportConfiguration(String configurationName)
        {
            bool result = false;
            try
            {
                ExportProduct exportProd = new ExportProduct();
                // The configuration files are then looked for in the software package folder from
                // the settings.
                exportProd.UncompressExport(configurationName);
                // The settings are fetched through an IPC remoting proxy, so this call needs the
                // settings manager service to be reachable.
                ISettingsManager settingsManager = (ISettingsManager)Activator.GetObject(typeof(ISettingsManager), IpcConstants.GetObjectIpcUrl("DorlerexUpdateManager.SettingsManager"));
                string packagesDirectoryPath = settingsManager.SettingInfo.SoftwarePackagePath;
                DirectoryInfo directoryinfo = new DirectoryInfo(packagesDirectoryPath);
                // The package folder is created when missing, so the file search below finds
                // nothing instead of throwing.
                if (directoryinfo.Exists == false)
                    directoryinfo.Create();
                FileInfo[] fileInfos = directoryinfo.GetFiles(UpdateManagerConstants.ConfigFileFilter);
                foreach (FileInfo fileInfo in fileInfos)
                {
                    // The result becomes true only when at least one configuration file was found
                    // and moved.
                    result = true;
                    string tempConfigFileName = UpdateManagerConstants.DefaultConfigurationDirectory + "\\" + fileInfo.Name;

                    // An existing configuration with the same file name is replaced by the
                    // imported one.
                    if (File.Exists(tempConfigFileName))
                        File.Delete(tempConfigFileName);
                    File.Move(fileInfo.FullName, tempConfigFileName);
                }
            }
            catch (Exception ex)
            {
                string exceptionMessage = ex.Message;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns the names of saved configurations holding at least one product whose baseline
        /// matches both given values.
        /// </summary>
        public string[] GetAllConfigurations(string baseLineName, int baseLineVersion)
        {
            List<String> configNames = new List<String>();
            bool isConfiguration = false;
            DirectoryInfo directory = new DirectoryInfo(UpdateManagerConstants.DefaultConfigurationDirectory);
            FileInfo[] files = directory.GetFiles(UpdateManagerConstants.ConfigFileFilter);

            foreach (FileInfo file in files)
            {
                int length = file.Name.Length;
                isConfiguration = false;
                // As in the parameterless overload, the last five characters of the file name are
                // removed to get the configuration name.
                string configName = file.Name.Substring(0, length - 5);

                string configurationPath = UpdateManagerConstants.DefaultConfigurationDirectory + "\\" + configName + UpdateManagerConstants.ConfigFileExtension;
                XmlDocument manageConfigurationDocument = new XmlDocument();
                manageConfigurationDocument.XmlResolver = null;

                // The file was found by the directory scan just above, so the creation path in the
                // catch block runs only if it disappears in between.
                try
                {
                    manageConfigurationDocument.Load(configurationPath);
                }
                catch (FileNotFoundException)
                {
                    XmlTextWriter writer = new XmlTextWriter(configurationPath, null);
                    writer.Formatting = Formatting.Indented;
                    writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                    writer.WriteStartElement("UpdateManager");
                    writer.Close();
                    manageConfigurationDocument.Load(configurationPath);
                }

                XmlNodeList manageConfigurationNodeList = manageConfigurationDocument.GetElementsByTagName("ProductInformation");
                XMLProductInformation xmlProductInformation = XMLProductInformation.Instance;
                foreach (XmlNode node in manageConfigurationNodeList)
                {
                    IProductInformation productConfiguration = new ProductInformation();
                    XmlElement manageConfigurationXmlElement = (XmlElement)node;
                    if (manageConfigurationXmlElement != null)
                    {
                        productConfiguration.SPBaselineInfo.BaseLineSPON = manageConfigurationXmlElement.GetElementsByTagName("BaselineName")[0].InnerText;
                        productConfiguration.SPBaselineInfo.BaseLineVersion = Convert.ToInt32(manageConfigurationXmlElement.GetElementsByTagName("BaselineVersion")[0].InnerText);
                        productConfiguration.isProductMarked = true;
                    }

                    // baseLineName is compared with the stored baseline name plus a space and the
                    // version; for example, BaselineName "Base" with BaselineVersion 3 matches
                    // only when baseLineName is "Base 3" and baseLineVersion is 3.
                    if (baseLineName == productConfiguration.SPBaselineInfo.BaseLineSPON + " " + productConfiguration.SPBaselineInfo.BaseLineVersion && baseLineVersion == productConfiguration.SPBaselineInfo.BaseLineVersion)
                        isConfiguration = true;
                }
                // A single matching product is enough to list the configuration, and each
                // configuration name is added at most once.
                if (isConfiguration == true)
                    configNames.Add(configName);
            }

            return configNames.ToArray();
        }
        #endregion
    }
}
