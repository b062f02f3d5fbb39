/*
 * Manages the OLM test configuration files in the setup folder. It loads and saves a metadata
 * index, extracts the built-in default configurations from embedded resources, and tracks the
 * current selection through the preferences service. It also imports, exports, duplicates, renames
 * and deletes configuration files. Initialize is expected to run first: until then the index is
 * the empty list set by the constructor, and Initialize loads the stored index, extracts missing
 * defaults and picks a current configuration. Changes to the index raise ConfigurationListChanged
 * and selection changes raise CurrentConfigurationChanged, while static OlmTestConfiguration
 * events feed change and delete notices back into the same index. A second area writes, parses and
 * validates CSV collections of edited unbalanced splitters against the limits declared at the top
 * of the class, and file-system failures are mostly returned as localized messages through out
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Ralsanex.Catalog.Olm.Models.TestConfiguration;
using Ralsanex.Catalog.Olm.Services.NonStandard;
using Ralsanex.Catalog.Olm.Utilities;
using Ralsanex.Catalog.Optical.Model;
using Ralsanex.Olm;
using Ralsanex.Olm.Settings;
using Ralsanex.Otdr.Globalization.Properties;

namespace Ralsanex.Catalog.Olm
{
    public class OlmTestConfigurationService : IOlmTestConfigurationService
    {
        /// <summary>
        /// COM error codes compared with COMException.ErrorCode in the import and export catch
        /// blocks to choose a localized message; any other code falls through to the default branch
        /// of each switch.
        /// </summary>
        private const int ACCESS_DENIED_ERROR_CODE = -2147287035;
        private const int DISK_FULL_ERROR_CODE = -2147286928;
        private const int NETWORK_PATH_ERROR_CODE = -2147023665;

        /// <summary>
        /// Name of the file containing the metadata of the configurations.
        /// </summary>
        private const string CONFIGS_METADATA_FILE_NAME = "MetaData.bin";

        /// <summary>
        /// Limits for edited unbalanced splitters read from CSV: at most 3 decimals per numeric
        /// field, a collection name of 1 to 36 characters, 1 to 200 entries, and entry names of 1
        /// to 6 characters. They also set ceilings for tap and thru losses, a floor of 0 for thru
        /// typical loss, and a reflectance range of -80 to 0, all inclusive.
        /// </summary>
        private const int editedUnbalancedSplitterMaxDigits = 3;
        private const int editedUnbalancedSplitterCollectionNameMaxLength = 36;
        private const int editedUnbalancedSplitterMaxNbEntries = 200;
        private const int editedUnbalancedSplitterMinNbEntries = 1;
        private const int editedUnbalancedSplitterMinNameLength = 1;
        private const int editedUnbalancedSplitterMaxNameLength = 6;
        private const double editedUnbalancedSplitterMaxTapTypicalLoss = 24d;
        private const double editedUnbalancedSplitterMaxTapMaximumLoss = 35d;
        private const double editedUnbalancedSplitterMaxThruTypicalLoss = 6d;
        private const double editedUnbalancedSplitterMinThruTypicalLoss = 0d;
        private const double editedUnbalancedSplitterMaxThruMaximumLoss = 10d;
        private const double editedUnbalancedSplitterMaxReflectance = 0d;
        private const double editedUnbalancedSplitterMinReflectance = -80d;

        /// <summary>
        /// Protected and not readonly, so a derived class may set it; the OlmInstrumentService
        /// getter fetches it from Context only while it is still null.
        /// </summary>
        protected IOlmInstrumentService olmInstrSvc;
        private readonly IOlmAllowedSplittersService olmAllowedSplittersSvc;
        /// <summary>
        /// Its Preferences.SelectedFile holds the id of the current configuration.
        /// CurrentConfiguration reads it back on every access, and rename, delete and
        /// SetCurrentConfiguration rewrite it.
        /// </summary>
        protected readonly IOlmPreferencesService olmPreferencesService;
        /// <summary>
        /// Supplies IsSavingFileInXmlFormat, which decides between XML and the default storage
        /// format when a configuration is exported.
        /// </summary>
        private readonly ApplicationTestsService applicationTestsService;
        protected IOlmTestParametersService olmTestParametersService;

        /// <summary>
        /// In-memory index of configurations keyed by id. LoadConfigurationMetaData replaces it
        /// wholesale, falling back to a fresh empty list when the stored index cannot be loaded.
        /// </summary>
        protected OlmTestConfigurationList olmTestConfigurationList;
        private Dictionary<string, OlmTestConfiguration> configsById = new Dictionary<string, OlmTestConfiguration>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Constructor which initialize the services.
        /// </summary>
        public OlmTestConfigurationService()
        {
            CorruptionDetected = false;
            // Starts with an empty index so members such as AvailableConfigurations work before
            // Initialize loads the stored one.
            olmTestConfigurationList = EmptyTestConfigurationList;
            olmAllowedSplittersSvc = Context.Get<IOlmAllowedSplittersService>();
            olmPreferencesService = Context.Get<IOlmPreferencesService>();
            applicationTestsService = Context.Get<ApplicationTestsService>();
            // These are static events, so this service reacts to change and delete notifications
            // raised for any OlmTestConfiguration instance, and the static events keep a reference
            // to the service while subscribed.
            OlmTestConfiguration.OlmDataConfigChanged += testConfiguration_OlmDataConfigLoaded;
            OlmTestConfiguration.OlmDataConfigMustBeDeleted += testConfiguration_OlmDataConfigMustBeDeleted;
        }
        /// <summary>
        /// Indicates whether a corruption of olm setup files is detected or not.
        /// </summary>
        public bool CorruptionDetected { get; set; }
        /// <summary>
        /// Raised through FireConfigurationListChanged after the index changes: rename, duplicate,
        /// delete, add, CSV splitter import, and each data-change notification from a
        /// configuration.
        /// </summary>
        public event EventHandler ConfigurationListChanged;
        /// <summary>
        /// Raised instead of saving when a configuration carries import incompatibilities; the
        /// arguments carry the configuration or file name and only the first incompatibility
        /// reason.
        /// </summary>
        public event EventHandler<IncompatibleConfigurationEventArgs> IncompatibleConfiguration;
        /// <summary>
        /// Raised by FireCurrentConfigurationChanged after SetCurrentConfiguration and when the
        /// data of the current configuration changes.
        /// </summary>
        public event EventHandler CurrentConfigurationChanged;
        public event EventHandler<TestConfigurationEventArgs> ConfigurationEditing;
        /// <summary>
        /// Backed by the available subset of the index, so entries that are indexed but not
        /// available are not enumerated here.
        /// </summary>
        public virtual IEnumerable<OlmTestConfiguration> AvailableConfigurations
        {
            get
            {
                return olmTestConfigurationList.GetAvailableConfigurations().Values;
            }
        }

        /// <summary>
        /// Overrides the default setup folder before the normal initialization, so every path built
        /// afterwards from SetupPath.Value, including MetaData.bin and the extracted defaults, lies
        /// under byPassPath.
        /// </summary>
        public void Initialize(string byPassPath)
        {
            OlmTestConfiguration.SetupPath.ByPassDefault(byPassPath);
            Initialize();
        }

        /// <summary>
        /// Order matters: the index is loaded before extraction so already-indexed or
        /// already-extracted defaults are skipped. Extraction first runs without overwrite, and
        /// only when that leaves no available configuration does a forced extraction rewrite every
        /// default file.
        /// </summary>
        public void Initialize()
        {
            LoadConfigurationMetaData();
            ExtractAllConfigurationsIfNotDone(OlmTestConfiguration.SetupPath.Value, false);
            if(olmTestConfigurationList.GetAvailableConfigurations().Count <= 0)
            {
                ExtractAllConfigurationsIfNotDone(OlmTestConfiguration.SetupPath.Value, true);
            }
            // Tries the id remembered in preferences; CurrentConfiguration stays null when that id
            // is empty or does not name an available configuration.
            SetCurrentConfiguration(olmPreferencesService.Preferences.SelectedFile);
            if (CurrentConfiguration == null)
            {
                // Fallback selection takes the first available entry unless one has the id
                // DefaultSetup, compared case-insensitively, which wins. Example: ids [A,
                // defaultsetup, B] select defaultsetup, while [A, B] select A; with no available
                // entry nothing is selected.
                OlmTestConfiguration[] confAvailable = olmTestConfigurationList.GetAvailableConfigurations().Values.ToArray();
                if (confAvailable.Count() > 0)
                {
                    string defaultId;
                    defaultId = confAvailable[0].MetaData.MetadataID;
                    foreach (OlmTestConfiguration configuration in confAvailable)
                    {
                        if (configuration.MetaData.MetadataID.Equals("DefaultSetup", StringComparison.OrdinalIgnoreCase))
                        {
                            defaultId = configuration.MetaData.MetadataID;
                            break;
                        }
                    }
                    SetCurrentConfiguration(defaultId);
                }
            }
            // Custom identifiers are transferred only when a current configuration with an AB
            // measurement has custom identifiers and the preference flag
            // IsConfigurationHasBeenAlreadyTransfered is still false.
            if ((CurrentConfiguration != null)
                && (CurrentConfiguration.MeasurementConfigAB != null)
                && !olmPreferencesService.Preferences.IsConfigurationHasBeenAlreadyTransfered
                && OlmTestConfiguration.HasCustomIdentifiers(CurrentConfiguration.MeasurementConfigAB))
            {
                CurrentConfiguration.TransferCustomIdentifiers();
            }
        }

        /// <summary>
        /// Rebuilds the index from MetaData.bin in the setup folder, then reconciles it with the
        /// configuration files found on disk.
        /// </summary>
        public void LoadConfigurationMetaData()
        {
            // Built with the same format as in SaveConfigurationMetaData, so loading and saving
            // address the same file.
            string configsMetadataPathAndName = string.Format(@"{0}\{1}", OlmTestConfiguration.SetupPath.Value, CONFIGS_METADATA_FILE_NAME);
            try
            {
                // Any load failure, including a missing or unreadable file or an object of another
                // type in the cast, is swallowed here and leads to an empty index.
                try
                {
                    olmTestConfigurationList = (OlmTestConfigurationList)ConfigurationUtil.Load(configsMetadataPathAndName, false);
                }
                catch 
                {}
                if (olmTestConfigurationList == null)
                {
                    olmTestConfigurationList = EmptyTestConfigurationList;
                }
                // Reconciliation runs even on a fresh empty list. A failure here is not swallowed
                // but rewrapped by the outer catch as a StorageException carrying the metadata
                // path.
                olmTestConfigurationList.UpdateConfigsAccordinglyToTheDisk();
            }
            catch (Exception ex)
            {
                throw new StorageException(ex.Message, configsMetadataPathAndName);
            }
        }

        /// <summary>
        /// Adds the Hidden attribute to the file while keeping every attribute already set on it.
        /// </summary>
        private void SetFileReadOnly(string pathAndFileName)
        {
            FileInfo fileInfo = new FileInfo(pathAndFileName);
            // get the file attributes for file or directory
            FileAttributes attributes = fileInfo.Attributes;
            fileInfo.Attributes = attributes | FileAttributes.Hidden;
        }

        /// <summary>
        /// If all configurations don't exist, this will extract all the
        /// predefined configurations from the embedded resources and update
        /// the meta data.
        /// </summary>
        /// <param name="configPath">The path where to put the configurations</param>
        /// <param name="forceOverwrite">If true, overwrite do not care about presence of files</param>
        private void ExtractAllConfigurationsIfNotDone(string configPath, bool forceOverwrite)
        {
            bool somethingExtracted = false;
            // The NS1858 switch chooses which embedded list of default ids is extracted; a call
            // uses exactly one of the two lists.
            if (OlmNsService.IsNS1858Activated)
            {
                somethingExtracted = ExtractConfigurationList(configPath, ConfigsName.NS_1858_Configurations_List, forceOverwrite);
            }
            else
            {
                somethingExtracted = ExtractConfigurationList(configPath, ConfigsName.Standard_Configurations_List, forceOverwrite);
            }
            // Update metadata according to new configurations
            if (somethingExtracted)
            {
                // The index is reconciled with the disk only when at least one file was written,
                // so new default files get entries.
                olmTestConfigurationList.UpdateConfigsAccordinglyToTheDisk();
            }
        }

        /// <summary>
        /// Save the metadata.
        /// </summary>
        public virtual void SaveConfigurationMetaData()
        {
            // A null index is saved as an empty one instead of failing.
            if (olmTestConfigurationList == null)
                olmTestConfigurationList = EmptyTestConfigurationList;

            string configsMetadataPathAndName = string.Format(@"{0}\{1}", OlmTestConfiguration.SetupPath.Value, CONFIGS_METADATA_FILE_NAME);
            try
            {
                ConfigurationUtil.Save(configsMetadataPathAndName, olmTestConfigurationList);
                // After saving, SetFileReadOnly gives the metadata file the Hidden attribute; a
                // failure in either step surfaces as a StorageException with the file path.
                SetFileReadOnly(configsMetadataPathAndName);
            }
            catch (Exception ex)
            {
                throw new StorageException(ex.Message, configsMetadataPathAndName);
            }
        }

        /// <summary>
        /// Created on first access through DefaultValues and reused for the rest of the service's
        /// lifetime.
        /// </summary>
        private DefaultValues defaultValues;
        public DefaultValues DefaultValues
        {
            get
            {
                if (defaultValues == null)
                {
                    defaultValues = new DefaultValues();
                }
                return defaultValues;
            }
        }

        /// <summary>
        /// True only for a non-empty id present in the index, whether or not that configuration is
        /// available.
        /// </summary>
        public bool ContainsConfiguration(string id)
        {
            return !string.IsNullOrEmpty(id) && olmTestConfigurationList != null && olmTestConfigurationList.OlmTestConfigurations.ContainsKey(id);
        }

        /// <summary>
        /// Like ContainsConfiguration but limited to the available subset;
        /// GetAvailableConfiguration, and through it CurrentConfiguration, rely on this check.
        /// </summary>
        public bool ContainsAvailableConfiguration(string id)
        {
            return !string.IsNullOrEmpty(id) && olmTestConfigurationList != null && olmTestConfigurationList.GetAvailableConfigurations().ContainsKey(id);
        }

        /// <summary>
        /// Replaces originalConfiguration with newConfiguration in the index and renames the file
        /// when the id changed. It moves the selection along, then saves the new configuration.
        /// </summary>
        public virtual void OverwriteTestConfigAndValideIfIdChanged(OlmTestConfiguration originalConfiguration, OlmTestConfiguration newConfiguration)
        {
            // Ids are compared ordinally, so a change of case alone also moves the file, for
            // example from setup1 to Setup1.
            if (string.CompareOrdinal(originalConfiguration.MetaData.MetadataID, newConfiguration.MetaData.MetadataID) != 0)
            {
                string originalFileName = OlmTestConfiguration.FormatPathFileNameExtention(originalConfiguration.MetaData.MetadataID);
                string newFileName = OlmTestConfiguration.FormatPathFileNameExtention(newConfiguration.MetaData.MetadataID);
                File.Move(originalFileName, newFileName);
            }
            // Keeps the selection on the renamed setup. This comparison is case-sensitive, so a
            // stored selection that differs from the old id only by case is left unchanged.
            if (string.Compare(olmPreferencesService.Preferences.SelectedFile, originalConfiguration.MetaData.MetadataID) == 0)
            {
                olmPreferencesService.Preferences.SelectedFile = newConfiguration.MetaData.MetadataID;
            }
            // The entry is removed under the old id and added under the new one because the key
            // changes on rename. The measurement name is aligned with the new id before listeners
            // hear about it.
            olmTestConfigurationList.OlmTestConfigurations.Remove(originalConfiguration.MetaData.MetadataID);
            OlmMeasurement olmMeasurementConfig = newConfiguration.MeasurementConfigAB;
            if (olmMeasurementConfig != null)
            {
                olmMeasurementConfig.ConfigurationName = newConfiguration.MetaData.MetadataID;
            }
            olmTestConfigurationList.OlmTestConfigurations.Add(newConfiguration.MetaData.MetadataID, newConfiguration);
            // Listeners are notified before SaveOrOverwrite writes the file, so they see the
            // updated index first.
            FireConfigurationListChanged(this);
            newConfiguration.SaveOrOverwrite();
        }

        /// <summary>
        /// Duplicates a configuration
        /// </summary>
        /// <param name="olmTestConfiguration"></param>
        /// <param name="newConfigId"></param>
        /// <returns>New or null if failed</returns>
        public OlmTestConfiguration DuplicateConfiguration(OlmTestConfiguration olmTestConfiguration, string newConfigId, out string message)
        {
            message = string.Empty;
            // Target path for the new id inside the setup folder, built by OlmTestConfiguration
            // from the id.
            string targetFilePath = OlmTestConfiguration.FormatPathFileNameExtention(newConfigId);
            try
            {
                // The cloned data gets the new id as its measurement name: the single measurement
                // for an OLM result, or both the AB and BA measurements for a bidirectional
                // result. Other data keeps its names.
                OlmData newData = (OlmData)olmTestConfiguration.OlmData.Clone();
                if (newData.HasOlmResult)
                {
                    (newData.FirstMeasure as OlmMeasurement).ConfigurationName = newConfigId;
                }
                else if (newData.HasBidirResult)
                {
                    (newData.FirstMeasure as OlmBidirectionalMeasurement).MeasurementAB.ConfigurationName = newConfigId;
                    (newData.FirstMeasure as OlmBidirectionalMeasurement).MeasurementBA.ConfigurationName = newConfigId;
                }

                // The copy is always written in the default storage format, then a new
                // OlmTestConfiguration is built from the id and added to the index.
                SaveConfiguration(newData, targetFilePath, false);
                OlmTestConfiguration olmTestConfig = new OlmTestConfiguration(newConfigId);
                olmTestConfigurationList.OlmTestConfigurations.Add(olmTestConfig.MetaData.MetadataID, olmTestConfig);
                FireConfigurationListChanged(this);
            }
            catch (PathTooLongException)
            {
                // PathTooLongException is caught before its base type IOException, so it keeps its
                // own message.
                message = Resources.MSG_FILENAME_EXTENSION_TOO_LONG;
            }
            catch (IOException) //DiskFull
            {
                // Any other IOException during duplication is reported as lack of disk space.
                message = Resources.MSG_NOT_ENOUGH_DISK_SPACE;
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            // The result is looked up in the index, so it is null whenever the copy was not
            // indexed or is not available; the message then holds the reason.
            return GetAvailableConfiguration(newConfigId);
        }

        public bool DeleteConfiguration(string configId, out string message)
        {
            // Returns true when the file was deleted or was already missing; only then is the id
            // dropped from the index and the selection possibly moved.
            bool configurationDeleted = false;
            message = string.Empty;
            string path = OlmTestConfiguration.FormatPathFileNameExtention(configId);
            if (File.Exists(path))
            {
                //This code avoids a bug in the ReadOnly members of the IO.File class. Looking for existence
                //of configurations which had been modified by a third software such as Windows Explorer
                try
                {
                    // Resets the attributes to Archive alone, clearing ReadOnly so File.Delete can
                    // succeed. A failure here only sets the message, and deletion is still
                    // attempted.
                    File.GetAttributes(path);
                    FileInfo fileInfo = new FileInfo(path);
                    fileInfo.Attributes = FileAttributes.Archive;
                }
                catch (ArgumentException)
                {
                    message = String.Format(Resources.MSG_FOLDER_ACCESS_DENIED, configId);
                }
                catch (UnauthorizedAccessException)
                {
                    message = String.Format(Resources.MSG_FOLDER_ACCESS_DENIED, configId);
                }
                try
                {
                    // Here we are sure to can modify the file
                    File.Delete(path);
                    configurationDeleted = true;
                }
                catch (IOException ex)
                {
                    // After any caught failure in the delete, configurationDeleted stays false, so
                    // the index and the selection are left untouched and the message explains why.
                    message = ex.Message;
                }
                catch (ArgumentNullException ex)
                {
                    message = ex.Message;
                }
                catch (NotSupportedException ex)
                {
                    message = ex.Message;
                }
                catch (UnauthorizedAccessException)
                {
                    message = String.Format(Resources.MSG_FOLDER_ACCESS_DENIED, configId);
                }
                catch (ArgumentException ex)
                {
                    message = ex.Message;
                }
            }
            else
            {
                // A missing file still counts as deleted, so a stale index entry is removed; the
                // message tells the caller the file was absent.
                message = String.Format(Resources.MSG_FILE_NOT_EXISTS, configId);
                configurationDeleted = true;
            }
            
            if (configurationDeleted && olmTestConfigurationList != null && !string.IsNullOrEmpty(configId))
            {
                // If the deleted setup was selected, the selection moves to the first entry in the
                // index other than the deleted setup.
                if (string.Compare(olmPreferencesService.Preferences.SelectedFile, configId) == 0)
                {
                    // Moves the selection to the first other id in index order, skipping ids equal
                    // to configId ignoring case. When the deleted setup was the only entry, the
                    // selection becomes null.
                    olmPreferencesService.Preferences.SelectedFile = olmTestConfigurationList.OlmTestConfigurations.Values.Select(c => c.MetaData.MetadataID).FirstOrDefault(id => string.Compare(id, configId, true) != 0);
                }
                // The entry is removed only after the selection has moved away from it; listeners
                // are notified afterwards.
                olmTestConfigurationList.OlmTestConfigurations.Remove(configId);

                FireConfigurationListChanged(this);
            }
            return configurationDeleted;
        }

        public bool TryImportConfiguration(string sourceFilename, out string message)
        {
            // Returns true only when the source was copied into the setup folder and indexed. A
            // missing source file returns false with an empty message.
            bool isSuccesful = false;
            message = string.Empty;
            string cfgFolderPath = OlmTestConfiguration.SetupPath.Value;

            try
            {
                if (File.Exists(sourceFilename))
                {
                    if (!Directory.Exists(cfgFolderPath))
                    {
                        // Creates the setup folder on the first import into a new location.
                        Directory.CreateDirectory(cfgFolderPath);
                    }
                    // The destination keeps the source file name but forces the configuration
                    // extension. For example, C:\in\Site.abc becomes Site with that extension
                    // inside the setup folder.
                    string destinationFileName = GetImportFilename(sourceFilename);
                    string destinationFilename = Path.Combine(cfgFolderPath, destinationFileName);
                    // Equal paths mean the file already lives in the setup folder, so nothing is
                    // copied. The full source path is compared as a plain string with the combined
                    // destination.
                    if (Path.GetFullPath(sourceFilename) != destinationFilename)
                    {
                        string configId = GetFilenameWithoutExtension(sourceFilename);
                        // Delete previous configuration with same name if any
                        if (File.Exists(destinationFilename))
                        {
                            // An existing configuration with the same id is deleted first. This
                            // also removes its index entry and can move the selection, and any
                            // delete error stays in message.
                            DeleteConfiguration(configId, out message);
                        }
                        // Built from the source folder rather than the destination;
                        // AddConfiguration then decides from its import incompatibilities whether
                        // its data is written to destinationFilename.
                        OlmTestConfiguration olmConfiguration = new OlmTestConfiguration(configId, Path.GetDirectoryName(sourceFilename));
                        // Configuration importing is done via plugin which ask for an
                        // explicit message only in Ask mode. In silent mode (import with legacy plugin after upgrade)
                        // the warning about compatibility must be displayed.
                        isSuccesful = AddConfiguration(olmConfiguration, destinationFilename, sourceFilename);
                    }
                    else
                    {
                        string configId = GetFilenameWithoutExtension(sourceFilename);
                        // When the file is already in the setup folder, only an indexed entry with
                        // import incompatibilities produces a warning; otherwise the call returns
                        // false with no message.
                        OlmTestConfiguration olmConfiguration = olmTestConfigurationList.OlmTestConfigurations.ContainsKey(configId) ? olmTestConfigurationList.OlmTestConfigurations[configId] : null;
                        if (olmConfiguration != null && olmConfiguration.IncompatibleReasonImport.Count > 0)
                        {
                            // Testflow loads its own configurations but not all of them are compatible.
                            // If the compatibility check fails, a warning message is to be displayed.
                            OnIncompatibleConfiguration(new IncompatibleConfigurationEventArgs(Path.GetFileName(sourceFilename), true, olmConfiguration.IncompatibleReasonImport[0]));
                        }
                    }
                }                
            }
            catch (FileNotFoundException fe)
            {
                // A FileNotFoundException whose message is exactly Win32Exception is reported as
                // an unreachable network location. Other messages are shown ending in a single
                // period, so "Not found.." becomes "Not found.".
                if (fe.Message == "Win32Exception")
                {
                    message = Resources.MSG_NETWORK_LOCATION_NOT_REACHED;
                }
                else
                {
                    message = fe.Message.TrimEnd('.') + ".";
                }
            }
            catch (COMException ce)
            {
                // Known COM error codes get dedicated messages; any other code reports the source
                // file as not recognized.
                switch (ce.ErrorCode)
                {
                    case ACCESS_DENIED_ERROR_CODE:
                        message = Resources.MSG_ACCESS_DENIED;
                        break;
                    case DISK_FULL_ERROR_CODE:
                        message = Resources.MSG_NOT_ENOUGH_SPACE;
                        break;
                    case NETWORK_PATH_ERROR_CODE:
                        message = Resources.MSG_NETWORK_LOCATION_NOT_REACHED;
                        break;
                    default:
                        message = string.Format(Resources.MSG_FILE_NOT_RECOGNIZED, sourceFilename);
                        break;
                }
            }
            catch (DirectoryNotFoundException)
            {
                // DirectoryNotFoundException, PathTooLongException and FileNotFoundException are
                // caught before their base type IOException, so their specific messages win.
                message = Resources.MSG_PATH_COULD_NOT_BE_FOUND;
            }
            catch (PathTooLongException)
            {
                message = Resources.MSG_FILENAME_EXTENSION_TOO_LONG;
            }
            catch (IOException)
            {
                message = Resources.MSG_FILE_CANNOT_BE_SAVED_ABB_SHORT;
            }
            catch (UnauthorizedAccessException)
            {
                message = Resources.MSG_ACCESS_FILE_DENIED_OR_READONLY;
            }
            catch
            {
                // Any exception type not listed above also reports the source file as not
                // recognized.
                message = string.Format(Resources.MSG_FILE_NOT_RECOGNIZED, sourceFilename);
            }            
            return isSuccesful;
        }

        /// <summary>
        /// Adds without a source file, so no ReadOnly attribute is carried over to the saved copy.
        /// </summary>
        public bool AddConfiguration(OlmTestConfiguration olmTestConfiguration, string destinationFilename)
        {
            return AddConfiguration(olmTestConfiguration, destinationFilename, string.Empty);
        }

        /// <summary>
        /// Add a test configuration
        /// </summary>
        /// <param name="olmTestConfiguration"></param>
        /// <returns>True if the configuration was added.</returns>
        public bool AddConfiguration(OlmTestConfiguration olmTestConfiguration, string destinationFilename, string sourceFilename)
        {
            // Incompatible configurations are neither saved nor indexed. IncompatibleConfiguration
            // is raised with the first reason, and false is returned.
            bool isSuccesful = false;
            if (olmTestConfiguration.IncompatibleReasonImport.Count > 0)
            {
                // Displays incompatibility options messagebox
                OnIncompatibleConfiguration(new IncompatibleConfigurationEventArgs(olmTestConfiguration.MetaData.MetadataID, true, olmTestConfiguration.IncompatibleReasonImport[0]));
            }
            else
            {
                // Saving the file if possible
                if (!String.IsNullOrEmpty(destinationFilename))
                {
                    // Written in the default storage format. An empty destinationFilename skips
                    // writing, but the configuration is still indexed.
                    SaveConfiguration(olmTestConfiguration.OlmData, destinationFilename, false);
                    if (!String.IsNullOrEmpty(sourceFilename))
                    {
                        FileInfo sourceFileInfo = new FileInfo(sourceFilename);
                        // A read-only source yields a read-only copy; the other attributes of the
                        // copy are kept.
                        if ((sourceFileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            FileInfo fileInfo = new FileInfo(destinationFilename);
                            fileInfo.Attributes = fileInfo.Attributes | FileAttributes.ReadOnly;
                        }
                    }
                }

                // "synchronizing" the metadata and the olm config
                olmTestConfiguration.UpdateMetaData();

                // Add or replace the configuration in the current list
                if (ContainsConfiguration(olmTestConfiguration.MetaData.MetadataID))
                {
                    // Replacing under an id already in the index keeps one entry per id when the
                    // same setup is imported again.
                    olmTestConfigurationList.OlmTestConfigurations[olmTestConfiguration.MetaData.MetadataID] = olmTestConfiguration;
                }
                else
                {
                    olmTestConfigurationList.OlmTestConfigurations.Add(olmTestConfiguration.MetaData.MetadataID, olmTestConfiguration);
                }
                FireConfigurationListChanged(this);

                //
                //If data have to be converted, a messagebox is displayed
                // 
                if (olmTestConfiguration.ConversionWarning.Count > 0)
                {
                    // Only the first conversion warning is shown, after the index has been updated
                    // and listeners notified.
                    MessageBox.Show(olmTestConfiguration.ConversionWarning[0].Description, Resources.INVARIANT_IOLM, WindowButtons.OK, WindowIcon.Information);
                }

                isSuccesful = true;
            }
            return isSuccesful;
        }

        public bool ValidateFileName(OlmTestConfiguration testConfigurationOriginal, ref string newFileName, out string message)
        {
            bool isValid = true;
            message = string.Empty;
            // Null or empty names fail, and whitespace-only names fail after trimming; both cases
            // return MSG_INVALID_FILENAME.
            if (string.IsNullOrEmpty(newFileName))
            {
                isValid = false;
            }

            if (isValid)
            {
                // Trimming goes back through the ref parameter, so the caller receives the trimmed
                // name even when a later check fails.
                newFileName = newFileName.Trim();

                if (string.IsNullOrEmpty(newFileName))
                {
                    isValid = false;
                }
            }

            if (isValid)
            {
                char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
                // Rejects any character the OS forbids in file names and any name ending in a dot.
                // For example, "Site." and "a/b" fail while "Site.v2" passes.
                isValid = newFileName.IndexOfAny(invalidFileNameChars) <= -1 && !CheckFilenameEndsWithDot(newFileName);
            }

            if (isValid)
            {
                // Check for duplicate configuration names (except it's the current configuration id).
                foreach (OlmTestConfiguration testConfig in olmTestConfigurationList.OlmTestConfigurations.Values)
                {
                    // The duplicate check ignores case and skips entries with the original's id,
                    // so renaming Setup1 to SETUP1 passes. With a null original, every indexed
                    // entry counts as a possible duplicate.
                    bool isCandidateId = testConfigurationOriginal == null || string.Compare(testConfig.MetaData.MetadataID, testConfigurationOriginal.MetaData.MetadataID, true) != 0;
                    bool configurationAlreadyExist = string.Compare(testConfig.MetaData.MetadataID, newFileName, true) == 0;
                    if (isCandidateId && configurationAlreadyExist)
                    {
                        // The loop continues after a match, so the message names the last matching
                        // id in index order.
                        message = string.Format(Resources.MSG_SETUP_FILE_ALREADY_EXISTS, testConfig.MetaData.MetadataID);
                        isValid = false;
                    }
                }
            }
            else
            {
                // This branch runs only for format failures; a duplicate failure has already set
                // its own message above.
                message = Resources.MSG_INVALID_FILENAME;
            }
            return isValid;
        }

        /// <summary>
        /// False for null or empty input, otherwise true when the name ends with a dot.
        /// </summary>
        private bool CheckFilenameEndsWithDot(string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return false;
            }
            return filename.EndsWith(".");
        }

        private bool CheckFilenameStartsWithDot(string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return false;
            }
            return filename.StartsWith(".");
        }

        /// <summary>
        /// Validates if the input file path is an existing OLM test config file.
        /// </summary>
        /// <param name="inputFilePath">The input file path.</param>
        /// <returns>True if the input file path points to a valid OLM test config file, false otherwise.</returns>
        public bool ValidateInputFileIsATestConfig(string inputFilePath)
        {
            // The extension match is exact and case-sensitive, and the file must also exist for
            // the result to be true.
            string olmConfigurationFileExtension = Resources.INVARIANT_IOLM_CONFIG_EXTENSION_WITH_POINT;

            return Path.GetExtension(inputFilePath) == olmConfigurationFileExtension && File.Exists(inputFilePath);
        }

        public bool ExportConfiguration(string configId, string targetFilePath, out string message)
        {
            message = string.Empty;
            bool succesful = true;

            // The target file name without its extension becomes the exported id when it differs
            // from configId.
            string configIdWithoutExtension = Path.GetFileNameWithoutExtension(targetFilePath);
            // configId must name an available configuration, since GetAvailableConfiguration
            // returns null otherwise. Renaming is done on the object returned by Clone, not on the
            // indexed entry itself.
            OlmTestConfiguration configurationtToExport = (OlmTestConfiguration)GetAvailableConfiguration(configId).Clone();

            // The rename applies only when the names differ, the id is indexed, and the new name
            // passes ValidateFileName with the clone as original, which excludes the
            // configuration's own id from the duplicate check.
            if (!configId.Equals(configIdWithoutExtension)
                && ContainsConfiguration(configId)
                && ValidateFileName(configurationtToExport, ref configIdWithoutExtension, out message))
            {
                configurationtToExport.MetaData.MetadataID = configIdWithoutExtension;
                // The new id goes into the measurement name: one measurement for OLM results, both
                // directions for bidirectional ones, otherwise the test name of the first
                // measurement.
                if (configurationtToExport.OlmData.HasOlmResult)
                {
                    (configurationtToExport.OlmData.FirstMeasure as OlmMeasurement).ConfigurationName = configIdWithoutExtension;
                }
                else if (configurationtToExport.OlmData.HasBidirResult)
                {
                    (configurationtToExport.OlmData.FirstMeasure as OlmBidirectionalMeasurement).MeasurementAB.ConfigurationName = configIdWithoutExtension;
                    (configurationtToExport.OlmData.FirstMeasure as OlmBidirectionalMeasurement).MeasurementBA.ConfigurationName = configIdWithoutExtension;
                }
                else
                {
                    configurationtToExport.OlmData.FirstMeasure.TestName = configIdWithoutExtension;
                }
            }

            try
            {
                // The format follows the application setting: XML when IsSavingFileInXmlFormat is
                // true, the default storage format otherwise.
                SaveConfiguration(configurationtToExport.OlmData, targetFilePath, applicationTestsService.IsSavingFileInXmlFormat);
            }
            catch (FileNotFoundException fe)
            {
                succesful = false;
                if (fe.Message == "Win32Exception")
                {
                    message = Resources.MSG_NETWORK_LOCATION_NOT_REACHED;
                }
                else
                {
                    message = fe.Message.TrimEnd('.') + ".";
                }
            }
            catch (COMException ce)
            {
                succesful = false;
                // Same mapping as import, except that an unknown COM code reports the path as not
                // found.
                switch (ce.ErrorCode)
                {
                    case ACCESS_DENIED_ERROR_CODE:
                        message = Resources.MSG_ACCESS_DENIED;
                        break;
                    case DISK_FULL_ERROR_CODE:
                        message = Resources.MSG_NOT_ENOUGH_SPACE;
                        break;
                    case NETWORK_PATH_ERROR_CODE:
                        message = Resources.MSG_NETWORK_LOCATION_NOT_REACHED;
                        break;
                    default:
                        message = Resources.MSG_PATH_COULD_NOT_BE_FOUND;
                        break;
                }
            }
            catch (DirectoryNotFoundException)
            {
                succesful = false;
                message = Resources.MSG_PATH_COULD_NOT_BE_FOUND;
            }
            catch (PathTooLongException)
            {
                succesful = false;
                message = Resources.MSG_FILENAME_EXTENSION_TOO_LONG;
            }
            catch (IOException)
            {
                succesful = false;
                message = Resources.MSG_FILE_CANNOT_BE_SAVED_ABB_SHORT;
            }
            catch (UnauthorizedAccessException)
            {
                succesful = false;
                message = Resources.MSG_ACCESS_FILE_DENIED_OR_READONLY;
            }
            catch (Exception ex)
            {
                succesful = false;
                message = ex.Message;
            }
            return succesful;
        }

        /// <summary>
        /// Export the collection of edited unbalanced splitter in a csv file format.
        /// </summary>
        /// <param name="editedUnbalancedSplitterConfiguration">The collection of edited unbalanced splitter to export.</param>
        /// <param name="targetFilePath">The path where to export the collection.</param>
        /// <param name="message">The message issued during the execution.</param>
        /// <returns>A boolean indicating if the operation successfully completed or not.</returns>
        public bool ExportEditedUnbalancedSplitterCollection(EditedUnbalancedSplitterCollection editedUnbalancedSplitterConfiguration, string targetFilePath, out string message)
        {
            bool succesful = true;
            message = string.Empty;

            // create the file and add the header
            try
            {

                // The first open creates or truncates the target and writes only a header row of
                // seven localized column names in the same order FormatEditedUnbalancedSplitter
                // uses.
                using (StreamWriter sw = new StreamWriter(targetFilePath, false))
                {
                    sw.WriteLine(string.Format("{0},{1},{2},{3},{4},{5},{6}",
                        Resources.EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_NB_TAP_PORTS,
                        Resources.EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_UNBALANCED_SPLITTER_NAME,
                        Resources.EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_MAXIMUM_REFLECTANCE,
                        Resources.EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_TAP_TYPICAL_LOSS,
                        Resources.EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_TAP_MAXIMUM_LOSS,
                        Resources.EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_THRU_TYPICAL_LOSS,
                        Resources.EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_THRU_MAXIMUM_LOSS));
                    sw.Close();
                }

                // for each entry of the editedUnbalancedSplitterConfiguration, write a CSV entry
                foreach (EditedUnbalancedSplitter editedUnbalancedSplitter in editedUnbalancedSplitterConfiguration)
                {
                    // Each entry reopens the file in append mode and adds one line, so the file
                    // ends with one row per entry after the header; an empty collection leaves
                    // only the header.
                    using (StreamWriter sFile = new StreamWriter(targetFilePath, true))
                    {
                        sFile.WriteLine(FormatEditedUnbalancedSplitter(editedUnbalancedSplitter));
                        sFile.Close();
                    }
                }
            }
            catch (FileNotFoundException fe)
            {
                if (fe.Message == "Win32Exception")
                {
                    message = Resources.MSG_NETWORK_LOCATION_NOT_REACHED;
                }
                else
                {
                    message = fe.Message.TrimEnd('.') + ".";
                }
            }
            catch (COMException ce)
            {
                succesful = false;
                // Unknown COM codes report the path as not found, as in ExportConfiguration.
                switch (ce.ErrorCode)
                {
                    case ACCESS_DENIED_ERROR_CODE:
                        message = Resources.MSG_ACCESS_DENIED;
                        break;
                    case DISK_FULL_ERROR_CODE:
                        message = Resources.MSG_NOT_ENOUGH_SPACE;
                        break;
                    case NETWORK_PATH_ERROR_CODE:
                        message = Resources.MSG_NETWORK_LOCATION_NOT_REACHED;
                        break;
                    default:
                        message = Resources.MSG_PATH_COULD_NOT_BE_FOUND;
                        break;
                }
            }
            catch (DirectoryNotFoundException)
            {
                succesful = false;
                message = Resources.MSG_PATH_COULD_NOT_BE_FOUND;
            }
            catch (PathTooLongException)
            {
                succesful = false;
                message = Resources.MSG_FILENAME_EXTENSION_TOO_LONG;
            }
            catch (IOException)
            {
                succesful = false;
                message = Resources.MSG_FILE_CANNOT_BE_SAVED_ABB_SHORT;
            }
            catch (UnauthorizedAccessException)
            {
                succesful = false;
                message = Resources.MSG_ACCESS_FILE_DENIED_OR_READONLY;
            }
            catch (Exception ex)
            {
                succesful = false;
                message = ex.Message;
            }
            return succesful;
        }

        /// <summary>
        /// Import the collection of edited unbalanced splitter in a csv file format. The targetFilePath should
        /// be a valid path to existing .csv file.
        /// </summary>
        /// <param name="configId">The test configuration id to edit.</param>
        /// <param name="targetFilePath">The path where to import the file from.</param>
        /// <param name="message">The message issued during the execution.</param>
        /// <returns>A boolean indicating if the operation successfully completed or not.</returns>
        public bool ImportEditedUnbalancedSplitterCollection(string configId, string targetFilePath, out string message)
        {
            // Reads the CSV, stops at the first rejected row, validates the whole collection, and
            // only then stores it in configuration configId and saves that configuration.
            bool succesful = true;
            message = string.Empty;

            // Initialize the collection with its name
            EditedUnbalancedSplitterCollection editedUnbalancedSplitterCollection = new EditedUnbalancedSplitterCollection
            {
                CollectionName = Path.GetFileNameWithoutExtension(targetFilePath)
            };

            // The collection name is the file name without extension, so Plant7.csv gives Plant7,
            // and validation later limits it to 36 characters.
            try
            {
                using (StreamReader sr = new StreamReader(targetFilePath))
                {
                    sr.ReadLine(); // skip first line (it's the header)
                    // Reading stops at the first row ParseEditedUnbalancedSplitter rejects, and
                    // that row's message becomes the result message; empty-file content after the
                    // header yields an empty collection.
                    while (!sr.EndOfStream && succesful)
                    {
                        string entry = sr.ReadLine();

                        EditedUnbalancedSplitter parsedEntry = ParseEditedUnbalancedSplitter(entry, out message);
                        if (parsedEntry != null)
                        {
                            editedUnbalancedSplitterCollection.Add(parsedEntry);
                        }
                        else
                        {
                            succesful = false;
                        }
                    }
                    sr.Close();
                }
            }
            catch (Exception ex)
            {
                succesful = false;
                message = ex.Message;
            }

            if (succesful)
            {
                // Validate the collection acceptable values.
                List<string> temporaryMessages;
                // Collection validation runs only after every row parsed. On failure, the first
                // validation message replaces the parse message, or an empty string when none was
                // produced.
                succesful &= ValidateEditedUnbalancedSplitterDefinition(editedUnbalancedSplitterCollection, out temporaryMessages);
                if (succesful)
                {
                    // Save the collection in the current test configuration
                    OlmTestConfiguration currentConfiguration = GetAvailableConfiguration(configId);

                    // Topology is cleared before the collection is assigned; then the metadata is
                    // refreshed, the configuration file is saved, and listeners are notified.
                    currentConfiguration.MeasurementConfigAB.Topology = null;
                    currentConfiguration.MeasurementConfigAB.EditedUnbalancedSplitters = editedUnbalancedSplitterCollection;

                    currentConfiguration.UpdateMetaData();
                    currentConfiguration.SaveOrOverwrite();

                    FireConfigurationListChanged(this);
                }
                else
                {
                    if (temporaryMessages.Count > 0)
                    {
                        message = temporaryMessages.First();
                    }
                    else
                    {
                        message = string.Empty;
                    }
                }
            }
            return succesful;
        }

        /// <summary>
        /// Writes the seven fields in header order using invariant culture, so decimals use a dot
        /// as the parser expects. For example: 4,A1,-55,7.2,7.8,1.1,1.5.
        /// </summary>
        public string FormatEditedUnbalancedSplitter(EditedUnbalancedSplitter editedUnbalancedSplitter)
        {
            return string.Format("{0},{1},{2},{3},{4},{5},{6}", 
                editedUnbalancedSplitter.SplitterRatio,
                editedUnbalancedSplitter.Name,
                editedUnbalancedSplitter.MaximumReflectance.ToString(CultureInfo.InvariantCulture.NumberFormat),
                editedUnbalancedSplitter.TapTypicalLoss.ToString(CultureInfo.InvariantCulture.NumberFormat),
                editedUnbalancedSplitter.TapMaximumLoss.ToString(CultureInfo.InvariantCulture.NumberFormat),
                editedUnbalancedSplitter.ThruTypicalLoss.ToString(CultureInfo.InvariantCulture.NumberFormat),
                editedUnbalancedSplitter.ThruMaximumLoss.ToString(CultureInfo.InvariantCulture.NumberFormat));
        }

        /// <summary>
        /// Format and return the input .csv line representing an EditedUnbalancedSplitter.
        /// </summary>
        /// <param name="entry">The string line to parse.</param>
        /// <param name="message">the message issued while trying to format the .csv entry.</param>
        /// <returns>The formated EditedUnbalancedSplitter out of the input string, null if the string format is not correct.</returns>
        public EditedUnbalancedSplitter ParseEditedUnbalancedSplitter(string entry, out string message)
        {
            EditedUnbalancedSplitter editedUnbalancedSplitter = null;
            bool formatValid = true;
            message = string.Empty;

            // Splits on every comma with no quoting, so a name containing a comma changes the
            // field count and fails the seven-field check.
            List<string> valuesSplitted = entry.Split(',').ToList();
            if (valuesSplitted.Count == 7)
            {
                int splitterRatio;
                // Every field is checked even after one fails, so message ends up describing the
                // last failing field in column order.
                if (!int.TryParse(valuesSplitted[0], out splitterRatio))
                {
                    formatValid = false;
                    message = Resources.MSG_CSV_IMPORT_NUMBER_OF_PORT;
                }

                string splitterName = valuesSplitted[1];

                double maximumReflectance = Double.NaN;

                // A numeric field must have at most three decimals and parse as an
                // invariant-culture number. NumberStyles.Number also accepts a leading sign and
                // surrounding white space.
                if (!ValidateLossNbDigits(valuesSplitted[2]) || 
                    !double.TryParse(valuesSplitted[2], NumberStyles.Number, CultureInfo.InvariantCulture.NumberFormat, out maximumReflectance))
                {
                    formatValid = false;
                    message = string.Format(Resources.MSG_CSV_IMPORT_LOSS_FORMAT, Resources.EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_MAXIMUM_REFLECTANCE);
                }

                double tapTypicalLoss = Double.NaN;
                if (!ValidateLossNbDigits(valuesSplitted[3]) ||
                    !double.TryParse(valuesSplitted[3], NumberStyles.Number, CultureInfo.InvariantCulture.NumberFormat, out tapTypicalLoss))
                {
                    formatValid = false;
                    message = string.Format(Resources.MSG_CSV_IMPORT_LOSS_FORMAT, Resources.EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_TAP_TYPICAL_LOSS);
                }

                double tapMaximumLoss = Double.NaN;
                if (!ValidateLossNbDigits(valuesSplitted[4]) ||
                    !double.TryParse(valuesSplitted[4], NumberStyles.Number, CultureInfo.InvariantCulture.NumberFormat, out tapMaximumLoss))
                {
                    formatValid = false;
                    message = string.Format(Resources.MSG_CSV_IMPORT_LOSS_FORMAT, Resources.EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_TAP_MAXIMUM_LOSS);
                }

                double thruTypicalLoss = Double.NaN;
                if (!ValidateLossNbDigits(valuesSplitted[5]) ||
                    !double.TryParse(valuesSplitted[5], NumberStyles.Number, CultureInfo.InvariantCulture.NumberFormat, out thruTypicalLoss))
                {
                    formatValid = false;
                    message = string.Format(Resources.MSG_CSV_IMPORT_LOSS_FORMAT, Resources.EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_THRU_TYPICAL_LOSS);
                }

                double thruMaximumLoss = Double.NaN;
                if (!ValidateLossNbDigits(valuesSplitted[6]) ||
                    !double.TryParse(valuesSplitted[6], NumberStyles.Number, CultureInfo.InvariantCulture.NumberFormat, out thruMaximumLoss))
                {
                    formatValid = false;
                    message = string.Format(Resources.MSG_CSV_IMPORT_LOSS_FORMAT, Resources.EDITED_UNBALANCED_SPLITTERS_CSV_HEADER_THRU_MAXIMUM_LOSS);
                }

                // The splitter is built only when all seven fields parsed; otherwise null is
                // returned with message describing the failure.
                if (formatValid == true)
                {
                    editedUnbalancedSplitter = new EditedUnbalancedSplitter
                    {
                        SplitterRatio = splitterRatio,
                            Name = splitterName,
                            TapTypicalLoss = tapTypicalLoss,
                            TapMaximumLoss = tapMaximumLoss,
                            MaximumReflectance = maximumReflectance,
                            ThruTypicalLoss = thruTypicalLoss,
                            ThruMaximumLoss = thruMaximumLoss
                    };
                }
            }
            else
            {
                // A wrong field count, such as a six-value line, returns null with the count
                // message.
                message = Resources.MSG_CSV_IMPORT_NB_VALUES_PER_ENTRY;
            }
            return editedUnbalancedSplitter;
        }

        /// <summary>
        /// Counts only the characters between the first and a second dot. "7.25" has 2 and passes,
        /// "7.2500" has 4 and fails, and a value without a dot always passes.
        /// </summary>
        private bool ValidateLossNbDigits(string lossValue)
        {
            bool validNb = true;
            string[] splittedNb = lossValue.Split('.');
            if (splittedNb.Length > 1)
            {
                // if there is a '.', check the number of characters after '.'
                validNb = splittedNb[1].Length <= editedUnbalancedSplitterMaxDigits;
            }
            return validNb;
        }

        /// <summary>
        /// Checks the collection-level rules, then each entry. Failing rules add messages instead
        /// of stopping, except the duplicate check, which ends the entry loop.
        /// </summary>
        public bool ValidateEditedUnbalancedSplitterDefinition(EditedUnbalancedSplitterCollection editedUnbalancedSplitters, out List<string> messages)
        {
            bool isValid = true;
            messages = new List<string>();

            // The collection name must have between 1 and 36 characters.
            if (editedUnbalancedSplitters.CollectionName.Length > editedUnbalancedSplitterCollectionNameMaxLength 
                || string.IsNullOrEmpty(editedUnbalancedSplitters.CollectionName))
            {
                isValid = false;
                messages.Add(Resources.MSG_CSV_IMPORT_COLLECTION_NAME_LENGTH);
            }

            // The entry count must lie between 1 and 200 inclusive.
            if (editedUnbalancedSplitters.Count > editedUnbalancedSplitterMaxNbEntries
                || editedUnbalancedSplitters.Count < editedUnbalancedSplitterMinNbEntries)
            {
                isValid = false;
                messages.Add(Resources.MSG_CSV_IMPORT_COLLECTION_NB_ENTRIES);
            }

            // verify if the reflectance is the same for all entries
            if (editedUnbalancedSplitters.Where(x => (x.MaximumReflectance != editedUnbalancedSplitters.First().MaximumReflectance)).Count() > 0)
            {
                isValid = false;
                messages.Add(Resources.MSG_CSV_IMPORT_REFLECTANCE_COHERENCE);
            }

            // verify if no entry has the same splittingRatio and the same name
            foreach (EditedUnbalancedSplitter item in editedUnbalancedSplitters)
            {
                // The first duplicate found, with the same Name and SplitterRatio, ends the loop,
                // so entries from there on get no individual checks. Names are compared
                // case-sensitively, so A1 and a1 with ratio 4 are distinct.
                if (editedUnbalancedSplitters.Where(x => x.Name == item.Name && x.SplitterRatio == item.SplitterRatio).Count() > 1)
                {
                    isValid = false;
                    messages.Add(Resources.MSG_CSV_IMPORT_MULTIPLE_ENTRIES);
                    break;
                }
                else
                {
                    List<string> temporaryMessages;
                    // Per-entry results are combined with AND, and all their messages are
                    // collected in order.
                    isValid &= ValidateEditedUnbalancedSplitter(item, out temporaryMessages);
                    messages.AddRange(temporaryMessages);
                }
            }

            return isValid;
        }

        public bool ValidateEditedUnbalancedSplitter(EditedUnbalancedSplitter editedUnbalancedSplitter, out List<string> messages)
        {
            bool isValid = true;
            messages = new List<string>();

            // Minimum tap typical loss by SplitterRatio: 1→0.0, 2→2.5, 4→5.5, 8→8.5, 16→11.5. Any
            // other ratio is rejected as a wrong number of ports.
            Dictionary<int, double> minThruTypicalLossPerType = new Dictionary<int, double>();
            minThruTypicalLossPerType.Add(1, 0.0);
            minThruTypicalLossPerType.Add(2, 2.5);
            minThruTypicalLossPerType.Add(4, 5.5);
            minThruTypicalLossPerType.Add(8, 8.5);
            minThruTypicalLossPerType.Add(16, 11.5);

            // Example: ratio 8 with TapTypicalLoss 8.0 fails because it is below 8.5. Ratio 3
            // fails the port check, and the minimum-loss check is skipped.
            if (!minThruTypicalLossPerType.ContainsKey(editedUnbalancedSplitter.SplitterRatio))
            {
                isValid = false;
                messages.Add(Resources.MSG_CSV_IMPORT_NUMBER_OF_PORT);
            }
            else if (editedUnbalancedSplitter.TapTypicalLoss < minThruTypicalLossPerType[editedUnbalancedSplitter.SplitterRatio])
            {
                isValid = false;
                messages.Add(String.Format(Resources.MSG_CSV_IMPORT_TAP_LOSS_MINIMUM, editedUnbalancedSplitter.SplitterRatio, minThruTypicalLossPerType[editedUnbalancedSplitter.SplitterRatio]));
            }

            // The name must have 1 to 6 characters, all letters or digits. For example, A1 passes
            // while A-1 fails the character rule and ABCDEFG fails the length rule.
            if (editedUnbalancedSplitter.Name.Length < editedUnbalancedSplitterMinNameLength || editedUnbalancedSplitter.Name.Length > editedUnbalancedSplitterMaxNameLength)
            {
                isValid = false;
                messages.Add(Resources.MSG_CSV_IMPORT_NAME_LENGTH);
            }

            if (editedUnbalancedSplitter.Name.Where(x => !char.IsLetterOrDigit(x)).Count() > 0)
            {
                isValid = false;
                messages.Add(Resources.MSG_CSV_IMPORT_NAME_CHARACTERS);
            }

            // Upper bounds are 24 for tap typical, 35 for tap maximum, 6 for thru typical and 10
            // for thru maximum; each violation adds its own message naming the bound.
            if (editedUnbalancedSplitter.TapTypicalLoss > editedUnbalancedSplitterMaxTapTypicalLoss)
            {
                isValid = false;
                messages.Add(String.Format(Resources.MSG_CSV_IMPORT_TAP_TYPICAL_LOSS_MAXIMUM, editedUnbalancedSplitterMaxTapTypicalLoss));
            }

            if (editedUnbalancedSplitter.TapMaximumLoss > editedUnbalancedSplitterMaxTapMaximumLoss)
            {
                isValid = false;
                messages.Add(String.Format(Resources.MSG_CSV_IMPORT_TAP_MAXIMUM_LOSS_MAXIMUM, editedUnbalancedSplitterMaxTapMaximumLoss));
            }

            if (editedUnbalancedSplitter.ThruTypicalLoss > editedUnbalancedSplitterMaxThruTypicalLoss)
            {
                isValid = false;
                messages.Add(String.Format(Resources.MSG_CSV_IMPORT_THRU_TYPICAL_LOSS_MAXIMUM, editedUnbalancedSplitterMaxThruTypicalLoss));
            }

            // Thru typical loss must not be negative.
            if (editedUnbalancedSplitter.ThruTypicalLoss < editedUnbalancedSplitterMinThruTypicalLoss)
            {
                isValid = false;
                messages.Add(Resources.MSG_CSV_IMPORT_THRU_LOSS_MINIMUM);
            }

            if (editedUnbalancedSplitter.ThruMaximumLoss > editedUnbalancedSplitterMaxThruMaximumLoss)
            {
                isValid = false;
                messages.Add(String.Format(Resources.MSG_CSV_IMPORT_THRU_MAXIMUM_LOSS_MAXIMUM, editedUnbalancedSplitterMaxThruMaximumLoss));
            }

            // Typical loss may not exceed maximum loss; tap and thru are checked separately.
            if (editedUnbalancedSplitter.TapTypicalLoss > editedUnbalancedSplitter.TapMaximumLoss)
            {
                isValid = false;
                messages.Add(Resources.MSG_CSV_IMPORT_TAP_LOSS_COHERENCE);
            }

            if (editedUnbalancedSplitter.ThruTypicalLoss > editedUnbalancedSplitter.ThruMaximumLoss)
            {
                isValid = false;
                messages.Add(Resources.MSG_CSV_IMPORT_THRU_LOSS_COHERENCE);
            }

            // Reflectance must lie between -80 and 0 inclusive, so -55 passes while -81 and 0.5
            // fail.
            if (editedUnbalancedSplitter.MaximumReflectance < editedUnbalancedSplitterMinReflectance)
            {
                isValid = false;
                messages.Add(Resources.MSG_CSV_IMPORT_REFLECTANCE_MINIMUM);
            }

            if (editedUnbalancedSplitter.MaximumReflectance > editedUnbalancedSplitterMaxReflectance)
            {
                isValid = false;
                messages.Add(Resources.MSG_CSV_IMPORT_REFLECTANCE_MAXIMUM);
            }

            // Thru typical loss may not exceed tap typical loss; for example, thru 3 with tap 2.5
            // fails.
            if (editedUnbalancedSplitter.ThruTypicalLoss > editedUnbalancedSplitter.TapTypicalLoss)
            {
                isValid = false;
                messages.Add(Resources.MSG_CSV_IMPORT_TAP_THRU__TYPICAL_LOSS_COHERENCE);
            }
            return isValid;
        }

        /// <summary>
        /// Both branches pass true as the third argument; forceXmlFormat only chooses between XML
        /// and the default OlmStorage format.
        /// </summary>
        public void SaveConfiguration(OlmData olmData, string savePath, bool forceXmlFormat)
        {
            if (forceXmlFormat)
            {
                OlmStorage.XmlSave(olmData, savePath, true);
            }
            else
            {
                OlmStorage.Save(olmData, savePath, true);
            }
        }

        public void FireConfigurationListChanged(object sender)
        {
            // Raised with the caller-given sender and empty arguments; nothing happens when no
            // handler is attached.
            if (ConfigurationListChanged != null)
            {
                ConfigurationListChanged(sender, EventArgs.Empty);
            }
        }

        public void FireConfigurationEditing(OlmTestConfiguration config)
        {
            if (ConfigurationEditing != null)
            {
                // The arguments carry the configuration together with its IsFromMeasurement flag.
                ConfigurationEditing.Invoke(this, new TestConfigurationEventArgs(config, config.IsFromMeasurement));
            }
        }

        public string GetImportFilename(string completeFilename)
        {
            // Keeps only the file name and replaces its last extension with the configuration
            // extension; a name without an extension gains it.
            return Path.ChangeExtension(Path.GetFileName(completeFilename), Resources.INVARIANT_IOLM_CONFIG_EXTENSION_WITH_POINT);
        }

        public string GetFilenameWithoutExtension(string completeFilename)
        {
            // Derives the id from an import path. For example, D:\x\Site.v2.abc gives Site.v2,
            // because only the last extension is replaced and then removed.
            return Path.GetFileNameWithoutExtension(GetImportFilename(completeFilename));
        }

        /// <summary>
        /// Recomputed on every read from the SelectedFile preference; null when that id is empty or
        /// not an available configuration.
        /// </summary>
        public virtual OlmTestConfiguration CurrentConfiguration
        {
            get
            {
                return GetAvailableConfiguration(olmPreferencesService.Preferences.SelectedFile);
            }
        }

        public OlmTestConfiguration CurrentConfigurationInEdition { get; set; }

        public void SetCurrentConfiguration(string id)
        {
            // The id is stored first because CurrentConfiguration reads it back from preferences;
            // the event below fires even when the id matches no available configuration.
            SaveSelectedFile(id);
            // Verify id regarding the wavelength list
            OlmTestConfiguration configurationCurrent = CurrentConfiguration;
            // Supported wavelengths are queried for the AB measurement type only when the id
            // resolved to an available configuration.
            if (configurationCurrent != null)
            {
                // If the instrument is not the right one, the wavelengths are verifed at instrument connection time
                OlmInstrumentService.SupportedWavelengths(configurationCurrent.MeasurementConfigAB.MeasurementType);
            }
            FireCurrentConfigurationChanged();
        }

        protected void FireCurrentConfigurationChanged()
        {
            if (CurrentConfigurationChanged != null)
            {
                CurrentConfigurationChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Virtual so a derived class can persist the selection differently; the default writes it
        /// to the preferences object.
        /// </summary>
        protected virtual void SaveSelectedFile(string id)
        {
            olmPreferencesService.Preferences.SelectedFile = id;
        }

        /// <summary>
        /// Returns the configuration with the specified id or null if none found.
        /// </summary>
        /// <remarks>
        /// Only **available** configurations may be found using this function.
        /// </remarks>
        /// <param name="id">The id of the requested configuration.</param>
        /// <returns>The configuration found.</returns>
        public virtual OlmTestConfiguration GetAvailableConfiguration(string id)
        {
            // Only available entries are returned; an id that is indexed but unavailable gives
            // null, like an unknown id.
            if (ContainsAvailableConfiguration(id))
            {
                return olmTestConfigurationList.OlmTestConfigurations[id];
            }
            return null;
        }

        /// <summary>
        /// Return a list of measurement type representing configurations contained in the configuration files. 
        /// This validation is used as a prerequisites to the instrument wavelength setup.
        /// </summary>
        public List<string> GetMeasurementTypeContainedInConfigurationsFiles()
        {
            // Collects the distinct non-empty measurement types of available configurations in
            // index order, using case-sensitive string comparison to detect repeats.
            List<string> measurementTypeFoundInConfigurationFiles = new List<string>();
            foreach (OlmTestConfiguration configuration in olmTestConfigurationList.OlmTestConfigurations.Values)
            {
                if (configuration.Available && !string.IsNullOrEmpty(configuration.MetaData.MetadataMeasurementType)
                    && !measurementTypeFoundInConfigurationFiles.Contains(configuration.MetaData.MetadataMeasurementType))
                {
                    measurementTypeFoundInConfigurationFiles.Add(configuration.MetaData.MetadataMeasurementType);
                }
            }
            return measurementTypeFoundInConfigurationFiles;
        }

        private bool ValidateSplittersRatio(OlmTestConfiguration testConfig)
        {
            //validate splitters ratio param against the maxSplitter Ratio profile
            foreach (LinkElement linkElement in testConfig.SplittersElement)
            {
                olmAllowedSplittersSvc.Initialize(testConfig.OlmData);
                if ((int)OlmEnums.ConvertSplitterRatio(linkElement.SplitterRatio) > (int)olmAllowedSplittersSvc.EditTestConfigurationMaxSplitterRatio)
                {
                    return false;
                }
            }
            return true;
        }

        private void OnIncompatibleConfiguration(IncompatibleConfigurationEventArgs e)
        {
            // Raises IncompatibleConfiguration only when a handler is attached.
            if (IncompatibleConfiguration != null)
            {
                IncompatibleConfiguration(this, e);
            }
        }

        /// <summary>
        /// Extract all default configurations from iOlm application embedded
        /// resources.
        /// </summary>
        /// <param name="configurationsList">list of configurations to extract by their id</param>
        /// <param name="configPath">the path of the files to use.</param>
        /// <param name="forceOverwrite">if true, overwrite files event if exists</param>
        private bool ExtractConfigurationList(string configPath, List<string> configurationsList, bool forceOverwrite)
        {
            // Returns true when at least one file was written during the call.
            bool somethingExtracted = false;
            foreach (string testConfId in configurationsList)
            {
                // Without force, an id is skipped when it is indexed or already recorded as
                // extracted, so a deleted default is not restored while its id stays recorded.
                // With force, every listed id is written again.
                if (forceOverwrite || (!ContainsConfiguration(testConfId) && !olmTestConfigurationList.ConfigurationsAlreadyExtracted.Contains(testConfId)))
                {
                    string targetFilePath = OlmTestConfiguration.FormatPathFileNameExtention(configPath, testConfId);
                    // When we will force overwriting, write it after because it is possible that the file would
                    // have been deleted before the overwriting and we will generates access exception.
                    byte[] fileResource = EmbeddedResources.GetEmbeddedConfigIntoBytes(testConfId);
                    WriteBytesToFile(fileResource, targetFilePath, testConfId);
                    // Each id is recorded at most once in ConfigurationsAlreadyExtracted, whether
                    // or not the extraction was forced.
                    if (!olmTestConfigurationList.ConfigurationsAlreadyExtracted.Contains(testConfId))
                    {
                        olmTestConfigurationList.ConfigurationsAlreadyExtracted.Add(testConfId);
                    }
                    somethingExtracted = true;
                }
            }
            return somethingExtracted;
        }

        /// <summary>
        /// This function with an associated logic has been requested to avoid problem with lock of default configuration
        ///  before overwriting them when the application closes. If a configuration has been partialy written by another 
        ///  process, this result in a corruption of the file in the list of configuration and the new file is not extracted
        ///  for this version.
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="targetFilePath"></param>
        /// <param name="configID"></param>
        private void WriteBytesToFile(byte[] bytes, string targetFilePath, string configID)
        {
            // An existing target goes through DeleteConfiguration, which also drops its index
            // entry and may move the selection. If the file still exists afterwards, the list's
            // own deletion helper removes it before the new bytes are written.
            if (File.Exists(targetFilePath))
            {
                // Delete existing file and all existing non conform configurations
                string messageErrorWhileDeleting;
                DeleteConfiguration(configID, out messageErrorWhileDeleting);
                if (File.Exists(targetFilePath))
                {
                    OlmTestConfigurationList.DeleteCorruptedOrUnwantedFile(targetFilePath);
                }
            }
            // WriteAllBytes creates the target or overwrites whatever is left there.
            File.WriteAllBytes(targetFilePath, bytes);
        }

        #region Handle events from OLM data

        /// <summary>
        /// Handles OlmDataConfigMustBeDeleted for any configuration by deleting the id carried in
        /// the arguments; the returned error message is discarded.
        /// </summary>
        private void testConfiguration_OlmDataConfigMustBeDeleted(object sender, StringEventArgs e)
        {
            string errorMessage;
            DeleteConfiguration(e.Str, out errorMessage);
        }

        /// <summary>
        /// Handles OlmDataConfigChanged. The current-configuration event fires only when the
        /// changed id equals the current id, compared case-sensitively; the list event fires every
        /// time.
        /// </summary>
        void testConfiguration_OlmDataConfigLoaded(object sender, StringEventArgs e)
        {
            OlmTestConfiguration config = CurrentConfiguration;
            if (config != null && string.Compare(config.MetaData.MetadataID, e.Str) == 0)
            {
                FireCurrentConfigurationChanged();
            }
            FireConfigurationListChanged(this);
        }

        #endregion

        /// <summary>
        /// Fetched from Context on first use and cached in olmInstrSvc, unless a derived class
        /// already set that field.
        /// </summary>
        protected IOlmInstrumentService OlmInstrumentService
        {
            get
            {
                if (olmInstrSvc == null)
                {
                    olmInstrSvc = Context.Get<IOlmInstrumentService>();
                }
                return olmInstrSvc;
            }
        }

        private IOlmTestParametersService OlmTestParametersService
        {
            get
            {
                if (olmTestParametersService == null)
                {
                    olmTestParametersService = Context.Get<IOlmTestParametersService>();
                }
                return olmTestParametersService;
            }
        }

        /// <summary>
        /// Each read creates a new empty list, so no two assignments share the same instance.
        /// </summary>
        private OlmTestConfigurationList EmptyTestConfigurationList
        {
            get
            {
                return new OlmTestConfigurationList();
            }
        }
        
        /// <summary>
        /// Function used by engineering to debug with no public API.
        /// </summary>
        public void DeleteMoveConfigurations()
        {
            // Renames the whole setup folder to a sibling folder whose name is the current local
            // time in yyyy-MM-dd - HH-mm-ss format, then " - ", then the original folder name.
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(OlmTestConfiguration.SetupPath.Value);
            System.IO.Directory.Move(OlmTestConfiguration.SetupPath.Value, fileInfo.DirectoryName + "\\" + System.DateTime.Now.ToString("yyyy-MM-dd - HH-mm-ss - ") + fileInfo.Name);
        }

        public virtual bool CanDeleteTestConfig(OlmTestConfiguration testConfiguration)
        {
            // Deletion is refused for the last available configuration: at least two must be
            // available and the argument must not be null.
            return AvailableConfigurations.Count() > 1 && testConfiguration != null;
        }
        public virtual bool CanExportTestConfig(OlmTestConfiguration testConfiguration)
        {
            return testConfiguration != null;
        }
        public virtual bool CanImportTestConfig(OlmTestConfiguration testConfiguration)
        {
            return testConfiguration != null;
        }
        public virtual bool CanDuplicateTestConfig(OlmTestConfiguration testConfiguration)
        {
            return testConfiguration != null;
        }
        public virtual bool CanEditTestConfig(OlmTestConfiguration testConfiguration)
        {
            // Editing requires the Editable flag in the configuration's metadata;
            // CanImportCsvTestConfig applies the same rule.
            return testConfiguration != null && testConfiguration.MetaData.MetadataEditable;
        }
        public virtual bool CanImportCsvTestConfig(OlmTestConfiguration testConfiguration)
        {
            return testConfiguration != null && testConfiguration.MetaData.MetadataEditable;
        }
    }
}
