namespace UpdateManager.Definitions
{
    /// <summary>
    /// Creates, renames, deletes, loads, saves, imports and exports saved product configurations.
    /// </summary>
    public interface IManageConfiguration
    {
        /// <summary>
        /// Using for Getting all Configuration File Name
        /// </summary>
        /// <returns>Returns string array of Configuration File names</returns>
        string[] GetAllConfigurations();

        /// <summary>
        /// Only the configurations of the given baseline name and version.
        /// </summary>
        string[] GetAllConfigurations(string baseLineName, int baseLineVersion);
        /// <summary>
        /// Using to Create New configuration file.
        /// </summary>
        /// <param name="productConfiguration">Name of Configuration file to be Created</param>
        void CreateConfiguration(string productConfiguration);
        /// <summary>
        /// Using for Renaming Configuration Files
        /// </summary>
        void RenameConfiguration(string originalConfiguration, string newConfiguration);
        /// <summary>
        /// Delete Configuration File given as Parameter
        /// </summary>
        /// <param name="configurationName">Name of Configuration File to delete</param>
        void DeleteConfiguration(string configurationName);
        /// <summary>
        /// To Get all BaseLines
        /// </summary>
        /// <returns>All BaseLines</returns>
        IBaseLineInformation[] GetAllBaseLine();
        /// <summary>
        /// Products of the given baseline version.
        /// </summary>
        IProductInformation[] GetAllSoftwareProduct(int baseLineVersion);
        /// <summary>
        /// Gets all software product.
        /// </summary>
        IProductInformation[] GetCurrentSoftwareProducts();
        /// <summary>
        /// Saves the configuration entries under configName. An overload takes ProductInformation
        /// entries instead.
        /// </summary>
        void SaveConfiguration(string configName, ProductConfiguration[] productConfigurations);
        /// <summary>
        /// Gets Configuration Details
        /// </summary>
        /// <param name="configName">Gets configuration File name</param>
        /// <returns>File configured list for Operation to Be performed</returns>
        ResultLoadConfiguration LoadConfiguration(string configName);
        /// <summary>
        /// Saves Configuration Details
        /// </summary>
        /// <param name="configName">The config name.</param>
        /// <param name="productInformation">The product info.</param>
        void SaveConfiguration(string configName, ProductInformation[] productInformation);
        /// <summary>
        /// Export Configuration Details to External Repository
        /// </summary>
        /// <param name="fileName">Exports to the Path</param>
        /// <param name="configName">Configuration which should be exported</param>
        /// <param name="includePackages">Condition for Exporing with or without Package Files</param>
        /// <returns>Exporting Condition</returns>
        bool ExportConfiguration(string fileName, string configName, bool includePackages);
        /// <summary>
        /// Imports a configuration; returns false when it fails.
        /// </summary>
        bool ImportConfiguration(string configurationName);
    }
}
