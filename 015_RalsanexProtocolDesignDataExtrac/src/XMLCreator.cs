using System;
using System.Xml;

namespace Ralsanex.Protocol.Design.DataExtractor
{
    /// <summary>
    /// Thin wrapper over one XmlDocument. The root node is built separately and only attached to
    /// the document in AppendToDoc.
    /// </summary>
    internal class XMLCreator : IXMLCreator, IDisposable
    {
        #region Data Members
        // holds the actual document (either from a raw xml file)
        private XmlDocument m_doc = null;      // or from the created document
        private XmlNode     m_rootNode = null;       // holds the root node
        #endregion

        #region Constructors
        /// <summary>
        /// ctr
        /// </summary>
        public XMLCreator()
        {
            m_doc = new XmlDocument();
        }

        /// <summary>
        /// ctr
        /// </summary>
        public XMLCreator(XmlDocument doc)
        {
            m_doc = doc;
        }
        #endregion

        #region Framework Method
        /// <summary>
        /// Creates a simple root node
        /// </summary>
        public void AddRootNode(string name)
        {
            m_rootNode = CreateNode(name);
        }

        /// <summary>
        /// creates a root node with attributes
        /// </summary>
        public void AddRootNode(string name, XmlAttribute[] attrs)
        {
            m_rootNode = CreateNode(name, XmlNodeType.Element, attrs);
        }

        /// <summary>
        /// Return the document
        /// </summary>
        public XmlDocument Document
        {
            get
            {
                if (m_doc != null)
                    return m_doc;
                return null;
            }
        }
        #endregion

        #region Node Creation Member Funktions

        /// <summary>
        /// Adding a declaration at the top of an empty document
        /// </summary>
        public void AddDeclaration(string version, string encoding)
        {
            XmlDeclaration decl = m_doc.CreateXmlDeclaration(version, encoding, null);
            //insert the declaration at the beginning
            m_doc.InsertBefore(decl, m_doc.DocumentElement);

            decl = null;
        }

        /// <summary>
        /// Adding namespace to the document
        /// </summary>
        public void AddSchemaNamespace()
        {
            var XmlSchemaNamespace = new XmlNamespaceManager(m_doc.NameTable);
            XmlSchemaNamespace.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");

            XmlSchemaNamespace = null;
        }

        /// <summary>
        /// Creates an attribute with the given name and value
        /// </summary>
        /// <param name="attrName">name of the attribute</param>
        /// <param name="attrValue">value of the attribute</param>
        public XmlAttribute   CreateAttribute(string attrName, string attrValue)
        {
            XmlAttribute attr = m_doc.CreateAttribute(attrName);
            // An empty value leaves the attribute's value unset rather than explicitly empty.
            if (attr != null && !attrValue.Equals(String.Empty)) attr.Value = attrValue;
            return attr;
        }
        
        /// <summary>
        /// Creates Schema Attribute that must be added as xml attribute for test summary
        /// </summary>
        public XmlAttribute CreateSchemaAttribute(string schema)
        {
            // The attribute is placed in the XML Schema instance namespace with the xsi prefix, so
            // the root carries xsi:noNamespaceSchemaLocation.
            XmlAttribute attr = m_doc.CreateAttribute("xsi", "noNamespaceSchemaLocation", "http://www.w3.org/2001/XMLSchema-instance");
            if (attr != null && !schema.Equals(String.Empty)) attr.Value = schema;
            return attr;
        }

        /// <summary>
        /// Creates a simple node without a value
        /// </summary>
        public XmlNode CreateNode(string name)
        {
            return CreateNode(name, XmlNodeType.Element);
        }

        /// <summary>
        /// Creates a simple node without a value
        /// </summary>
        public XmlNode CreateNode(string name, XmlNodeType nodeType)
        {
            XmlNode node = null;
            // An empty name returns null instead of throwing. A null name throws when Equals is
            // called on it.
            if (m_doc != null && !name.Equals(String.Empty))
            {
                try
                {
                    node = m_doc.CreateNode(nodeType, name, "");
                }
                catch (XmlException err)
                {
                    throw err;
                }
            }
            return node;
        }
        
        /// <summary>
        /// Creates a node with a value
        /// </summary>
        public XmlNode CreateNode(string name, string valueString)
        {
            return CreateNode(name, valueString, XmlNodeType.Element);
        }
        
        /// <summary>
        /// Creates a node with a value
        /// </summary>
        public XmlNode CreateNode(string name, string valueString, XmlNodeType nodeType)
        {
            XmlNode node = CreateNode(name, nodeType);
            // An empty value creates an element with no text child.
            if (node != null && !valueString.Equals(String.Empty))
            {
                node.InnerText = valueString;
            }
            return node;
        }
        
        /// <summary>
        /// Creats a node with attributes
        /// </summary>
        public XmlNode CreateNode(string name, XmlNodeType nodeType, XmlAttribute[] attributes)
        {
            XmlNode node = this.CreateNode(name, nodeType);
            if (node != null)
            {
                // A null array throws, and a null entry inside the array is passed straight to
                // Append.
                foreach (XmlAttribute attr in attributes)
                {
                    node.Attributes.Append(attr);
                }
            }
            return node;
        }
        #endregion

        #region other methods
        /// <summary>
        /// Method used to append all the child nodes to the root node
        /// </summary>
        public void AppendChildNode(XmlNode child)
        {
            if (m_rootNode != null)
                m_rootNode.AppendChild(child);
        }

        /// <summary>
        /// Method used to append the root node to the base Xml document
        /// </summary>
        public void AppendToDoc()
        {
            if (m_rootNode != null)
                m_doc.AppendChild(m_rootNode);
        }

        /// <summary>
        /// Method saves the XmlDoc
        /// </summary>
        public void Savedoc(string filePath)
        {
            if (m_doc != null)
                m_doc.Save(filePath);
        }
        #endregion

        public void Dispose()
        {
            m_rootNode = null;
            m_doc = null;
        }
    }
}
