/*
 * Reads a device's identification strings, each from a child node under the given path plus
 * /Device, with no VALUE suffix.
 */
using System.Xml;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    using Instrument8100.Interop;
    using System.Xml.XPath;

    public class QueryDevice : QueryBaseObject, ComDevice
    {
        /// <summary>
        /// The /Device segment is appended here, so callers pass the parent path, such as a list
        /// Item node.
        /// </summary>
        public QueryDevice(XmlDocument inputData, string xPath)
            : base(inputData, xPath + "/Device")
        { }

        public string HostingModuleShortName
        {
            get { return GetSingleXmlValue(XPath + "/HostingModuleShortName"); }
        }
		
        public string PartNumber
        {
            get { return GetSingleXmlValue(XPath + "/PartNumber"); }
        }
		
        public string Revision
        {
            get { return GetSingleXmlValue(XPath + "/Revision"); }
        }
		
		public string SerialNumber
        {
            get { return GetSingleXmlValue(XPath + "/SerialNumber"); }
        }

     }
}
