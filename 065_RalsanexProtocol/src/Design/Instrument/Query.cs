/*
 * Typed XPath reads over an XML document. Every scalar getter selects one node, takes its
 * InnerText through GetSingleXmlValue and converts it with XmlConvert, turning any conversion
 * failure into a QueryException that names the XPath. Each getter has two overloads: one queries a
 * node the caller passes in, and the other forwards to the stored input document. A missing node
 * yields an empty string, so a numeric or boolean read of an absent path fails the same way as
 * malformed text. Only the two-argument constructor stores a document, so other instances need
 * m_inputData assigned before any single-argument getter runs.
 */
using System;
using System.Collections;
using System.Xml;
using Ralsanex;
using Ralsanex.Protocol;

namespace Ralsanex.Protocol.Design.Instrument
{
    /// <summary>
    /// Base class for typed XPath queries over XML input data.
    /// </summary>
    public class Query
    {
        #region Constants
        protected const string Slash = "/";
        #endregion

        #region Instance Variables
        /// <summary>
        /// The query string that is used to built this query.
        /// </summary>
        protected string m_xPath;

        /// <summary>
        /// The input data containing the object instance class.
        /// </summary>
        protected System.Xml.XmlDocument m_inputData;

        /// <summary>
        /// Set only by the constructors and exposed read-only through UseObjectCopy; the
        /// two-argument constructor fixes it at false.
        /// </summary>
        protected bool m_useObjectCopy;
        #endregion

        #region Constructors
        /// <summary>
        /// Chains to Query(false), so m_xPath and m_inputData stay null until a subclass assigns
        /// them.
        /// </summary>
        public Query():this(false)
        {
        }

        public Query(bool useObjectCopy)
        {
            m_useObjectCopy = useObjectCopy;
        }
        
        /// <summary>
        /// Stores the given document and XPath as they are; no query runs here, so a null document
        /// only fails on the first single-argument read.
        /// </summary>
        public Query(System.Xml.XmlDocument inputData, string xPath)
        {
            m_xPath = xPath;
            m_inputData = inputData;
            m_useObjectCopy = false;
            }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the XPath query string used to build this query.
        /// </summary>
        public string XPath
        {
            get
            {
                return m_xPath;
            }
        }

        /// <summary>
        /// Gets the input data (the xml document containing input data) for this query.
        /// </summary>
        public System.Xml.XmlDocument InputData
        {
            get
            {
                return m_inputData;
            }
        }

        protected bool UseObjectCopy
        {
            get
            {
                return m_useObjectCopy;
            }
        }

        #endregion

        protected int GetSingleXmlEnumValue(string xPath, Type enumType)
        {
            return GetSingleXmlEnumValue(InputData, xPath, enumType);
        }

        /// <summary>
        /// Reads the node as an Int32 through GetSingleXmlIntValue, so it follows the same parsing
        /// rules and raises the same QueryException on failure.
        /// </summary>
        protected int GetSingleXmlEnumValue(XmlNode nodeToQuery, string xPath, Type enumType)
        {
            int retVal;

            retVal = GetSingleXmlIntValue(nodeToQuery, xPath);
            return retVal;
        }

        protected string GetSingleXmlValue(string xPath)
        {
            return GetSingleXmlValue(m_inputData, xPath);
        }

        /// <summary>
        /// SelectSingleNode takes the first match in document order, and InnerText joins the text
        /// of all its descendants, so an element with children returns their concatenated text.
        /// </summary>
        protected string GetSingleXmlValue(XmlNode nodeToQuery, string xPath)
        {
            XmlNode node = nodeToQuery.SelectSingleNode(xPath);
            string retVal= string.Empty;

            // No match returns an empty string rather than null, so callers cannot tell a missing
            // node from an empty one.
            if (node != null)
            {
                retVal = node.InnerText;
            }
            return retVal;
        }

        protected short GetSingleXmlShortValue(string xPath)
        {
            return GetSingleXmlShortValue(m_inputData, xPath);
        }

        protected short GetSingleXmlShortValue(XmlNode nodeToQuery, string xPath)
        {
            string node = GetSingleXmlValue(nodeToQuery, xPath);

            // XmlConvert parses culture-invariantly, so "1,5" and "70000" both fail here, the
            // first as a format error and the second as Int16 overflow, and each surfaces as
            // QueryException.
            try
            {
                return XmlConvert.ToInt16(node);
            }
            catch (Exception)
            {
                throw new QueryException("Query", "No short exists at location : "+xPath);
            }
        }


        protected ushort GetSingleXmlUnsignedShortValue(string xPath)
        {
            return GetSingleXmlUnsignedShortValue(m_inputData, xPath);
        }

        protected ushort GetSingleXmlUnsignedShortValue(XmlNode nodeToQuery, string xPath)
        {
            string node = GetSingleXmlValue(nodeToQuery, xPath);

            try
            {
                // Text such as "-1" cannot convert to UInt16 and is reported as a QueryException
                // like any other failure.
                return XmlConvert.ToUInt16(node);
            }
            catch (Exception)
            {
                throw new QueryException("Query", "No short exists at location : "+xPath);
            }
        }

        protected int GetSingleXmlIntValue(string xPath)
        {
            return GetSingleXmlIntValue(m_inputData, xPath);
        }

        protected int GetSingleXmlIntValue(XmlNode nodeToQuery, string xPath)
        {
            string node = GetSingleXmlValue(nodeToQuery, xPath);

            try
            {
                // Empty text from a missing node raises a FormatException here, which the catch
                // turns into a QueryException.
                return XmlConvert.ToInt32(node);
            }
            catch (Exception)
            {
                throw new QueryException("Query", "No integer exists at location : "+xPath);
            }
        }

        protected uint GetSingleXmlUnsignedIntValue(string xPath)
        {
            return GetSingleXmlUnsignedIntValue(InputData, xPath);
        }

        protected uint GetSingleXmlUnsignedIntValue(XmlNode nodeToQuery, string xPath)
        {
            string node = GetSingleXmlValue(nodeToQuery, xPath);

            try
            {
                return XmlConvert.ToUInt32(node);
            }
            catch (Exception)
            {
                throw new QueryException("Query", "No integer exists at location : "+xPath);
            }
        }

        protected long GetSingleXmlLongValue(string xPath)
        {
            return GetSingleXmlLongValue(m_inputData, xPath);
        }

        protected long GetSingleXmlLongValue(XmlNode nodeToQuery, string xPath)
        {
            string node = GetSingleXmlValue(nodeToQuery, xPath);

            try
            {
                return XmlConvert.ToInt64(node);
            }
            catch (Exception)
            {
                throw new QueryException("Query", "No integer exists at location : "+xPath);
            }
        }

        protected double GetSingleXmlDoubleValue(string xPath)
        {
            return GetSingleXmlDoubleValue(m_inputData, xPath);
        }

        protected double GetSingleXmlDoubleValue(XmlNode nodeToQuery, string xPath)
        {
            string node = GetSingleXmlValue(nodeToQuery, xPath);

            try
            {
                // XmlConvert accepts the XML Schema forms INF, -INF and NaN, and expects a dot as
                // the decimal separator whatever the current culture.
                return XmlConvert.ToDouble(node);
            }
            catch (Exception)
            {
                            throw new QueryException("Query", "No double exists at location : "+xPath);
            }
        }

        protected bool GetSingleXmlBoolValue(string xPath)
        {
            return GetSingleXmlBoolValue(m_inputData, xPath);
        }

        protected bool GetSingleXmlBoolValue(XmlNode nodeToQuery, string xPath)
        {
            string node = GetSingleXmlValue(nodeToQuery, xPath);

            try
            {
                // Only the XML Schema spellings true, false, 1 and 0 are accepted, with
                // surrounding whitespace allowed; text such as "True" or "yes" becomes a
                // QueryException.
                return XmlConvert.ToBoolean(node);
            }
            catch (Exception)
            {

            throw new QueryException("Query", "No boolean exists at location : "+xPath);
            }
        }

        protected ArrayList GetXmlValues(string xPath)
        {
            // Always queries the stored document, with no per-node overload; it returns each
            // match's InnerText in document order, and an empty list when nothing matches.
            XmlNodeList nodeSet = m_inputData.SelectNodes(xPath);
            ArrayList values = new ArrayList();

            foreach (XmlNode node in nodeSet)
            {
                values.Add(node.InnerText);
            }
            return values;
        }

        protected ulong GetSingleXmlUnsignedLongValue(string xPath)
        {
            return GetSingleXmlUnsignedLongValue(InputData, xPath);
        }

        protected ulong GetSingleXmlUnsignedLongValue(XmlNode nodeToQuery, string xPath)
        {
            string node = GetSingleXmlValue(nodeToQuery, xPath);

            try
            {
                // Values above Int64.MaxValue, up to UInt64.MaxValue, convert here, whereas
                // GetSingleXmlLongValue would reject them.
                return XmlConvert.ToUInt64(node);
            }
            catch (Exception)
            {
                throw new QueryException("Query", "No unsigned integer exists at location : "+xPath);
            }
        }
    }
}
