/*
 * Keeps named UI settings whose defaults come from an embedded XML resource. Each setting path
 * gets its own copy of a default, created when it is first requested. Once saving is turned on,
 * changes to those copies queue thread-pool writes of every current setting. One write goes to a
 * plain-text file of "path id value" lines. Another goes to an XML power-failure file when
 * power-failure mode and StorePowerUpSetting are on. InitializeSuiSettings reads the text file
 * back on a pool thread. The reset methods copy default values into the existing setting objects.
 * InitializeSuiSettings or RestoreDefaultAtStartup must run before settings are fetched for their
 * changes to be saved.
 */
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Services.UI.Controls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml;

namespace Ralsanex.Protocol.Design.UI
{
    /// <summary>
    /// Three locks are used. m_currentSettingsList guards lookups and the XML save. The instance
    /// itself guards reading and writing the text file and RestoreToDefault. m_powerFailureLock
    /// guards the power-failure file.
    /// </summary>
    public class SettingManager : IDisposable, ISettingManagerService
    {
        /// <summary>
        /// These names are shared by SaveSetting and LoadSetting, so changing one changes both the
        /// written and the expected XML.
        /// </summary>
        private const String SettingPathAttribute = "settingPath";
        private const String IDAttribute = "ID";
        private const String ValueTag = "Value";

        private const String SettingTag = "Setting";
        private const String SettingsTag = "SETTINGS";


        #region private data members

        /// <summary>
        /// Fixed at construction. Every read, write and delete of the power-failure file checks it.
        /// </summary>
        private readonly bool m_powerFailure;
        /// <summary>
        /// Stays null until InitializeSuiSettings or RestoreDefaultAtStartup sets it. Until then,
        /// changes queue no text-file save.
        /// </summary>
        private String m_suiSettingsFileName;
        /// <summary>
        /// Once true, settings that GetSuiSetting creates afterwards are subscribed to change
        /// notifications.
        /// </summary>
        private bool m_saveSuiSettings;
        private bool m_storePowerUpSetting;
        private String m_powerFailureFile;
        /// <summary>
        /// Set only while DeserializeSuiSettingsThreadFunc holds the instance lock.
        /// setting_SettingChanged reads it together with the thread ID.
        /// </summary>
        private bool m_isDeserializationInProgress;
        /// <summary>
        /// The thread that reads the settings file back while m_isDeserializationInProgress is set.
        /// </summary>
        private int m_deserializationThreadId;
        /// <summary>
        /// Serializes writes and reads of the power-failure file.
        /// </summary>
        private readonly object m_powerFailureLock = new object();

        /// <summary>
        /// Keyed by setting name. An entry is null when its configured type was not recognised.
        /// These objects are never handed out, only copied by GetDefaultSuiSetting.
        /// </summary>
        private readonly Dictionary<string, ISuiSetting> m_defaultSettingsList = new Dictionary<string, ISuiSetting>();

        // The key is the setting path, and the value is a dictionary that contains ID and setting pair.
        private readonly Dictionary<string, Dictionary<string, ISuiSetting>> m_currentSettingsList
            = new Dictionary<string, Dictionary<string, ISuiSetting>>();

        private bool m_isInitialized;
        #endregion

        // Constructor
        public SettingManager(string applicationConfig, bool powerFailure)
        {
            m_powerFailure = powerFailure;
            // The argument is an embedded resource name in the entry assembly. An unknown name
            // yields a null stream, and Initialize then throws.
            using (Stream xmlStream = Assembly.GetEntryAssembly().GetManifestResourceStream(applicationConfig))
            {
                Initialize(xmlStream);
            }
        }

        public void Dispose()
        {
            // The dictionaries are cleared, so setting objects handed out earlier are no longer
            // reachable through this manager.
            m_currentSettingsList.Clear();
            m_defaultSettingsList.Clear();
            // In power-failure mode the file is deleted on Dispose, so it remains on disk only
            // when Dispose is not reached.
            if (m_powerFailure &&
                    (!string.IsNullOrEmpty(m_powerFailureFile)
                        && (File.Exists(m_powerFailureFile))))
            {
                File.Delete(m_powerFailureFile);
            }
        }

        public bool StorePowerUpSetting
        {
            get { return m_storePowerUpSetting; }
            set
            {
                // Assigning the current value again does nothing, so the file is neither written
                // nor deleted.
                if (m_storePowerUpSetting == value)
                    return;

                m_storePowerUpSetting = value;

                if (m_storePowerUpSetting)
                {
                    // Turning the flag on writes the current state at once, through the same path
                    // used for a change. That path also queues the text-file save once a file name
                    // is set.
                    setting_SettingChanged();
                }
                else
                {
                    // Turning the flag off removes any stored power-failure state in power-failure
                    // mode.
                    if (m_powerFailure &&
                        (!string.IsNullOrEmpty(m_powerFailureFile) &&
                         (File.Exists(m_powerFailureFile))))
                    {
                        File.Delete(m_powerFailureFile);
                    }
                }
            }
        }

        /// <summary>
        /// Read the default settings from application configuration file.
        /// </summary>
        /// <param name="streamAppConfig"></param>
        private void Initialize(Stream streamAppConfig)
        {
            if (m_isInitialized)
                return;


            // A missing configuration resource is reported here as a NullReferenceException.
            if (streamAppConfig == null)
                throw new NullReferenceException("The Application Configuration for SUI setting is not defined");

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ConformanceLevel = ConformanceLevel.Document;
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;

            // The stream must be seekable, because it is rewound before it is read.
            streamAppConfig.Position = 0;

            using (XmlReader appConfigReader = XmlReader.Create(streamAppConfig, settings))
            {
                // Every element named "setting" (lower case) anywhere in the resource becomes one
                // default. Its attributes are "name", "type" and "value".
                while (appConfigReader.ReadToFollowing("setting"))
                {
                    ISuiSetting newSetting = null;
                    // A type other than int32, boolean, double, int64 or string, or a missing
                    // type, leaves newSetting null.
                    string s = appConfigReader.GetAttribute("type");
                    if (s != null)
                    {
                        switch (s)
                        {
                            case "int32":
                                // Convert returns 0 for a missing "value" attribute (false in the
                                // boolean case), and "42" gives 42. Text that is not a number
                                // throws FormatException, and construction fails.
                                newSetting = new SuiSetting<int>(Convert.ToInt32(appConfigReader.GetAttribute("value")));
                                break;
                            case "boolean":
                                newSetting = new SuiSetting<bool>(Convert.ToBoolean(appConfigReader.GetAttribute("value")));
                                break;
                            case "double":
                                newSetting = new SuiSetting<double>(Convert.ToDouble(appConfigReader.GetAttribute("value")));
                                break;
                            case "int64":
                                newSetting = new SuiSetting<long>(Convert.ToInt64(appConfigReader.GetAttribute("value")));
                                break;
                            case "string":
                                newSetting = new SuiSetting<string>(appConfigReader.GetAttribute("value"));
                                break;
                        }
                    }

                    // A repeated name throws ArgumentException, and a missing name throws
                    // ArgumentNullException. A null setting is stored, so that name never yields a
                    // setting.
                    m_defaultSettingsList.Add(appConfigReader.GetAttribute("name"), newSetting);
                }
            }

            m_isInitialized = true;
        }

        /// <summary>
        /// Get the current setting.
        /// </summary>
        /// <param name="settingName">Id of the setting.</param>
        /// <returns>The current setting.</returns>
        public ISuiSetting GetSuiSetting(string settingName)
        {
            // The name also serves as the path, so GetSuiSetting("Volume") looks up path "Volume",
            // ID "Volume".
            return GetSuiSetting(settingName, settingName);
        }


        /// <summary>
        /// Get the current setting.
        /// </summary>
        /// <param name="settingPath">The path of the setting.</param>
        /// <param name="settingName">Id of the setting.</param>
        /// <returns>The current setting.</returns>
        public ISuiSetting GetSuiSetting(string settingPath, string settingName)
        {
            // The lock makes lookup-and-create atomic, so two threads asking for the same path and
            // ID get the same object.
            lock (m_currentSettingsList)
            {
                if (m_currentSettingsList.ContainsKey(settingPath))
                {
                    Dictionary<string, ISuiSetting> originalSettings = m_currentSettingsList[settingPath];
                    if (originalSettings.ContainsKey(settingName))
                    {
                        return originalSettings[settingName];
                    }
                    else
                    {
                        // An ID missing under an existing path gets a fresh copy of the default
                        // for that name.
                        ISuiSetting defaultSetting = GetDefaultSuiSetting(settingName);

                        if (defaultSetting != null)
                        {
                            // Subscription is decided only here, when the setting is created. A
                            // setting created before saving or StorePowerUpSetting was enabled
                            // never reports its changes.
                            if (m_storePowerUpSetting
                                || m_saveSuiSettings)
                            {
                                defaultSetting.SettingChanged += setting_SettingChanged;
                            }
                            // The copy is kept, so later calls for the same path and ID return
                            // this object.
                            originalSettings.Add(settingName, defaultSetting);
                            return defaultSetting;
                        }
                    }
                }
                else
                {
                    ISuiSetting defaultSetting = GetDefaultSuiSetting(settingName);

                    if (defaultSetting != null)
                    {
                        if (m_storePowerUpSetting
                            || m_saveSuiSettings)
                        {
                            defaultSetting.SettingChanged += setting_SettingChanged;
                        }

                        // A new path is created together with its first setting. An unknown name
                        // creates no path entry.
                        Dictionary<string, ISuiSetting> originalSettings =
                        new Dictionary<string, ISuiSetting> {{settingName, defaultSetting}};
                        m_currentSettingsList.Add(settingPath, originalSettings);

                        return defaultSetting;
                    }
                }
            }

            // Null means the name has no default, or its default type was not recognised.
            return null;
        }

        /// <summary>
        /// Returns a new object carrying the default value, or null. With a default "Volume"=5,
        /// paths "A" and "B" each get their own SuiSetting&lt;int&gt;(5). Changing one leaves the
        /// other and the default unchanged.
        /// </summary>
        private ISuiSetting GetDefaultSuiSetting(string settingName)
        {
            ISuiSetting result = null;
            if (m_defaultSettingsList.ContainsKey(settingName))
            {
                ISuiSetting defaultSetting = m_defaultSettingsList[settingName];

                if (defaultSetting != null)
                {
                    if (defaultSetting is SuiSetting<int>)
                    {
                        result = new SuiSetting<int>(((SuiSetting<int>)defaultSetting).Value);
                    }
                    else if (defaultSetting is SuiSetting<bool>)
                    {
                        result = new SuiSetting<bool>(((SuiSetting<bool>)defaultSetting).Value);
                    }
                    else if (defaultSetting is SuiSetting<double>)
                    {
                        result = new SuiSetting<double>(((SuiSetting<double>)defaultSetting).Value);
                    }
                    else if (defaultSetting is SuiSetting<long>)
                    {
                        result = new SuiSetting<long>(((SuiSetting<long>)defaultSetting).Value);
                    }
                    else if (defaultSetting is SuiSetting<string>)
                    {
                        result = new SuiSetting<string>(((SuiSetting<string>)defaultSetting).Value);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Load the value of all settings from a XML Reader.
        /// </summary>
        /// <param name="reader"></param>
        public void LoadSetting(XmlReader reader)
        {
            try
            {
                // Each Setting element is matched by its ID and settingPath attributes, and the
                // setting is created from its default if absent. Elements whose name has no
                // default are skipped.
                while (reader.ReadToFollowing(SettingTag))
                {
                    ISuiSetting setting = GetSuiSetting(
                        reader.GetAttribute(SettingPathAttribute), 
                        reader.GetAttribute(IDAttribute));
                    
                    if (setting != null)
                    {
                        // The value is taken from the next Value element after the Setting start,
                        // the layout that WriteSettingElement produces.
                        reader.ReadToFollowing(ValueTag);
                        string value = reader.ReadString();
                        // Parsing uses the current culture, the same culture SaveSetting writes
                        // with. A FormatException is not caught and reaches the caller. An
                        // XmlException ends the load silently, and values already applied stay.
                        if (setting is SuiSetting<int>)
                        {
                            ((SuiSetting<int>)setting).Value = int.Parse(value);
                        }
                        else if (setting is SuiSetting<bool>)
                        {
                            ((SuiSetting<bool>)setting).Value = bool.Parse(value);
                        }
                        else if (setting is SuiSetting<double>)
                        {
                            ((SuiSetting<double>)setting).Value = double.Parse(value);
                        }
                        else if (setting is SuiSetting<long>)
                        {
                            ((SuiSetting<long>)setting).Value = long.Parse(value);
                        }
                        else if (setting is SuiSetting<string>)
                        {
                            ((SuiSetting<string>)setting).Value = value;
                        }
                    }
                }
            }
            catch(XmlException)
            {}
        }

        /// <summary>
        /// Store the value of all setting to a XML Writer.
        /// </summary>
        /// <param name="writer"></param>
        public void SaveSetting(XmlWriter writer)
        {
            // Writes one SETTINGS element holding a Setting element for every path and ID pair
            // currently held.
            writer.WriteStartElement(SettingsTag);

            // Locked like GetSuiSetting, so no setting can be created on another thread during
            // this loop.
            lock (m_currentSettingsList)
            {
                foreach (string settingGuid in m_currentSettingsList.Keys)
                {
                    Dictionary<string, ISuiSetting> originalSettings = m_currentSettingsList[settingGuid];

                    foreach (string settingID in originalSettings.Keys)
                    {
                        // Tab_PageSelection is never written, so loading this XML never restores
                        // it.
                        if(settingID.Equals("Tab_PageSelection"))
                            continue;
                    
                        ISuiSetting setting = originalSettings[settingID];

                        WriteSettingElement(writer, settingGuid, setting, settingID);
                    }
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes &lt;Setting ID="id"
        /// settingPath="path"&gt;&lt;Value&gt;text&lt;/Value&gt;&lt;/Setting&gt;. A null setting or
        /// an unrecognised type writes an empty Value.
        /// </summary>
        private static void WriteSettingElement(XmlWriter writer, string settingPath, ISuiSetting setting, string settingName)
        {
            writer.WriteStartElement(SettingTag);
            writer.WriteAttributeString(IDAttribute, settingName);
            writer.WriteAttributeString(SettingPathAttribute, settingPath);
            string value = string.Empty;
            if (setting is SuiSetting<int>)
            {
                value = ((SuiSetting<int>)setting).Value.ToString();
            }
            else if (setting is SuiSetting<bool>)
            {
                value = ((SuiSetting<bool>)setting).Value.ToString();
            }
            else if (setting is SuiSetting<double>)
            {
                // ToString uses the current culture, which matches the double.Parse in LoadSetting
                // under the same culture.
                value = ((SuiSetting<double>)setting).Value.ToString();
            }
            else if (setting is SuiSetting<long>)
            {
                value = ((SuiSetting<long>)setting).Value.ToString();
            }
            else if (setting is SuiSetting<string>)
            {
                value = ((SuiSetting<string>)setting).Value;
            }
            writer.WriteElementString(ValueTag, value);
            writer.WriteEndElement();
        }

        public void RestorePowerFailureSetting()
        {
            // Reading happens only in power-failure mode, after InitializeSuiSettings or
            // RestoreDefaultAtStartup has set the file name, and when the file exists.
            if (m_powerFailure &&
                (!string.IsNullOrEmpty(m_powerFailureFile) && (File.Exists(m_powerFailureFile))))
            {
                // Holding the lock keeps this read from overlapping a write by
                // storePowerUpSettingThreadFunc.
                lock (m_powerFailureLock)
                {
                    using (XmlReader reader = XmlReader.Create(m_powerFailureFile))
                    {
                        // Values assigned here come from the calling thread, not the
                        // deserialization thread. Any change notifications they raise therefore go
                        // on to queue saves.
                        LoadSetting(reader);
                    }
                }
            }
        }

        public void ResetSetting(string settingName)
        {
            ISuiSetting result = null;
            // Only names with a default are reset. A stored default of null leaves result null,
            // but such a name never has a current setting.
            if (m_defaultSettingsList.TryGetValue(settingName, out result))
            {
                // The same name is reset under every path that holds it.
                foreach (string settingGuid in m_currentSettingsList.Keys)
                {
                    Dictionary<string, ISuiSetting> originalSettings = m_currentSettingsList[settingGuid];
                    if (originalSettings.ContainsKey(settingName))
                    {
                        ISuiSetting originalSetting = originalSettings[settingName];
                        // The default value is copied into the existing object rather than
                        // replacing it, so references returned earlier by GetSuiSetting stay
                        // current.
                        if (originalSetting is SuiSetting<int>)
                        {
                            ((SuiSetting<int>)originalSetting).Value = ((SuiSetting<int>)result).Value;
                        }
                        else if (originalSetting is SuiSetting<bool>)
                        {
                            ((SuiSetting<bool>)originalSetting).Value = ((SuiSetting<bool>)result).Value;
                        }
                        else if (originalSetting is SuiSetting<double>)
                        {
                            ((SuiSetting<double>)originalSetting).Value = ((SuiSetting<double>)result).Value;
                        }
                        else if (originalSetting is SuiSetting<long>)
                        {
                            ((SuiSetting<long>)originalSetting).Value = ((SuiSetting<long>)result).Value;
                        }
                        else if (originalSetting is SuiSetting<string>)
                        {
                            ((SuiSetting<string>)originalSetting).Value = ((SuiSetting<string>)result).Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets the given setting object to the default of the name it is stored under, in
        /// whichever path holds it.
        /// </summary>
        public void ResetSetting(ISuiSetting setting)
        {
            foreach (string settingGuid in m_currentSettingsList.Keys)
            {
                Dictionary<string, ISuiSetting> originalSettings = m_currentSettingsList[settingGuid];
                ISuiSetting originalSetting;
                string settingName = null;
                // If the object were stored under several IDs in one path, the last matching ID
                // would win.
                foreach (KeyValuePair<string, ISuiSetting> entry in originalSettings)
                {
                    if (ReferenceEquals(entry.Value, setting))
                        settingName = entry.Key;
                }
                if (settingName != null && originalSettings.TryGetValue(settingName, out originalSetting))
                {
                    ISuiSetting defaultSetting;
                    // A name without a default is skipped, and the other paths are still searched.
                    if (!m_defaultSettingsList.TryGetValue(settingName, out defaultSetting))
                        continue;

                    // The default is cast to the same type as the current setting. Both come from
                    // the same default entry through GetDefaultSuiSetting.
                    if (originalSetting is SuiSetting<int>)
                    {
                        ((SuiSetting<int>)originalSetting).Value = ((SuiSetting<int>)defaultSetting).Value;
                    }
                    else if (originalSetting is SuiSetting<bool>)
                    {
                        ((SuiSetting<bool>)originalSetting).Value = ((SuiSetting<bool>)defaultSetting).Value;
                    }
                    else if (originalSetting is SuiSetting<double>)
                    {
                        ((SuiSetting<double>)originalSetting).Value = ((SuiSetting<double>)defaultSetting).Value;
                    }
                    else if (originalSetting is SuiSetting<long>)
                    {
                        ((SuiSetting<long>)originalSetting).Value = ((SuiSetting<long>)defaultSetting).Value;
                    }
                    else if (originalSetting is SuiSetting<string>)
                    {
                        ((SuiSetting<string>)originalSetting).Value = ((SuiSetting<string>)defaultSetting).Value;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on a pool thread and rewrites the whole power-failure file from the current
        /// settings.
        /// </summary>
        private void storePowerUpSettingThreadFunc(Object state)
        {
            if (m_powerFailure && !string.IsNullOrEmpty(m_powerFailureFile))
            {
                XmlWriterSettings settings = new XmlWriterSettings
                {
                    Indent = true, OmitXmlDeclaration = true, NewLineOnAttributes = false
                };

                lock (m_powerFailureLock)
                {
                    // XmlWriter.Create replaces any existing file, so the file always holds the
                    // full current state.
                    using (XmlWriter appConfigWriter = XmlWriter.Create(m_powerFailureFile, settings))
                    {
                        if (appConfigWriter != null)
                        {
                            // The Application root wraps the SETTINGS element. LoadSetting still
                            // finds each Setting, because ReadToFollowing searches the whole
                            // document.
                            appConfigWriter.WriteStartElement("Application");
                            SaveSetting(appConfigWriter);
                            appConfigWriter.WriteEndElement();

                            appConfigWriter.Flush();
                            appConfigWriter.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on a pool thread and rewrites the whole text file from the current settings.
        /// </summary>
        private void SerializeSuiSettingsThreadFunc(Object state)
        {
            // The instance lock makes this save wait while a read or RestoreToDefault is running.
            lock (this)
            {
                if (m_suiSettingsFileName != null)
                {
                    TextWriter textWriter = null;
                    try
                    {
                        textWriter = new StreamWriter(m_suiSettingsFileName);
                        // The keys are copied into lists before they are iterated.
                        List<string> settingGuidList = new List<string>(m_currentSettingsList.Keys);

                        foreach (string settingGuid in settingGuidList)
                        {
                            Dictionary<string, ISuiSetting> settingList = m_currentSettingsList[settingGuid];
                            List<string> settingIdList = new List<string>(settingList.Keys);

                            foreach (string settingID in settingIdList)
                            {
                                ISuiSetting setting = settingList[settingID];

                                string value = string.Empty;

                                if (setting is SuiSetting<int>)
                                {
                                    value = ((SuiSetting<int>)setting).Value.ToString();
                                }
                                else if (setting is SuiSetting<bool>)
                                {
                                    value = ((SuiSetting<bool>)setting).Value.ToString();
                                }
                                else if (setting is SuiSetting<double>)
                                {
                                    value = ((SuiSetting<double>)setting).Value.ToString();
                                }
                                else if (setting is SuiSetting<long>)
                                {
                                    value = ((SuiSetting<long>)setting).Value.ToString();
                                }
                                else if (setting is SuiSetting<string>)
                                {
                                    value = ((SuiSetting<string>)setting).Value;
                                }

                                // Empty values are not written. A string setting holding "" is
                                // therefore absent from the file, and it reverts to its default on
                                // the next read.
                                if (value != string.Empty)
                                {
                                    // Example line: path "Main", ID "Title", value "My Title"
                                    // gives "Main Title My Title".
                                    textWriter.WriteLine(
                                        string.Format("{0} {1} {2}", settingGuid, settingID, value));
                                }
                            }
                        }

                        textWriter.Close();
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // Any exception while writing is swallowed, and the writer is still
                        // closed.
                        if (textWriter != null)
                            textWriter.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Runs on a pool thread. It reads the text file and applies each line to the setting named
        /// by its path and ID, creating that setting from its default if needed.
        /// </summary>
        private void DeserializeSuiSettingsThreadFunc(Object state)
        {
            // Held until the read ends, so a save queued meanwhile waits for it.
            Monitor.Enter(this);
            // The thread ID is recorded before the flag is set. setting_SettingChanged compares
            // both to ignore only the changes this thread makes.
            m_deserializationThreadId = Thread.CurrentThread.ManagedThreadId;
            m_isDeserializationInProgress = true;

            try
            {
                // A missing file leaves every setting at its default.
                if (File.Exists(m_suiSettingsFileName))
                {
                    TextReader textReader = new StreamReader(m_suiSettingsFileName);
                    string textLine;

                    while ((textLine = textReader.ReadLine()) != null)
                    {
                        // Splitting into at most three parts keeps the spaces of a string value,
                        // while a path or ID that contains a space still shifts the parts.
                        string[] splitLine = textLine.Split(new char[] { ' ' }, 3);

                        // "Main Title My Title" splits into "Main", "Title" and "My Title". A line
                        // with fewer than three parts is ignored.
                        if (3 == splitLine.GetLength(0))
                        {
                            // splitLine[0] is the setting path
                            // splitLine[1] is the setting ID
                            // splitLine[2] is the setting value

                            ISuiSetting setting = GetSuiSetting(splitLine[0], splitLine[1]);

                            // A value that cannot be converted skips only that line, and the rest
                            // of the file is still applied. A line whose name has no default gives
                            // null and is also skipped.
                            try
                            {
                                if (setting is SuiSetting<int>)
                                {
                                    ((SuiSetting<int>)setting).Value = Convert.ToInt32(splitLine[2]);
                                }
                                else if (setting is SuiSetting<bool>)
                                {
                                    ((SuiSetting<bool>)setting).Value = Convert.ToBoolean(splitLine[2]);
                                }
                                else if (setting is SuiSetting<double>)
                                {
                                    ((SuiSetting<double>)setting).Value = Convert.ToDouble(splitLine[2]);
                                }
                                else if (setting is SuiSetting<long>)
                                {
                                    ((SuiSetting<long>)setting).Value = Convert.ToInt64(splitLine[2]);
                                }
                                else if (setting is SuiSetting<string>)
                                {
                                    ((SuiSetting<string>)setting).Value = splitLine[2];
                                }
                            }
                            catch (FormatException)
                            {
                            }
                            catch (OverflowException)
                            {
                            }
                        }
                    }

                    textReader.Close();
                }
            }
            finally
            {
                // The flag is cleared before the lock is released, so a save waiting on the lock
                // sees the read as finished.
                m_isDeserializationInProgress = false;
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// File names are set and saving is enabled before the read is queued. Settings fetched
        /// after this call are subscribed, while the read runs concurrently on the pool.
        /// </summary>
        public void InitializeSuiSettings(string applicationName, Address moduleAddress)
        {
            m_suiSettingsFileName = GetSuiSettingsFileName(applicationName, moduleAddress);
            m_powerFailureFile = GetPowerFailureSuiSettingsFileName(applicationName, moduleAddress);
            m_saveSuiSettings = true;

            ThreadPool.QueueUserWorkItem(DeserializeSuiSettingsThreadFunc);
        }

        /// <summary>
        /// Both saved files are deleted and saving is enabled, but nothing is read back, so
        /// settings start from their defaults.
        /// </summary>
        public void RestoreDefaultAtStartup(string applicationName, Address moduleAddress)
        {
            m_suiSettingsFileName = GetSuiSettingsFileName(applicationName, moduleAddress);
            m_powerFailureFile = GetPowerFailureSuiSettingsFileName(applicationName, moduleAddress);

            if (!string.IsNullOrEmpty(m_suiSettingsFileName) && File.Exists(m_suiSettingsFileName))
                File.Delete(m_suiSettingsFileName);
            if (!string.IsNullOrEmpty(m_powerFailureFile) && File.Exists(m_powerFailureFile))
                File.Delete(m_powerFailureFile);
            
            m_saveSuiSettings = true;
        }
        
        /// <summary>
        /// The instance lock keeps saves queued by the resets waiting until all resets are done.
        /// </summary>
        public void RestoreToDefault()
        {
            lock (this)
            {
                foreach (var settings in m_currentSettingsList)
                {
                    foreach (var setting in settings.Value)
                    {
                        // Resetting by name affects that name under every path. A name held by
                        // several paths is reset more than once, with the same result.
                        ResetSetting(setting.Key);
                    }
                }
            }
        }

        private static string GetSuiSettingsFileName(string applicationName, Address moduleAddress)
        {
            // The folder is the user's application-data folder plus applicationName.
            // CreateDirectory makes it if it is missing and does nothing if it exists.
            string basePath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                applicationName);
            Directory.CreateDirectory(basePath);

            string filename;

            // An address with Link 1, Card 2, Unit 0 and Slot 3 gives "SUISettings_1_2_0_3.cfg",
            // so each module keeps its own file.
            if (moduleAddress != null)
            {
                filename = Path.Combine(basePath,
                                        string.Format(
                                            "SUISettings_{0}_{1}_{2}_{3}.cfg", 
                                            moduleAddress.Link, 
                                            moduleAddress.Card, 
                                            moduleAddress.Unit, 
                                            moduleAddress.Slot));
            }
            else
            {
                // A null address uses one shared demo file.
                filename = Path.Combine(basePath, "SUISettings_Demo.cfg");
            }
            return filename;
        }

        /// <summary>
        /// Builds the path the same way as GetSuiSettingsFileName, with the PowerFailureSuiSettings
        /// prefix. A null address also uses a shared demo file.
        /// </summary>
        private static string GetPowerFailureSuiSettingsFileName(string applicationName, Address moduleAddress)
        {
            string basePath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                applicationName);
            Directory.CreateDirectory(basePath);

            string filename;

            if (moduleAddress != null)
            {
                filename = Path.Combine(basePath,
                                        string.Format(
                                            "PowerFailureSuiSettings_{0}_{1}_{2}_{3}.cfg", 
                                            moduleAddress.Link, 
                                            moduleAddress.Card, 
                                            moduleAddress.Unit, 
                                            moduleAddress.Slot));
            }
            else
            {
                filename = Path.Combine(basePath, "PowerFailureSuiSettings_Demo.cfg");
            }
            return filename;
        }

        /// <summary>
        /// Called for every change of a subscribed setting, and by StorePowerUpSetting when it is
        /// turned on. Each call queues full rewrites rather than writing just the changed value.
        /// </summary>
        private void setting_SettingChanged()
        {
            // Setting values that are deserialized should not trigger
            // the serialization function.
            if (m_isDeserializationInProgress
                && m_deserializationThreadId == Thread.CurrentThread.ManagedThreadId)
                return;

            // The power-failure file is written only when both StorePowerUpSetting and
            // power-failure mode are on.
            if (m_storePowerUpSetting && m_powerFailure)
            {
                ThreadPool.QueueUserWorkItem(storePowerUpSettingThreadFunc);
            }

            // The text-file save is queued once a file name is set. It runs under the instance
            // lock, so it waits for any read still in progress.
            if (m_suiSettingsFileName != null)
            {
                ThreadPool.QueueUserWorkItem(SerializeSuiSettingsThreadFunc);
            }
        }

    }
}
