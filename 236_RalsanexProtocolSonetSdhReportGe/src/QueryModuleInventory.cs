/*
 * Serves as the entry point to a report's module inventory, rooted at the caller's path plus
 * "/ModuleInventory". Each property returns a new list wrapper built on the same document and that
 * root, so repeated reads give separate objects that query the XML again. The description list
 * appends its own "/ModuleDescriptionList" segment to this root.
 */
using System.Xml;
using System.Xml.XPath;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryModuleInventory : QueryBaseObject, IModuleInventory
    {
        internal QueryModuleInventory(XmlDocument inputData, string xPath)
            : base(inputData, xPath + "/ModuleInventory")
        { }

        /// <summary>
        /// A new wrapper on each call; no result is cached between reads.
        /// </summary>
        public ComHardwareOptionList HardwareOptionList
        {
            get
            {
                return new QueryHardwareOptionList(InputData, XPath);
            }
        }

        public ComModuleDescriptionList ModuleDescriptionList
        {
            get
            {
                return new QueryModuleDescriptionList(InputData, XPath);
            }
        }

        public ComSoftwarePackageList SoftwarePackageList
        {
            get
            {
                return new QuerySoftwarePackageList(InputData, XPath);
            }
        }
    }
}
