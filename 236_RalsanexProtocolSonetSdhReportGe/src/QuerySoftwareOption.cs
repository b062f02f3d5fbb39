/*
 * Reads the name, category and enabled state of one software option from a report XML document,
 * implementing ComSoftwareOption. The constructor keeps the caller's path unchanged, and each
 * property queries a descendant element with //.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System.Xml;
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// This class is used to retrieve specific software options features
    /// </summary>
    public class QuerySoftwareOption : QueryBaseObject,  ComSoftwareOption
    {
        #region Public Constructor
        public QuerySoftwareOption(XmlDocument inputData, string xPath)
            : base(inputData, xPath)
        {
        }
        #endregion

        #region Public Property
        public string Name
        {
            get
            {
                // The // step matches Name at any depth below XPath, not only as a direct child.
                return GetSingleXmlValue(XPath + "//Name");
            }
        }

        public string Category
        {
            get
            {
                return GetSingleXmlValue(XPath + "//Category");
            }
        }

        public bool State
        {
            get
            {
                // State comes from the Enabled element, read through the base boolean reader.
                return GetSingleXmlBoolValue(XPath + "//Enabled");
            }
        }
      
        #endregion
    }
}
