/*
 * Keeps a user's test configuration choices, namely the selected connector, three selected setup
 * names and three name-to-flag display lists, and converts them to and from a TestConfigInfo XML
 * document. Loading runs in two passes over the root's children: first the display lists are
 * rebuilt, then the connector and selected names are read. A selected name is kept only if it
 * appears in the matching display list, so the first pass must come first. Saving writes only
 * dictionary keys, never their flags, and names in a loaded display list that were not already
 * known can be reported back as problems.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;


namespace Ralsanex.Fip.Models.TestConfiguration
{
    public class TestConfigsPreferences
    {
        #region Public Constants
        /// <summary>
        /// Element names of the TestConfigInfo XML; the ones read or written below are direct
        /// children of the root element.
        /// </summary>
        public const string SELECTED_CONNECTOR_TEXT = "selectedConnector";
        public const string SELECTED_TEST_CONFIG_TEXT = "selectedTestConfig";
        public const string SELECTED_SFP_TEST_CONFIG_TEXT = "selectedSfpTestConfig";
        public const string CUSTOM_TEST_CONFIG_LIST_TEXT = "customTestConfigList";
        public const string POWER_METERTEST_CONFIG_TEXT = "pmTestConfig";
        public const string DISPLAY_TEST_CONFIG_NAME_LIST_TEXT = "displayTestConfigList";
        public const string DISPLAY_SFP_TEST_CONFIG_NAME_LIST_TEXT = "displaySfpTestConfigList";
        public const string DISPLAY_MF_TEST_CONFIG_NAME_LIST_TEXT = "displayMfTestConfigList";
        public const string SELECTED_TEST_CONFIG_NAME_TEXT = "selectedTestConfigName";
        public const string SELECTED_SFP_TEST_CONFIG_NAME_TEXT = "selectedSfpTestConfigName";
        public const string SELECTED_MF_TEST_CONFIG_NAME_TEXT = "selectedMfTestConfigName";
        #endregion

        #region Members
        /// <summary>
        /// Backing fields rather than auto-properties because IntializeDisplayLists passes them by
        /// ref, letting IntializeDisplayList swap in a new dictionary.
        /// </summary>
        private Dictionary<string, bool> _displayTestConfigList;
        private Dictionary<string, bool> _displaySfpTestConfigList;
        private Dictionary<string, bool> _displayMfTestConfigList;
        #endregion

        #region Properties
        public string SelectedTestConfig { get; set; }
        public string SelectedSfpTestConfig { get; set; }
        public string SelectedMfTestConfig { get; set; }
        public ConnectorType SelectedConnector { get; set; }
        /// <summary>
        /// Not written by SaveXml or read by LoadTestConfigInfo, so it does not survive an XML
        /// round trip.
        /// </summary>
        public ConnectorSubType SelectedConnectorSubType { get; set; }
        public List<AnalysisSetup> CustomTestConfigList { get; set; }
        public Dictionary<string, bool> DisplayTestConfigList
        {
            get { return _displayTestConfigList; }
            set { _displayTestConfigList = value; }
        }

        public Dictionary<string, bool> DisplaySfpTestConfigList
        {
            get { return _displaySfpTestConfigList; }
            set { _displaySfpTestConfigList = value; }
        }

        public Dictionary<string, bool> DisplayMfTestConfigList
        {
            get { return _displayMfTestConfigList; }
            set { _displayMfTestConfigList = value; }
        }

        public string SelectedTestConfigName { get; set; }
        public string SelectedSfpTestConfigName { get; set; }
        public string SelectedMfTestConfigName { get; set; }
        public PowerMeterSetup PowerMeterSetup { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// All three display dictionaries start empty, so on a fresh instance every name in a
        /// loaded display list counts as unknown.
        /// </summary>
        public TestConfigsPreferences()
        {
            CustomTestConfigList = new List<AnalysisSetup>();
            _displayTestConfigList = new Dictionary<string, bool>();
            _displaySfpTestConfigList = new Dictionary<string, bool>();
            _displayMfTestConfigList = new Dictionary<string, bool>();
        }
        #endregion

        #region Pulic Methods

        /// <summary>
        /// Setting XmlResolver to null before Load keeps the parser from resolving external
        /// resources such as DTDs. Malformed XML makes Load throw, and nothing here catches it.
        /// Returns false when the root is missing or any display name was flagged.
        /// </summary>
        public bool LoadXml(Stream testConfigInfoStream, bool checkForProblems, out List<string> configWithProblems)
        {
            var xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(testConfigInfoStream);
            xml.PreserveWhitespace = true;
            return LoadTestConfigInfo(xml, checkForProblems, out configWithProblems);
        }

        /// <summary>
        /// Builds a new document on every read, with a TestConfigInfo root (Version 1.0) filled by
        /// SaveXml; edits to the returned document do not affect this object.
        /// </summary>
        public XmlDocument XmlTestConfigInfo
        {
            get
            {
                var xDocTestConfigInfo = new XmlDocument();
                xDocTestConfigInfo.LoadXml(@"<?xml version=""1.0""?><TestConfigInfo Version=""1.0""></TestConfigInfo>");
                var xTestConfigInfo = xDocTestConfigInfo.SelectSingleNode("TestConfigInfo");
                SaveXml(xDocTestConfigInfo, xTestConfigInfo);
                return xDocTestConfigInfo;
            }
        }
        #endregion

        #region Private Methods

        #region Load

        /// <summary>
        /// configWithProblems is assigned before the early false returns, as an out parameter must
        /// be; it stays empty when checkForProblems is false, so the result is then true whenever
        /// the root exists.
        /// </summary>
        private bool LoadTestConfigInfo(XmlDocument xmlDocument, bool checkForProblems, out List<string> configWithProblems)
        {
            configWithProblems = new List<string>();
            if (xmlDocument == null)
            {
                return false;
            }
            var xNode = xmlDocument.SelectSingleNode("TestConfigInfo");
            if (xNode == null)
            {
                return false;
            }
            var xNodeList = xNode.ChildNodes;

            // Passing null instead of the list turns off problem collection inside
            // IntializeDisplayList.
            if (checkForProblems)
            {
                IntializeDisplayLists(xNodeList, configWithProblems);
            }
            else
            {
                IntializeDisplayLists(xNodeList, null);
            }

            // Second pass: element names not listed in the switch, including the display lists
            // handled above, are skipped.
            foreach (XmlNode tempNode in xNodeList)
            {
                var key = tempNode.Name;

                switch (key)
                {
                    case SELECTED_CONNECTOR_TEXT:
                        // Any text other than the three named values, including SingleFiber or an
                        // empty value, selects SingleFiber.
                        switch (tempNode.InnerText.Trim())
                        {
                            case "FiberStub":
                                SelectedConnector = ConnectorType.FiberStub;
                                break;
                            case "MultipleFiber":
                                SelectedConnector = ConnectorType.MultipleFiber;
                                break;
                            case "MultiFiberStub":
                                SelectedConnector = ConnectorType.MultiFiberStub;
                                break;
                            default:
                                SelectedConnector = ConnectorType.SingleFiber;
                                break;
                        }
                        break;

                    case SELECTED_TEST_CONFIG_NAME_TEXT:
                        var testconfigInfo = Convert.ToString(tempNode.InnerText).Trim();
                        // A name that is empty or absent from the display list just rebuilt leaves
                        // SelectedTestConfigName at its previous value; it is not cleared. The SFP
                        // and MF cases below follow the same rule.
                        if (string.IsNullOrEmpty(testconfigInfo) == false
                            && DisplayTestConfigList.ContainsKey(testconfigInfo))
                        {
                            SelectedTestConfigName = testconfigInfo;
                        }
                        break;

                    case SELECTED_SFP_TEST_CONFIG_NAME_TEXT:
                        var sfpTestconfigInfo = Convert.ToString(tempNode.InnerText).Trim();
                        if (string.IsNullOrEmpty(sfpTestconfigInfo) == false
                            && DisplaySfpTestConfigList.ContainsKey(sfpTestconfigInfo))
                        {
                            SelectedSfpTestConfigName = sfpTestconfigInfo;
                        }
                        break;

                    case SELECTED_MF_TEST_CONFIG_NAME_TEXT:
                        var multiFiberTestConfigName = Convert.ToString(tempNode.InnerText).Trim();
                        if (string.IsNullOrEmpty(multiFiberTestConfigName) == false
                            && DisplayMfTestConfigList.ContainsKey(multiFiberTestConfigName))
                        {
                            SelectedMfTestConfigName = multiFiberTestConfigName;
                        }
                        break;
                }
            }

            // True only if no display name was flagged.
            return (configWithProblems.Count == 0);
        }

        #endregion

        #region Save

        /// <summary>
        /// Writes nothing if either argument is null. Elements are appended in a fixed order,
        /// though loading does not depend on it.
        /// </summary>
        private void SaveXml(XmlDocument doc, XmlNode information)
        {
            if (doc == null || information == null)
            {
                return;
            }

            //Connector
            var xmlElement = doc.CreateElement(SELECTED_CONNECTOR_TEXT);
            // Written as the enum name, which is the text the connector switch in
            // LoadTestConfigInfo matches.
            xmlElement.InnerText = SelectedConnector.ToString();
            information.AppendChild(xmlElement);

            //Last Selected TestConfig
            xmlElement = doc.CreateElement(SELECTED_TEST_CONFIG_NAME_TEXT);
            // An empty value is written if no test setup name was selected.
            xmlElement.InnerText = (SelectedTestConfigName ?? string.Empty).ToString(CultureInfo.InvariantCulture);
            information.AppendChild(xmlElement);

            //Last Selected SFP TestConfig
            xmlElement = doc.CreateElement(SELECTED_SFP_TEST_CONFIG_NAME_TEXT);
            xmlElement.InnerText = (SelectedSfpTestConfigName ?? string.Empty).ToString(CultureInfo.InvariantCulture);
            information.AppendChild(xmlElement);

            // Last Selected MF TestConfig
            xmlElement = doc.CreateElement(SELECTED_MF_TEST_CONFIG_NAME_TEXT);
            xmlElement.InnerText = (SelectedMfTestConfigName ?? string.Empty).ToString(CultureInfo.InvariantCulture);
            information.AppendChild(xmlElement);


            //Displayed Test Config List
            xmlElement = doc.CreateElement(DISPLAY_TEST_CONFIG_NAME_LIST_TEXT);
            // Only keys are saved; a false flag is lost, and on reload that name comes back true
            // unless it is flagged again.
            foreach (var item in DisplayTestConfigList)
            {
                var nodeTestConfig = doc.CreateElement("config");
                nodeTestConfig.InnerText = item.Key.ToString(CultureInfo.InvariantCulture);
                xmlElement.AppendChild(nodeTestConfig);
            }
            information.AppendChild(xmlElement);

            //Displayed SFP Test Config List
            xmlElement = doc.CreateElement(DISPLAY_SFP_TEST_CONFIG_NAME_LIST_TEXT);
            foreach (var item in DisplaySfpTestConfigList)
            {
                var nodeTestConfig = doc.CreateElement("config");
                nodeTestConfig.InnerText = item.Key.ToString(CultureInfo.InvariantCulture);
                xmlElement.AppendChild(nodeTestConfig);
            }
            information.AppendChild(xmlElement);

            // Displayed MF Test Config List
            xmlElement = doc.CreateElement(DISPLAY_MF_TEST_CONFIG_NAME_LIST_TEXT);
            foreach (var item in DisplayMfTestConfigList)
            {
                var nodeMfTestConfig = doc.CreateElement("config");
                nodeMfTestConfig.InnerText = item.Key.ToString(CultureInfo.InvariantCulture);
                xmlElement.AppendChild(nodeMfTestConfig);
            }
            information.AppendChild(xmlElement);
        }

        #endregion

        #region Configs

        /// <summary>
        /// Each display list element is routed to its own dictionary by ref; configWithProblems is
        /// shared, so names flagged for an earlier list are seen when a later list is processed.
        /// </summary>
        private void IntializeDisplayLists(
            XmlNodeList xmlNodeTestConfigInfoNodeList, 
            IList<string> configWithProblems)
        {
            foreach (XmlNode xNode in xmlNodeTestConfigInfoNodeList)
            {
                switch (xNode.Name)
                {
                    case DISPLAY_TEST_CONFIG_NAME_LIST_TEXT:
                        IntializeDisplayList(
                            xNode, 
                            configWithProblems, 
                            ref _displayTestConfigList);
                        break;
                    case DISPLAY_SFP_TEST_CONFIG_NAME_LIST_TEXT:
                        IntializeDisplayList(
                            xNode, 
                            configWithProblems, 
                            ref _displaySfpTestConfigList);
                        break;
                    case DISPLAY_MF_TEST_CONFIG_NAME_LIST_TEXT:
                        IntializeDisplayList(
                            xNode, 
                            configWithProblems, 
                            ref _displayMfTestConfigList);
                        break;
                }
            }
        }

        private void IntializeDisplayList(
            XmlNode xNode,
            IList<string> configWithProblems,
            ref Dictionary<string, bool> diplayDictionary)
        {
            // Collects trimmed, non-empty texts of config children in document order; other child
            // elements are ignored.
            var allDisplayKeys = new List<string>();
            foreach (XmlNode configNode in xNode.ChildNodes)
            {
                if (configNode.Name == "config")
                {
                    var configName = Convert.ToString(configNode.InnerText).Trim();
                    if (string.IsNullOrEmpty(configName) == false)
                    {
                        allDisplayKeys.Add(configName);
                    }
                }
            }

            // If every listed name is already a key, the dictionary is replaced by the listed
            // names, all set to true, dropping keys not listed and resetting false flags.
            if (allDisplayKeys.Count > 0)
            {
                if (allDisplayKeys.All(diplayDictionary.ContainsKey))
                {
                    diplayDictionary = allDisplayKeys.ToDictionary<string, string, bool>(
                        display => display,
                        display => true
                        );
                    return;
                }
            }
            // Reached with names only when some are unknown; with no names at all neither branch
            // runs and the dictionary keeps its previous content.
            if (allDisplayKeys.Count != 0)
            {
                if (configWithProblems != null)
                {
                    foreach (var display in allDisplayKeys)
                    {
                        // Flags names unknown to the current dictionary, skipping ones already
                        // flagged so each appears once.
                        if (!configWithProblems.Contains(display) && !diplayDictionary.ContainsKey(display))
                        {
                            configWithProblems.Add(display);
                        }
                    }
                }
                // ToDictionary throws ArgumentException if a name is listed twice. Example: with
                // keys {A, B}, listing A and C flags C and yields {A: true, C: false} after the
                // loop below.
                diplayDictionary = allDisplayKeys.ToDictionary<string, string, bool>(
                    display => display,
                    display => true
                    );
                if (configWithProblems != null)
                {
                    // Names in the shared problem list that belong to this list are marked false.
                    foreach (var displayProblem in configWithProblems)
                    {
                        // This also matches names flagged by an earlier list in the same load, so
                        // a name flagged there and listed here is set false here too.
                        if (diplayDictionary.ContainsKey(displayProblem))
                        {
                            diplayDictionary[displayProblem] = false;
                        }
                    }
                }
            }
        }
        #endregion

        #endregion
    }
}
