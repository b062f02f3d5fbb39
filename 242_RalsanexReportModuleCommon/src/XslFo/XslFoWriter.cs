/*
 * Adds two page-number helpers to the shared XML writer: one for the current page number, and one
 * that cites the page number of the element whose id is "end".
 */
using System;
using System.Xml.Linq;
namespace Ralsanex.Report.Module.Common.XslFo {
    public class XslFoWriter : Ralsanex.Report.Module.Common.Xml.XmlWriter
    {
        public Object NewPageNumberElement()
        {
            return NewElement("page-number");
        }
        public Object NewPageNumberEndElement()
        {
            return NewElement("page-number-citation", new XAttribute("ref-id", "end"));
        }
    }
}
