/*
 * Declares the service that manages OLM test configurations: listing and lookup by id, adding from
 * files, duplicating, deleting, importing and exporting, plus a current configuration and one in
 * edition. Most operations that can fail return a bool and pass a message out as a string.
 * Unbalanced splitter definitions have their own export, import, parse, format and validation
 * calls. Six Can-methods each take one configuration and return a bool for one action.
 */
namespace Ralsanex.Catalog.Olm
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Catalog.Olm.Models.TestConfiguration;
    using Ralsanex.Olm;

    #region ----------- IOlmTestConfigurationService -----------
    public interface IOlmTestConfigurationService
    {
        void Initialize();
        void SaveConfigurationMetaData();

        bool AddConfiguration(OlmTestConfiguration olmTestConfiguration, string destinationFilename);
        /// <summary>
        /// This overload adds a source file name next to the destination file name.
        /// </summary>
        bool AddConfiguration(OlmTestConfiguration olmTestConfiguration, string destinationFilename, string sourceFilename);

        IEnumerable<OlmTestConfiguration> AvailableConfigurations { get; }

        bool ContainsConfiguration(string id);
        void OverwriteTestConfigAndValideIfIdChanged(OlmTestConfiguration originalConfiguration, OlmTestConfiguration newConfiguration);
        OlmTestConfiguration GetAvailableConfiguration(string id);
        /// <summary>
        /// newFileName is passed by ref, so the implementation may hand back a changed name
        /// together with the bool and the out message.
        /// </summary>
        bool ValidateFileName(OlmTestConfiguration testConfigurationOriginal, ref string newFileName, out string message);
        bool ValidateInputFileIsATestConfig(string inputFilePath);
        /// <summary>
        /// The out message must be assigned on every normal return, including when the returned
        /// configuration is null.
        /// </summary>
        OlmTestConfiguration DuplicateConfiguration(OlmTestConfiguration olmtestConfiguration, string newConfigurationID, out string message);
        bool DeleteConfiguration(string configurationID, out string message);
        void DeleteMoveConfigurations();
        bool TryImportConfiguration(string location, out string message);
        bool ExportConfiguration(string configurationID, string location, out string message);

        bool ExportEditedUnbalancedSplitterCollection(EditedUnbalancedSplitterCollection editedUnbalancedSplitterConfiguration, string targetFilePath, out string message);
        bool ImportEditedUnbalancedSplitterCollection(string configId, string targetFilePath, out string message);
        /// <summary>
        /// Returns the parsed object plus an out message. FormatEditedUnbalancedSplitter goes the
        /// other way, from one object back to a string.
        /// </summary>
        EditedUnbalancedSplitter ParseEditedUnbalancedSplitter(string entry, out string message);
        string FormatEditedUnbalancedSplitter(EditedUnbalancedSplitter editedUnbalancedSplitter);
        /// <summary>
        /// Validates a whole collection, while the next method validates one splitter. Both report
        /// through an out List&lt;string&gt;, so several messages can come back from one call.
        /// </summary>
        bool ValidateEditedUnbalancedSplitterDefinition(EditedUnbalancedSplitterCollection editedUnbalancedSplitters, out List<string> messages);
        bool ValidateEditedUnbalancedSplitter(EditedUnbalancedSplitter editedUnbalancedSplitter, out List<string> messages);

        bool CorruptionDetected { get; set; }

        event EventHandler ConfigurationListChanged;
        event EventHandler<IncompatibleConfigurationEventArgs> IncompatibleConfiguration;
        event EventHandler CurrentConfigurationChanged;
        event EventHandler<TestConfigurationEventArgs> ConfigurationEditing;

        Ralsanex.Olm.Settings.DefaultValues DefaultValues { get; }
        OlmTestConfiguration CurrentConfiguration { get; }
        /// <summary>
        /// CurrentConfiguration is read-only and SetCurrentConfiguration takes an id, whereas
        /// CurrentConfigurationInEdition is set directly.
        /// </summary>
        OlmTestConfiguration CurrentConfigurationInEdition { get; set; }

        void SetCurrentConfiguration(string id);
        List<string> GetMeasurementTypeContainedInConfigurationsFiles();
        /// <summary>
        /// These two public methods are named for the ConfigurationListChanged and
        /// ConfigurationEditing events; the second takes the configuration that
        /// ConfigurationEditing's TestConfigurationEventArgs can carry.
        /// </summary>
        void FireConfigurationListChanged(object sender);
        void FireConfigurationEditing(OlmTestConfiguration config);
        void SaveConfiguration(OlmData olmData, string savePath, bool forceXmlFormat);
        string GetImportFilename(string completeFilename);
        string GetFilenameWithoutExtension(string completeFilename);

        bool CanDeleteTestConfig(OlmTestConfiguration testConfiguration);
        bool CanExportTestConfig(OlmTestConfiguration testConfiguration);
        bool CanImportTestConfig(OlmTestConfiguration testConfiguration);
        bool CanDuplicateTestConfig(OlmTestConfiguration testConfiguration);
        bool CanEditTestConfig(OlmTestConfiguration testConfiguration);
        bool CanImportCsvTestConfig(OlmTestConfiguration testConfiguration);
    }
    #endregion

    #region ----------- TestConfigurationSelectionErrorCode -----------
    /// <summary>
    /// Codes are pinned at 0 to 4; None is 0 and so the default, meaning an unset code reads as
    /// None.
    /// </summary>
    public enum TestConfigurationSelectionErrorCode
    {
        None = 0,
        Corrupted = 1,
        NotFound = 2,
        Unauthorized = 3,
        Default = 4
    }
    #endregion
}
