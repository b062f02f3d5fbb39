/*
 * Reads the stored injection settings of one Vcg member from its VcatInjection node: alarm
 * generation status, sequence indicator, its validity flag and alarm type. Setters throw
 * QueryException, but GetAvailableAlarmTypes throws ReportGenerationException, so a handler that
 * catches only QueryException does not catch it. MemberName is derived from the path by
 * DataPathBuilder, not read from the XML.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using System.Xml;
	using System.Xml.XPath;

	using Ralsanex.Protocol.SonetSdh.Instrument8100;
	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

	public class QueryVcgMemberInjection:QueryBaseObject, IVcgMemberInjection
	{
		/// <summary>
		/// VcatInjection is appended without a separator, so the caller's path must end in a slash
		/// to name a child node.
		/// </summary>
		internal QueryVcgMemberInjection(System.Xml.XmlDocument inputData,string xPath):base(inputData,xPath+"VcatInjection")
		{
		}
		#region IVcgMemberInjection Members
		public bool AlarmGenerationStatus
		{
			get 
			{
				return GetSingleXmlBoolValue(XPath+"/AlarmGenerationStatus/Value");
			}
			set 
			{
				throw new QueryException("set_AlarmGenerationStatus","Can't call this method from the report");
			}
		}
		public int SequenceIndicator
		{
			get 
			{
				return GetSingleXmlIntValue(XPath+"/SequenceIndicator/Value");
			}
			set 
			{
				throw new QueryException("set_SequenceIndicator","Can't call this method from the report");
			}
		}
		public bool SequenceIndicatorValidity
		{
			get 
			{
				return GetSingleXmlBoolValue(XPath+"/ValidSqStatus/Value");
			}
		}
		public ComAlarmTypeList GetAvailableAlarmTypes()
		{
			Design.ReportGenerator.ReportGenerationException ex= new Design.ReportGenerator.ReportGenerationException("QueryBaseObject","The specify fonction are not suppesed to be called  : GetAvailableAlarmTypes");
			throw ex;
		}

		public EVcgMemberAlarmType AlarmType
		{
			get 
			{
				return (EVcgMemberAlarmType) GetSingleXmlEnumValue(XPath+"/AlarmType/Value",typeof(EVcgMemberAlarmType));
			}
			set 
			{
				throw new QueryException("set_AlarmType","Can't call this method from the report");
			}
		}
		public string MemberName
		{
			get 
			{
				return DataPathBuilder.GetVcatMemberName(XPath);
			
			}
		}

		#endregion
	}
}
