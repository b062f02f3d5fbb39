using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.ElvoNix.Pca.Interface;
using System.IO;


namespace Ralsanex.Protocol.Design.DataExtractor
{
    /// <summary>
    /// Summary document helper class
    /// </summary>
    public class TestSummaryHelper : ITestSummaryHelper
    {
        #region Object states
        /// <summary>
        /// Compared with the text of an EObjectState value; a node in either of these states is
        /// removed rather than set.
        /// </summary>
        private const string STATE_PENDING = "ObjectStatePending";
        private const string STATE_UNAPLLICABLE = "ObjectStateUnapplicable";
        #endregion

        #region Private fields
        /// <summary>
        /// Diagnostic log in the root of the system drive, for example C:\Param.txt. Every lookup
        /// or node miss appends one line to it.
        /// </summary>
        // The system drive's root (Mono's system directory is empty, which has no root: the separator makes it "/").
        private static readonly string s_paramFile = Path.Combine(Path.GetPathRoot(Path.GetFullPath(Environment.SystemDirectory + Path.DirectorySeparatorChar)), "Param.txt");
        private static readonly object s_synRoot = new object();
        /// <summary>
        /// Volatile so that the double-checked lock in GetInstance never publishes a partly built
        /// instance.
        /// </summary>
        private static volatile TestSummaryHelper s_instance;
        private bool m_saveTestSummaryStatus = false;
        private DateTime m_reportDatetime;
        private string m_reportType;
        private XmlDocument m_testSummaryDoc;
        private Hashtable m_lookupCollection;
        private string m_testSummaryName;
        private string m_reportFileName;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for class Ralsanex.Protocol.Design.DataExtractor.TestSummaryHelper
        /// </summary>
        private TestSummaryHelper()
        {
            this.ReportFileName = string.Empty;
            this.TestSummaryName = string.Empty;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Reports date and time
        /// </summary>
        public DateTime ReportDatetime
        {
            get
            {
                return m_reportDatetime;
            }
            set
            {
                m_reportDatetime = value;
            }
        }

        /// <summary>
        /// Type of the report
        /// </summary>
        public string ReportType
        {
            get
            {
                return m_reportType;
            }
            set
            {
                m_reportType = value;
            }
        }

        /// <summary>
        /// Summary document
        /// </summary>
        public XmlDocument TestSummaryDoc
        {
            get { return m_testSummaryDoc; }
            set { m_testSummaryDoc = value; }
        }

        /// <summary>
        /// Lookup collection for data
        /// </summary>
        public Hashtable LookUpCollection
        {
            // Getter is private, so only this class can read the lookup rules.
            private get { return m_lookupCollection; }
            set { m_lookupCollection = value; }
        }

        /// <summary>
        /// Test summary file name
        /// </summary>
        public string TestSummaryName
        {
            get
            {
                return m_testSummaryName;
            }
            set
            {
                m_testSummaryName = value;
            }
        }

        /// <summary>
        /// Report file name
        /// </summary>
        public string ReportFileName
        {
            get
            {
                return m_reportFileName;
            }
            set
            {
                m_reportFileName = value;
            }
        }
        #endregion


        #region Public Methods

        /// <summary>
        /// Method to clone available test inforamtion/Paramter/result group from test summary document
        /// </summary>
        /// <param name="nodeName">XPath query of the node</param>
        /// <param name="isClearChildNodeValue">Clear the child node value </param>
        public void CloneGroup(string nodeName, bool isClearChildNodeValue)
        {
            string xpathQuery = GetXpathQuery(nodeName, false);

            if (string.IsNullOrEmpty(xpathQuery))
            {
                File.AppendAllText(s_paramFile, string.Format("{0}- Unable to create group:{1}{2}", DateTime.Now, nodeName, Environment.NewLine));
                return;
            }

            XmlNode xmlNode = this.TestSummaryDoc.SelectSingleNode(xpathQuery);

            if (xmlNode != null)
            {
                // Clones the whole parent group, including the matched node, and not only the
                // matched node.
                XmlNode cloned = xmlNode.ParentNode.CloneNode(true);

                if (isClearChildNodeValue)
                {
                    ClearChildNodes(cloned);
                }

                // Relies on the matched node having a grandparent; a node directly under the root
                // would make ParentNode.ParentNode null.
                xmlNode.ParentNode.ParentNode.AppendChild(cloned);
            }
            else
            {
                File.AppendAllText(s_paramFile, string.Format("{0}- Node:{1} not found for CloneGroup{2}", DateTime.Now, nodeName, Environment.NewLine));
            }

        }

        /// <summary>
        /// Method to clone available variable parameter/result group from test summary document
        /// </summary>
        /// <param name="nodeName">XPath query of the node</param>
        /// <param name="isGroupSubNode">True if used for variable parameter/result</param>
        /// <param name="isClearChildNodeValue">Clear the child node value </param>
        public void CloneGroup(string nodeName, bool isGroupSubNode, bool isClearChildNodeValue)
        {
            string xpathQuery;

            if (isGroupSubNode)
            {
                xpathQuery = GetXpathQuery(nodeName, true);
            }
            else
            {
                xpathQuery = GetXpathQuery(nodeName, false);
            }

            if (string.IsNullOrEmpty(xpathQuery))
            {
                File.AppendAllText(s_paramFile, string.Format("{0}- Unable to create group:{1}{2}", DateTime.Now, nodeName, Environment.NewLine));
                return;
            }

            XmlNodeList xList = this.TestSummaryDoc.SelectNodes(xpathQuery);

            if (xList != null)
            {
                // The copy is always taken from the first group, which is the template, but it is
                // placed after the last one.
                XmlNode xmlNode = xList.Count > 1 ? xList.Item(xList.Count - 1) : xList.Item(0);
                XmlNode basenode = xList.Item(0);
                if (basenode != null)
                {
                    XmlNode cloned = basenode.ParentNode.CloneNode(true);

                    if (isClearChildNodeValue)
                    {
                        ClearChildNodes(cloned);
                    }

                    // Inserting after the last group keeps the groups in order: cloning 3 times
                    // from 1 group gives groups 1, 2, 3, 4.
                    xmlNode.ParentNode.ParentNode.InsertAfter(cloned, xmlNode.ParentNode);
                }
                else
                {
                    File.AppendAllText(s_paramFile, string.Format("{0}- Node:{1} not found for CloneGroup{2}", DateTime.Now, nodeName, Environment.NewLine));
                }
            }
        }

        /// <summary>
        /// Method to remove a node from test summary document
        /// </summary> 
        /// <param name="nodeName">XPath query of the node to be removed</param>
        public void RemoveNode(string nodeName)
        {
            string xpathQuery = GetXpathQuery(nodeName, true);

            if (string.IsNullOrEmpty(xpathQuery))
            {
                File.AppendAllText(s_paramFile, string.Format("{0}- Unable to remove node:{1}{2}", DateTime.Now, nodeName, Environment.NewLine));
                return;
            }
            XmlNode xmlNode = this.TestSummaryDoc.SelectSingleNode(xpathQuery);

            if (xmlNode != null)
            {
                if (xmlNode.ParentNode != null)
                    xmlNode.ParentNode.RemoveChild(xmlNode);
            }
            else
                File.AppendAllText
                    (s_paramFile,
                        string.Format("{0}- Node not found.Unable to remove node:{1}{2}",
                                        DateTime.Now, nodeName, Environment.NewLine));
        }

        public void RemoveNode(string nodeName, bool isClonedGroupNode)
        {
            string xpathQuery = GetXpathQuery(nodeName, true);

            if (string.IsNullOrEmpty(xpathQuery))
            {
                File.AppendAllText(s_paramFile, string.Format("{0}- Unable to remove node:{1}{2}", DateTime.Now, nodeName, Environment.NewLine));
                return;
            }

            if(isClonedGroupNode)
                xpathQuery += "[text()=' ']";

            XmlNode xmlNode = this.TestSummaryDoc.SelectSingleNode(xpathQuery);

            if (xmlNode != null)
            {
                if (xmlNode.ParentNode != null)
                    xmlNode.ParentNode.RemoveChild(xmlNode);
            }
            else
                File.AppendAllText
                    (s_paramFile, 
                        string.Format("{0}- Node not found.Unable to remove node:{1}{2}", 
                                        DateTime.Now, nodeName, Environment.NewLine));
        }

        /// <summary>
        /// Method to remove a parameter-group / variable-result node from test summary document
        /// </summary> 
        /// <param name="nodeName">XPath query of the node to be removed</param>
        public void RemoveGroup(string nodeName)
        {
            RemoveGroup(nodeName, false);
        }

        /// <summary>
        /// Method to remove a parameter-group / variable-result node from test summary document
        /// Method overloaded for cloned group
        /// </summary> 
        /// <param name="nodeName">XPath query of the node to be removed</param>
        /// <param name="isChildContainsText">True if node text = " "</param>
        public void RemoveGroup(string nodeName, bool isChildContainsText)
        {
            string xpathQuery = GetXpathQuery(nodeName, true);

            if (string.IsNullOrEmpty(xpathQuery))
            {
                File.AppendAllText(s_paramFile, string.Format("{0}- Unable to remove group:{1}{2}", DateTime.Now, nodeName, Environment.NewLine));
                return;
            }

            if(isChildContainsText)
                xpathQuery += "[text()=' ']";

            XmlNode xmlNode = this.TestSummaryDoc.SelectSingleNode(xpathQuery);

            if (xmlNode != null)
            {
                // Removes the group that contains the node, not the node itself.
                if (xmlNode.ParentNode.ParentNode != null)
                    xmlNode.ParentNode.ParentNode.RemoveChild(xmlNode.ParentNode);
            }
            else
                File.AppendAllText
                    (s_paramFile, string.Format("{0}- Node not found.Unable to remove group:{1}{2}",
                                DateTime.Now, nodeName, Environment.NewLine));
        }

        /// <summary>
        /// Remove all groups
        /// </summary>
        /// <param name="nodeName">XPath query of the node to be removed</param>
        public void RemoveAllGroups(string nodeName)
        {
            string xpathQuery = GetXpathQuery(nodeName, true);

            if (string.IsNullOrEmpty(xpathQuery))
            {
                File.AppendAllText(s_paramFile, string.Format("{0}- Unable to remove groups:{1}{2}", DateTime.Now, nodeName, Environment.NewLine));
                return;
            }

            // Selects the parents of placeholder nodes, so every group still holding an unfilled
            // clone value is dropped.
            xpathQuery += "[text()=' ']/parent::*";

            XmlNodeList xmlNodeList = this.TestSummaryDoc.SelectNodes(xpathQuery);

            if (xmlNodeList != null)
            {
                // Each node is detached from its own parent, which does not change the
                // already-selected list, so removing inside the loop is allowed.
                foreach (XmlNode node in xmlNodeList)
                {
                    if (node.ParentNode != null)
                        node.ParentNode.RemoveChild(node);
                }
            }
        }

        /// <summary>
        /// Set Test summary test information node values
        /// </summary>
        /// <param name="nodeName">Node name</param>
        /// <param name="nodeValue">test inforamtion node value to be set</param>
        public void SetTestInformationNode(string nodeName, string nodeValue)
        {
            string xpathQuery = "//test-info/test-information/" + nodeName;
            // The query always contains its fixed prefix, so this test is always false even when
            // nodeName is empty.
            if (string.IsNullOrEmpty(xpathQuery))
                return;

            XmlNode xmlNode = this.TestSummaryDoc.SelectSingleNode(xpathQuery);

            if (xmlNode != null)
            {
                xmlNode.InnerText = nodeValue;
            }
            else
            {
                File.AppendAllText(s_paramFile, string.Format("{0}- Node:{1} not found{2}", DateTime.Now, nodeName, Environment.NewLine));
            }
        }

        /// <summary>
        /// Set Test summary node values
        /// </summary>
        /// <param name="nodeName">Node name</param>
        /// <param name="nodeValue">node value to be set</param>
        /// <param name="sectionType">Section in which to be set</param>
        public void SetTestSummaryNode(string nodeName, string nodeValue, XMLSectionType sectionType)
        {
            SetTestSummaryNode(nodeName, nodeValue, sectionType, false);
        }

        /// <summary>
        /// Set Test summary node values only if the node is not cloned
        /// </summary>
        /// <param name="nodeName">Node name</param>
        /// <param name="nodeValue">node value to be set</param>
        /// <param name="sectionType">Section in which to be set</param>
        /// <param name="isClonedGroup">If it is a part of cloned group</param>
        public void SetTestSummaryNode(string nodeName, string nodeValue, XMLSectionType sectionType, bool isClonedGroup)
        {
            string xpathQuery = GetXpathQuery(nodeName, sectionType);
            if (string.IsNullOrEmpty(xpathQuery))
                return;

            if (isClonedGroup)
                xpathQuery += "[.=' ']";

            XmlNode xmlNode = this.TestSummaryDoc.SelectSingleNode(xpathQuery);

            if (xmlNode != null)
            {
                // A null nodeValue throws here. Values are trimmed before they are written.
                xmlNode.InnerText = nodeValue.Trim();
            }
            else
            {
                File.AppendAllText(s_paramFile, string.Format("{0}- Node:{1} not found{2}", DateTime.Now, nodeName, Environment.NewLine));
            }
        }

        /// <summary>
        /// string group result node value to test summary doc
        /// </summary>
        /// <param name="nodeName">Node name</param>
        /// <param name="nodeValue">node value to be set</param>
        /// <param name="isGroupSubNode">If it a group result node value</param>
        public void SetTestSummaryNode(string nodeName, string nodeValue, bool isGroupSubNode)
        {
            SetTestSummaryNode(nodeName, nodeValue, isGroupSubNode, false);
        }

        /// <summary>
        ///  string group result node value to test summary doc
        /// </summary>
        /// <param name="nodeName">Node name</param>
        /// <param name="nodeValue">node value to be set</param>
        /// <param name="isGroupSubNode">If it a group result node value</param>
        /// <param name="isClonedGroup">If it is cloned group</param>
        public void SetTestSummaryNode(string nodeName, string nodeValue, bool isGroupSubNode, bool isClonedGroup)
        {
            string xpathQuery = GetXpathQuery(nodeName, isGroupSubNode);
            if (string.IsNullOrEmpty(xpathQuery))
                return;
            if (isClonedGroup)
                xpathQuery += "[.=' ']";

            XmlNode xmlNode = this.TestSummaryDoc.SelectSingleNode(xpathQuery);

            if (xmlNode != null)
            {
                xmlNode.InnerText = nodeValue.Trim();
            }
            else
            {
                File.AppendAllText(s_paramFile, string.Format("{0}- Node:{1} not found{2}", DateTime.Now, nodeName, Environment.NewLine));
            }
        }

        /// <summary>
        /// string Test Summary node data
        /// </summary>
        /// <param name="nodeName">Node name</param>
        /// <param name="nodeValue">node value to be set</param>
        public void SetTestSummaryNode(string nodeName, string nodeValue)
        {
            SetTestSummaryNode(nodeName, nodeValue, false,false);
        }

        /// <summary>
        /// integer Test Summary node data
        /// </summary>
        /// <param name="nodeValue">node value to be set as integer</param>
        public void SetTestSummaryNode(string nodeName, int nodeValue)
        {
            SetTestSummaryNode(nodeName, nodeValue.ToString(), false, false);
        }

        /// <summary>
        ///  Method to reorder the parameter group Id's
        /// </summary>
        public void ReOrderParamGroupNodeIds()
        {
            string xpathQuery = "//parameter-group";
            XmlNodeList xmlNodeList = this.TestSummaryDoc.SelectNodes(xpathQuery);
            // A byte wraps after 255, so a 256th group would get id 0.
            byte counter = 1;

            foreach (XmlNode node in xmlNodeList)
            {
                // Throws if a parameter-group lacks the group-id attribute.
                node.Attributes.GetNamedItem("group-id").Value = counter.ToString();
                counter++;
            }

        }

        /// <summary>
        /// Method to remove all unselected Input&output parameter values and reorder the group id's
        /// </summary>
        /// <param name="romoveEmptyParameterGroups">Group parameters to be checked for empty</param>
        public void ReOrderParamGroupNodeIds(bool romoveEmptyParameterGroups)
        {
            string xpathQuery = "//parameter-group";
            XmlNodeList xmlNodeList = this.TestSummaryDoc.SelectNodes(xpathQuery);
            byte counter = 1;
            ArrayList emptyGroups = new ArrayList();
            foreach (XmlNode node in xmlNodeList)
            {
                // When removal is requested, keeps a group only if at least one of its parameters
                // has non-empty text. The space placeholder counts as non-empty, so unfilled
                // clones are kept.
                string filterXpath = "./parameter[text()!='']";
                XmlNodeList filterNodeList = node.SelectNodes(filterXpath);
                if (filterNodeList.Count > 0 || !romoveEmptyParameterGroups)
                {
                    node.Attributes.GetNamedItem("group-id").Value = counter.ToString();
                    counter++;
                }
                else
                {
                    // Empty groups are removed after the loop, so the selected list is not
                    // changed while it is being read.
                    emptyGroups.Add(node);
                }
            }

            foreach (XmlNode emptyNode in emptyGroups)
            {
                emptyNode.ParentNode.RemoveChild(emptyNode);
            }

        }

        #region validation methods

        /// <summary>
        /// Get a validated parameter value from MDF
        /// </summary>
        /// <typeparam name="T">type of the value</typeparam>
        /// <param name="paramName">Xpath query</param>
        /// <param name="paramValue">value</param>
        /// <returns>Validated value, empty string if it cannot be validated</returns>
        public string GetValidValueFromMDF<T>(string paramName, T paramValue)
        {

            if (paramName == string.Empty)
            {
                File.AppendAllText(s_paramFile, string.Format("{0}- Empty:{1}{2}", DateTime.Now, paramName, Environment.NewLine));
                return string.Empty;
            }

            // A null LookUpCollection throws here; after ResetTestSummary it must be set again.
            if (!this.LookUpCollection.Contains(paramName))
            {
                File.AppendAllText(s_paramFile, string.Format("{0}- Not Found:{1}{2}", DateTime.Now, paramName, Environment.NewLine));
                return string.Empty;
            }

            // Matches the exact run-time type, so a subclass of one of the lookup types is treated
            // as unknown and gives an empty string.
            Type type = this.LookUpCollection[paramName].GetType();

            if (type == typeof(LookupEnumItem))
            {
                LookupEnumItem enumItem = this.LookUpCollection[paramName] as LookupEnumItem;
                string value = string.Empty;
                try
                {
                    value = Convert.ToString(paramValue);
                }
                catch (Exception)
                {
                    File.AppendAllText(s_paramFile, string.Format("{0}- GetValidValueFromMDF-String Conversion Error Param:{1} Value Recd:{2}{3}", DateTime.Now, paramName, paramValue, Environment.NewLine));
                    return string.Empty;
                }

                // Returns ActualValue, which may differ from the text that was passed in.
                if (enumItem.IsValid(value))
                    return enumItem.ActualValue(value);
                else
                {
                    return enumItem.DefaultValue;
                }
            }
            else if (type == typeof(LookupIntItem))
            {
                LookupIntItem integerItem = this.LookUpCollection[paramName] as LookupIntItem;

                string value = string.Empty;

                try
                {
                    value = Convert.ToString(paramValue);
                }
                catch (Exception)
                {
                    File.AppendAllText(s_paramFile, string.Format("{0}- GetValidValueFromMDF-Int Conversion Error Param:{1} Value Recd:{2}{3}", DateTime.Now, paramName, paramValue, Environment.NewLine));
                    return string.Empty;
                }

                if (integerItem.IsValid(value))
                    return paramValue.ToString();
                else
                {
                    return Convert.ToString(integerItem.DefaultValue);
                }  
            }
            else if (type == typeof(LookupStringItem))
            {
                LookupStringItem stringItem = this.LookUpCollection[paramName] as LookupStringItem;

                string value = string.Empty;
                try
                {
                    value = Convert.ToString(paramValue);
                }
                catch (Exception)
                {
                    File.AppendAllText(s_paramFile, string.Format("{0}- GetValidValueFromMDF-String Conversion Error Param:{1} Value Recd:{2}{3}", DateTime.Now, paramName, paramValue, Environment.NewLine));
                    return string.Empty;
                }

                if (stringItem.IsValid(value))
                    return value;
                else
                {
                    // An invalid string has no default value and gives an empty string.
                    return string.Empty;
                }  
            }
            else if (type == typeof(LookupFloatItem))
            {
                LookupFloatItem floatItem = this.LookUpCollection[paramName] as LookupFloatItem;

                float value = 0;
                try
                {
                    // Numeric text is parsed with the current culture, so "1,5" and "1.5" can give
                    // different results on different machines.
                    value = Convert.ToSingle(paramValue);
                }
                catch (Exception)
                {
                    
                    File.AppendAllText(s_paramFile, string.Format("{0}- GetValidValueFromMDF-Float Conversion Error Param:{1} Value Recd:{2}{3}", DateTime.Now, paramName, paramValue, Environment.NewLine));
                    return string.Empty;
                }

                if (floatItem.IsValid(value))
                    return paramValue.ToString();
                else
                {
                    return Convert.ToString(floatItem.DefaultValue);
                }  
            }
            else
                return string.Empty;

        }

        /// <summary>
        /// Link the result groups to parameters group in case of multi input/output
        /// </summary>
        /// <typeparam name="T">type of the values to be compared</typeparam>
        /// <param name="ResultGroupParam">Xpath of the result node</param>
        /// <param name="ResultGroupParamValue"> value of the param node</param>
        /// <param name="LinkInputGroupParam">Xpath of the parameter query</param>
        /// <param name="LinkInputGroupParamValue"> value of the parameter node</param>
        public void LinkResultsToParamGroup<T>(string ResultGroupParam, T ResultGroupParamValue, string LinkInputGroupParam, T LinkInputGroupParamValue)
        {
            string value = this.GetValidValueFromMDF<T>(ResultGroupParam, ResultGroupParamValue);
            string linkInput = this.GetValidValueFromMDF<T>(LinkInputGroupParam, LinkInputGroupParamValue);

            // The names are put into the XPath directly, so a single quote in a name breaks the
            // query; the values are written as XPath literals.
            string linkXpath = string.Format("//parameter[@name='{0}' and text()= {1} ]/parent::*", LinkInputGroupParam, ToXPathLiteral(linkInput.Trim()));
            string resultXpath = string.Format("//result[@name='{0}' and text()= {1} ]/parent::*", ResultGroupParam, ToXPathLiteral(value.Trim()));

            string id;
            XmlNode xmlNode = this.TestSummaryDoc.SelectSingleNode(linkXpath);

            if (xmlNode != null)
            {
                // Uses the first matching parameter group only. Example: if parameter "rate" with
                // value "10" is in group-id 2, every result group holding the matched result value
                // gets group-id 2.
                id = xmlNode.Attributes.GetNamedItem("group-id").Value;
            }
            else
            {
                File.AppendAllText(s_paramFile, string.Format("{0}- LinkInputGroupParam:{1} not found{2}", DateTime.Now, LinkInputGroupParam, Environment.NewLine));
                return;
            }

            XmlNodeList nodeList = this.TestSummaryDoc.SelectNodes(resultXpath);
            if (nodeList != null)
                if (nodeList.Count > 0)
                {
                    foreach (XmlNode node in nodeList)
                    {
                        node.Attributes.GetNamedItem("group-id").Value = id;
                    }
                }
                else
                {
                    File.AppendAllText(s_paramFile, string.Format("{0}- ResultGroupParam:{1} not found{2}", DateTime.Now, ResultGroupParam, Environment.NewLine));
                    return;
                }
        }

        #endregion

        /// <summary>
        /// Method to save the test summary document
        /// </summary>
        public void Save()
        {
            this.TestSummaryDoc.Save(Path.Combine(GetPcaDirectoryPath(), this.TestSummaryName));
        }

        /// <summary>
        /// Method to return an instance of the summary doc helper class
        /// </summary>
        /// <returns></returns>
        public static TestSummaryHelper GetInstance()
        {

            // Double-checked locking: the outer check avoids taking the lock once the instance
            // exists, and the inner check stops two threads from both creating one.
            if (s_instance == null)
            {
                lock (s_synRoot)
                {
                    if (s_instance == null)
                        s_instance = new TestSummaryHelper();
                }
            }

            return s_instance;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Clear the values of the node and its child nodes
        /// </summary>
        /// <param name="node">Xml node</param>
        private static void ClearChildNodes(XmlNode node)
        {
            // Only leaf nodes are set to a single space; attributes such as name and group-id are
            // kept. The single space is the marker that later queries look for.
            foreach (XmlNode childNode in node)
            {
                if (childNode.HasChildNodes)
                {
                    ClearChildNodes(childNode);
                }
                else
                    childNode.InnerText = " ";
            }
        }

        /// <summary>
        /// Returns the value as an XPath string literal
        /// </summary>
        /// <param name="value">Text to be quoted</param>
        private static string ToXPathLiteral(string value)
        {
            if (value.IndexOf('\'') < 0)
                return "'" + value + "'";
            if (value.IndexOf('"') < 0)
                return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        #endregion

        #region ITestSummaryHelper Members


        public void SetTestSummaryNode(string nodeName, string nodeValue, bool isGroupSubNode, EObjectState state)
        {
            SetTestSummaryNode(nodeName, nodeValue, isGroupSubNode, false, state);
        }

        public void SetTestSummaryNode(string nodeName, string nodeValue, bool isGroupSubNode, bool isClonedGroup, EObjectState state)
        {
            // States are compared by their enum names against the constants above. Pending and
            // unapplicable values are removed from the document instead of being written.
            if (STATE_UNAPLLICABLE == state.ToString() || 
                STATE_PENDING == state.ToString())
            {
                RemoveNode(nodeName, isClonedGroup);
            }
            else
            {
                string xpathQuery = GetXpathQuery(nodeName, isGroupSubNode);
                if (string.IsNullOrEmpty(xpathQuery))
                    return;
                if (isClonedGroup)
                    xpathQuery += "[.=' ']";

                XmlNode xmlNode = this.TestSummaryDoc.SelectSingleNode(xpathQuery);

                if (xmlNode != null)
                {
                    xmlNode.InnerText = nodeValue.Trim();
                }
                else
                {
                    File.AppendAllText(s_paramFile, string.Format("{0}- Node:{1} not found{2}", DateTime.Now, nodeName, Environment.NewLine));
                }
            }
        }

        public void SetTestSummaryNode(string nodeName, string nodeValue, EObjectState state)
        {
            SetTestSummaryNode(nodeName, nodeValue, false, false, state);
        }

        public void SetTestSummaryNode(string nodeName, DateTime dt)
        {
            // Timestamps are written in the format that NativeAPIHelper gives, not as DateTime
            // text.
            string strTime = NativeAPIHelper.GetTimeInNanoSeconds(dt);
            SetTestSummaryNode(nodeName, strTime);
        }
        

        /// <summary>
        /// Builds a loose query that matches the name anywhere in the document, ignoring groups.
        /// Returns an empty string when the name is empty or not in the lookup collection.
        /// </summary>
        private string GetXpathQuery(string nodeName, XMLSectionType itemType)
        {
            if (nodeName == string.Empty)
            {
                File.AppendAllText(s_paramFile, string.Format("{0}- Empty:{1}{2}", DateTime.Now, nodeName, Environment.NewLine));
                return string.Empty;
            }

            if (!this.LookUpCollection.Contains(nodeName))
            {
                File.AppendAllText(s_paramFile, string.Format("{0}- Not Found:{1}{2}", DateTime.Now, nodeName, Environment.NewLine));
                return string.Empty;
            }

            string xpathQuery=string.Empty;

            if (itemType == XMLSectionType.ParameterSection)
            {
                xpathQuery = "//parameter[@name='" + nodeName + "']";
            }
            else if (itemType == XMLSectionType.FixedSection ||
                itemType == XMLSectionType.VariableSection)
            {

                xpathQuery = "//result[@name='" + nodeName + "']";
            }
            else if (itemType == XMLSectionType.VariableBlobSection)
            {
                // Here the node name is used as an element name, not as a name attribute.
                xpathQuery = "//test-result/variable-results-blob/result-blob/" + nodeName;
            }

            return xpathQuery;
        }

        /// <summary>
        /// Builds a query from the lookup item's section, group and group level. When
        /// isGroupSubNode is false, the query ignores groups and takes the first matching node.
        /// </summary>
        private string GetXpathQuery(string nodeName, bool isGroupSubNode)
        {
            if (nodeName == string.Empty)
            {
                File.AppendAllText(s_paramFile, string.Format("{0}- Empty:{1}{2}", DateTime.Now, nodeName, Environment.NewLine));
                return string.Empty;
            }

            if (!this.LookUpCollection.Contains(nodeName))
            {
                File.AppendAllText(s_paramFile, string.Format("{0}- Not Found:{1}{2}", DateTime.Now, nodeName, Environment.NewLine));
                return string.Empty;
            }

            XMLSectionType itemType = XMLSectionType.ParameterSection;
            string groupName = "";
            // Counts the parameter-group levels above the named group. Example: level 2 with group
            // "g" gives
            // //test-parameters/parameter-group/parameter-group/parameter-group[@name='g']/parameter[@name='x'].
            ushort groupLevel = 0;
            Type type = this.LookUpCollection[nodeName].GetType();

            if (type == typeof(LookupEnumItem))
            {
                LookupEnumItem enumItem = this.LookUpCollection[nodeName] as LookupEnumItem;
                if (enumItem != null)
                {
                    itemType = enumItem.ItemType;
                    groupName = enumItem.Group;
                    groupLevel = enumItem.GroupLevel;
                }
            }
            else if (type == typeof(LookupIntItem))
            {
                LookupIntItem enumItem = this.LookUpCollection[nodeName] as LookupIntItem;
                if (enumItem != null)
                {
                    itemType = enumItem.ItemType;
                    groupName = enumItem.Group;
                    groupLevel = enumItem.GroupLevel; 
                }
            }
            else if (type == typeof(LookupStringItem))
            {
                LookupStringItem enumItem = this.LookUpCollection[nodeName] as LookupStringItem;
                if (enumItem != null)
                {
                    itemType = enumItem.ItemType;
                    groupName = enumItem.Group;
                    groupLevel = enumItem.GroupLevel; 
                }
            }
            else if (type == typeof(LookupFloatItem))
            {
                LookupFloatItem floatItem = this.LookUpCollection[nodeName] as LookupFloatItem;
                if (floatItem != null)
                {
                    itemType = floatItem.ItemType;
                    groupName = floatItem.Group;
                    groupLevel = floatItem.GroupLevel; 
                }
            }
            else
                return string.Empty;

            string xpathQuery = string.Empty;

            if (itemType == XMLSectionType.ParameterSection)
            {
                if (string.IsNullOrEmpty(groupName) || !isGroupSubNode)
                    xpathQuery = "//test-parameters/parameter[@name='" + nodeName + "']";
                else
                {
                    xpathQuery = "//test-parameters/";
                    for (ushort i = 0; i < groupLevel; i++)
                        xpathQuery += "parameter-group/";
                    xpathQuery = xpathQuery + "parameter-group[@name='" + groupName + "']/parameter[@name='" + nodeName + "']";
                }
            }
            else if (itemType == XMLSectionType.FixedSection)
            {
                xpathQuery = "//test-result/fixed-results/result[@name='" + nodeName + "']";
            }
            else if (itemType == XMLSectionType.VariableSection)
            {
                if (string.IsNullOrEmpty(groupName) || !isGroupSubNode)
                    xpathQuery = "//test-result/variable-results/variable-result/result[@name='" + nodeName + "']";
                else
                {
                    xpathQuery = "//test-result/variable-results/variable-result[@name='" + groupName + "']/result[@name='" + nodeName + "']";
                }
            }
            else if (itemType == XMLSectionType.VariableBlobSection)
            {
                xpathQuery = "//test-result/variable-results-blob/result-blob/" + nodeName;
            }           

            return xpathQuery;
        }
        /// <summary>
        /// CheckFreeSpaceAvailable
        /// </summary>
        /// <returns>bool. True if space available else false</returns>
        public bool SaveTestSummaryFreeSpaceStatus()
        {
            // Reports true only if at least 200 KB (204800 bytes) are free. A drive error gives
            // -1, which always fails the check.
            long freeSpace = CheckedDiskSpaceAvailable(GetPcaDirectoryPath());
            System.Text.UnicodeEncoding encoding = new System.Text.UnicodeEncoding();

            
            // The encoded bytes are not used in the result.
            byte[] nameBytes = encoding.GetBytes(TestSummaryName);
            m_saveTestSummaryStatus = freeSpace >= 1024*200;

            return m_saveTestSummaryStatus;

        }

        static private long CheckedDiskSpaceAvailable(string driveName)
        {
            long checkByte = 0;
            try
            {
                // Passes a directory path as the drive name; DriveInfo uses only its root.
                DriveInfo driveInfo = new DriveInfo(driveName);
                checkByte = driveInfo.TotalFreeSpace;
                if (checkByte == 0)
                {
                    return checkByte;
                }
            }
            catch (DriveNotFoundException)
            {
                checkByte = -1;
            }
            catch (Exception)
            {
                checkByte = -1;
            }

            return checkByte;
        }


        /// <summary>
        /// Returns the path to export the summary XML
        /// </summary>
        /// <returns></returns>
        public static string GetPcaDirectoryPath()
        {
            IPCAServiceFactory factory = new PCAServiceFactory();
            IPCAService pcaServices = factory.CreateLocalPcaService();
            string filePath;
            // When connected, saves to the folder the PCA service gives; otherwise to
            // Upload\Automatic under the user's application data folder. The folder is created if
            // it does not exist.
            if (pcaServices.IsElvoNixEnabled)
            {
                filePath = pcaServices.FilePath;
                if (!Directory.Exists(filePath)) { Directory.CreateDirectory(filePath); }
            }
            else
            {
                filePath = string.Format(@"{0}\DORLEREX\ECC\Upload\Automatic", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
                if (!Directory.Exists(filePath)) { Directory.CreateDirectory(filePath); }
            }
            return filePath;
        }
        #endregion

        #region ITestSummaryHelper Members

        public void ResetTestSummary()
        {
            // Also sets LookUpCollection to null, so any lookup call throws until both it and
            // TestSummaryDoc are set again.
            TestSummaryDoc = null;
            LookUpCollection = null;
        }

        #endregion
    }
}
