/*
 * Reads the details of one SFP device from a report XML document, implementing ComSfpDevice and
 * ISfpDevice. The constructor appends /SfpDevice to the caller's path, and each property reads one
 * child element through the base string reader. Unlike the other readers, these paths do not
 * append VALUE, so each query ends at the element itself. All properties are strings, including
 * PortNumber, Speed and Wavelength.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System.Xml;
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// This class is used to retrieve specific SFP device informations configured into a rate module
    /// </summary>
    public class QuerySfpDevice : QueryBaseObject, ComSfpDevice, ISfpDevice
    {
        public QuerySfpDevice(XmlDocument inputData, string xPath) : base(inputData, xPath + "/SfpDevice") 
        { }

        #region public properties

        public string ConnectorType
        {
            // No conversion takes place; numeric-looking fields such as PortNumber are also
            // returned as strings.
            get { return GetSingleXmlValue(XPath + "/ConnectorType"); }
        }

        public string FiberMode
        {
            get { return GetSingleXmlValue(XPath + "/FiberMode"); }
        }
        
        public string HostingModuleShortName
        {
            get { return GetSingleXmlValue(XPath + "/HostingModuleShortName"); }
        }
        
        public string PartNumber
        {
            get { return GetSingleXmlValue(XPath + "/PartNumber"); }
        }
        
        public string PortNumber
        {
            get { return GetSingleXmlValue(XPath + "/PortNumber"); }
        }
        
        public string ReachType
        {
            get { return GetSingleXmlValue(XPath + "/ReachType"); }
        }
        
        public string Revision
        {
            get { return GetSingleXmlValue(XPath + "/Revision"); }
        }
        
        public string Speed
        {
            get { return GetSingleXmlValue(XPath + "/Speed"); }
        }
        
        public string SerialNumber
        {
            get { return GetSingleXmlValue(XPath + "/SerialNumber"); }
        }
        
        public string Vendor
        {
            get { return GetSingleXmlValue(XPath + "/Vendor"); }
        }
        
        public string Wavelength
        {
            get { return GetSingleXmlValue(XPath + "/Wavelength"); }
        }
        #endregion
    }
}
