// Stand-in for the MSXML2 COM component (Windows only): DOMDocument and its creatable class DOMDocumentClass,
// with the two members the tree calls, on System.Xml. loadXML parses a string (false, not an exception, when it
// is not well-formed XML; async is kept but loading is synchronous); transformNode applies the stylesheet held by another DOMDocument (XSLT 1.0, with
// scripts and document() allowed as MSXML allows them) and returns the output as text.
using System.IO;
using System.Xml;
using System.Xml.Xsl;

namespace MSXML2
{
    public interface DOMDocument
    {
        bool async { get; set; }

        bool loadXML(string bstrXML);

        string transformNode(object stylesheet);
    }

    public class DOMDocumentClass : DOMDocument
    {
        private XmlDocument m_document;

        // Loading is always synchronous here: loadXML parses the string it is given before it returns.
        public virtual bool async { get; set; }

        public virtual bool loadXML(string bstrXML)
        {
            XmlDocument document = new XmlDocument();
            try
            {
                document.LoadXml(bstrXML);
            }
            catch (XmlException)
            {
                m_document = null;
                return false;
            }
            m_document = document;
            return true;
        }

        public virtual string transformNode(object stylesheet)
        {
            DOMDocumentClass xsl = (DOMDocumentClass)stylesheet;
            XslCompiledTransform transform = new XslCompiledTransform();
            transform.Load(xsl.m_document, new XsltSettings(true, true), new XmlUrlResolver());
            using (StringWriter output = new StringWriter())
            {
                transform.Transform(m_document, null, output);
                return output.ToString();
            }
        }
    }
}
