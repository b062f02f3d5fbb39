/*
 * Exposes the software package list of a report XML document through the ComSoftwarePackageList
 * and ComSoftwarePackage interfaces. The list reads its size from List/Size under its
 * SoftwarePackageList node. Each indexer access builds a QuerySoftwarePackage whose path selects
 * the List/Item element with a matching Index attribute, and that object reads Name and Version
 * below its own SoftwarePackage node.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using System;
	using System.Collections;
	using System.Xml;

	using Ralsanex.Protocol.SonetSdh.Instrument8100;
	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

	public class QuerySoftwarePackage:QueryBaseObject,ComSoftwarePackage 
	{
		public QuerySoftwarePackage(System.Xml.XmlDocument inputData,string xPath):base(inputData,xPath+"/SoftwarePackage")
		{
		}

		#region ComSoftwarePackage Members

		public string Name
		{
			get 
			{
				return GetSingleXmlValue(XPath+"//Name");
			}
		}
		public string Version
		{
			get 
			{
			
				return GetSingleXmlValue(XPath+"/Version");
			}
		}
		#endregion
	}


	
	public class QuerySoftwarePackageList:QueryBaseObject, ComSoftwarePackageList
	{
		public QuerySoftwarePackageList(System.Xml.XmlDocument inputData,string xPath):base(inputData,xPath+"/SoftwarePackageList")
		{
		}
		#region ComSoftwarePackageList Members

		public int Count
		{
			get 
			{
				return GetSingleXmlIntValue(XPath+"/List/Size");
			}
		}
		object ISoftwarePackageList.this[int index]
		{
			get 
			{
				// For index 2 the path is XPath + "/List/Item[@Index='2']", which the package
				// constructor extends with /SoftwarePackage; nothing is cached, so each access
				// creates a new reader.
				return new QuerySoftwarePackage(this.InputData, XPath+"/List"+ string.Format("/Item[@Index='{0}']",index));;
			}
		}
		public QuerySoftwarePackage this[int index]
		{
			get 
			{
			    return new QuerySoftwarePackage(this.InputData, XPath+"/List"+ string.Format("/Item[@Index='{0}']",index));;
			}
		}

		#endregion

		#region IEnumerable Members

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Enumeration is not offered, so callers walk the list with Count and the indexer
			// instead of foreach.
			throw new NotSupportedException();
		}


		#endregion

	}

}
