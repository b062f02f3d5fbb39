/*
 * Reads the expected sequence indicator and its validity for one Vcg member from its VcatInjection
 * node in a report. MemberName is taken from the path by DataPathBuilder, and the only setter
 * throws QueryException.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using System.Xml;
	using System.Xml.XPath;

	using Ralsanex.Protocol.SonetSdh.Instrument8100;
	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

	public class QueryVcgMemberInjectionRx:QueryBaseObject, IVcgMemberInjectionRx
	{
		/// <summary>
		/// As in QueryVcgMemberInjection, VcatInjection is joined without a separator, so the
		/// caller's path must end in a slash.
		/// </summary>
		internal QueryVcgMemberInjectionRx(System.Xml.XmlDocument inputData,string xPath):base(inputData,xPath+"VcatInjection")
		{
		}
		#region IVcgMemberInjectionRx Members
		public int ExpectedSequenceIndicator
		{
			get
			{
				return GetSingleXmlIntValue(XPath+"/ExpectedSequenceIndicator/Value");
			}
			set
			{
				throw new QueryException("set_ExpectedSequenceIndicator","Can't call this method from the report");
			}
		}
		public bool ExpectedSequenceIndicatorValidity
		{
			get
			{
				return GetSingleXmlBoolValue(XPath+"/ExpectedSequenceIndicatorValidity/Value");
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
