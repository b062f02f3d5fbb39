using System;
using System.Collections;
using System.Xml;
using System.Globalization;
using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions.ThresholdFile;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// The Query class is the base class used by all the Query classes.
    /// The Query class contains all the common code to acquire the information from the XMLDocument and put into the understandable format.
    /// </summary>
    public class Query{
        protected string m_xPath;
        protected XmlDocument m_inputData;

        #region Constructor

        ///----------------------------------------------------------------------------
        /// <summary>
        /// Default Constructor for Query.
        /// </summary>
        ///----------------------------------------------------------------------------
        public Query(){
        }
        /// <summary>
        /// Constructor for Query.
        /// </summary>
        /// <param name="inputData">Instrument XMLDocument.</param>
        /// <param name="xPath">Correspond to the path to the content of query.</param>
        public Query(XmlDocument inputData, String xPath){
            m_xPath = xPath;
            m_inputData = inputData;
        }
        #endregion

        #region Properties
        public string XPath{
            get{
                return m_xPath;
            }
        }
        /// <summary>
        /// XML input data
        /// </summary>
        public XmlDocument InputData{
            get{
                return m_inputData;
            }
        }
        #endregion
    
        #region Static utility methods

        /// <summary>
        /// This method is the core of the Query class and the QueryObject class. The principle is to extract an information
        /// using an xPah from an XMLDocument.
        /// </summary>
        /// <param name="inputData">Represent the xml doucment to query for the result.</param>
        /// <param name="xPath">Represent the xpath to the node.</param>
        /// <returns> Return the string representing the value querried.</returns>
        /// <exception cref="QueryException"> thrown when a calling method needs to propagate. </exception>
        protected static String QueryNode(System.Xml.XmlDocument inputData, String xPath){
            XmlNode node = null;
            String toReturn = "";

            // An empty XPath or a null document leaves the result as the empty string, with no
            // exception thrown.
            if (!xPath.Equals("") && inputData != null){
                try{
                    //Get Node for a absolute XPath
                    node = inputData.SelectSingleNode(xPath);
                }
                catch (XmlException e){
                    QueryException queryException = new QueryException("Query", "Could not find a node for the XPath provided.", e);
                    throw queryException;
                }
                if (node != null){
                    // node.Value is the node's own value, not InnerText, so the node type decides
                    // what comes back.
                    toReturn = node.Value;
                    if (toReturn == null){
                        toReturn = "";
                    }
                }
            }
            // A missing node also yields the empty string, so callers cannot tell it apart from a
            // node that exists but is empty.
            return toReturn;
        }

        /// <summary>
        /// Same as QueryNode, but returns "N/A" for an undefined value when requested.
        /// </summary>
        /// <param name="inputData">Represent the xml doucment to query for the result.</param>
        /// <param name="xPath">Represent the xpath to the node.</param>
        /// <param name="shouldReturnNaIfUndefined">Whether "N/A" is returned for an empty value.</param>
        /// <returns> Return the string representing the value querried.</returns>
        /// <exception cref="QueryException"> thrown when a calling method needs to propagate. </exception>
        protected static String QueryNode(System.Xml.XmlDocument inputData, String xPath, bool shouldReturnNaIfUndefined){
            String toReturn = QueryNode(inputData, xPath);
            // Only an exact empty string is replaced; a whitespace value is returned as it is.
            if (shouldReturnNaIfUndefined == true && toReturn == ""){
                toReturn = "N/A";
            }
            return toReturn;
        }

        /// <summary>
        /// repeat XmlObject Get*XmlEnumValue method with caller its XmlInputData field.
        /// </summary>
        /// <param name="xPath"></param>
        /// <param name="enumType"></param>
        /// <returns></returns>
        protected int GetSingleXmlEnumValue(string xPath, Type enumType) {
            return GetSingleXmlEnumValue(this.InputData, xPath, enumType);
        }

        /// <summary>
        /// SonetSimulatorEngine returns th enumuration value as int.
        /// </summary>
        /// <param name="nodeToQuery"></param>
        /// <param name="xPath"></param>
        /// <param name="enumType"></param>
        /// <returns></returns>
        protected int GetSingleXmlEnumValue(XmlNode nodeToQuery, String xPath, Type enumType) {
            // Throws a QueryException when the node is missing or is not an integer.
            int intVal = this.GetSingleXmlIntValue(nodeToQuery, xPath);
            if (!Enum.IsDefined(enumType, intVal)) {
                // A value outside the enum is not returned to the caller.
                throw new QueryException("Query", "The specify value are not in a correct format : " + xPath);
            }
            return intVal;
        }

        /// <summary>
        /// repeat XmlObject Get* method with caller its XmlInputData field.
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        protected string GetSingleXmlValue(string xPath){
            return GetSingleXmlValue(InputData, xPath);
        }

        /// <param name="nodeToQuery"></param>
        /// <param name="xPath"></param>
        /// <returns></returns>
        protected string GetSingleXmlValue(XmlNode nodeToQuery, string xPath){
            // The XPath is resolved relative to nodeToQuery; an absolute path ignores it.
            XmlNode node = nodeToQuery.SelectSingleNode(xPath);
            string value = string.Empty;
            if (node != null){
                value = node.InnerText;
            }
            else{
                // Unlike QueryNode, a missing node throws here rather than yielding an empty
                // string.
                QueryException exception = new QueryException("Query", "The specify value does not exist : " + xPath);
                throw exception;
            }
            return value;
        }

        /// <summary>
        /// repeat XmlObject Get*XmlIntValue method with caller its XmlInputData field.
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        protected int GetSingleXmlIntValue(string xPath){
            return GetSingleXmlIntValue(InputData, xPath);
           }
        /// <param name="nodeToQuery"></param>
        /// <param name="xPath"></param>
        /// <returns></returns>
        protected int GetSingleXmlIntValue(XmlNode nodeToQuery, string xPath){
            string value = GetSingleXmlValue(nodeToQuery, xPath);
            try{
                // Convert.ToInt32 returns 0 for a null string, and an overflowing value raises
                // OverflowException, which is not wrapped.
                return Convert.ToInt32(value);
            }
            catch (FormatException e){
                QueryException exception = new QueryException("Query", "The specify value are not in a correct format : " + xPath, e);
                throw exception;
            }
        }

        /// <summary>
        /// repeat XmlObject Get*XmlLongValue method with caller its XmlInputData field.
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        protected long GetSingleXmlLongValue(string xPath){
            return GetSingleXmlLongValue(InputData, xPath);
        }

        /// <param name="nodeToQuery"></param>
        /// <param name="xPath"></param>
        /// <returns></returns>
        protected long GetSingleXmlLongValue(XmlNode nodeToQuery, string xPath){
            string value = GetSingleXmlValue(nodeToQuery, xPath);
            try{
                return Convert.ToInt64(value);
            }
            catch (FormatException e){
                QueryException exception = new QueryException("Query", "The specify value are not in a correct format : " + xPath, e);
                throw exception;
            }
        }

        /// <summary>
        /// repeat XmlObject Get*XmlDoubleValue method with caller its XmlInputData field.
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        protected double GetSingleXmlDoubleValue(string xPath){
            return GetSingleXmlDoubleValue(InputData, xPath);
        }

        /// <param name="nodeToQuery"></param>
        /// <param name="xPath"></param>
        /// <returns></returns>
        protected double GetSingleXmlDoubleValue(XmlNode nodeToQuery, string xPath){
            string value = GetSingleXmlValue(nodeToQuery, xPath);
            try{
                // The invariant culture makes "1.5" parse the same whatever the machine's locale.
                double d = Convert.ToDouble(value, (IFormatProvider)CultureInfo.InvariantCulture);
                return d;
            }
            catch (FormatException e){
                QueryException exception = new QueryException("Query", "The specify value are not in a correct format : " + xPath, e);
                throw exception;
            }
        }

        /// <summary>
        /// repeat XmlObject Get*XmlBoolValue method with caller its XmlInputData field.
        /// </summary>
        /// <param name="xPath"></param>
        /// <returns></returns>
        protected bool GetSingleXmlBoolValue(string xPath){
            return GetSingleXmlBoolValue(InputData, xPath);
        }

        /// <param name="nodeToQuery"></param>
        /// <param name="xPath"></param>
        /// <returns></returns>
        protected bool GetSingleXmlBoolValue(XmlNode nodeToQuery, string xPath){
            // The value must be an integer; any nonzero value becomes true and 0 becomes false, so
            // "true" as text throws a format QueryException.
            int temp = GetSingleXmlIntValue(nodeToQuery, xPath);
            try{
                bool b = Convert.ToBoolean(temp);
                return b;
            }
            catch (FormatException e) {
                QueryException exception = new QueryException("Query", "The specify value are not in a correct format : " + xPath, e);
                throw exception;
            }
        }

        /// <summary>
        /// Unlike the single-value getters, no match returns an empty list rather than throwing.
        /// </summary>
        protected ArrayList GetXmlValues(string xPath) {
            XmlNodeList nodeList = InputData.SelectNodes(xPath);
            ArrayList resultList = new ArrayList();
            foreach (XmlNode node in nodeList) {
                resultList.Add(node.InnerText);
            }
            return resultList;
        }
        #endregion
    }
}
