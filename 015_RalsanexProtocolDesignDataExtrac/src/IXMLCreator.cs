/*
 * Declares a builder contract around a System.Xml XmlDocument: callers create nodes and attributes
 * through it, attach them as children, and then write the document to a file path.
 */
using System.Xml;

namespace Ralsanex.Protocol.Design.DataExtractor
{
    internal interface IXMLCreator
    {
        #region Properties

        XmlDocument Document { get; }

        #endregion

        #region Methods

        void AddDeclaration(string version, string encoding);
        void AddSchemaNamespace();

        XmlAttribute CreateAttribute(string attrName, string attrValue);

        XmlAttribute CreateSchemaAttribute(string schema);

        XmlNode CreateNode(string name);

        XmlNode CreateNode(string name, XmlNodeType nodeType);

        XmlNode CreateNode(string name, string valueString);        

        XmlNode CreateNode(string name, string valueString, XmlNodeType nodeType);

        XmlNode CreateNode(string name, XmlNodeType nodeType, XmlAttribute[] attributes);

        void AppendChildNode(XmlNode child);


        /// <summary>
        /// This method takes no node, so whatever it adds to the document must already be held by
        /// the implementing class.
        /// </summary>
        void AppendToDoc();

        void Savedoc(string filePath);
        #endregion
    }
}
