using System.Xml;
using System.Collections;

namespace Ralsanex.Protocol.Design.DataExtractor
{
    #region BlobType

    //Types of blob files
    public enum BlobType
    {
        /// <summary>
        /// The values are grouped by hundreds: below 100 are text formats, 101 and up are
        /// measurement files, 201 and up are images. Keep existing numbers unchanged, since they
        /// may be stored in documents.
        /// </summary>
        Xml = 1,
        Txt = 2,
        Csv = 3,
        Trc = 101,
        Cdpmd = 102,
        Olts = 103,
        Dat = 104,
        Olts2 = 105,
        Oltsx = 106,
        Exfocd = 107,
        Pmd = 108,
        Sor = 109,
        Bdr = 110,
        Olm = 111,
        Fip = 112,
        Pdf = 113,
        Zip = 114,
        Osawdm = 115,
        Osadfb = 116,
        Osaedfa = 117,
        Osast = 118,
        Osawdmdrift = 119,
        Jpeg = 201,
        Bmp = 202,
        Gif = 203,
    }
    #endregion

    /// <summary>
    /// Test Summary Helper interface
    /// </summary>
    public interface ITestSummaryHelper
    {
        /// <summary>
        /// Summary document
        /// </summary>
        XmlDocument TestSummaryDoc
        {
            // Every method below queries this document, so it must be set before any of them is
            // called.
            get;
            set;
        }

        /// <summary>
        /// Lookup collection for data
        /// </summary>
        Hashtable LookUpCollection
        { set; }

        #region properties
        /// <summary>
        /// File name of the summary, combined with the upload folder when the document is saved.
        /// </summary>
        string TestSummaryName
        {
            get;
            set;
        }

        string ReportFileName
        {
            get;
            set;
        }
        #endregion
        /// <summary>
        /// Method to clone available test inforamtion/Paramter/result group from test summary document
        /// </summary>
        /// <param name="nodeName">XPath query of the node</param>
        /// <param name="isClearChildNodeValue">Clear the child node value </param>
        void CloneGroup(string nodeName, bool isClearChildNodeValue);

        /// <summary>
        /// Method to clone available variable parameter/result group from test summary document
        /// </summary>
        /// <param name="nodeName">XPath query of the node</param>
        /// <param name="isGroupSubNode">True if used for variable parameter/result</param>
        /// <param name="isClearChildNodeValue">Clear the child node value </param>
        void CloneGroup(string nodeName, bool isGroupSubNode, bool isClearChildNodeValue);

        /// <summary>
        /// Method to remove a node from test summary document
        /// </summary> 
        /// <param name="nodeName">XPath query of the node to be removed</param>
        void RemoveNode(string nodeName);

        /// <summary>
        /// Method to remove a node from test summary document, for groups
        /// </summary> 
        /// <param name="nodeName">XPath query of the node to be removed</param>
        /// <param name="isClonedGroupNode">is cloned group</param>
        void RemoveNode(string nodeName, bool isClonedGroupNode);

        /// <summary>
        /// Method to remove a parameter-group / variable-result node from test summary document
        /// </summary> 
        /// <param name="nodeName">XPath query of the node to be removed</param>
        void RemoveGroup(string nodeName);

        /// <summary>
        /// Method to remove a parameter-group / variable-result node from test summary document
        /// Method overloaded for cloned group
        /// </summary> 
        /// <param name="nodeName">XPath query of the node to be removed</param>
        /// <param name="isChildContainsText">True if node text = " "</param>
        void RemoveGroup(string nodeName, bool isChildContainsText);

        /// <summary>
        /// Remove all groups
        /// </summary>
        /// <param name="nodeName">XPath query of the node to be removed</param>
        void RemoveAllGroups(string nodeName);

        /// <summary>
        /// Set Test summary test information node values
        /// </summary>
        /// <param name="nodeName">Node name</param>
        /// <param name="nodeValue">test inforamtion node value to be set</param>
        void SetTestInformationNode(string nodeName, string nodeValue);

        /// <summary>
        /// Set Test summary node values
        /// </summary>
        /// <param name="nodeName">Node name</param>
        /// <param name="nodeValue">node value to be set</param>
        /// <param name="sectionType">Section in which to be set</param>
        void SetTestSummaryNode(string nodeName, string nodeValue, XMLSectionType sectionType);

       
        /// <summary>
        /// Set Test summary node values only if the node is not cloned
        /// </summary>
        /// <param name="nodeName">Node name</param>
        /// <param name="nodeValue">node value to be set</param>
        /// <param name="sectionType">Section in which to be set</param>
        /// <param name="isClonedGroup">If it is a part of cloned group</param>
        void SetTestSummaryNode(string nodeName, string nodeValue, XMLSectionType sectionType, bool isClonedGroup);

        /// <summary>
        /// integer Test Summary node data
        /// </summary>
        /// <param name="nodeValue">node value to be set as integer</param>
        void SetTestSummaryNode(string nodeName, int nodeValue);

        
        /// <summary>
        /// string Test Summary node data
        /// </summary>
        /// <param name="nodeName">Node name</param>
        /// <param name="nodeValue">node value to be set</param>
        void SetTestSummaryNode(string nodeName, string nodeValue);

       

        /// <summary>
        /// string group result node value to test summary doc
        /// </summary>
        /// <param name="nodeName">Node name</param>
        /// <param name="nodeValue">node value to be set</param>
        /// <param name="isGroupSubNode">If it a group result node value</param>
        void SetTestSummaryNode(string nodeName, string nodeValue, bool isGroupSubNode);


         /// <summary>
        ///  string group result node value to test summary doc
        /// </summary>
        /// <param name="nodeName">Node name</param>
        /// <param name="nodeValue">node value to be set</param>
        /// <param name="isGroupSubNode">If it a group result node value</param>
        /// <param name="isClonedGroup">If it is cloned group</param>
        void SetTestSummaryNode(string nodeName, string nodeValue, bool isGroupSubNode, bool isClonedGroup);

        /// <summary>
        ///  Method to reorder the parameter group Id's
        /// </summary>
        void ReOrderParamGroupNodeIds();

        /// <summary>
        /// Get a validated parameter value from MDF
        /// </summary>
        /// <typeparam name="T">type of the value</typeparam>
        /// <param name="paramName">Xpath query</param>
        /// <param name="paramValue">value</param>
        /// <returns>Validated value, empty string if it cannot be validated</returns>
        string GetValidValueFromMDF<T>(string paramName, T paramValue);

        /// <summary>
        /// Link the result groups to parameters group in case of multi input/output
        /// </summary>
        /// <typeparam name="T">type of the values to be compared</typeparam>
        /// <param name="ResultGroupParam">Xpath of the result node</param>
        /// <param name="ResultGroupParamValue"> value of the param node</param>
        /// <param name="LinkInputGroupParam">Xpath of the parameter query</param>
        /// <param name="LinkInputGroupParamValue"> value of the parameter node</param>
        void LinkResultsToParamGroup<T>(string ResultGroupParam, T ResultGroupParamValue, string LinkInputGroupParam, T LinkInputGroupParamValue);

        /// <summary>
        /// Method to save the test summary document
        /// </summary>
        void Save();
    }
}
