namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using Ralsanex.Olm.Cuif.MvpBase;

    /// <summary>
    /// Holds the Ralsanex.Olm.Cuif.ApplicationLayer.Presenter.IMvpPresenterTestConfigManage interface
    /// </summary>
    internal interface IMvpPresenterTestConfigManage : IMvpPresenter
    {
        /// <summary>
        /// Function to set the sort column and order
        /// </summary>
        /// <param name="sortAscending">Sort order</param>
        /// <param name="sortColumn">Sort column</param>
        void UpdateSorting(bool sortAscending, string sortColumn);

        /// <summary>
        /// Function to set the selected index
        /// </summary>
        /// <param name="selectedFile">Selected Index</param>
        void UpdateSelectedFile(string selectedFile);

        /// <summary>
        /// Function to delete file from Test Config
        /// </summary>
        /// <param name="fileName">the selected file name</param>
        /// <param name="message">deletion status message</param>
        /// <returns>success state</returns>
        bool DeleteFile(string fileName, out string message);

        /// <summary>
        /// Function to try loading the config file
        /// </summary>
        /// <param name="fileName">the selected file name</param>
        /// <param name="message">the load status message</param>
        /// <returns>success state</returns>
        bool TryLoadingConfig(string fileName, out string message);

        /// <summary>
        /// Function to import test config file
        /// </summary>
        /// <param name="fileName">the file name</param>
        /// <param name="message">the import status message</param>
        /// <returns>success state</returns>
        bool ImportFile(string fileName, out string message);

        /// <summary>
        /// Function to get the import path if the setup is valid
        /// </summary>
        /// <returns>the import path</returns>
        string GetImportPath();

        /// <summary>
        /// Checks whether a test config file with the given name is already present
        /// </summary>
        /// <param name="fileName">the file name</param>
        /// <returns>true if the file is already present, else false</returns>
        bool IsFileAlreadyPresent(string fileName);

        /// <summary>
        /// Function to export test config file
        /// </summary>
        /// <param name="exportFilePath">the exported file path</param>
        /// <param name="message">the export status message</param>
        /// <returns>success state</returns>
        bool ExportFile(string exportFilePath, out string message);

        /// <summary>
        /// Function to get the export path if the setup is valid
        /// </summary>
        /// <returns>the export path</returns>
        string GetExportPath();

        /// <summary>
        /// Check the file has write access 
        /// </summary>
        /// <param name="filePath">the file path to check</param>
        /// <param name="fileNotExists">if file doesn't exists return true, else returns false</param>
        /// <param name="message">The message</param>
        /// <returns>true if write access is present, else false</returns>
        bool IsFileWriteAccess(string filePath, out string message, out bool fileNotExists);

        /// <summary>
        /// Set the listing as selected
        /// </summary>
        /// <param name="message">message</param>
        /// <returns>Returns false if config file for selected file doesnt exists, returns true indicating success setting</returns>
        bool SetCurrentSelectedConfig(out string message);

        /// <summary>
        /// Checks the setup file for given filename exists for export job
        /// </summary>
        /// <param name="fileName">Filename sent for exporting</param>
        /// <param name="message">the message to be displayed</param>
        /// <returns>return true or false depending on whether config setup file exists for given filename</returns>
        bool IsSetupFileExistsForExport(string fileName, out string message);
    }
}
