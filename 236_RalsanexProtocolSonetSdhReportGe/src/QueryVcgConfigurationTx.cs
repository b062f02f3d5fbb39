/*
 * Reads the stored Tx Vcg group configuration from the Configuration node that the constructor
 * appends to the caller's path. GroupSize and GroupType read their Value children, and
 * GroupTypeAndSize and the LcasStatus setter throw QueryException. GetMembers points a
 * QueryVcgMemberList at the path with VcgMemberList in place of Configuration.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using System;
	using System.Xml;
	using System.Xml.XPath;

	using Ralsanex.Protocol.SonetSdh.Instrument8100;
	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

	public class QueryVcgConfigurationTx: QueryBaseConfiguration, IVcgConfigurationTx
	{
		/// <summary>
		/// Constants
		/// </summary>
		private const string HopConfiguration = "/Configuration";
		private const string LCAS_STATUS ="/LcasStatus";

		internal QueryVcgConfigurationTx(System.Xml.XmlDocument inputData,string xPath):base(inputData,xPath+HopConfiguration)
		{
		}


		#region IVcgConfigurationTx Members

		public string GroupTypeAndSize
		{
			get 
			{
				throw new QueryException("GroupTypeAndSize","This method can't be called by the Report Generator");
			}
		}

		public int GroupSize
		{
			get 
			{
				return GetSingleXmlIntValue(XPath+"/GroupSize/Value");				
			}
		}

		public EVcgMemberType GroupType
		{
			get 
			{
				return (EVcgMemberType)GetSingleXmlEnumValue(XPath+"/GroupType/Value",typeof(EVcgMemberType));
			
			}
		}

		public ComVcgMemberList GetMembers()
		{
			// Every /Configuration occurrence is replaced: "/A/Vcg/Configuration" turns into
			// "/A/Vcg/VcgMemberList", a sibling of the configuration node.
			string members = XPath.Replace(HopConfiguration,"/VcgMemberList");
			return new QueryVcgMemberList(InputData,members);
		}

		public bool LcasStatus
		{
			get 
			{
				return GetSingleXmlBoolValue(XPath+LCAS_STATUS);
			}
			set 
			{
				throw new QueryException("set_LcasStatus","Not Implemented");
			}
		}
		#endregion

	}
}
