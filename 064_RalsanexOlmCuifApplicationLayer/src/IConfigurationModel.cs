namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    using System.Data;
   
    /// <summary>
    /// Holds the public interface for the configuration model.
    /// </summary>
    public interface IConfigurationModel
    {
        /// <summary>
        /// Gets or sets the datatable having test config file columns along with edit settings of grid
        /// </summary>
        DataTable TestConfigDataTable { get; set; } 
        
        /// <summary>
        /// Gets or sets the selected file
        /// </summary>
        string SelectedFile { get; set; }
        
        /// <summary>
        ///  Gets or sets a value indicating whether select sort ascending
        /// </summary>
        bool SelectSortAscending { get; set; }

        /// <summary>
        ///  Gets or sets a value indicating whether manage sort ascending
        /// </summary>
        bool ManageSortAscending { get; set; }

        /// <summary>
        /// Gets or sets the column name on which data should be sorted by in the select screen
        /// </summary>
        string SelectSortColumn { get; set; }

        /// <summary>
        /// Gets or sets the column name on which data should be sorted by in the manage screen
        /// </summary>
        string ManageSortColumn { get; set; }

        /// <summary>
        /// Gets the configuration setup path
        /// </summary>
        /// <returns> returns the configuration setup path</returns>
        string GetConfigurationSetupPath();
        
        /// <summary>
        /// Saves the configuration setup
        /// </summary>
        /// <returns> returns true if configuration is successfully saved</returns>
        bool SaveConfigurationSetup();

        /// <summary>
        /// Updates the row for specified file
        /// </summary>
        /// <param name="olmAppModel">the OlmAppModel</param>
        /// <param name="file">the file name</param>
        /// <param name="newRow">the row to be updated</param>
        /// <returns>the newly updated row</returns>
        DataRow GetRowForFile(OLMAppModel olmAppModel, string file, DataRow newRow);

        /// <summary>
        /// Reloads the test config data table after deleting the specified file.
        /// </summary>
        /// <param name="fileName">the file name to be deleted</param>
        void ReloadTestConfigDataTableAfterDelete(string fileName);

        /// <summary>
        /// Reloads the test config data table after importing the specified file.
        /// </summary>
        /// <param name="importFileName">the import file name to be deleted</param>
        void ReloadTestConfigDataTableAfterImport(string importFileName);
    }
}
