/*
 * Holds the Olm catalog user preferences: save and image paths, distance unit, selected threshold
 * configurations, report options and a set of feature switches. Each constructor first applies
 * defaults through SetDefaultValues, then fills any empty path with a folder under the user's or
 * public documents folder, creating the data folder where it can. There are two ways to persist
 * the settings. GetObjectData and the protected ISerializationInfo constructor round-trip most of
 * the state by key, while Load and XmlPreferences read and write only four settings as XML under
 * an OlmPreferences root. Most setters raise their change event only when the value really
 * changes, and Clone returns a copy with its own Report and several event subscriptions cleared.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using Ralsanex.Catalog.Olm.Properties;
using Ralsanex.Catalog.Olm.Services.Interfaces;
using Ralsanex.Catalog.Olm.Services.Interfaces.Exchange;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using ISerializationInfo = Ralsanex.Kernos.ISerializationInfo;
using Convert = System.Convert;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Load, handle (e.g. merge) preferences and save them.
    /// </summary>
    [CLSCompliant(true)]
    public class OlmPreferences : ISerializableInfo, ICloneable
    {
        #region Event
        /// <summary>
        /// Each of these events is raised by the setter of the matching property, with this
        /// instance as sender and EventArgs.Empty, and only when the assigned value differs from
        /// the stored one.
        /// </summary>
        public event EventHandler EnableFileChanged;
        public event EventHandler EnableReportSavingChanged;
        public event EventHandler EnableSoundNotificationsChanged;
        public event EventHandler EnableFiberSectionSelectionChanged;
        public event EventHandler EnableCumulativeLossSelectionChanged;
        public event EventHandler EnableAutomaticSwitchingChanged;
        public event EventHandler EnablePassOnlyChanged;
        public event EventHandler EnableAutomaticSavingChanged;
        public event EventHandler EnableAutosavePassOnlyChanged;
        public event EventHandler DistanceUnitChanged;
        public event EventHandler FileSavePathChanged;
        public event EventHandler CustomElementImagePathChanged;
        public event EventHandler CurrentBidirJobFilePathChanged;
        public event EventHandler EnableOtdrRealTimeChanged;
        #endregion // Event
        // ----------------------------------------------------------------------
        // Static Methods
        // ----------------------------------------------------------------------

        public static string GetIOlmFilePath()
        {
            // Combines the My Documents path with a resource string to build the default data
            // folder; this method does not create the folder, so callers that need it call
            // Directory.CreateDirectory themselves.
            return Path.Combine(EnvironmentHelper.GetMyDocumentsPath(), Ralsanex.Otdr.Globalization.Properties.Resources.INVARIANT_IOLM);
        }

        /// <summary>
        /// Builds the custom element image folder from the public documents folder, so one folder
        /// can be shared between users.
        /// </summary>
        public static string GetIOlmCustomElementImagePath()
        {
            string commonFolder = EnvironmentHelper.GetPublicDocumentsFolderPath();

            // When the public documents path comes back null or empty, the image folder falls back
            // to the user's My Documents folder.
            if (String.IsNullOrEmpty(commonFolder))
            {
                commonFolder = EnvironmentHelper.GetMyDocumentsPath();
            }

            return Path.Combine(commonFolder, Constants.CUSTOM_IMAGE_FOLDER);
        }

        // ----------------------------------------------------------------------
        // Fields
        // ----------------------------------------------------------------------

        private bool enableReportSaving;
        private bool enableSorFileExport;
        private bool enableFiberSectionSelection;
        private bool enableCumulativeLossSelection;
        private bool displaySecondLinkInverted;
        private bool enableAutosavePassOnly;
        /// <summary>
        /// Kilometres is the default unit; the serialization constructor replaces it with the
        /// stored unit name.
        /// </summary>
        private Unit distanceUnit = Unit.km;
        /// <summary>
        /// The path fields start as empty strings, and the constructors test for empty to decide
        /// when to apply a default folder.
        /// </summary>
        private string fileSavePath = string.Empty;
        private string customElementImagePath = string.Empty;
        private string currentBidirJobFilePath = string.Empty;
        /// <summary>
        /// These switches default to enabled; the serialization constructor can overwrite them with
        /// stored values.
        /// </summary>
        private bool enableFileFunctionality = true;
        private bool enableSoundNotifications = true;
        private bool enableAutomaticSwitching = true;
        private bool enablePassOnly = true;
        private bool enableAutomaticSaving = true;
        private bool enableOtdrRealTime = true;

        #region Unit B
        /// <summary>
        /// Read only by GetObjectData; when true, every \UnitB segment is removed from the save and
        /// bidirectional job paths before they are stored.
        /// </summary>
        public bool HasUnitBArgs { get; set; }
        /// <summary>
        /// Uses byPassPath, when it is non-empty, as the save folder instead of the default one,
        /// and tries to create it.
        /// </summary>
        public OlmPreferences(string byPassPath)
        {
            SetDefaultValues();
            if (!string.IsNullOrEmpty(byPassPath))
            {
                FileSavePath = byPassPath;
                // A folder that cannot be created is ignored here, so FileSavePath can name a
                // folder that does not exist.
                try
                {
                    Directory.CreateDirectory(FileSavePath);
                }
                catch
                { 
                }
            }
            // This branch runs only when byPassPath was null or empty, because the field starts
            // empty and SetDefaultValues leaves it unchanged.
            if (string.IsNullOrEmpty(FileSavePath))
            {
                FileSavePath = GetIOlmFilePath();
                try
                {
                    Directory.CreateDirectory(FileSavePath);
                }
                catch (Exception)
                {
                }
            }
            // customElementImagePath starts empty and SetDefaultValues never sets it, so this
            // default is always applied here; the image folder itself is not created.
            if (string.IsNullOrEmpty(CustomElementImagePath))
            {
                CustomElementImagePath = GetIOlmCustomElementImagePath();
            }
        }
        #endregion //Unit B

        // ----------------------------------------------------------------------
        // Constructor
        // ----------------------------------------------------------------------

        public OlmPreferences()
        {
            // The default constructor sets no selected files, so SelectedFile and SelectedFiles
            // stay null until Load, the serialization constructor or SetDefaultValues(true) fills
            // them.
            SetDefaultValues();

            if (string.IsNullOrEmpty(FileSavePath))
            {
                FileSavePath = GetIOlmFilePath();
                try
                {
                    // Directory.CreateDirectory does nothing if the folder already exists; any
                    // exception, such as a denied access, is swallowed and the path is kept.
                    Directory.CreateDirectory(FileSavePath);
                }
                catch (Exception)
                {
                }
            }
            if (string.IsNullOrEmpty(CustomElementImagePath))
            {
                CustomElementImagePath = GetIOlmCustomElementImagePath();
            }
        }

        /// <summary>
        /// Deserialization constructor: defaults are applied first, so any value that cannot be
        /// read keeps its default.
        /// </summary>
        [CLSCompliant(false)]
        protected OlmPreferences(ISerializationInfo info, StreamingContext context)
        {
            // SetDefaultValues runs before the null check, so it can also set report saving and
            // SOR export from the exchange mode service before stored values replace them.
            SetDefaultValues();

            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The keys are read in order inside one try block. If a read throws
            // SerializationException, that value and every later value in this block keep their
            // defaults.
            try
            {
                // The unit is stored by name and parsed ignoring case, so a stored "KM" still maps
                // to Unit.km.
                distanceUnit = (Unit)Enum.Parse(typeof(Unit), info.GetString("distanceUnit"), true);
                fileSavePath = info.GetString("fileSavePath");
                customElementImagePath = info.GetString("customElementImagePath");
                ImportPath = info.GetString("importPath");
                ExportPath = info.GetString("exportPath");
                enableFileFunctionality = info.GetBoolean("enableFileFunctionality");
                EnableSorFileExport = info.GetBoolean("enableSorFileExport");
                enableReportSaving = info.GetBoolean("enableReportSaving");
                enableSoundNotifications = info.GetBoolean("enableSoundNotifications");
                enableFiberSectionSelection = info.GetBoolean("enableFiberSectionSelection");
                SelectedFile = info.GetString("selectedFile");
                // Replaces the Report created by SetDefaultValues with the deserialized one.
                Report = (OlmReportPreferences)info.GetValue("report", typeof(OlmReportPreferences));
                displaySecondLinkInverted = info.GetBoolean("displaySecondLinkInverted");
                // The value written under enableDisplayMessageBlockingHtml is not read back; this
                // flag is always true after deserialization.
                EnableDisplayMessageBlockingHtml = true;
                enableAutomaticSwitching = info.GetBoolean("AutomaticSwitching");
                enablePassOnly = info.GetBoolean("PassOnly");
                enableCumulativeLossSelection = info.GetBoolean("enableCumulativeLossSelection");
                enableAutomaticSaving = info.GetBoolean("AutomaticSaving");
                enableAutosavePassOnly = info.GetBoolean("AutosavePassOnly");
                enableOtdrRealTime = info.GetBoolean("enableOtdrRealTime");
                SelectedFiles = (string[])info.GetValue("selectedFiles", typeof(string[]));
            }
            catch (SerializationException)
            {
            }

            // Read in its own try block so that a missing key here leaves the other blocks
            // unaffected; the path then stays empty.
            try
            {
                currentBidirJobFilePath = info.GetString("currentBidirJobFilePath");
            }
            catch (SerializationException)
            {
            }

            // Both transfer-dialog flags share a block: if the first key is missing, the second is
            // not read either and both stay false.
            try
            {
                DontShowAgainTransferDialog = info.GetBoolean("DontShowAgainTransferDialog");
                IsConfigurationHasBeenAlreadyTransfered = info.GetBoolean("IsConfigurationHasBeenAlreadyTransfered");
            }
            catch (SerializationException)
            {
            }

            // Fills empty paths after loading, using the helpers that create the folder or fall
            // back to the Desktop; any exception they throw is swallowed.
            try
            {
                if (String.IsNullOrEmpty(fileSavePath))
                {
                    fileSavePath = GetDefaultDataPathForPreferences();
                }

                if (String.IsNullOrEmpty(CustomElementImagePath))
                {
                    CustomElementImagePath = GetDefaultCustomElementImagePath();
                }
            }
            catch
            {

            }
        }

        // ----------------------------------------------------------------------
        // Properties
        // ----------------------------------------------------------------------

        public bool EnableFile
        {
            // EnableFile is backed by enableFileFunctionality, which is the name used as the
            // serialization key.
            get
            {
                return enableFileFunctionality;
            }

            set
            {
                // The equality check keeps repeated assignments from raising EnableFileChanged.
                if (value == enableFileFunctionality)
                {
                    return;
                }

                enableFileFunctionality = value;

                if (EnableFileChanged != null)
                {
                    EnableFileChanged(this, EventArgs.Empty);
                }
            }
        }
        public string FileSavePath
        {
            get
            {
                return fileSavePath;
            }

            set
            {
                // String == compares by value and ordinally, so a path that differs only in letter
                // case counts as a change and raises FileSavePathChanged.
                if (value == fileSavePath)
                {
                    return;
                }

                fileSavePath = value;

                if (FileSavePathChanged != null)
                {
                    FileSavePathChanged(this, EventArgs.Empty);
                }
            }
        }
        public string CustomElementImagePath
        {
            get
            {
                return customElementImagePath;
            }

            set
            {
                if (value == customElementImagePath)
                {
                    return;
                }

                customElementImagePath = value;

                if (CustomElementImagePathChanged != null)
                {
                    CustomElementImagePathChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Holds the path of the current bidirectional job file; it is read back under its own key
        /// so that older data without it still loads.
        /// </summary>
        public string CurrentBidirJobFilePath
        {
            get
            {
                return currentBidirJobFilePath;
            }

            set
            {
                if (value == currentBidirJobFilePath)
                {
                    return;
                }

                currentBidirJobFilePath = value;

                if (CurrentBidirJobFilePathChanged != null)
                {
                    CurrentBidirJobFilePathChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Both transfer flags are plain auto-properties with no change event; they are saved and
        /// restored through GetObjectData and the serialization constructor.
        /// </summary>
        public bool DontShowAgainTransferDialog { get; set; }

        public bool IsConfigurationHasBeenAlreadyTransfered { get; set; }
        public string FileOpenAndSaveAsPath { get; set; }
        public string ImportPath { get; set; }
        public string ExportPath { get; set; }
        public string ReportSavePath { get; set; }
        public OlmReportPreferences Report { get; set; }

        public bool EnableReportSaving
        {
            get
            {
                return enableReportSaving;
            }

            set
            {
                if (value == enableReportSaving)
                {
                    return;
                }

                enableReportSaving = value;

                if (EnableReportSavingChanged != null)
                {
                    EnableReportSavingChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Excluded from XmlSerializer output; it is always set to true by SetDefaultValues.
        /// </summary>
        [XmlIgnore]
        public bool EnableDisplayMessageBlockingHtml { get; set; }

        public bool EnableSoundNotifications
        {
            get
            {
                return enableSoundNotifications;
            }

            set
            {
                if (value == enableSoundNotifications)
                {
                    return;
                }

                enableSoundNotifications = value;

                if (EnableSoundNotificationsChanged != null)
                {
                    EnableSoundNotificationsChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool EnableFiberSectionSelection
        {
            get
            {
                return enableFiberSectionSelection;
            }
            set
            {
                if (enableFiberSectionSelection != value)
                {
                    enableFiberSectionSelection = value;
                    if (EnableFiberSectionSelectionChanged != null)
                    {
                        EnableFiberSectionSelectionChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public bool EnableCumulativeLossSelection
        {
            get
            {
                return enableCumulativeLossSelection;
            }
            set
            {
                if (enableCumulativeLossSelection != value)
                {
                    enableCumulativeLossSelection = value;
                    if (EnableCumulativeLossSelectionChanged != null)
                    {
                        EnableCumulativeLossSelectionChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public bool EnableAutomaticSwitching
        {
            get
            {
                return enableAutomaticSwitching;
            }
            set
            {
                if (enableAutomaticSwitching != value)
                {
                    enableAutomaticSwitching = value;
                    if (EnableAutomaticSwitchingChanged != null)
                    {
                        EnableAutomaticSwitchingChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public bool EnablePassOnly
        {
            get
            {
                return enablePassOnly;
            }
            set
            {
                if (enablePassOnly != value)
                {
                    enablePassOnly = value;
                    if (EnablePassOnlyChanged != null)
                    {
                        EnablePassOnlyChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public bool EnableAutomaticSaving
        {
            get
            {
                return enableAutomaticSaving;
            }
            set
            {
                if (enableAutomaticSaving != value)
                {
                    enableAutomaticSaving = value;
                    if (EnableAutomaticSavingChanged != null)
                    {
                        EnableAutomaticSavingChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public bool EnableAutosavePassOnly
        {
            get
            {
                return enableAutosavePassOnly;
            }
            set
            {
                if (enableAutosavePassOnly != value)
                {
                    enableAutosavePassOnly = value;
                    if (EnableAutosavePassOnlyChanged != null)
                    {
                        EnableAutosavePassOnlyChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike most flags, this one and EnableSorFileExport have no change event, so listeners
        /// are not told when they change.
        /// </summary>
        public bool DisplaySecondLinkInverted
        {
            get
            {
                return displaySecondLinkInverted;
            }
            set
            {
                if (displaySecondLinkInverted != value)
                {
                    displaySecondLinkInverted = value;
                }
            }
        }

        public bool EnableSorFileExport
        {
            get
            {
                return enableSorFileExport;
            }
            set
            {
                if ((value == enableSorFileExport))
                {
                    return;
                }

                enableSorFileExport = value;
            }
        }

        #region DistanceUnit
        /// <summary>
        /// Raises DistanceUnitChanged only when the new unit differs from the stored one.
        /// </summary>
        [CLSCompliant(false)]
        public Unit DistanceUnit
        {
            get
            {
                return distanceUnit;
            }
            set
            {
                if (value == distanceUnit)
                {
                    return;
                }

                distanceUnit = value;

                if (DistanceUnitChanged != null)
                {
                    DistanceUnitChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion //DistanceUnit

        #region SelectedFile
        public string SelectedFile { get; set; }
        #endregion //SelectedFile

        #region SelectedFiles
        public string[] SelectedFiles { get; set; }
        #endregion //SelectedFiles

        #region EnableOtdrRealTime
        public bool EnableOtdrRealTime
        {
            get
            {
                // The getter returns false whenever the option service reports that iADV is not
                // activated, whatever value is stored. The stored flag still takes effect again
                // once the option is active.
                if (!Context.Get<IOlmOptionService>().iADVActivated)
                {
                    return false;
                }

                return enableOtdrRealTime;
            }
            // The setter compares with the raw field, not with the getter, so setting true while
            // the option is inactive still stores true and raises the event even though the getter
            // keeps returning false.
            set
            {
                if (value == enableOtdrRealTime)
                {
                    return;
                }

                enableOtdrRealTime = value;

                if (EnableOtdrRealTimeChanged != null)
                {
                    EnableOtdrRealTimeChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion // EnableOtdrRealTime

        // ----------------------------------------------------------------------
        // Methods
        // ----------------------------------------------------------------------

        #region GetObjectData
        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // Writes the state under string keys that the protected constructor reads back; the
            // key names must match exactly, such as AutomaticSwitching for
            // enableAutomaticSwitching.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The unit is stored as its enum name, such as "km", which the constructor parses back
            // with Enum.Parse.
            info.AddValue("distanceUnit", distanceUnit.ToString());
            if (HasUnitBArgs)
            {
                // This also changes the field of this instance, not only the value written. For
                // example, "Jobs\UnitB" becomes "Jobs", so FileSavePath afterwards returns the
                // shortened path without raising FileSavePathChanged.
                fileSavePath = fileSavePath.Replace(@"\UnitB", "");

            }
            info.AddValue("fileSavePath", fileSavePath);
            info.AddValue("customElementImagePath", customElementImagePath);
            if (HasUnitBArgs)
            {
                // Like fileSavePath above, the field is rewritten in place before it is stored.
                currentBidirJobFilePath = currentBidirJobFilePath.Replace(@"\UnitB", "");
            }
            info.AddValue("currentBidirJobFilePath", currentBidirJobFilePath);
            info.AddValue("importPath", ImportPath);
            info.AddValue("exportPath", ExportPath);
            info.AddValue("enableFileFunctionality", enableFileFunctionality);
            info.AddValue("enableSorFileExport", EnableSorFileExport);
            info.AddValue("enableReportSaving", EnableReportSaving);
            info.AddValue("enableSoundNotifications", enableSoundNotifications);
            info.AddValue("enableFiberSectionSelection", enableFiberSectionSelection);
            info.AddValue("selectedFile", SelectedFile);
            // Report is stored as one value and read back as an OlmReportPreferences, which
            // serializes its own fields by key.
            info.AddValue("report", Report);
            info.AddValue("displaySecondLinkInverted", displaySecondLinkInverted);
            info.AddValue("enableDisplayMessageBlockingHtml", EnableDisplayMessageBlockingHtml);
            info.AddValue("AutomaticSwitching", enableAutomaticSwitching);
            info.AddValue("PassOnly", enablePassOnly);
            info.AddValue("enableCumulativeLossSelection", enableCumulativeLossSelection);
        
            info.AddValue("selectedFiles", SelectedFiles);
            info.AddValue("DontShowAgainTransferDialog", DontShowAgainTransferDialog);
            info.AddValue("IsConfigurationHasBeenAlreadyTransfered", IsConfigurationHasBeenAlreadyTransfered);
            info.AddValue("AutomaticSaving", enableAutomaticSaving);
            info.AddValue("AutosavePassOnly", enableAutosavePassOnly);
            info.AddValue("enableOtdrRealTime", enableOtdrRealTime);
        }

        #endregion

        /// <see cref="ICloneable.Clone"/>
        public virtual object Clone()
        {
            // MemberwiseClone also copies the event delegate fields, so the clone would share the
            // original's subscribers; the events below are set to null on the clone only.
            // SelectedFiles stays the same array in both objects.
            var clone = (OlmPreferences)MemberwiseClone();
            clone.EnableFileChanged = null;
            clone.EnableReportSavingChanged = null;
            clone.EnableSoundNotificationsChanged = null;
            clone.EnableFiberSectionSelectionChanged = null;
            clone.EnableCumulativeLossSelectionChanged = null;
            clone.DistanceUnitChanged = null;
            clone.FileSavePathChanged = null;
            clone.CustomElementImagePathChanged = null;
            clone.CurrentBidirJobFilePathChanged = null;
            // Runs after the shallow copy so that a subclass override can replace further shared
            // references.
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Gives the clone its own Report, so changing report options on one copy does not affect
        /// the other; a null Report stays null.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            var report = this.Report;
            if (report != null)
            {
                Report = (OlmReportPreferences)report.Clone();
            }
        }

        /// <summary>
        /// Returns the default data folder and tries to create it when it is missing; if creating
        /// it throws, the Desktop folder is returned instead.
        /// </summary>
        private string GetDefaultDataPathForPreferences()
        {
            string storageFolder = GetIOlmFilePath();
            if (!Directory.Exists(storageFolder))
            {
                try
                {
                    Directory.CreateDirectory(storageFolder);
                }
                catch (Exception)
                {
                    storageFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }
            }
            return storageFolder;
        }

        private string GetDefaultCustomElementImagePath()
        {
            // Unlike GetIOlmCustomElementImagePath, this uses the CommonDocuments special folder
            // directly, with no My Documents fallback; the Desktop is used only if the folder
            // cannot be created.
            string storageFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), Constants.CUSTOM_IMAGE_FOLDER);
            if (!Directory.Exists(storageFolder))
            {
                try
                {
                    Directory.CreateDirectory(storageFolder);
                }
                catch (Exception)
                {
                    storageFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }
            }
            return storageFolder;
        }

        /// <summary>
        /// Used by every constructor: sets the base defaults without selected files, then adjusts
        /// the export flags.
        /// </summary>
        private void SetDefaultValues()
        {
            SetDefaultValues(false);
            var exchangeModeService = Context.Get<IOlmExchangeModeService>();
            if (exchangeModeService != null)
            {
                // When the exchange mode service is present, report saving and SOR file export
                // both take its CanActivateExchangeMode value. Writing the fields directly raises
                // no change events.
                enableReportSaving = enableSorFileExport = exchangeModeService.CanActivateExchangeMode;
            }
        }

        /// <summary>
        /// Always replaces Report with a fresh instance, which discards any report options that
        /// were already set.
        /// </summary>
        public void SetDefaultValues(bool initializeSelectedFiles)
        {
            Report = new OlmReportPreferences();
            EnableDisplayMessageBlockingHtml = true;
            // With false, SelectedFile and SelectedFiles keep their current values, which are null
            // on a new instance.
            if (!initializeSelectedFiles)
            {
                return;
            }

            // With true, both the single selection and the one-element list are set to the default
            // setup id.
            SelectedFile = ThresholdsConfigHelper.DefaultSetupId;
            SelectedFiles = new string[] { ThresholdsConfigHelper.DefaultSetupId };
        }

        /// <summary>
        /// Parses the stream as XML and applies the recognised settings to this instance; malformed
        /// XML makes XmlDocument.Load throw, and that exception is not caught here.
        /// </summary>
        public bool Load(Stream preferencesStream)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver means external resources that the document refers to are not fetched
            // while parsing.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(preferencesStream);
            xmlDoc.PreserveWhitespace = true;
            return LoadPreferences(xmlDoc);
        }

        private bool LoadPreferences(XmlDocument xmlDocument)
        {
            if (xmlDocument == null)
            {
                return false;
            }
            // The XPath is evaluated from the document node, so it matches only a root element
            // named OlmPreferences; any other root makes Load return false with nothing changed.
            XmlNode node = xmlDocument.SelectSingleNode("OlmPreferences");
            if (node == null)
            {
                return false;
            }
            XmlNodeList list = node.ChildNodes;
            // Each ValidateBoolean call overwrites this flag, so the result comes from the last
            // boolean element parsed; elements with other names are ignored.
            bool isOnError = false;
            foreach (XmlNode element in list)
            {
                switch (element.Name)
                {
                    case "enableFiberSectionSelection":
                        // A value that cannot be parsed sets the flag to false and marks the
                        // error.
                        enableFiberSectionSelection = ValidateBoolean(element, out isOnError);
                        break;
                    case "selectedFile":
                        // The text is trimmed; an empty or whitespace-only value is skipped, so
                        // the current SelectedFile is kept.
                        String file = Convert.ToString(element.InnerText).Trim();
                        if (String.IsNullOrEmpty(file))
                        {
                            continue;
                        }
                        SelectedFile = file;
                        break;
                    // Only Config child elements are collected, and each is trimmed, so an empty
                    // Config is kept as an empty string.
                    case "selectedFiles":
                        var listOfResult = new List<string>();
                        foreach (XmlNode subElement in element.ChildNodes)
                        {
                            switch (subElement.Name)
                            {
                                case "Config":
                                    listOfResult.Add(Convert.ToString(subElement.InnerText).Trim());
                                    break;
                            }
                        }
                        // An empty selectedFiles element leaves the current SelectedFiles array
                        // unchanged instead of clearing it.
                        if (listOfResult.Count > 0)
                        {
                            SelectedFiles = listOfResult.ToArray();
                        }
                        break;
                    case "enableCumulativeLossSelection":
                        enableCumulativeLossSelection = ValidateBoolean(element, out isOnError);
                        break;
                }
            }
            // Returns false if the last boolean setting failed to parse. Any settings read before
            // that point stay applied.
            return !isOnError;
        }

        /// <summary>
        /// Builds a new document on every read, starting from the PreferencesEmpty resource
        /// template and appending the four XML-persisted settings to its OlmPreferences root.
        /// </summary>
        public XmlDocument XmlPreferences
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(Resources.PreferencesEmpty);
                XmlNode information = doc.SelectSingleNode("OlmPreferences");
                SaveXml(doc, information);
                return doc;
            }
        }

        /// <summary>
        /// Writes the same four settings that LoadPreferences reads, as siblings in this order. It
        /// expects SelectedFile and SelectedFiles to be set, for example by Load or
        /// SetDefaultValues(true).
        /// </summary>
        private void SaveXml(XmlDocument doc, XmlNode information)
        {
            if (doc == null || information == null)
            {
                return;
            }

            XmlElement element = doc.CreateElement("enableFiberSectionSelection");
            // bool.ToString writes "True" or "False", which ValidateBoolean parses back.
            element.InnerText = enableFiberSectionSelection.ToString(CultureInfo.InvariantCulture);
            information.AppendChild(element);
            element = doc.CreateElement("selectedFile");
            element.InnerText = SelectedFile.ToString(CultureInfo.InvariantCulture);
            information.AppendChild(element);
            element = doc.CreateElement("selectedFiles");
            // Each entry becomes a Config child of selectedFiles, which is the shape that
            // LoadPreferences expects.
            foreach (var file in SelectedFiles)
            {
                XmlNode node = doc.CreateElement("Config");
                node.InnerText = file.ToString(CultureInfo.InvariantCulture);
                element.AppendChild(node);
            }
            information.AppendChild(element);
            element = doc.CreateElement("enableCumulativeLossSelection");
            element.InnerText = enableCumulativeLossSelection.ToString(CultureInfo.InvariantCulture);
            information.AppendChild(element);
        }

        /// <summary>
        /// Converts an element's text to a bool. Any failure gives false with isOnError set, so
        /// callers cannot tell a stored false from a bad value without checking the flag.
        /// </summary>
        private static bool ValidateBoolean(XmlNode element, out bool isOnError)
        {
            isOnError = false;
            try
            {
                // Convert.ToBoolean accepts "true" or "false" in any letter case, with surrounding
                // white space; for example, " TRUE " gives true, while "1" or "yes" throws a
                // FormatException and ends up in the catch.
                return Convert.ToBoolean(element.InnerText.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                isOnError = true;
                return false;
            }
        }
    }
}
