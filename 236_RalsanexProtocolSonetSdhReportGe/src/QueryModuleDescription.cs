/*
 * Reads one module's description from a report XML document, rooted at the caller's path plus
 * "/ModuleDescription". Name, revision and serial number are read as strings; the calibration date
 * is read as a long and converted to a DateTime by Utility. The interface property returns that
 * same DateTime boxed as an object.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	public class QueryModuleDescription : QueryBaseObject, ComModuleDescription
	{
		public QueryModuleDescription(XmlDocument inputData, string xPath) : 
            base(inputData, xPath + "/ModuleDescription"){ }

        public string ModuleShortName
		{
			get
			{
                // The double slash matches a Name element at any depth below ModuleDescription,
                // not only a direct child.
                return GetSingleXmlValue(XPath + "//Name");
			}
		}

		public string Revision
		{
			get
			{
                return GetSingleXmlValue(XPath + "/Revision");
			}
		}
	
		public string SerialNumber
		{
			get
			{
                return GetSingleXmlValue(XPath + "/SerialNumber");
			}
		}

		/// <summary>
		/// Explicit interface member; it boxes the typed CalibrationDate so COM-style callers get
		/// an object.
		/// </summary>
		object IModuleDescription.CalibrationDate
		{
			get
			{
                return CalibrationDate;
			}
		}

        public DateTime CalibrationDate
		{
			get
			{
                return Utility.ConvertComCurrencyToDateTime(GetSingleXmlLongValue(XPath + "/CalibrationDate"));
			}
		}
	}
}
