/*
 * Keeps the update manager's XML files under the isolated path: an operation log capped at 1000
 * entries, a settings file, and a service list file whose entries carry start and stop order
 * numbers. Each method builds its own path from UpdateManagerConstants and loads, rewrites or
 * recreates its file by itself, so callers need no setup. Missing files are mostly replaced by a
 * skeleton or by default content instead of being reported. readLogXML fills the logInformation
 * field that Save later writes out as text, so Save relies on readLogXML having run first.
 * VerifyGSLFile makes sure the service list file exists with the expected identification, then
 * merges in services from installed product packs through InsertServiceToGSL. GetServicesToStart
 * and GetServicesToStop read that file back as name arrays sorted by their order numbers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace UpdateManager.Definitions
{
    /// <summary>
    /// Holds two pieces of state between calls, logInformation and m_path; every file path is
    /// rebuilt inside each method.
    /// </summary>
    public class XmlManager
    {
        /// <summary>
        /// Filled by readLogXML and read by Save. Its length equals the number of LogEntry
        /// elements, and slots after the last entry that had a DateTime child stay null.
        /// </summary>
        LogInformation[] logInformation;
        /// <summary>
        /// Writes a new log entry in the XML log file
        /// </summary>
        /// <param name="operation">Operation to log</param>
        /// <returns>True, if log is updated successfully, otherwise false.</returns>
        public bool writeLogEntry(string operation)
        {
            // Same log path as readLogXML and ClearList, so all three work on one file.
            string xmlPath = UpdateManagerConstants.IsolatedUMPath + @"\" + UpdateManagerConstants.XmlLogFile;
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                // Only two load failures are handled below; any other exception, such as an access
                // error, reaches the caller instead of becoming false.
                xmlDoc.Load(xmlPath);
            }
            catch (FileNotFoundException ex)
            {
                // A missing log is created holding only an UpdateManager start element. Close
                // completes the open element, so the reload that follows sees an empty
                // UpdateManager root.
                XmlTextWriter writer = new XmlTextWriter(xmlPath, Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                writer.WriteStartElement("UpdateManager");
                writer.Close();
                xmlDoc.Load(xmlPath);
            }
            catch (XmlException ex)
            {
                // A log that cannot be parsed is overwritten with the same empty skeleton, so all
                // of its earlier entries are lost.
                XmlTextWriter writer = new XmlTextWriter(xmlPath, Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                writer.WriteStartElement("UpdateManager");
                writer.Close();
                xmlDoc.Load(xmlPath);
            }
            try
            {
                // The root element, which is UpdateManager when the skeleton above was just
                // written.
                XmlNode OldFirstNode = xmlDoc.DocumentElement;

                // create the element
                XmlElement rootNode = xmlDoc.CreateElement("LogEntry");

                // The cap keeps the file at 1000 entries at most: with 1000 children, the first
                // and oldest is removed (999 left) before the new one is appended (1000 again).
                if (OldFirstNode != null)
                {
                    //Unable to set more than 1000 lines
                    if (OldFirstNode.ChildNodes.Count >= 1000  )
                        OldFirstNode.RemoveChild(OldFirstNode.FirstChild);
                    // add it to the document
                    OldFirstNode.AppendChild(rootNode);
                }
                XmlElement newOperation = rootNode;

                XmlElement newDateTimeOperation = xmlDoc.CreateElement("DateTime");
                // Written in the current culture's default format. readLogXML parses it back with
                // Convert.ToDateTime under the current culture, so both sides depend on the same
                // culture settings.
                newDateTimeOperation.InnerText = System.DateTime.Now.ToString();
                newOperation.AppendChild(newDateTimeOperation);

                XmlElement newNewOperation = xmlDoc.CreateElement("Operation");
                newNewOperation.InnerText = operation;
                newOperation.AppendChild(newNewOperation);

                // If the document had no root, DocumentElement is null at this point and the catch
                // below returns false.
                xmlDoc.DocumentElement.InsertAfter(newOperation, xmlDoc.DocumentElement.LastChild);
                // FileMode.Create truncates the file, so the whole document, with the new entry,
                // is rewritten on every call.
                using (FileStream fs = new FileStream(xmlPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                {
                    // Save the operation element to the log file.
                    xmlDoc.Save(fs);
                }
                return true;
            }
            catch
            {
                // Any failure while building or saving the entry is reported only as false.
                return false;
            }

        }
        private string FileName
        {
            // Suggested file name for Save, stamped with the local time. The time uses hyphens
            // because Windows file names cannot hold colons.
            get { return string.Format("UM-HistoryLog-[{0}]", DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss")); }

        }
        /// <summary>
        /// Reads the logged operations from XML
        /// </summary>
        /// <returns></returns>
        public LogInformation[] readLogXML()
        {
            // Same log file that writeLogEntry appends to.
            string xmlPath = UpdateManagerConstants.IsolatedUMPath + @"\" + UpdateManagerConstants.XmlLogFile;

            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                // Unlike writeLogEntry, only a missing file is handled here; an unparsable log
                // throws to the caller.
                xmlDoc.Load(xmlPath);
            }
            catch (FileNotFoundException ex)
            {
                XmlTextWriter writer = new XmlTextWriter(xmlPath, Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                writer.WriteStartElement("UpdateManager");
                writer.Close();
                xmlDoc.Load(xmlPath);
            }
            // Searches all descendants in document order, so the array below runs from oldest to
            // newest.
            XmlNodeList nodelist = xmlDoc.GetElementsByTagName("LogEntry");
            // Sized before filtering. For example, five entries with one lacking DateTime fill
            // indices 0 to 3 and leave index 4 null.
            logInformation = new LogInformation[nodelist.Count];

            int index = 0;
            foreach (XmlNode node in nodelist)
            {
                XmlElement element = node as XmlElement;
                // The XmlNodeList indexer returns null for an empty list, so entries without a
                // DateTime child are skipped rather than throwing.
                if (element != null && element.GetElementsByTagName("DateTime")[0] != null)
                {
                    string date = element.GetElementsByTagName("DateTime")[0].InnerText;
                    // An entry that has DateTime but no Operation makes this line throw, and the
                    // exception reaches the caller.
                    string operation = element.GetElementsByTagName("Operation")[0].InnerText;
                    // Convert.ToDateTime uses the current culture, matching how writeLogEntry
                    // formatted the value.
                    logInformation[index] = new LogInformation(Convert.ToDateTime(date), operation);
                    index++;
                }
            }
            // The same array stays in the field for Save.
            return logInformation;

        }

        #region SaveLogFile

        /// <summary>
        /// Writes the settings to the XML settings file
        /// </summary>
        /// <param name="settingInfo">Information of settings</param>
        /// <returns>True, if settings is saved successfully, otherwise false.</returns>
        public bool writeSettings(ISettingsInfo settingInfo)
        {
            // Same settings file that readSettings and ReadSetingsHelper read.
            string xmlPath = UpdateManagerConstants.IsolatedUMPath + @"\" + UpdateManagerConstants.XmlSettingsFile;
            // A null encoding makes the writer use UTF-8. The writer is created outside the try
            // and overwrites any existing file, so an error opening the path reaches the caller
            // instead of becoming false.
            XmlTextWriter settingsStream = new XmlTextWriter(xmlPath, null);
            settingsStream.Formatting = Formatting.Indented;
            try
            {
                settingsStream.WriteStartDocument();
                settingsStream.WriteStartElement("UpdateManager");
                settingsStream.WriteStartElement("Settings");
                // The location element must come first, because ReadSetingsHelper picks the
                // location type from the first child's name. Other types write no location element
                // and no Path, so a later read leaves the location fields unchanged.
                switch (settingInfo.LocationType)
                {
                    case SettingType.SoftwareUpdate:
                        // The default location stores the constant SettingsPath, not
                        // settingInfo.SoftwarePackagePath.
                        settingsStream.WriteElementString("DefaultLocation", "True");
                        settingsStream.WriteElementString("Path", UpdateManagerConstants.SettingsPath);
                        break;
                    case SettingType.UserGivenLocation:
                        settingsStream.WriteElementString("UserLocation", "True");
                        settingsStream.WriteElementString("Path", settingInfo.SoftwarePackagePath);
                        break;
                    default:
                        break;
                }
                // bool.ToString gives True or False, which Convert.ToBoolean in ReadSetingsHelper
                // parses back.
                settingsStream.WriteElementString("ShowOnlyRecentProductVersion", settingInfo.ShowRecentProducts.ToString());
                // Ends Settings only; Close then completes the open UpdateManager element.
                settingsStream.WriteEndElement();
                settingsStream.Flush();
                settingsStream.Close();
                return true;
            }
            catch
            {
                // A failing close is ignored so the method can still return false.
                try { settingsStream.Close(); } catch { }
                return false;
            }
        }

        /// <summary>
        /// Reads the Updatemanager settings from XML.
        /// If XML Doesn't found, it records defaults settings to XML.
        /// </summary>
        /// <returns></returns>
        public ISettingsInfo readSettings()
        {
            string xmlPath = UpdateManagerConstants.IsolatedUMPath + @"\" + UpdateManagerConstants.XmlSettingsFile;
            // Passed to the helper, which fills it in place and returns it.
            SettingsInfo settingInfo = new SettingsInfo();
            try
            {
                // The helper deals with a missing file and with NullReferenceException itself;
                // every other failure lands in the catch below.
                return ReadSetingsHelper(xmlPath, settingInfo);
            }
            catch (Exception ex)
            {
                //if path of the file is not exist.
                if (!File.Exists(xmlPath))
                {
                    // Defaults are written when the file is absent at this point. The returned
                    // object is not refilled from them and keeps whatever values it already holds.
                    XmlTextWriter settingsStream = new XmlTextWriter(xmlPath, null);
                    settingsStream.Formatting = Formatting.Indented;
                    settingsStream.WriteStartDocument();
                    settingsStream.WriteStartElement("UpdateManager");
                    settingsStream.WriteStartElement("Settings");
                    settingsStream.WriteElementString("DefaultLocation", "True");
                    settingsStream.WriteElementString("Path", UpdateManagerConstants.SettingsPath);
                    settingsStream.WriteElementString("ShowOnlyRecentProductVersion", "True");
                    settingsStream.Flush();
                    settingsStream.Close();
                    return settingInfo;
                }

                // The file exists but could not be read: default values are returned in memory and
                // the file is left unchanged.
                settingInfo.LocationType = SettingType.SoftwareUpdate;
                settingInfo.SoftwarePackagePath = UpdateManagerConstants.SettingsPath;
                settingInfo.ShowRecentProducts = true;
                return settingInfo;

            }

        }
        /// <summary>
        /// Set by ReadSetingsHelper to the Path text of the last Settings element it read.
        /// </summary>
        string m_path;

        /// <summary>
        /// Fills settingsInfo from filePath. A missing file or a missing element leads to a rewrite
        /// with defaults; other exceptions reach readSettings.
        /// </summary>
        private ISettingsInfo ReadSetingsHelper(string filePath, SettingsInfo settingsInfo)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filePath);
                // Every Settings element is visited, so when there are several, values from later
                // ones overwrite earlier ones.
                XmlNodeList nodelist = xmlDoc.GetElementsByTagName("Settings");
                foreach (XmlNode node in nodelist)
                {
                    XmlElement element = node as XmlElement;
                    if (element != null)
                    {

                        // Only the first child's name decides the location type. A Settings
                        // element with no children makes FirstChild null, which throws the
                        // NullReferenceException handled below.
                        switch (element.FirstChild.Name)
                        {
                            case "DefaultLocation":
                                // A missing Path element gives null from the indexer, and
                                // InnerText then throws the NullReferenceException handled below.
                                m_path = element.GetElementsByTagName("Path")[0].InnerText;
                                settingsInfo.LocationType = SettingType.SoftwareUpdate;
                                settingsInfo.SoftwarePackagePath = m_path;
                                break;
                            case "UserLocation":
                                m_path = element.GetElementsByTagName("Path")[0].InnerText;
                                settingsInfo.LocationType = SettingType.UserGivenLocation;
                                settingsInfo.SoftwarePackagePath = m_path;
                                break;
                        }

                        // Convert.ToBoolean accepts True and False in any letter case. Other text
                        // throws FormatException, which is not caught here, so readSettings
                        // returns its in-memory defaults.
                        bool showRecent = Convert.ToBoolean(element.GetElementsByTagName("ShowOnlyRecentProductVersion")[0].InnerText);
                        settingsInfo.ShowRecentProducts = showRecent;
                    }
                }
                return settingsInfo;
            }
            catch (NullReferenceException nullException)
            {
                // A NullReferenceException means a required element was missing, so the file is
                // deleted and rewritten with defaults. The returned object keeps only the values
                // set before the failure.
                File.Delete(filePath);
                XmlTextWriter settingsStream = new XmlTextWriter(filePath, null);
                settingsStream.Formatting = Formatting.Indented;
                settingsStream.WriteStartDocument();
                settingsStream.WriteStartElement("UpdateManager");
                settingsStream.WriteStartElement("Settings");
                settingsStream.WriteElementString("DefaultLocation", "True");
                settingsStream.WriteElementString("Path", UpdateManagerConstants.SettingsPath);
                settingsStream.WriteElementString("ShowOnlyRecentProductVersion", "True");
                settingsStream.Flush();
                settingsStream.Close();

                return settingsInfo;
            }
            catch (FileNotFoundException ex)
            {
                // A missing file is created with the same defaults as above.
                XmlTextWriter settingsStream = new XmlTextWriter(filePath, null);
                settingsStream.Formatting = Formatting.Indented;
                settingsStream.WriteStartDocument();
                settingsStream.WriteStartElement("UpdateManager");
                settingsStream.WriteStartElement("Settings");
                settingsStream.WriteElementString("DefaultLocation", "True");
                settingsStream.WriteElementString("Path", UpdateManagerConstants.SettingsPath);
                settingsStream.WriteElementString("ShowOnlyRecentProductVersion", "True");
                settingsStream.Flush();
                settingsStream.Close();
                return settingsInfo;
            }
        }

        /// <summary>
        /// Saves the Log  file  as a txt
        /// </summary>
        public void Save()
        {
            // Writes the entries held in logInformation, not the XML file, so readLogXML must have
            // run first.
            System.Windows.Forms.SaveFileDialog fileDialog = new System.Windows.Forms.SaveFileDialog();
            fileDialog.AddExtension = true;

            fileDialog.Filter = "Text file (*.txt)|*.txt";
            // A timestamped file name is suggested only for these two device types; for others the
            // dialog opens with no name.
            if (XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB200v2 || XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB1)
                fileDialog.FileName = FileName;

            System.Windows.Forms.DialogResult result = fileDialog.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)//Execute.
            {
                try
                {
                    // Create a file to write to.
                    using (StreamWriter stream = File.CreateText(fileDialog.FileName))
                    {
                        // readLogXML stores entries oldest first, so walking backwards writes the
                        // newest entry first. Null slots left by skipped entries are ignored.
                        for (int i = logInformation.Length - 1; i >= 0; i--)
                        {
                            if (logInformation[i] != null)
                                stream.WriteLine(logInformation[i].DateTime.ToString() + "\t" + logInformation[i].Operation);
                        }
                        stream.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including logInformation never having been filled, is shown to
                    // the user instead of being thrown.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }

        }
        #endregion
        /// <summary>
        /// Clears  the Log XLM File
        /// </summary>
        public void ClearList()
        {
            // Same log file as writeLogEntry and readLogXML.
            string xmlPath = UpdateManagerConstants.IsolatedUMPath + @"\" + UpdateManagerConstants.XmlLogFile;
            XmlDocument logXML = new XmlDocument();

            try
            {
                // Load failures other than a missing file reach the caller.
                logXML.Load(xmlPath);
            }
            catch (FileNotFoundException ex)
            {
                XmlTextWriter writer = new XmlTextWriter(xmlPath, Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                writer.WriteStartElement("UpdateManager");
                writer.Close();
                logXML.Load(xmlPath);
            }

            if (logXML.DocumentElement != null)
            {
                // Used only to check that at least one LogEntry exists directly under the root.
                XmlNode node = logXML.DocumentElement.SelectSingleNode("LogEntry");
                if (node != null)
                {
                    // RemoveAll on the root drops every child and attribute and leaves an empty
                    // UpdateManager root. The file is saved only when there was at least one
                    // entry.
                    node.ParentNode.RemoveAll();
                    logXML.Save(xmlPath);
                }
            }
        }

        /// <summary>
        /// The file is recreated from the built-in defaults when it is missing, unreadable, or
        /// carries a different identification name or version. After that, services from every
        /// installed product pack are merged in.
        /// </summary>
        public void VerifyGSLFile()
        {
            string xmlFilePath = System.IO.Path.Combine(UpdateManagerConstants.IsolatedUMPath, "GSLSettings.xml");
            if (!File.Exists(xmlFilePath))
            {
                CreateGSL(xmlFilePath);
            }
            else
            {
                try
                {   
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.Load(xmlFilePath);
                    // A missing node leaves null here; reading InnerText below then throws and the
                    // catch recreates the file.
                    XmlNode xnodeGSLName = xdoc.SelectSingleNode("/GSFInformation/GSFIdentification");
                    XmlNode xnodeGSLVersion = xdoc.SelectSingleNode("/GSFInformation/GSFIdentificationVersion");
                    xdoc = null;
                    // Comparison ignores letter case. A mismatch discards the file, together with
                    // any services added to it earlier; services from installed packs are added
                    // back by the loop below.
                    if (!xnodeGSLVersion.InnerText.Equals(UpdateManagerConstants.GSFIdentificationVersion, StringComparison.OrdinalIgnoreCase) ||
                        !xnodeGSLName.InnerText.Equals(UpdateManagerConstants.GSFIdentificationName, StringComparison.OrdinalIgnoreCase))
                    {
                        File.Delete(xmlFilePath);
                        CreateGSL(xmlFilePath);
                    }
                }
                catch 
                {
                    // Any load or read failure also resets the file to the defaults.
                    File.Delete(xmlFilePath);
                    CreateGSL(xmlFilePath);
                }
            }

            // Products are read from the registry, and each pack file is then looked up by its
            // installation GUID.
            List<IProductInformation> installed = RegistryInfo.Instance.GetAvailableProductsFromRegisty();
            List<IWindowsServiceComponent> services = new List<IWindowsServiceComponent>();
            foreach (IProductInformation productInfo in installed)
            {
                // Products without an installation GUID have no pack file to read and are skipped.
                if (!String.IsNullOrEmpty(productInfo.InstallationGUID))
                {
                    string productInfoXmlPath = System.IO.Path.Combine(UpdateManagerConstants.IsolatedUMPath, productInfo.InstallationGUID);

                    IProductInformation productPack = XMLProductInformation.Instance.GetProductPack(productInfoXmlPath);
                    if (productPack != null)
                    {
                        foreach (IWindowsServiceComponent servcomp in productPack.WindowsServices)
                        {
                            // InsertServiceToGSL adds only names not already listed, so running
                            // this on every call does not create duplicates.
                            InsertServiceToGSL(servcomp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the default service list to filePath, first creating its folder if needed.
        /// </summary>
        private static void CreateGSL(string filePath)
        {
            try
            {
                string dir = System.IO.Path.GetDirectoryName(filePath);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                XmlDocument xmlDoc = new XmlDocument();
                // The document holds the identification name and version that VerifyGSLFile
                // checks, followed by a fixed set of service components. Each component has a
                // name, a start index, a stop index and a restart flag.
                xmlDoc.LoadXml(@"<?xml version=""1.0"" encoding=""utf-8""?><GSFInformation><GSFIdentification type=""String"">UpdateManagerGSF</GSFIdentification><GSFIdentificationVersion type=""String"">1</GSFIdentificationVersion><WindowsServiceComponents type=""Enum""> <WindowsServiceComponent><WindowsServiceName type=""String"">DORLEREX EventService</WindowsServiceName><WindowsServiceStartIndex type=""String"">20</WindowsServiceStartIndex><WindowsServiceStopIndex type=""String"">80</WindowsServiceStopIndex><WindowsServiceRestartRequired type=""String"">yes</WindowsServiceRestartRequired> </WindowsServiceComponent > <WindowsServiceComponent><WindowsServiceName type=""String"">DORLEREX HanmSrv</WindowsServiceName><WindowsServiceStartIndex type=""String"">40</WindowsServiceStartIndex><WindowsServiceStopIndex type=""String"">60</WindowsServiceStopIndex><WindowsServiceRestartRequired type=""String"">yes</WindowsServiceRestartRequired> </WindowsServiceComponent >	 <WindowsServiceComponent><WindowsServiceName type=""String"">DORLEREX KernosHost</WindowsServiceName><WindowsServiceStartIndex type=""String"">60</WindowsServiceStartIndex><WindowsServiceStopIndex type=""String"">40</WindowsServiceStopIndex><WindowsServiceRestartRequired type=""String"">yes</WindowsServiceRestartRequired> </WindowsServiceComponent >	 <WindowsServiceComponent><WindowsServiceName type=""String"">DORLEREX SysDefModel</WindowsServiceName><WindowsServiceStartIndex type=""String"">80</WindowsServiceStartIndex><WindowsServiceStopIndex type=""String"">100</WindowsServiceStopIndex><WindowsServiceRestartRequired type=""String"">yes</WindowsServiceRestartRequired> </WindowsServiceComponent >	 <WindowsServiceComponent><WindowsServiceName type=""String"">F200Services</WindowsServiceName><WindowsServiceStartIndex type=""String"">100</WindowsServiceStartIndex><WindowsServiceStopIndex type=""String"">120</WindowsServiceStopIndex><WindowsServiceRestartRequired type=""String"">yes</WindowsServiceRestartRequired> </WindowsServiceComponent >	 <WindowsServiceComponent><WindowsServiceName type=""String"">RalsanexTrialService</WindowsServiceName><WindowsServiceStartIndex type=""String"">140</WindowsServiceStartIndex><WindowsServiceStopIndex type=""String"">160</WindowsServiceStopIndex><WindowsServiceRestartRequired type=""String"">yes</WindowsServiceRestartRequired> </WindowsServiceComponent >	 <WindowsServiceComponent><WindowsServiceName type=""String"">DORLEREX InstrumentControl</WindowsServiceName><WindowsServiceStartIndex type=""String"">160</WindowsServiceStartIndex><WindowsServiceStopIndex type=""String"">20</WindowsServiceStopIndex><WindowsServiceRestartRequired type=""String"">no</WindowsServiceRestartRequired> </WindowsServiceComponent ></WindowsServiceComponents></GSFInformation>");
                xmlDoc.Save(filePath);
            }
            catch (Exception e)
            {
                // Errors are logged, not thrown. VerifyGSLFile carries on, and later calls that
                // load the file log or fall back on their own.
                EventLogger.Error(e, "CreateGSL");
            }
        }


        private IWindowsServiceComponent GetServiceFromInstalledProducts(string installedApplication)
        {
            return null;
        }

        /// <summary>
        /// Returns the names of components whose restart flag is yes, sorted by start index. For
        /// example, A at 40 with yes, B at 20 with yes and C at 20 with no give the list 20 B, 40
        /// A, so the result is B then A.
        /// </summary>
        public string[] GetServicesToStart()
        {
            try
            {

                string filePath = System.IO.Path.Combine(UpdateManagerConstants.IsolatedUMPath, "GSLSettings.xml");

                // SortedList keeps integer keys in ascending order, so the output order is the
                // start order.
                SortedList orderedList = new SortedList();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filePath);

                string serviceName = string.Empty;
                // A component with no start index, or one that cannot be parsed, sorts at 999.
                int startIndex = 999;
                bool restartRequired = false;

                XmlNode xnodeWindowsServiceComponents = xmlDoc.SelectSingleNode("/GSFInformation/WindowsServiceComponents");
                if (xnodeWindowsServiceComponents != null)
                {
                    for (int windowsServiceIndex = 0;
                            windowsServiceIndex < xnodeWindowsServiceComponents.ChildNodes.Count;
                            windowsServiceIndex++
                        )
                    {
                        // Reset for each component so that values from the previous one do not
                        // carry over.
                        serviceName = string.Empty;
                        restartRequired = false;
                        startIndex = 999;

                        // Components without child elements keep an empty name and are left out
                        // below.
                        if (xnodeWindowsServiceComponents.ChildNodes[windowsServiceIndex].HasChildNodes)
                        {
                            foreach (XmlNode n in xnodeWindowsServiceComponents.ChildNodes[windowsServiceIndex].ChildNodes)
                            {
                                // Tag names are matched after trimming and lowercasing, so letter
                                // case in the file does not matter.
                                switch (n.Name.Trim().ToLower().ToString())
                                {
                                    case "windowsservicename":
                                        // A blank name is ignored and the component stays unnamed.
                                        if (!string.IsNullOrEmpty(n.InnerText.Trim().Trim(new char[] { '\r', '\n' }).Trim(new char[] { '\r', '\n' })))
                                            serviceName = n.InnerText.Trim().Trim(new char[] { '\r', '\n' }).Trim(new char[] { '\r', '\n' });
                                        break;
                                    case "windowsservicestartindex":
                                        if (!string.IsNullOrEmpty(n.InnerText.Trim().Trim(new char[] { '\r', '\n' }).Trim(new char[] { '\r', '\n' })))
                                        {
                                            try
                                            {
                                                // Text that is not an integer, or too large for an
                                                // int, throws and falls back to 999.
                                                startIndex = Convert.ToInt32(n.InnerText.Trim().Trim(new char[] { '\r', '\n' }).Trim(new char[] { '\r', '\n' }));
                                            }
                                            catch
                                            {
                                                startIndex = 999;
                                            }
                                        }
                                        break;
                                    case "windowsservicerestartrequired":
                                        if (!string.IsNullOrEmpty(n.InnerText.Trim().Trim(new char[] { '\r', '\n' }).Trim(new char[] { '\r', '\n' })))
                                            restartRequired = (n.InnerText.Trim().Trim(new char[] { '\r', '\n' }).Trim(new char[] { '\r', '\n' }).Equals("yes") ? true : false);
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        
                        if(restartRequired && !String.IsNullOrEmpty(serviceName)) 
                        {
                            // A duplicate index is moved up by one until it is free. For example,
                            // three services at 20 become 20, 21 and 22.
                            while (orderedList.ContainsKey(startIndex))
                                startIndex = startIndex + 1;
                            try {
                                // The while loop above has already made the key unique, and any
                                // failure to add is ignored.
                                orderedList.Add(startIndex, serviceName);
                            } catch { }
                        }
                    }
                }
                string[] serviceNamesArray = new string[orderedList.Count];
                // Values are copied in ascending key order.
                orderedList.Values.CopyTo(serviceNamesArray, 0);
                return serviceNamesArray;
            }
            catch (Exception e)
            {
                // If the file is missing or unreadable, the fixed list from SettingsManager is
                // returned instead.
                return SettingsManager.DorlerexStartServicesList;
            }
        }

        /// <summary>
        /// Same parsing as GetServicesToStart, but every named component is included whatever its
        /// restart flag, and sorting is by stop index. For example, X at 60, Y at 20 and Z with no
        /// index give Y, X, Z.
        /// </summary>
        public string[] GetServicesToStop()
        {
            try
            {
                string filePath = System.IO.Path.Combine(UpdateManagerConstants.IsolatedUMPath, "GSLSettings.xml");

                SortedList orderedList = new SortedList();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filePath);

                string serviceName = string.Empty;
                // A missing or unparsable stop index sorts the component last, at 999.
                int stopIndex = 999;

                XmlNode xnodeWindowsServiceComponents = xmlDoc.SelectSingleNode("/GSFInformation/WindowsServiceComponents");
                if (xnodeWindowsServiceComponents != null)
                {
                    for (int windowsServiceIndex = 0;
                            windowsServiceIndex < xnodeWindowsServiceComponents.ChildNodes.Count;
                            windowsServiceIndex++
                        )
                    {
                        serviceName = string.Empty;
                        stopIndex = 999;

                        if (xnodeWindowsServiceComponents.ChildNodes[windowsServiceIndex].HasChildNodes)
                        {
                            foreach (XmlNode n in xnodeWindowsServiceComponents.ChildNodes[windowsServiceIndex].ChildNodes)
                            {
                                switch (n.Name.Trim().ToLower().ToString())
                                {
                                    case "windowsservicename":
                                        if (!string.IsNullOrEmpty(n.InnerText.Trim().Trim(new char[] { '\r', '\n' }).Trim(new char[] { '\r', '\n' })))
                                            serviceName = n.InnerText.Trim().Trim(new char[] { '\r', '\n' }).Trim(new char[] { '\r', '\n' });
                                        break;
                                    case "windowsservicestopindex":
                                        if (!string.IsNullOrEmpty(n.InnerText.Trim().Trim(new char[] { '\r', '\n' }).Trim(new char[] { '\r', '\n' })))
                                        {
                                            try
                                            {
                                                // Text that is not an integer, or too large for an
                                                // int, throws and falls back to 999.
                                                stopIndex = Convert.ToInt32(n.InnerText.Trim().Trim(new char[] { '\r', '\n' }).Trim(new char[] { '\r', '\n' }));
                                            }
                                            catch
                                            {
                                                stopIndex = 999;
                                            }
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }

                        // Components without a name are dropped; as above, a duplicate index is
                        // moved up by one until it is free.
                        if (!String.IsNullOrEmpty(serviceName))
                        {
                            while (orderedList.ContainsKey(stopIndex))
                                stopIndex = stopIndex + 1;
                            try
                            {
                                orderedList.Add(stopIndex, serviceName);
                            }
                            catch { }
                        }
                    }
                }
                string[] serviceNamesArray = new string[orderedList.Count];
                orderedList.Values.CopyTo(serviceNamesArray, 0);
                // Names come out in ascending stop index order.
                return serviceNamesArray;
            }
            catch (Exception e)
            {
                // Any failure returns the fixed stop list from SettingsManager.
                return SettingsManager.DorlerexStopServicesList;
            }
        }

        /// <summary>
        /// Adds a component for windowsService only when the file has none with that name. An
        /// existing entry keeps its indices and restart flag, and the file is then not rewritten.
        /// </summary>
        public void InsertServiceToGSL(IWindowsServiceComponent windowsService)
        {
            try
            {
                string filePath = System.IO.Path.Combine(UpdateManagerConstants.IsolatedUMPath, "GSLSettings.xml");

                // Stored as yes or no, the exact lowercase text GetServicesToStart tests for.
                string flagTempRestartRequired = windowsService.IsWindowsServiceRestartRequired ? "yes" : "no";


                string strReadingXMLPath = filePath;
                XmlTextReader xmlReader = new XmlTextReader(strReadingXMLPath);
                XmlDocument moldifiedXMLFile = new XmlDocument();
                try
                {
                    moldifiedXMLFile.Load(xmlReader);
                }
                finally
                {
                    // The reader is closed before Save below, so the file is free to be
                    // overwritten at the same path.
                    xmlReader.Close();
                }

                // Matches on the exact text of the WindowsServiceName child, with letter case
                // significant.
                XmlNode oldXMLNode = moldifiedXMLFile.SelectSingleNode(string.Format(@"/GSFInformation/WindowsServiceComponents/WindowsServiceComponent[WindowsServiceName=""{0}""]", windowsService.WindowsServiceName));
                if (oldXMLNode != null)
                {
                    for (int m = 0; m < oldXMLNode.ChildNodes.Count; m++)
                    {
                        if (oldXMLNode.ChildNodes[m].HasChildNodes)
                        {
                        }
                    }
                }
                else
                {
                    //New node is added to XML file
                    XmlDocumentFragment nodeFragment = moldifiedXMLFile.CreateDocumentFragment();
                    // The new component uses the same element layout as the defaults from
                    // CreateGSL, so both readers parse it the same way.
                    nodeFragment.InnerXml = @"<WindowsServiceComponent><WindowsServiceName type=""String"">" +
                    windowsService.WindowsServiceName + @"</WindowsServiceName>" +
                    @"<WindowsServiceStartIndex type=""String"">" + windowsService.WindowsServiceStartIndex + @"</WindowsServiceStartIndex>" +
                    @"<WindowsServiceStopIndex type=""String"">" + windowsService.WindowsServiceStopIndex + @"</WindowsServiceStopIndex>" +
                    @"<WindowsServiceRestartRequired type=""String"">" + flagTempRestartRequired + @"</WindowsServiceRestartRequired>" +
                    "</WindowsServiceComponent>";

                    // Relative to the document node, this finds the same container that the two
                    // readers select with an absolute path. If the container is missing, nothing
                    // is inserted but the file is still saved.
                    XmlNode nodeToModify = moldifiedXMLFile.SelectSingleNode(@"GSFInformation/WindowsServiceComponents");
                    // add it to the document
                    if (nodeToModify != null)
                        nodeToModify.InsertAfter(nodeFragment, nodeToModify.LastChild);
                    // Saved only when a new component was added.
                    moldifiedXMLFile.Save(filePath);
                }

            }
            catch (Exception e)
            {
                // Errors, such as a missing service list file, are logged and not thrown, so
                // VerifyGSLFile goes on to the next service.
                EventLogger.Error(e, "InsertServiceToGSL");
            }
        }
    }
}
